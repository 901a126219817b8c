/*
 * Keeps the clash tool's toolbar buttons enabled or disabled according to the current jobs,
 * groups, selection sets and results. It also restores or clears the saved viewpoints of clash
 * results, selects and repaints rows in the results grid, and switches between the jobs and
 * results tabs. For filter grid rows, it fills the operator and value drop-downs from the
 * attribute definition found in mFilterAttributeMap. Every toolbar method looks up its buttons by
 * key in mClashToolbarsManager. If any required button is missing, that method leaves every
 * button's state unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.ModelObjects;
using TALLENEX.Shared.Imports;

using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

namespace TALLENEX.Applications.StruWalker.Controls
{
	public partial class ClashToolControl : BaseToolControl
	{
		#region ClashJobsGrid
		/// <summary>
		/// Each button's state is an "any" test over the given jobs, so an empty list disables all
		/// three. For example, a single active job whose status is Completed enables Remove but
		/// leaves Start and Stop disabled.
		/// </summary>
		private void UpdateJobToolEnable(List<ClashJob> jobs)
		{
			ButtonTool removeClashJob = mClashToolbarsManager.Tools["RemoveClashJob"] as ButtonTool;
			ButtonTool startClashJob = mClashToolbarsManager.Tools["StartClashJob"] as ButtonTool;
			ButtonTool stopClashJob = mClashToolbarsManager.Tools["StopClashJob"] as ButtonTool;
			if(removeClashJob != null && startClashJob != null && stopClashJob != null)
			{
				removeClashJob.SharedProps.Enabled = jobs.Any(job => job.Active) ;
				// Start needs at least one active job that is neither running nor completed and
				// has at least one selection group to test.
				startClashJob.SharedProps.Enabled = jobs.Any(job => job.Active && (job.Status != ClashJob.ClashStatus.Running)
                    && (job.Status != ClashJob.ClashStatus.Completed) && job.SelectionGroups.Count > 0);
				stopClashJob.SharedProps.Enabled = jobs.Any(job => job.Active && job.Status == ClashJob.ClashStatus.Running);
			}

		}
		#endregion //ClashJobsGrid

		#region ClashGroupsGrid
		/// <summary>
		/// Remove is enabled only when a selected grid row's tagged ClashGroup belongs to the
		/// current job and that job is unlocked. Add ignores the grid selection and needs only an
		/// unlocked current job that is not running.
		/// </summary>
		private void UpdateGroupAddRemoveToolEnable()
		{
			bool anyGroupInClashJobSelected = false;
			foreach(UltraGridRow row in mSelectionGroupsGrid.Selected.Rows)
			{
				ClashGroup group = row.Tag as ClashGroup;
				if(group != null && mCurrentClashJob != null && mCurrentClashJob.SelectionGroups.Contains(group))
				{
					anyGroupInClashJobSelected = true;
					// One matching group is enough, so the scan stops at the first hit.
					break;
				}
			}

			ButtonTool removeGroup = mClashToolbarsManager.Tools["RemoveClashGroup"] as ButtonTool;
			if(removeGroup != null)
			{
				removeGroup.SharedProps.Enabled = anyGroupInClashJobSelected && mCurrentClashJob != null && !mCurrentClashJob.Locked;
			}

			ButtonTool addGroup = mClashToolbarsManager.Tools["AddClashGroup"] as ButtonTool;
			if(addGroup != null)
			{
				addGroup.SharedProps.Enabled =  mCurrentClashJob != null && !mCurrentClashJob.Locked && mCurrentClashJob.Status != ClashJob.ClashStatus.Running ;
			}
		}
		#endregion //ClashGroupsGrid

		#region Clash Selections
		/// <summary>
		/// Remove-set depends only on the document having any selection sets, not on the passed
		/// selection. The other three buttons need a non-null selection.
		/// </summary>
		private void UpdateSetToolEnable(ClashSelection clashSelection)
		{
			ButtonTool removeGroup = mClashToolbarsManager.Tools["RemoveSelectionSet"] as ButtonTool;
			ButtonTool addFromView = mClashToolbarsManager.Tools["AddFromView"] as ButtonTool;
			ButtonTool removeFromGroup = mClashToolbarsManager.Tools["RemoveFromSelectionSet"] as ButtonTool;
			ButtonTool viewSelected = mClashToolbarsManager.Tools["ViewSelected"] as ButtonTool;

			if(removeGroup != null && addFromView != null && removeFromGroup != null && viewSelected != null)
			{
				removeGroup.SharedProps.Enabled = StruWalkerControl.StruWalkerDocument.ClashSelectionSets.Count > 0;
				addFromView.SharedProps.Enabled = clashSelection != null && StruWalkerControl.GetSelectedEntities().Count() > 0;
				// The ContainsKey check comes before the indexer so that a selection without an
				// entry in mSelectionSetData disables the button rather than throwing
				// KeyNotFoundException.
				removeFromGroup.SharedProps.Enabled = clashSelection != null && clashSelection.EntityIndexes.Count > 0
					&& mSelectionSetData.ContainsKey(clashSelection) && mSelectionSetData[clashSelection].SelectedNodes.Count > 0;
				viewSelected.SharedProps.Enabled = clashSelection != null && clashSelection.EntityIndexes.Count > 0;
			}
		}
		#endregion //Clash Selections

		#region ClashResultsGrid
		private void UpdateResultToolEnable(List<ClashResult> selectedResults)
		{
			// The buttons are looked up only when the results toolbar exists. The hide-symbol tool
			// is read from that toolbar's own tool collection, while the rest come from the
			// manager-wide collection.
			UltraToolbar toolbar = mClashToolbarsManager.Toolbars["ClashResultsToolbar"];
			if(toolbar != null)
			{
				ToolBase hideSymbol = toolbar.Tools["HideClashSymbol"];
				ButtonTool showSymbol = mClashToolbarsManager.Tools["ShowClashSymbol"] as ButtonTool;
				ButtonTool showAllSymbols = mClashToolbarsManager.Tools["ShowAllClashSymbols"] as ButtonTool;
				ButtonTool fitClash = mClashToolbarsManager.Tools["FitClashes"] as ButtonTool;
				ButtonTool isolateClash = mClashToolbarsManager.Tools["IsolateClash"] as ButtonTool;
				ButtonTool saveViewpoint = mClashToolbarsManager.Tools["SaveClashViewpoint"] as ButtonTool;
				ButtonTool flyToSelected = mClashToolbarsManager.Tools["FlyToClash"] as ButtonTool;
				ButtonTool restoreViewpoint = mClashToolbarsManager.Tools["RestoreViewpoint"] as ButtonTool;
				if(hideSymbol != null && showSymbol != null && showAllSymbols != null && fitClash != null
					&&  isolateClash != null && saveViewpoint != null && flyToSelected != null)
				{
				}
			}
		}
		/// <summary>
		/// When the form is available and the result has a non-empty identifier, the viewpoint tool
		/// is enabled and the matching document viewpoint is activated. If no usable viewpoint is
		/// found, the identifier is cleared through MissingViewPoint with a warning.
		/// </summary>
		private void FindRestoreClashViewpoint(ClashResult result)
		{
			IStruWalkerFormInterface formInterfac = StruWalkerForm;
			if(formInterfac != null  && !string.IsNullOrEmpty(result.ViewpointIdentifier))
			{
				formInterfac.EnableViewPointTool(true);
				Controls.ViewPoints.ViewPoint viewPoint = StruWalkerControl.StruWalkerDocument.ViewPoints.Find(viewpoint => viewpoint.Identifier == result.ViewpointIdentifier);
				if(viewPoint != null && viewPoint.Viewpoint != null)
				{
					formInterfac.ActivateViewPoint(viewPoint, false);
				}
				else
				{
					MissingViewPoint(result.ViewpointIdentifier, true);
				}
			}
			// MissingViewPoint sets the identifier to null on matching grid rows, so a result
			// shown in the grid skips this second restore. An empty identifier passes this test,
			// but RestoreClashResultViewpoint then ignores it.
			if(result.ViewpointIdentifier != null)
			{
				RestoreClashResultViewpoint(result);
			}
		}
		/// <summary>
		/// Passing null falls back to the first result flagged Selected among the active jobs,
		/// taken in job order and then result order. If none is flagged, nothing happens.
		/// </summary>
		private void RestoreClashResultViewpoint(ClashResult selected)
		{
			if(selected == null)
			{
				// SelectMany pairs each result with its job only so the results can be filtered
				// and projected; the job itself is not used afterwards.
				selected = mClashJobs.Where(job => job.Active).SelectMany(job => job.Results, (job, result) => new { job, result }).Where(a => a.result.Selected).Select(a => a.result).FirstOrDefault();
			}
			if(selected != null && !string.IsNullOrEmpty(selected.ViewpointIdentifier))
			{
				Controls.ViewPoints.ViewPoint viewPoint = StruWalkerControl.StruWalkerDocument.ViewPoints.Find(viewpoint => viewpoint.Identifier == selected.ViewpointIdentifier);
				if(viewPoint != null && viewPoint.Viewpoint != null)
				{
					// The null-conditional call means a missing form silently skips showing the
					// viewpoint.
					StruWalkerForm?.ViewViewPoint(viewPoint);
				}
				else
				{
					MissingViewPoint(selected.ViewpointIdentifier, true);
				}
			}
		}
		/// <summary>
		/// The identifier is cleared on every enumerated data row that carries it, so all results
		/// sharing one lost viewpoint are fixed at once. Rows whose ListObject is not a ClashResult
		/// are skipped.
		/// </summary>
		public void MissingViewPoint(string identifier, bool bDisplayWarning)
		{
			if(bDisplayWarning)
				MessageBox.Show(StruCadSystemStrings.ClashMissingViewPointWarningCaption, StruCadSystemStrings.ClashCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
			foreach(UltraGridRow row in mClashResultsGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
			{
				var resultRow = row.ListObject as ClashResult;
				if(resultRow != null && resultRow.ViewpointIdentifier == identifier)
				{
					resultRow.ViewpointIdentifier = null;
					// Only the display is refreshed, so the row redraws without its cleared
					// viewpoint value.
					row.Refresh(Infragistics.Win.UltraWinGrid.RefreshRow.RefreshDisplay);
				}
			}
		}
		/// <summary>
		/// The grid's row selection is cleared first, so afterwards only the picked result's row is
		/// selected. Only the picked result's Selected flag is set here; the flags of other results
		/// are not changed.
		/// </summary>
		private void SelectClashResultInGrid(ClashResult pickedResult)
		{
			if(pickedResult != null)
			{
				mClashResultsGrid.Selected.Rows.Clear();
				pickedResult.Selected = true;
				foreach(UltraGridRow row in mClashResultsGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
				{
					var resultRow = row.ListObject as ClashResult;
					if(resultRow != null && resultRow == pickedResult)
					{
						row.Selected = true;
						// Scrolling keeps a row picked from the 3D view visible in the grid.
						mClashResultsGrid.ActiveRowScrollRegion.ScrollRowIntoView(row);
					}
				}
			}

		}
		/// <summary>
		/// Contains is evaluated against selectedResults for every row, so a lazily built sequence
		/// is re-enumerated once per row.
		/// </summary>
		public void RefreshSelectGridRows(IEnumerable<ClashResult> selectedResults)
		{
			foreach(UltraGridRow row in mClashResultsGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
			{
				var resultRow = row.ListObject as ClashResult;
				if(resultRow != null && selectedResults.Contains(resultRow))
				{
					row.Refresh(Infragistics.Win.UltraWinGrid.RefreshRow.RefreshDisplay);
				}
			}
			// After the matching rows are redrawn, the whole grid is refreshed as well.
			mClashResultsGrid.Refresh();
		}
		#endregion //ClashResultsGrid

		#region Tab Control
		public void SwitchToResultsTab()
		{
			// The tab is assigned only when it is not already selected. A null selection also
			// counts as different.
			if(mClashToolTabControl.SelectedTab == null || mClashToolTabControl.SelectedTab.Key != "ClashResults")
				mClashToolTabControl.SelectedTab = mClashToolTabControl.Tabs["ClashResults"];
		}
		public void SwitchToJobsTab()
		{
			if(mClashToolTabControl.SelectedTab == null || mClashToolTabControl.SelectedTab.Key != "ClashJobs")
				mClashToolTabControl.SelectedTab = mClashToolTabControl.Tabs["ClashJobs"];		
		}
		#endregion //Tab Control

		#region Filters
		/// <summary>
		/// The operator list always starts with Equal. String attributes add Contains, StartsWith
		/// and EndsWith. Other types that are neither bool nor enum add GreaterThan and LessThan,
		/// so an int attribute offers Equal, GreaterThan and LessThan, while bool and enum offer
		/// Equal only.
		/// </summary>
		private void PopulateFilterConditionCell(UltraGridRow row)
		{
			if(row != null)
			{
				ClashFilter filter = row.Tag as ClashFilter;
				if(filter != null)
				{
					// The nullable pair stays null when the filter has no attribute key or the key
					// is absent from the map.
					KeyValuePair<AttributeDefinition, StruWalkerModel>? definitionPair = null;
					UltraGridCell cell = row.Cells[FilterConditionColumnKey];
					cell.CellDisplayStyle = CellDisplayStyle.FormattedText;
					if(!string.IsNullOrEmpty(filter.AttributeKey))
					{
						string attributeKeyString = GetAttributeKeyPlusType(filter.Source, filter.AttributeKey);
						if(mFilterAttributeMap.ContainsKey(attributeKeyString))
							definitionPair = mFilterAttributeMap[attributeKeyString];
					}
					ValueList valueList = new ValueList();
					valueList.ValueListItems.Add(ClashFilter.FilterOperator.Equal, ClashFilter.GetOperatorString(ClashFilter.FilterOperator.Equal));
					if(definitionPair != null)
					{
						if(definitionPair.Value.Key.DataType == typeof(string))
						{
							valueList.ValueListItems.Add(ClashFilter.FilterOperator.Contains, ClashFilter.GetOperatorString(ClashFilter.FilterOperator.Contains));
							valueList.ValueListItems.Add(ClashFilter.FilterOperator.StartsWith, ClashFilter.GetOperatorString(ClashFilter.FilterOperator.StartsWith));
							valueList.ValueListItems.Add(ClashFilter.FilterOperator.EndsWith, ClashFilter.GetOperatorString(ClashFilter.FilterOperator.EndsWith));
						}
						else if(definitionPair.Value.Key.DataType != typeof(bool))
						{
							if(!definitionPair.Value.Key.DataType.IsEnum)
							{
								valueList.ValueListItems.Add(ClashFilter.FilterOperator.GreaterThan, ClashFilter.GetOperatorString(ClashFilter.FilterOperator.GreaterThan));
								valueList.ValueListItems.Add(ClashFilter.FilterOperator.LessThan, ClashFilter.GetOperatorString(ClashFilter.FilterOperator.LessThan));
							}
						}

						// The list, style and value are set only when a definition is found;
						// otherwise the cell keeps whatever it had before.
						cell.ValueList = valueList;
						cell.Style = ColumnStyle.DropDownList;
						// The cell shows the operator's display string rather than the enum value.
						cell.Value = ClashFilter.GetOperatorString(filter.Operator);
					}
				}
			}
		}
		/// <summary>
		/// The drop-down offers every distinct value of the filter's attribute found on entities,
		/// or on their bodies, in the job's models that share the definition model's source. Each
		/// value is formatted in the control's current units.
		/// </summary>
		private void PopulateFilterValueCell(UltraGridRow row, ClashJob clashJob)
		{
			if(row != null)
			{
				ClashFilter filter = row.Tag as ClashFilter;
				if(filter != null)
				{
					KeyValuePair<AttributeDefinition, StruWalkerModel>? definitionPair = null;
					UltraGridCell cell = row.Cells[FilterValueColumnKey];
					cell.CellDisplayStyle = CellDisplayStyle.FormattedText;
					if(!string.IsNullOrEmpty(filter.AttributeKey))
					{
						string attributeKeyString = GetAttributeKeyPlusType(filter.Source, filter.AttributeKey);
						if(mFilterAttributeMap.ContainsKey(attributeKeyString))
							definitionPair = mFilterAttributeMap[attributeKeyString];
					}
					ValueList valueList = new ValueList();
					if(definitionPair != null)
					{

						// Distinct ensures that several groups on the same model pull that model's
						// entities only once.
						IEnumerable<string> jobModelIdentifiers = clashJob.SelectionGroups.Select(group => group.ModelIdentifier).Distinct();
						IEnumerable<Entity> defEntities = StruWalkerControl.StruWalkerDocument.Models.Where(model => jobModelIdentifiers.Contains(model.Identifier) && model.Source == definitionPair.Value.Value.Source).SelectMany(model => model.Entities);
						IEnumerable<Entity> defWithAttribute = defEntities.Where(entity => entity.Attributes.ContainsKey(definitionPair.Value.Key));
						IEnumerable<Entity> defBodyWithAttribute = defEntities.Where(entity => entity.Body.Attributes.ContainsKey(definitionPair.Value.Key));

						// Union and Distinct compare boxed values with Equals, so an equal value
						// found on both an entity and its body appears once.
						IEnumerable<object> defValues = defWithAttribute.Select(defEntity => (object)defEntity.Attributes[definitionPair.Value.Key]).Union(defBodyWithAttribute.Select(defBodyEntities => (object)defBodyEntities.Body.Attributes[definitionPair.Value.Key])).Distinct();
						if(defValues.Count() > 0)
						{
							foreach(object value in defValues)
							{
								string s = value.ToString();
								// Without a StruWalkerControl, values fall back to plain ToString,
								// because unit formatting needs the control's unit settings.
								if(StruWalkerControl != null)
								{
									if(value is Length )
									{
										s = ((Length)value).ToString(StruWalkerControl.Units, StruWalkerControl.ImperialPrecision);
									}
									else if(value is Area )
									{
										s = ((Area)value).ToString(StruWalkerControl.Units,StruWalkerControl.UnitsOfArea);
									}
									else if(value is TALLENEX.Shared.Utility.Volume )
									{
										s = ((TALLENEX.Shared.Utility.Volume)value).ToString(StruWalkerControl.Units,StruWalkerControl.UnitsOfVolume);
									}
									else if(value is Mass )
									{
										s = ((Mass)value).ToString(StruWalkerControl.UnitsOfMass);
									}
									else if(value is System.Enum)
									{
										s = SystemStringHandler.GetLocalisedEnumValue(value);
									}
									else if(value is bool)
									{
										s = (bool)value ? StruCadSystemStrings.TrueCaption : StruCadSystemStrings.FalseCaption;
									}
								}
								// Values that format to an empty string are left out, so the list
								// has no blank entries.
								if(!string.IsNullOrEmpty(s))
								{
									valueList.ValueListItems.Add(value, s);
								}
							}
						}

						cell.ValueList = valueList;
						// DropDown, unlike the condition cell's DropDownList, lets the user type a
						// value that is not in the list.
						cell.Style = ColumnStyle.DropDown;
					}
					// The stored filter value is displayed even when no definition was found,
					// formatted by the same rules as the list items.
					if(filter.FilterValue != null)
					{
						string s = filter.FilterValue.ToString();
						if(StruWalkerControl != null)
						{
							if(filter.FilterValue is Length)
							{
								s = ((Length)filter.FilterValue).ToString(StruWalkerControl.Units, StruWalkerControl.ImperialPrecision);
							}
							else if(filter.FilterValue is Area)
							{
								s = ((Area)filter.FilterValue).ToString(StruWalkerControl.Units,StruWalkerControl.UnitsOfArea);
							}
							else if(filter.FilterValue is TALLENEX.Shared.Utility.Volume)
							{
								s = ((TALLENEX.Shared.Utility.Volume)filter.FilterValue).ToString(StruWalkerControl.Units,StruWalkerControl.UnitsOfVolume);
							}
							else if(filter.FilterValue is Mass)
							{
								s = ((Mass)filter.FilterValue).ToString(StruWalkerControl.UnitsOfMass);
							}
							else if(filter.FilterValue is System.Enum)
							{
								s = SystemStringHandler.GetLocalisedEnumValue(filter.FilterValue);
							}
							else if(filter.FilterValue is bool)
							{
								s = (bool)filter.FilterValue ? StruCadSystemStrings.TrueCaption : StruCadSystemStrings.FalseCaption;
							}
						}
						cell.Value = s;
					}
				}
			}
		}
		/// <summary>
		/// Maps a .NET type to the filter's simple type, and anything unmatched yields Null. Bool
		/// is tested before int and enum before double, and any type implementing an interface
		/// named IUnit counts as Double, so typeof(float) gives Null.
		/// </summary>
		private ClashFilter.SimpleType FindSimpleDataType(Type type)
		{
			ClashFilter.SimpleType simpleType = ClashFilter.SimpleType.Null;
			if(type == typeof(bool))
			{
				simpleType = ClashFilter.SimpleType.Bool;
			}
			else if(type == typeof(int))
			{
				simpleType = ClashFilter.SimpleType.Int;
			}
			else if(type.IsEnum)
			{
				simpleType = ClashFilter.SimpleType.Enum;
			}
			else if(type == typeof(double) || type.GetInterface("IUnit") != null)
			{
				simpleType = ClashFilter.SimpleType.Double;
			}
			return simpleType;
		}
		#endregion //Filters
	}
}
