using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TALLENEX.Shared.Controls.BaseControls;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// The key of the label-by-attribute labels: one row per value with its colour. Selecting a row
	/// raises KeySelected with that value's text.
	/// </summary>
	public class AttributeLabelLegend : BaseControl
	{
		public delegate void KeySelectedEventHandler(object sender, string id);

		private readonly List<Color> mKeyColours = new List<Color>();
		private readonly ListBox mKeyList = new ListBox { Dock = DockStyle.Fill, DrawMode = DrawMode.OwnerDrawFixed, IntegralHeight = false };

		public AttributeLabelLegend()
		{
			mKeyList.DrawItem += KeyList_DrawItem;
			mKeyList.SelectedIndexChanged += KeyList_SelectedIndexChanged;
			Controls.Add(mKeyList);
		}

		public event KeySelectedEventHandler KeySelected;

		/// <summary>
		/// The colour of each value, in the order the values were given to SetNewValues.
		/// </summary>
		public List<Color> KeyColours
		{
			get { return mKeyColours; }
		}

		/// <summary>
		/// Shows the values, each with a colour of its own spread round the colour wheel.
		/// </summary>
		public void SetNewValues(List<string> values)
		{
			mKeyList.Items.Clear();
			mKeyColours.Clear();
			for (int i = 0; i < values.Count; i++)
			{
				mKeyColours.Add(StruWalkerDocument.ColorFromHue(360.0 * i / values.Count));
				mKeyList.Items.Add(values[i]);
			}
		}

		private void KeyList_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index < 0)
				return;
			Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Height * 2, e.Bounds.Height - 4);
			using (Brush brush = new SolidBrush(mKeyColours[e.Index]))
				e.Graphics.FillRectangle(brush, swatch);
			e.Graphics.DrawRectangle(Pens.Black, swatch);
			TextRenderer.DrawText(e.Graphics, mKeyList.Items[e.Index].ToString(), e.Font, new Point(swatch.Right + 4, e.Bounds.Y), e.ForeColor);
			e.DrawFocusRectangle();
		}

		private void KeyList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (mKeyList.SelectedItem != null && KeySelected != null)
				KeySelected(this, mKeyList.SelectedItem.ToString());
		}
	}
}
