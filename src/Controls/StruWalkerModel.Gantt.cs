using System;
using System.Collections.Generic;

namespace TALLENEX.Applications.StruWalker.Controls
{
	public partial class StruWalkerModel
	{
		[NonSerialized]
		private Dictionary<AttributeDefinition, GanttChartDocument> mGanttCharts = new Dictionary<AttributeDefinition, GanttChartDocument>();

		/// <summary>The model's Gantt charts, one for each attribute that keys a chart.</summary>
		public Dictionary<AttributeDefinition, GanttChartDocument> GanttCharts
		{
			get { return mGanttCharts ?? (mGanttCharts = new Dictionary<AttributeDefinition, GanttChartDocument>()); }
		}
	}
}
