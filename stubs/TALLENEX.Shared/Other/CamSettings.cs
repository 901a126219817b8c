// Stand-in for the maker's CAM program (TALLENEX.Applications.Cam): its user settings, of which StruWalker shares the render API.
using System.Configuration;
using TALLENEX.Shared.Graphics3D;

namespace TALLENEX.Applications.Cam.Properties
{
	public sealed class Settings : ApplicationSettingsBase
	{
		private static readonly Settings ms_Default = (Settings)Synchronized(new Settings());

		public static Settings Default { get { return ms_Default; } }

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

		[UserScopedSetting, DefaultSettingValue("OpenGL")]
		public RenderAPI RenderAPI { get { return (RenderAPI)this["RenderAPI"]; } set { this["RenderAPI"] = value; } }
	}
}
