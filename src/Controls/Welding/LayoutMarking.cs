using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>Writes the NC file of an assembly's main part with only the layout marks of its secondary parts.</summary>
	public class LayoutMarking
	{
		private readonly Assembly mAssembly;

		public LayoutMarking(Assembly assembly)
		{
			mAssembly = assembly;
		}

		public void ExportWeldLayoutMarking(UnitsOfMeasurement units, int imperialPrecision, Assembly assembly, string fileName)
		{
			new WeldMarkingDSTVExport().Export(units, imperialPrecision, assembly ?? mAssembly, fileName, false);
		}
	}
}
