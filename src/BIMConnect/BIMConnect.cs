// Stand-in for the external BIMConnect application (connection design); it is not installed with this build, so no connection can be applied.
// It lives in src/ rather than stubs/ because its manager works on StruWalker's own model and parts.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using TALLENEX.Applications.StruWalker.Controls;

namespace BIMConnect
{
	/// <summary>Where the BIMConnect application and its connection library are installed.</summary>
	public class BIMConnectDirectoriesManager
	{
		public static readonly BIMConnectDirectoriesManager Instance = new BIMConnectDirectoriesManager();

		/// <summary>Whether the BIMConnect program was found; it is not part of this build.</summary>
		public bool BIMConenctExePathResolved
		{
			get { return false; }
		}

		public string GetConnectionImagePath(int connectionType)
		{
			return Path.Combine(Path.GetTempPath(), "BIMConnect", connectionType + ".png");
		}
	}

	public static class BIMConnectionStrings
	{
		public const string BIMConnectCaption = "BIMConnect";
		public const string BIMConnectPromptDelete = "Delete the selected connections?";
		public const string BIMConnectInvalidDataError = "The connection data is not valid.";
		public const string BIMConnectConnectionNotSupported = "This connection type is not supported.";
		public const string BIMConnectNameMaxLengthErrorQuestion = "The name is too long. Shorten it?";
		public const string BIMConnectNameExists = "A connection with this name exists already.";
		public const string BIMConnectNotAvailable = "The BIMConnect application is not available in this build.";
		public const string BIMConnectionColumnProp = "Column: {0} {1}, angle {2}, offset {3}";
		public const string BIMConnectionColBelowProp = "Column below: {0} {1}, angle {2}, offset {3}";
		public const string BIMConnectionColAboveProp = "Column above: {0} {1}, angle {2}, offset {3}";
		public const string BIMConnectionLeftBeamProp = "Left beam: {0} {1}, angle {2}, offset {3}";
		public const string BIMConnectionRightBeamProp = "Right beam: {0} {1}, angle {2}, offset {3}";
		public const string BIMConnectionPrimaryBeamProp = "Primary beam: {0} {1}, angle {2}, offset {3}";
	}

	/// <summary>A member of a connection template: a part with its section, grade and placing.</summary>
	public class BIMConnectionMember
	{
		public int Type { get; set; }
		public string OriginalSection { get; set; }
		public string Grade { get; set; }
		public double Angle { get; set; }
		public double YOffset { get; set; }
	}

	/// <summary>A connection template: the members meeting at the connection.</summary>
	public class BIMConnectionTopology : IEnumerable<BIMConnectionMember>
	{
		private readonly List<BIMConnectionMember> mMembers = new List<BIMConnectionMember>();

		public IEnumerator<BIMConnectionMember> GetEnumerator()
		{
			return mMembers.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>A connection of the model: its library type, name, template and state.</summary>
	public class BIMConnection
	{
		public enum STATUS_TYPE { STATUS_UNDEFINED, STATUS_OK, STATUS_WARNING, STATUS_ERROR, STATUS_IMPORTING }
		public enum CON_TEMPLATE_TYPE { UNDEFINED, NORMAL, COLUMNS, COLUMN_ABOVE_BELOW, COLUMN_LEFT_RIGHT, BEAM_LEFT_RIGHT }
		public enum SECONDARY_BEAMS { UNDEFINED, BOTH_BEAMS, LEFT_BEAM, RIGHT_BEAM }

		/// <summary>The outcome of checking a connection definition, as a <see cref="Status"/> value.</summary>
		public static class CHECK_STATUS
		{
			public const int FAILED = -1;
		}

		public BIMConnection(StruWalkerModel model, BIMConnection libraryConnection)
		{
			Model = model;
			Name = libraryConnection.Name;
			ConnectionType = libraryConnection.ConnectionType;
			ConnectionTemplateType = libraryConnection.ConnectionTemplateType;
			DesignCodeString = libraryConnection.DesignCodeString;
		}

		public StruWalkerModel Model { get; private set; }
		public string Name { get; set; }
		public int ConnectionType { get; private set; }
		public CON_TEMPLATE_TYPE ConnectionTemplateType { get; private set; }
		public string DesignCodeString { get; private set; }
		public SECONDARY_BEAMS SecondaryBeams { get; set; }
		public BIMConnectionTopology Template { get; set; }
		public int Status { get; set; }
		/// <summary>The application's results for the connection; none without the application.</summary>
		public object ResultData { get; private set; }
	}

	/// <summary>Keeps a model's connections; designing and applying them is the application's work.</summary>
	public class BIMConnectManager
	{
		public const int MaxConnectionNameLength = 64;

		public BIMConnectManager(StruWalkerModel model)
		{
			Model = model;
		}

		public StruWalkerModel Model { get; set; }

		/// <summary>The application's connection library; empty, as the application is not installed.</summary>
		public static List<BIMConnection> ConnectionsList
		{
			get { return new List<BIMConnection>(); }
		}

		public bool IsValid
		{
			get { return ModelValidationReport().Rows.Count == 0; }
		}

		/// <summary>The problems that keep the model from being connected, one row each (Title, Error).</summary>
		public DataTable ModelValidationReport()
		{
			DataTable report = new DataTable("Validation");
			report.Columns.Add("Title");
			report.Columns.Add("Error");
			if (Model == null)
				report.Rows.Add("Model", "No model is selected.");
			if (!BIMConnectDirectoriesManager.Instance.BIMConenctExePathResolved)
				report.Rows.Add("BIMConnect", BIMConnectionStrings.BIMConnectNotAvailable);
			return report;
		}

		public bool HasAppliedConnectionOnSelected()
		{
			// Nothing is ever applied without the application.
			return false;
		}

		public void AddConnection(BIMConnection connection, bool select, bool skipDefinition)
		{
			if (Model != null && !Model.BIMConnections.Contains(connection))
				Model.BIMConnections.Add(connection);
		}

		public void DeleteConnection(BIMConnection connection)
		{
			if (Model != null)
				Model.BIMConnections.Remove(connection);
		}

		public bool RenameConnection(BIMConnection connection, string name)
		{
			if (Model == null || Model.BIMConnections.Any(c => c != connection && c.Name == name))
				return false;
			connection.Name = name;
			return true;
		}

		public bool ApplyConnection(BIMConnection connection)
		{
			return NotAvailable();
		}

		public bool ModifyConnection(BIMConnection connection)
		{
			return NotAvailable();
		}

		public bool RemoveConnection(List<Entity> entities, BIMConnection connection, out int modifiedEntitiesCount, out int clearedEntitiesCount)
		{
			modifiedEntitiesCount = clearedEntitiesCount = 0;
			return false;
		}

		public static void OpenResults(BIMConnection connection)
		{
			NotAvailable();
		}

		/// <summary>The templates the selected parts make; working them out is the application's work.</summary>
		public List<BIMConnectionTopology> ExtractTemplatesFromSelected(BIMConnection connection)
		{
			return new List<BIMConnectionTopology>();
		}

		/// <summary>Checks the definition: it fails without a template.</summary>
		public void ConnectionValidationReport(BIMConnection connection)
		{
			if (connection != null)
				connection.Status = connection.Template == null ? BIMConnection.CHECK_STATUS.FAILED : (int)BIMConnection.STATUS_TYPE.STATUS_UNDEFINED;
		}

		private static bool NotAvailable()
		{
			MessageBox.Show(BIMConnectionStrings.BIMConnectNotAvailable, BIMConnectionStrings.BIMConnectCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
		}
	}
}
