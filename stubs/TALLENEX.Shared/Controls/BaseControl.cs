// Stand-in for the maker's TALLENEX.Shared.Controls.BaseControls: BaseControl, the user control the product's panels derive from.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TALLENEX.Shared.Controls.BaseControls
{
	public class BaseControl : UserControl
	{
		public enum BackgroundStyle { NONE, Standard, WinForm, Image, Style3D }

		private BackgroundStyle mFormBackgroundStyle = BackgroundStyle.Standard;
		private bool mTransparentBackground;

		/// <summary>Help topic of the control.</summary>
		public int ContextHelpID { get; set; }

		/// <summary>True lets the parent show through: the control paints its parent's background instead of its own.</summary>
		public bool TransparentBackground
		{
			get => mTransparentBackground;
			set { mTransparentBackground = value; Invalidate(); }
		}

		/// <summary>NONE and WinForm paint the plain back colour; the others a light vertical gradient.</summary>
		public BackgroundStyle FormBackgroundStyle
		{
			get => mFormBackgroundStyle;
			set { mFormBackgroundStyle = value; Invalidate(); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (mTransparentBackground && Parent != null)
			{
				ButtonRenderer.DrawParentBackground(e.Graphics, ClientRectangle, this);
				return;
			}
			if (mFormBackgroundStyle == BackgroundStyle.NONE || mFormBackgroundStyle == BackgroundStyle.WinForm || Width == 0 || Height == 0)
			{
				base.OnPaintBackground(e);
				return;
			}
			using (var brush = new LinearGradientBrush(ClientRectangle, ControlPaint.LightLight(BackColor), BackColor, LinearGradientMode.Vertical))
				e.Graphics.FillRectangle(brush, ClientRectangle);
		}
	}
}
