// Stand-in for Infragistics Infragistics.Win.UltraWinEditors: check, numeric, colour and picture editors on their WinForms counterparts.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinEditors
{
	public enum NumericType { Integer, Double }

	public class UltraCheckEditor : CheckBox, ISupportInitialize
	{
		Appearance appearance;

		/// <summary>Colours and image of the check box, applied when set.</summary>
		public new Appearance Appearance
		{
			get { return appearance ?? (appearance = new Appearance()); }
			set
			{
				appearance = value;
				if (value == null)
					return;
				if (!value.BackColor.IsEmpty)
					BackColor = value.BackColor;
				if (!value.ForeColor.IsEmpty)
					ForeColor = value.ForeColor;
				if (value.GetImage(null) is Image image)
					Image = image;
			}
		}

		public Color BackColorInternal
		{
			get { return BackColor; }
			set { BackColor = value; }
		}

		public UIElementButtonStyle ButtonStyle { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	/// <summary>A NumericUpDown whose Value is an int or a double after <see cref="NumericType"/>, or null when empty.</summary>
	public class UltraNumericEditor : NumericUpDown
	{
		Appearance appearance;
		NumericType numericType;

		public UltraNumericEditor()
		{
			Minimum = int.MinValue;
			Maximum = int.MaxValue;
		}

		public event EventHandler AfterExitEditMode;

		/// <summary>
		/// The border style, display style, mask display mode and spin button style are only stored
		/// in this stub. NumericUpDown always shows its spin buttons, whereas the real editor can
		/// hide them through SpinButtonDisplayStyle.
		/// </summary>
		public new UIElementBorderStyle BorderStyle { get; set; }
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
		public MaskMode MaskDisplayMode { get; set; }
		public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
		public bool Nullable { get; set; }

		public Appearance Appearance
		{
			get { return appearance ?? (appearance = new Appearance()); }
			set
			{
				appearance = value;
				if (value == null)
					return;
				if (value.TextHAlign != HAlign.Default)
					TextAlign = value.TextHAlign == HAlign.Right ? HorizontalAlignment.Right : value.TextHAlign == HAlign.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
				if (!value.BackColor.IsEmpty)
					BackColor = value.BackColor;
				if (!value.ForeColor.IsEmpty)
					ForeColor = value.ForeColor;
			}
		}

		public NumericType NumericType
		{
			get { return numericType; }
			set
			{
				numericType = value;
				UpdateEditText();
			}
		}

		public object MinValue
		{
			get { return Box(Minimum); }
			set { Minimum = Convert.ToDecimal(value); }
		}

		public object MaxValue
		{
			get { return Box(Maximum); }
			set { Maximum = Convert.ToDecimal(value); }
		}

		public object SpinIncrement
		{
			get { return Box(Increment); }
			set { Increment = Convert.ToDecimal(value); }
		}

		public new object Value
		{
			get
			{
				if (Nullable && string.IsNullOrEmpty(Text))
					return null;
				ValidateEditText();
				return Box(base.Value);
			}
			set
			{
				if (value == null || value == DBNull.Value)
				{
					if (Nullable)
						Text = string.Empty;
					return;
				}
				base.Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToDecimal(value)));
				UpdateEditText();
			}
		}

		object Box(decimal value)
		{
			if (numericType == NumericType.Double)
				return (double)value;
			return (int)value;
		}

		protected override void UpdateEditText()
		{
			ChangingText = true;
			Text = numericType == NumericType.Double ? ((double)base.Value).ToString() : ((int)base.Value).ToString();
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			AfterExitEditMode?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>A button showing a colour swatch and the colour's name; clicking it opens the colour dialog.</summary>
	public class UltraColorPicker : Button, ISupportInitialize
	{
		const int SwatchWidth = 24;
		Color color = Color.Black;

		public UltraColorPicker()
		{
			TextAlign = ContentAlignment.MiddleLeft;
			Padding = new Padding(SwatchWidth + 2, 0, 0, 0);
		}

		public new UIElementBorderStyle BorderStyle { get; set; }
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

		public Color Color
		{
			get { return color; }
			set
			{
				color = value;
				Text = value.IsNamedColor ? value.Name : string.Format("{0}, {1}, {2}", value.R, value.G, value.B);
				Invalidate();
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (var dialog = new ColorDialog { Color = color, FullOpen = true })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
					Color = dialog.Color;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			var swatch = new Rectangle(4, 4, SwatchWidth - 4, Height - 9);
			using (var brush = new SolidBrush(color))
				e.Graphics.FillRectangle(brush, swatch);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
		}
	}

	public class UltraPictureBox : PictureBox
	{
		object image;

		public UltraPictureBox()
		{
			SizeMode = PictureBoxSizeMode.Zoom;
		}

		/// <summary>
		/// BorderShadowColor and UseOsThemes are only stored in this stub and draw nothing, unlike
		/// the real picture box.
		/// </summary>
		public Color BorderShadowColor { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }

		/// <summary>The picture shown; anything that is not an Image is kept but shows nothing.</summary>
		public new object Image
		{
			get { return image; }
			set
			{
				image = value;
				base.Image = value as Image;
			}
		}
	}

	/// <summary>Names the controls a grid column uses to show (RenderingControl) and edit (EditingControl) its cells, and the property of each that holds the value.</summary>
	public class UltraControlContainerEditor : Component, ISupportInitialize
	{
		public UltraControlContainerEditor()
		{
		}

		public UltraControlContainerEditor(IContainer container)
		{
			container?.Add(this);
		}

		/// <summary>
		/// This stub only records these settings; nothing here shows or edits grid cells through
		/// the named controls, as the real editor does.
		/// </summary>
		public string Name { get; set; }
		public ContainerControl ContainingControl { get; set; }
		public Control EditingControl { get; set; }
		public string EditingControlPropertyName { get; set; }
		public Control RenderingControl { get; set; }
		public string RenderingControlPropertyName { get; set; }

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
