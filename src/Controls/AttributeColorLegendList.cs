using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TALLENEX.Shared.Controls.BaseControls;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// The key of colour by attribute: a title and one row per colour. Keyed colours can be ticked
	/// off and on (CheckChanged); a gradient shows its range in steps. Lengths and masses are shown
	/// in the units set on the legend.
	/// </summary>
	public class AttributeColorLegendList : BaseControl
	{
		private const int GradientSteps = 6;

		private readonly Label mTitleLabel = new Label { Dock = DockStyle.Top, Height = 20, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
		private readonly ListView mList = new ListView { Dock = DockStyle.Fill, View = View.Details, HeaderStyle = ColumnHeaderStyle.None, FullRowSelect = true };
		private readonly ImageList mSwatches = new ImageList { ImageSize = new Size(24, 12) };
		private bool mFilling;

		public AttributeColorLegendList()
		{
			mList.Columns.Add(string.Empty, 200);
			mList.SmallImageList = mSwatches;
			mList.ItemChecked += (s, e) =>
			{
				if (!mFilling && CheckChanged != null)
					CheckChanged(this, EventArgs.Empty);
			};
			Controls.Add(mList);
			Controls.Add(mTitleLabel);
		}

		public event EventHandler CheckChanged;

		public UnitsOfMeasurement Units { get; set; }
		public UnitsOfMass UnitsOfMass { get; set; }
		public int ImperialPrecision { get; set; }

		public string Title
		{
			get { return mTitleLabel.Text; }
			set { mTitleLabel.Text = value; }
		}

		/// <summary>
		/// Shows the range from blue (lowest) to red (highest), as the document colours it.
		/// </summary>
		public void SetColorGradient(double minimum, double maximum, Type dataType)
		{
			Clear();
			mList.CheckBoxes = false;
			mFilling = true;
			for (int i = 0; i < GradientSteps; i++)
			{
				double t = (double)i / (GradientSteps - 1);
				object value = minimum + t * (maximum - minimum);
				if (dataType == typeof(Length))
					value = new Length((double)value);
				else if (dataType == typeof(Mass))
					value = new Mass((double)value);
				AddRow(value, Color.FromArgb((int)(255 * t), 0, (int)(255 * (1 - t))));
			}
			mFilling = false;
		}

		/// <summary>
		/// Shows each value with its colour, all ticked.
		/// </summary>
		public void SetColors(Dictionary<object, Color> colors)
		{
			Clear();
			mList.CheckBoxes = true;
			mFilling = true;
			foreach (KeyValuePair<object, Color> pair in colors)
				AddRow(pair.Key, pair.Value).Checked = true;
			mFilling = false;
		}

		public void Clear()
		{
			mList.Items.Clear();
			mSwatches.Images.Clear();
		}

		/// <summary>
		/// Whether each keyed value is ticked, by value.
		/// </summary>
		public Dictionary<object, bool> GetCheckedStates()
		{
			Dictionary<object, bool> states = new Dictionary<object, bool>();
			foreach (ListViewItem item in mList.Items)
				states[item.Tag] = item.Checked;
			return states;
		}

		private ListViewItem AddRow(object value, Color color)
		{
			Bitmap swatch = new Bitmap(mSwatches.ImageSize.Width, mSwatches.ImageSize.Height);
			using (Graphics g = Graphics.FromImage(swatch))
			{
				g.Clear(color);
				g.DrawRectangle(Pens.Black, 0, 0, swatch.Width - 1, swatch.Height - 1);
			}
			mSwatches.Images.Add(swatch);
			ListViewItem item = new ListViewItem(FormatValue(value), mSwatches.Images.Count - 1) { Tag = value };
			mList.Items.Add(item);
			return item;
		}

		private string FormatValue(object value)
		{
			if (value is Length)
				return ((Length)value).ToString(Units, ImperialPrecision);
			if (value is Mass)
				return ((Mass)value).ToString(UnitsOfMass);
			if (value is double)
				return ((double)value).ToString("0.###");
			return value.ToString();
		}
	}
}
