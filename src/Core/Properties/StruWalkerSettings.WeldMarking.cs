/*
 * Adds the weld and layout marking settings to the partial settings class. Each property reads and
 * writes the base indexer under its own name and casts the stored value back to its enum.
 */
using System.Configuration;

using TALLENEX.Applications.StruWalker.Controls.WeldMarking;

namespace TALLENEX.Applications.StruWalker.Core.Properties
{
	/// <summary>The weld and layout marking settings.</summary>
	public sealed partial class StruWalkerSettings
	{
		/// <summary>
		/// Each default is an enum member name converted from text when no saved value exists, so
		/// renaming a member stops both the default and any value saved under the old name from
		/// reading back.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("KO")]
		public DstvScribeBlockEnum WeldScribeMarkBlock { get { return (DstvScribeBlockEnum)this["WeldScribeMarkBlock"]; } set { this["WeldScribeMarkBlock"] = value; } }

		[UserScopedSetting, DefaultSettingValue("KO")]
		public DstvScribeBlockEnum WeldTextMarkBlock { get { return (DstvScribeBlockEnum)this["WeldTextMarkBlock"]; } set { this["WeldTextMarkBlock"] = value; } }

		/// <summary>
		/// The indexer key must match the property name exactly, because the base class finds
		/// settings by property name.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("None")]
		public ExcludeAll ExcludeAllSiteOrShopWelds { get { return (ExcludeAll)this["ExcludeAllSiteOrShopWelds"]; } set { this["ExcludeAllSiteOrShopWelds"] = value; } }

		[UserScopedSetting, DefaultSettingValue("TypeAndSize")]
		public ExcludeFilterType ExcludeWeldFilterType { get { return (ExcludeFilterType)this["ExcludeWeldFilterType"]; } set { this["ExcludeWeldFilterType"] = value; } }

		[UserScopedSetting, DefaultSettingValue("None")]
		public ExtendedMarksOptionsEnum ExtendedScribingOption { get { return (ExtendedMarksOptionsEnum)this["ExtendedScribingOption"]; } set { this["ExtendedScribingOption"] = value; } }

		[UserScopedSetting, DefaultSettingValue("KO")]
		public DstvScribeBlockEnum LayoutScribeMarkBlock { get { return (DstvScribeBlockEnum)this["LayoutScribeMarkBlock"]; } set { this["LayoutScribeMarkBlock"] = value; } }

		/// <summary>
		/// Unlike the other block settings, this one is typed DstvTextBlockEnum, so its default
		/// must be a member of that enum.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("SI")]
		public DstvTextBlockEnum LayoutTextMarkBlock { get { return (DstvTextBlockEnum)this["LayoutTextMarkBlock"]; } set { this["LayoutTextMarkBlock"] = value; } }

		/// <summary>
		/// PartsToMark and the three number settings below each default independently; this class
		/// does not tie one to another.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("MainPart")]
		public PartsToMarks PartsToMark { get { return (PartsToMarks)this["PartsToMark"]; } set { this["PartsToMark"] = value; } }

		[UserScopedSetting, DefaultSettingValue("PartMarks")]
		public Numbers Numbers { get { return (Numbers)this["Numbers"]; } set { this["Numbers"] = value; } }

		[UserScopedSetting, DefaultSettingValue("SecondaryPartMarks")]
		public NumbersOnMainPart NumbersOnMainPart { get { return (NumbersOnMainPart)this["NumbersOnMainPart"]; } set { this["NumbersOnMainPart"] = value; } }

		[UserScopedSetting, DefaultSettingValue("PartMark")]
		public NumbersOnSecondaryParts NumbersOnSecondaryParts { get { return (NumbersOnSecondaryParts)this["NumbersOnSecondaryParts"]; } set { this["NumbersOnSecondaryParts"] = value; } }
	}
}
