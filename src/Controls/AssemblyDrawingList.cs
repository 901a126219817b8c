/*
 * Two plain value types pair a Mark string with drawing-related strings and carry no behaviour.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace TALLENEX.Applications.StruWalker.Controls
{
	struct AssemblyDrawing
	{
		public string Mark;
		public string Drawing;
	}

	struct EntityDrawing
	{
		public string Mark;
		public string FabricationDrawing;
		public string ShaftDrawing;
		public string CamFile;
	}
}
