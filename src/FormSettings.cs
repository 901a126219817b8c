using System.Configuration;

namespace TALLENEX.Applications.StruWalker
{
	/// <summary>
	/// The user settings of the main window: the 3D view font and which panels were open.
	/// </summary>
	public sealed class FormSettings : ApplicationSettingsBase
	{
		private static readonly FormSettings ms_Default = (FormSettings)Synchronized(new FormSettings());

		public static FormSettings Default
		{
			get { return ms_Default; }
		}

		/// <summary>
		/// Marks every value loaded as changed before saving: Mono's settings provider writes an
		/// unchanged value as empty, which reads back as nothing.
		/// </summary>
		public override void Save()
		{
			foreach (SettingsPropertyValue value in PropertyValues)
				value.PropertyValue = value.PropertyValue;
			base.Save();
		}

		[UserScopedSetting, DefaultSettingValue("Arial")]
		public string Font { get { return (string)this["Font"]; } set { this["Font"] = value; } }
		[UserScopedSetting, DefaultSettingValue("10")]
		public float FontSize { get { return (float)this["FontSize"]; } set { this["FontSize"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool ShowGridPanel { get { return (bool)this["ShowGridPanel"]; } set { this["ShowGridPanel"] = value; } }
		[UserScopedSetting, DefaultSettingValue("False")]
		public bool ShowGanttChartPanel { get { return (bool)this["ShowGanttChartPanel"]; } set { this["ShowGanttChartPanel"] = value; } }
	}
}
