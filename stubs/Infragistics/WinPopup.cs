// Stand-in for Infragistics Infragistics.Win: the popup provider contract a drop-down button uses, and applying an appearance to a WinForms control.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Something (a toolbars manager) that can show a popup by key.</summary>
	public interface IPopupItemProvider
	{
		/// <summary>Shows the popup keyed <paramref name="key"/> at a screen point; <paramref name="closed"/> runs when it closes. False if it cannot be shown.</summary>
		bool ShowPopup(string key, Control owner, Point screenLocation, EventHandler closed);
	}

	internal static class AppearanceApplier
	{
		/// <summary>Copies the set parts of an appearance onto a control.</summary>
		public static void Apply(AppearanceBase appearance, Control control)
		{
			if (appearance == null)
				return;
			if (!appearance.BackColor.IsEmpty)
				control.BackColor = appearance.BackColor;
			if (!appearance.ForeColor.IsEmpty)
				control.ForeColor = appearance.ForeColor;
			Font font = appearance.FontData.Apply(control.Font);
			if (font != control.Font)
				control.Font = font;
			if (appearance.ImageBackground != null)
			{
				control.BackgroundImage = appearance.ImageBackground;
				control.BackgroundImageLayout = appearance.ImageBackgroundStyle == ImageBackgroundStyle.Stretched ? ImageLayout.Stretch
					: appearance.ImageBackgroundStyle == ImageBackgroundStyle.Tiled ? ImageLayout.Tile : ImageLayout.Center;
			}
		}

		public static ContentAlignment Alignment(HAlign h, VAlign v, ContentAlignment fallback)
		{
			if (h == HAlign.Default && v == VAlign.Default)
				return fallback;
			int col = h == HAlign.Center ? 1 : h == HAlign.Right ? 2 : 0;
			int row = v == VAlign.Middle || v == VAlign.Default ? 1 : v == VAlign.Bottom ? 2 : 0;
			return (ContentAlignment)(1 << (row * 4 + col));
		}
	}
}
