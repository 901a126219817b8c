// Stand-in for Infragistics Infragistics.Win.UltraWinEditors: UltraTrackBar on the WinForms TrackBar, with its tick mark settings.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public enum TrackBarViewStyle { Default, Standard, Office2007, Office2010, Office2013 }

	/// <summary>What a click on the track does: page toward the click, or move the thumb to it.</summary>
	public enum TrackClickAction { Default, LargeChange, Page, MoveToCursor, SnapToMouse, JumpToPosition }

	/// <summary>Tick marks along the track; Default counts as visible, a Frequency of 0 as a tenth of the range.</summary>
	public class TrackBarTickmarkSettings
	{
		readonly UltraTrackBar owner;
		DefaultableBoolean visible;
		int frequency;

		internal TrackBarTickmarkSettings(UltraTrackBar owner)
		{
			this.owner = owner;
		}

		public DefaultableBoolean Visible
		{
			get { return visible; }
			set { visible = value; owner.UpdateTicks(); }
		}

		public int Frequency
		{
			get { return frequency; }
			set { frequency = value; owner.UpdateTicks(); }
		}

		internal bool IsVisible => visible != DefaultableBoolean.False;
	}

	public class TrackBarMidpointSettings
	{
		public DefaultableBoolean Visible { get; set; }
	}

	public class TrackBarButtonSettings
	{
		public DefaultableBoolean ShowIncrementButtons { get; set; }
		public DefaultableBoolean ShowMinMaxButtons { get; set; }
	}

	public class UltraTrackBar : TrackBar
	{
		/// <summary>Distance of the track's ends from the control's sides, where the thumb stops.</summary>
		const int TrackMargin = 13;
		Appearance appearance;

		public UltraTrackBar()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			TickmarkSettingsMajor = new TrackBarTickmarkSettings(this);
			TickmarkSettingsMinor = new TrackBarTickmarkSettings(this);
			UpdateTicks();
		}

		public TrackBarTickmarkSettings TickmarkSettingsMajor { get; }
		public TrackBarTickmarkSettings TickmarkSettingsMinor { get; }
		/// <summary>
		/// The midpoint, increment and min/max button settings and the view style are only stored
		/// in this stub. It never draws a midpoint or extra buttons, as the real track bar does
		/// when they are turned on.
		/// </summary>
		public TrackBarMidpointSettings MidpointSettings { get; } = new TrackBarMidpointSettings();
		public TrackBarButtonSettings ButtonSettings { get; } = new TrackBarButtonSettings();
		public TrackBarViewStyle ViewStyle { get; set; }
		public TrackClickAction TrackClickAction { get; set; }
		public UIElementButtonStyle ButtonStyle { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }

		public Appearance Appearance
		{
			get { return appearance ?? (appearance = new Appearance()); }
			set
			{
				appearance = value;
				if (value != null && !value.BackColor.IsEmpty)
					BackColor = value.BackColor;
			}
		}

		public Color BackColorInternal
		{
			get { return BackColor; }
			set { BackColor = value; }
		}

		public int MinValue
		{
			get { return Minimum; }
			set { Minimum = value; UpdateTicks(); }
		}

		public int MaxValue
		{
			get { return Maximum; }
			set { Maximum = value; UpdateTicks(); }
		}

		public object ValueObject
		{
			get { return Value; }
			set { Value = Convert.ToInt32(value); }
		}

		internal void UpdateTicks()
		{
			if (TickmarkSettingsMajor == null || TickmarkSettingsMinor == null)
				return;
			// Only one set of tick marks is drawn: the major settings if they are visible,
			// otherwise the minor ones. The real track bar draws major and minor tick marks
			// together.
			TrackBarTickmarkSettings ticks = TickmarkSettingsMajor.IsVisible ? TickmarkSettingsMajor : TickmarkSettingsMinor;
			TickStyle = ticks.IsVisible ? TickStyle.BottomRight : TickStyle.None;
			TickFrequency = ticks.Frequency > 0 ? ticks.Frequency : Math.Max(1, (Maximum - Minimum) / 10);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left || Width <= 2 * TrackMargin)
				return;
			if (TrackClickAction == TrackClickAction.MoveToCursor || TrackClickAction == TrackClickAction.SnapToMouse || TrackClickAction == TrackClickAction.JumpToPosition)
			{
				double fraction = Math.Max(0, Math.Min(1, (double)(e.X - TrackMargin) / (Width - 2 * TrackMargin)));
				Value = Minimum + (int)Math.Round(fraction * (Maximum - Minimum));
			}
		}
	}
}
