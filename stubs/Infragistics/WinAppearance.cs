// Stand-in for Infragistics Infragistics.Win: appearances (colours, images, fonts) and the common enums.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }
	public enum HAlign { Default, Left, Center, Right }
	public enum VAlign { Default, Top, Middle, Bottom }
	public enum Alpha { Default, UseAlphaLevel, Opaque, Transparent }
	public enum GradientStyle { Default, None, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal, Elliptical, Rectangular, Circular, VerticalBump, HorizontalBump, GlassTop37, GlassTop50, GlassRight37, GlassRight50, GlassBottom37, GlassBottom50, GlassLeft37, GlassLeft50 }
	public enum GradientAlignment { Default, Element, Client, Form, Container }
	public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
	public enum ImageBackgroundStyle { Default, Centered, Stretched, Tiled }
	public enum UIElementBorderStyle { Default, None, Solid, Dashed, Dotted, Inset, Raised, InsetSoft, RaisedSoft, Rounded1, Rounded4, TwoColor, WindowsVista, Etched, FixedSingle }
	public enum UIElementButtonStyle { Default, Borderless, Button, Button3D, Button3DOldStyle, Button3DAlways, Flat, Office2003ToolbarButton, Office2007RibbonButton, Office2010Button, PopupBorderless, ScenicRibbonButton, VisualStudio2005Button, VisualStudio2005ToggleButton, WindowsXPCommandButton, WindowsVistaButton, Edit }
	public enum EmbeddableElementDisplayStyle { Default, Standard, Office2000, OfficeXP, Office2003, VisualStudio2005, Office2007, WindowsVista, Office2010, Office2013, FlatBorder }
	public enum HeaderStyle { Default, Standard, WindowsXPCommand, XPThemed, WindowsVista }
	public enum DropDownStyle { Default, DropDown, DropDownList }
	public enum AutoCompleteMode { Default, None, Append, Suggest, SuggestAppend }
	public enum CheckStyle { None, CheckBox, TriStateCheck }
	public enum ButtonDisplayStyle { Always, OnMouseEnter, OnMouseEnterOrFocus, OnFocus, Never }
	public enum ToolTipTextStyle { Default, Raw, Formatted }
	public enum ToolTipDisplayStyle { Default, Standard, BalloonTip, Office2007, WindowsVista }
	public enum ItemCheckArea { Default, CheckBox, Item }
	public enum Office2007ColorScheme { Default, Blue, Black, Silver, SystemColors, BlueGrey }

	/// <summary>The colour scheme the Office 2007 styled controls paint with.</summary>
	public static class Office2007ColorTable
	{
		static Office2007ColorScheme colorScheme;

		public static event EventHandler ColorSchemeChanged;

		public static Office2007ColorScheme ColorScheme
		{
			get { return colorScheme; }
			set
			{
				if (colorScheme == value)
					return;
				colorScheme = value;
				ColorSchemeChanged?.Invoke(null, EventArgs.Empty);
			}
		}
	}

	/// <summary>Font settings of an appearance; Default leaves the control's own font unchanged.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FontData
	{
		public string Name { get; set; }
		public float SizeInPoints { get; set; }
		public DefaultableBoolean Bold { get; set; }
		public DefaultableBoolean Underline { get; set; }

		/// <summary>The font these settings make of <paramref name="baseFont"/>.</summary>
		public Font Apply(Font baseFont)
		{
			if (Name == null && SizeInPoints <= 0 && Bold == DefaultableBoolean.Default && Underline == DefaultableBoolean.Default)
				return baseFont;
			FontStyle style = baseFont.Style;
			style = Set(style, FontStyle.Bold, Bold);
			style = Set(style, FontStyle.Underline, Underline);
			return new Font(Name ?? baseFont.FontFamily.Name, SizeInPoints > 0 ? SizeInPoints : baseFont.SizeInPoints, style);
		}

		static FontStyle Set(FontStyle style, FontStyle flag, DefaultableBoolean value)
		{
			if (value == DefaultableBoolean.True)
				return style | flag;
			if (value == DefaultableBoolean.False)
				return style & ~flag;
			return style;
		}
	}

	public abstract class AppearanceBase
	{
		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public Color BackColorDisabled { get; set; }
		public Color ForeColor { get; set; }
		public Color BorderColor { get; set; }
		public Color BorderColor2 { get; set; }
		public GradientStyle BackGradientStyle { get; set; }
		public GradientAlignment BackGradientAlignment { get; set; }
		/// <summary>An Image, or the index/key of an image in the owner's image list.</summary>
		public object Image { get; set; }
		public Image ImageBackground { get; set; }
		public ImageBackgroundStyle ImageBackgroundStyle { get; set; }
		public HAlign ImageHAlign { get; set; }
		public VAlign ImageVAlign { get; set; }
		public HAlign TextHAlign { get; set; }
		public VAlign TextVAlign { get; set; }
		public TextTrimming TextTrimming { get; set; }
		public Alpha BorderAlpha { get; set; }
		public Alpha ForegroundAlpha { get; set; }
		public Alpha ThemedElementAlpha { get; set; }
		public short AlphaLevel { get; set; }
		public FontData FontData { get; } = new FontData();

		public string TextHAlignAsString
		{
			get { return TextHAlign.ToString(); }
			set { TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value); }
		}

		public void ResetBackColor()
		{
			BackColor = Color.Empty;
		}

		public void ResetBackColor2()
		{
			BackColor2 = Color.Empty;
		}

		/// <summary>The image as a bitmap, looked up in <paramref name="images"/> when it is an index or key.</summary>
		public Image GetImage(System.Windows.Forms.ImageList images)
		{
			if (Image is Image image)
				return image;
			if (images == null)
				return null;
			if (Image is int index && index >= 0 && index < images.Images.Count)
				return images.Images[index];
			if (Image is string key && images.Images.ContainsKey(key))
				return images.Images[key];
			return null;
		}
	}

	public class Appearance : AppearanceBase
	{
		public Appearance()
		{
		}

		public Appearance(string key)
		{
			Key = key;
		}

		public string Key { get; set; }
		/// <summary>Kept for the designer's resource code; resources apply as set.</summary>
		public string ForceApplyResources { get; set; }
	}
}
