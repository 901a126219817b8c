using System.Linq;

namespace TALLENEX.Applications.StruWalker.Controls
{
	public partial class StruWalkerDocument
	{
		/// <summary>The number of saved measurements (a group shared by several models counts once).</summary>
		public int MeasurementCount
		{
			get { return Models.SelectMany(model => model.MeasurementGroups).Distinct().Sum(group => group.MeasurementCount); }
		}
	}
}
