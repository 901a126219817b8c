/*
 * Adds custom row filtering to an Infragistics weld grid. A weld-status operand and condition
 * match a status column by shared bits. A path condition tests a pair of "Above…"/"Below…" cells
 * and passes the row if either side matches, comparing lengths and numbers within a small
 * tolerance. The tolerant comparison comes from LengthComparer and the shared tolerance field. A
 * custom filter dialog presets its operator rows from a chosen button id and swaps the operand
 * editor for one that reads lengths in the current units.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinGanttView;

using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.ModelObjects;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using TALLENEX.Applications.Cam;
using TALLENEX.Applications.DrawingViewer;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using Ionic.Zip;
using TALLENEX.Shared.DatabaseAccess;
using static TALLENEX.Shared.Utility.Common;


namespace TALLENEX.Applications.StruWalker.Controls
{
	public partial class AssemblyWeldGridControl : ACGridOptionsControl
	{
		/// <summary>
		/// Tolerance used by the path condition for Equals and NotEqual on Length columns, applied
		/// in millimetres through LengthComparer.
		/// </summary>
		internal static readonly Length LengthEqualityTolerance = (Length)0.01;
	}

	/// <summary>
	/// Filter-list entry for one weld status; the shown label is the localised enum text, while
	/// WeldStatus keeps the raw value for building a condition.
	/// </summary>
	public class WeldStatusFilterOperand : SpecialFilterOperand
	{
		public WeldStatusFilterOperand(Welding.Weld.WeldStatusEnum value)
			: base(SystemStringHandler.GetLocalisedEnumValue(value))
		{
			WeldStatus = value;
		}

		public Welding.Weld.WeldStatusEnum WeldStatus { get; private set; }
	}

	[Serializable]
	public class WeldStatusFilterCondition : FilterCondition, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Deserialization constructor; the stored state is handed to FilterCondition.
		/// </summary>
		public WeldStatusFilterCondition(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		public WeldStatusFilterCondition(Welding.Weld.WeldStatusEnum value)
		{
			CompareValue = value;
		}

		/// <summary>
		/// Treats the cell and the compare value as bit sets: a cell of 6 and a compare value of 2
		/// share bit 2, so 6 &amp; 2 = 2 and the row passes. A compare value of 0 matches only a
		/// cell of 0, because any value ANDed with 0 is 0.
		/// </summary>
		public override bool MeetsCriteria(UltraGridRow row)
		{
			uint cellValue = (uint)Convert.ToUInt32(row.Cells[Column].Value);
			uint compareValue = (uint)Convert.ToUInt32(CompareValue);
			if (cellValue == 0 && compareValue == 0)
			{
				return true;
			}
			else
			{
				return (cellValue & compareValue) != 0;
			}
		}
	}

	[Serializable]
	public class WeldPathFilterCondition : FilterCondition , System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Copies column, operator and value from the grid's condition, then turns typed text into
		/// the column's type. Text that fails to parse stays a string, so the later type checks
		/// reject every row rather than compare text against numbers.
		/// </summary>
		public WeldPathFilterCondition(FilterCondition condition, IUnitsProvider unitsProvider)
			: base(condition.Column, condition.ComparisionOperator, condition.CompareValue)
		{
			if (condition.CompareValue is string)
			{
				string text = condition.CompareValue as string;
				if (Column.DataType == typeof(Length))
				{
					Length value = 0.0;
					// Parsing goes through the units provider, so the text is read in the user's
					// current units.
					if (Length.TryParse(text, unitsProvider, ref value))
					{
						CompareValue = value;
						return;
					}
				}
				else if (Column.DataType == typeof(double))
				{
					double value = 0;
					if (double.TryParse(text, out value))
					{
						CompareValue = value;
						return;
					}
				}
			}
		}

		public WeldPathFilterCondition(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{ }
		
		/// <summary>
		/// Tests one cell. The blanks value matches only DBNull. Length and double columns support
		/// the six ordered and equality operators, and equality uses a tolerance. Any other column
		/// type supports only Equals.
		/// </summary>
		private bool MeetsCriteria(object cellValue)
		{
			if (CompareValue == BlanksClass.Value)
			{
				return (cellValue == DBNull.Value);
			}
			else if (Column.DataType == typeof(Length))
			{
				if (!(CompareValue is Length))
				{
					return false;
				}
				Length compareValue = (Length)CompareValue;
				// The cast fails on a DBNull cell, which is why the public overload skips blank
				// sides unless blanks is the filter.
				Length length = (Length)cellValue;

				switch (ComparisionOperator)
				{
					case FilterComparisionOperator.Equals:
						{
							LengthComparer comparer = new LengthComparer(AssemblyWeldGridControl.LengthEqualityTolerance);
							return comparer.Equals(compareValue, length);
						}
					case FilterComparisionOperator.LessThan:
						return length < compareValue;
					case FilterComparisionOperator.LessThanOrEqualTo:
						return length <= compareValue;
					case FilterComparisionOperator.GreaterThan:
						return length > compareValue;
					case FilterComparisionOperator.GreaterThanOrEqualTo:
						return length >= compareValue;
					case FilterComparisionOperator.NotEqual:
						{
							LengthComparer comparer = new LengthComparer(AssemblyWeldGridControl.LengthEqualityTolerance);
							return !comparer.Equals(compareValue, length);
						}
					default:
						throw new NotSupportedException();
				}
			}
			else if (Column.DataType == typeof(double))
			{
				if (!(CompareValue is double))
				{
					return false;
				}
				double compareValue = (double)CompareValue;
				double length = (double)cellValue;

				switch (ComparisionOperator)
				{
					case FilterComparisionOperator.Equals:
						// Absolute tolerance of 0.01: comparing 5.0 with a cell of 5.008 gives
						// 0.008 ≤ 0.01, which counts as equal.
						return Math.Abs(compareValue - length) <= 0.01;
					case FilterComparisionOperator.LessThan:
						return length < compareValue;
					case FilterComparisionOperator.LessThanOrEqualTo:
						return length <= compareValue;
					case FilterComparisionOperator.GreaterThan:
						return length > compareValue;
					case FilterComparisionOperator.GreaterThanOrEqualTo:
						return length >= compareValue;
					case FilterComparisionOperator.NotEqual:
						return Math.Abs(compareValue - length) > 0.01;
					default:
						throw new NotSupportedException();
				}
			}
            else
            {
                if (ComparisionOperator == FilterComparisionOperator.Equals)
                {
                    return object.Equals(cellValue, CompareValue);
                }
                else
                {
                    throw new NotSupportedException();
                }
            }

		}

		/// <summary>
		/// Only "Above..." columns may carry this condition. The matching "Below..." cell is found
		/// by swapping the word in the key. The row passes if either side passes. Blank sides are
		/// skipped except by the blanks condition, so only it passes a row that is blank on both sides.
		/// </summary>
		public override bool MeetsCriteria(UltraGridRow row)
		{
			if (!Column.Key.StartsWith("Above"))
			{
				throw new NotSupportedException();
			}

			object aboveCellValue = row.Cells[Column].Value;
			// Blank cells are kept away from the typed check, which would fail on the cast.
			if ((aboveCellValue != DBNull.Value || CompareValue == BlanksClass.Value) && MeetsCriteria(aboveCellValue))
			{
				return true;
			}
			else
			{
				// String.Replace swaps every "Above" in the key, so a key like "AboveX" looks up
				// "BelowX".
				string belowKey = Column.Key.Replace("Above", "Below");
				object belowCellValue = row.Cells[belowKey].Value;
				if ((belowCellValue != DBNull.Value || CompareValue == BlanksClass.Value) && MeetsCriteria(belowCellValue))
				{
					return true;
				}
			}

			return false;
		}

		public override int GetHashCode()
		{
			return CompareValue.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			return Equals(CompareValue, obj);
		}
	}

	/// <summary>
	/// Compares lengths with a tolerance. Equals and Compare both treat values within the tolerance
	/// as the same.
	/// </summary>
	public class LengthComparer : IComparer<Length>
	{
		private Length mTolerance;
		public LengthComparer(Length tolerance)
		{
			mTolerance = tolerance;
		}

		public bool Equals(Length a, Length b)
		{
			// Both sides are taken in millimetres, so the tolerance is applied in millimetres
			// whatever units the values came in.
			return Math.Abs(a.Millimeters - b.Millimeters) <= mTolerance.Millimeters;
		}

		public int Compare(Length a, Length b)
		{
			// Returns -1 only when a is more than the tolerance below b, and 1 only when it is
			// more than the tolerance above. Anything in between returns 0.
			if (a + mTolerance < b)
			{
				return -1;
			}
			else if (a > b + mTolerance)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}

		public int GetHashCode(Length value)
		{
			// Returns the same hash for every value, so any two lengths that Equals treats as
			// equal also hash alike.
			return 1;
		}
	}

	/// <summary>
	/// Custom filter dialog for length columns. mButtonId picks a preset operator layout,
	/// mResetValues clears the operands, and the units provider drives the operand editor.
	/// </summary>
	internal class LengthFiltersDialog : CustomRowFiltersDialog
	{
		private string mButtonId;
		private bool mResetValues;

		private IUnitsProvider mUnitsProvider;

		public LengthFiltersDialog(UltraGridBase grid, string id, bool resetValues, IUnitsProvider unitsProvider)
			: base(grid)
		{
			mButtonId = id;
			mResetValues = resetValues;

			mUnitsProvider = unitsProvider;
		}

		/// <summary>
		/// Depth-first, pre-order search through nested controls. It returns the first match and
		/// null when none matches.
		/// </summary>
		private Control FindChildControl(Control control, Predicate<Control> predicate)
		{
			foreach (Control childControl in control.Controls)
			{
				if (predicate.Invoke(childControl))
				{
					return childControl;
				}
				else
				{
					Control grandControl = FindChildControl(childControl, predicate);
					if (grandControl != null)
					{
						return grandControl;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Changes the row count by clicking the dialog's own add and delete buttons, found by
		/// name. A positive difference adds rows and a negative one deletes them. It returns
		/// whether the count was reached.
		/// </summary>
		private bool EnsureGridRowCount(int requiredCount)
		{
			int mustRemove = requiredCount - Grid.Rows.Count;
			if (mustRemove > 0)
			{
				UltraButton addButton = FindChildControl(this, (Control c) => c.Name == "addUltraButton" && c is UltraButton) as UltraButton;
				for (int i = 0; i < mustRemove; i++)
				{
					addButton.PerformClick();
				}
			}
			else if (mustRemove < 0)
			{
				UltraButton deleteButton = FindChildControl(this, (Control c) => c.Name == "deleteUltraButton" && c is UltraButton) as UltraButton;
				for (int i = 0; i < -mustRemove; i++)
				{
					// The last row is selected first so that the delete button removes that row.
					Grid.Rows.Last().Selected = true;
					deleteButton.PerformClick();
				}
			}

			return Grid.Rows.Count == requiredCount;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (mButtonId != null)
			{
				object o = Grid.DataSource;
				// Each operator id yields one row with that operator. "Between" yields two rows, ≥
				// and ≤, which bound a range. Unknown ids leave the rows as loaded.
				switch ((string)mButtonId)
				{
					case "==":
						if (EnsureGridRowCount(1))
						{
							Grid.Rows[0].Cells["Operator"].Value = FilterComparisionOperator.Equals;
						}
						break;
					case "!=":
						if (EnsureGridRowCount(1))
						{
							Grid.Rows[0].Cells["Operator"].Value = FilterComparisionOperator.NotEqual;
						}
						break;
					case "<":
						if (EnsureGridRowCount(1))
						{
							Grid.Rows[0].Cells["Operator"].Value = FilterComparisionOperator.LessThan;
						}
						break;
					case "<=":
						if (EnsureGridRowCount(1))
						{
							Grid.Rows[0].Cells["Operator"].Value = FilterComparisionOperator.LessThanOrEqualTo;
						}
						break;
					case ">":
						if (EnsureGridRowCount(1))
						{
							Grid.Rows[0].Cells["Operator"].Value = FilterComparisionOperator.GreaterThan;
						}
						break;
					case ">=":
						if (EnsureGridRowCount(1))
						{
							Grid.Rows[0].Cells["Operator"].Value = FilterComparisionOperator.GreaterThanOrEqualTo;
						}
						break;
					case "Between":
						if (EnsureGridRowCount(2))
						{
							Grid.Rows[0].Cells["Operator"].Value = FilterComparisionOperator.GreaterThanOrEqualTo;
							Grid.Rows[1].Cells["Operator"].Value = FilterComparisionOperator.LessThanOrEqualTo;
						}
						break;
				}
			}

			if (mResetValues)
			{
				foreach (UltraGridRow row in Grid.Rows)
				{
					row.Cells["Operand"].Value = DBNull.Value;
				}
			}

			UltraGridColumn column = Grid.DisplayLayout.Bands[0].Columns["Operand"];
			if (column != null)
			{
				// The operand editor is replaced so typed values go through LengthEditorDataFilter
				// in the current units and number format, shown with two decimals.
				column.Editor = new EditorWithText();
				column.Editor.DataFilter = new LengthEditorDataFilter(mUnitsProvider, System.Globalization.NumberFormatInfo.CurrentInfo, "#0.00");
			}
		}

	}
}
