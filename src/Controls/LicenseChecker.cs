using TALLENEX.Shared.Licensing;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// Checks the licence key of StruWalker. Licences are granted only by the licence server,
	/// which does not answer in this build, so no key unlocks the licensed states.
	/// </summary>
	public static class LicenseChecker
	{
		public enum LicenseState
		{
			NotLicensed,
			Demo,
			/// <summary>The same state as Demo, by the name the feature gates read.</summary>
			DemoMode = Demo,
			Invalid,
			Expired,
			TrialExpired,
			Viewer,
			Plus,
			Production
		}

		static LicenseChecker()
		{
			CurrentLicenseState = LicenseState.Demo;
		}

		public static LicenseState CurrentLicenseState { get; private set; }

		/// <summary>Set only by a licence the server has granted.</summary>
		public static bool AssemblyWeldingEnabled { get; private set; }

		/// <summary>Set only by a licence the server has granted.</summary>
		public static bool WeldAndLayoutMarkingEnabled { get; private set; }

		public static int LicenseKeyMajorVersion { get; set; }
		public static int LicenseKeyMinorVersion { get; set; }

		/// <summary>
		/// Without a key the program runs in Demo. A key is asked of the licence server; one it
		/// refuses is invalid.
		/// </summary>
		public static LicenseState PerformLicenseChecks(string licenseKey)
		{
			if (string.IsNullOrEmpty(licenseKey))
				CurrentLicenseState = LicenseState.Demo;
			else
				CurrentLicenseState = LicenseServer.Grants(licenseKey) ? LicenseState.Production : LicenseState.Invalid;
			AssemblyWeldingEnabled = false;
			WeldAndLayoutMarkingEnabled = false;
			return CurrentLicenseState;
		}
	}
}
