/*
 * Builds a dialog with one row per day of the week, each holding a work-day check box and start
 * and end time pickers, seeded from the given list. Four parallel lists hold each day's source
 * entry and its controls at the same index. DaysOfTheWeek reads them back into new entries, so the
 * caller's objects are never changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TALLENEX.Shared.Controls.Forms;

using ScheduleDay = Infragistics.Win.UltraWinSchedule.DayOfWeek;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// Edits a Gantt chart's week: whether each day is a working day and its working hours. An
	/// empty week starts from the calendar's defaults (Monday to Friday, 8:00 to 17:00).
	/// </summary>
	public class WorkingDaysForm : BaseForm
	{
		private readonly List<ScheduleDay> mDays = new List<ScheduleDay>();
		private readonly List<CheckBox> mWorkDayBoxes = new List<CheckBox>();
		private readonly List<DateTimePicker> mStartPickers = new List<DateTimePicker>();
		private readonly List<DateTimePicker> mEndPickers = new List<DateTimePicker>();

		public WorkingDaysForm(List<ScheduleDay> weekDays)
		{
			Text = "Working days";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			TableLayoutPanel table = new TableLayoutPanel { AutoSize = true, ColumnCount = 3, Padding = new Padding(8) };
			table.Controls.Add(new Label { Text = "Start", AutoSize = true }, 1, 0);
			table.Controls.Add(new Label { Text = "End", AutoSize = true }, 2, 0);
			foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
			{
				// Find yields null for a day missing from the list, which then gets a fresh entry;
				// if a day appears twice, the first entry wins.
				ScheduleDay source = weekDays.Find(d => d.DayOfTheWeek == day) ?? new ScheduleDay(day);
				mDays.Add(source);
				CheckBox workDayBox = new CheckBox { Text = source.LongDescription, Checked = source.IsWorkDay, AutoSize = true };
				DateTimePicker startPicker = CreateTimePicker(source.WorkDayStartTime);
				DateTimePicker endPicker = CreateTimePicker(source.WorkDayEndTime);
				mWorkDayBoxes.Add(workDayBox);
				mStartPickers.Add(startPicker);
				mEndPickers.Add(endPicker);
				// Rows are numbered after the Add, so the first day lands on row 1 under the
				// header labels and the last on row 7.
				table.Controls.Add(workDayBox, 0, mDays.Count);
				table.Controls.Add(startPicker, 1, mDays.Count);
				table.Controls.Add(endPicker, 2, mDays.Count);
			}
			Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
			Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			// The buttons take the row after the last day, row 8.
			table.Controls.Add(okButton, 1, mDays.Count + 1);
			table.Controls.Add(cancelButton, 2, mDays.Count + 1);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.Add(table);
		}

		/// <summary>
		/// The edited week, one entry for every day.
		/// </summary>
		public List<ScheduleDay> DaysOfTheWeek
		{
			get
			{
				List<ScheduleDay> days = new List<ScheduleDay>();
				for (int i = 0; i < mDays.Count; i++)
				{
					// Only the time of day is kept from each picker and set on DateTime.MinValue's
					// date; Visible and LongDescription pass through from the source entry
					// unchanged.
					days.Add(new ScheduleDay(mDays[i].DayOfTheWeek)
					{
						IsWorkDay = mWorkDayBoxes[i].Checked,
						Visible = mDays[i].Visible,
						LongDescription = mDays[i].LongDescription,
						WorkDayStartTime = DateTime.MinValue + mStartPickers[i].Value.TimeOfDay,
						WorkDayEndTime = DateTime.MinValue + mEndPickers[i].Value.TimeOfDay
					});
				}
				return days;
			}
		}

		private static DateTimePicker CreateTimePicker(DateTime time)
		{
			// The picker gets today's date with the stored time, because a picker cannot hold a
			// date as early as DateTime.MinValue, which is the date the returned times carry.
			return new DateTimePicker
			{
				Format = DateTimePickerFormat.Custom,
				CustomFormat = "HH:mm",
				ShowUpDown = true,
				Width = 70,
				Value = DateTime.Today + time.TimeOfDay
			};
		}
	}
}
