// Stand-in for the maker's TALLENEX.Shared.Controls: the AC* wrappers over the Infragistics editors and misc controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinTree;

namespace TALLENEX.Shared.Controls
{
	public class ACUltraLabel : UltraLabel { }

	public class ACUltraButton : UltraButton { }

	public class ACUltraDropDownButton : UltraDropDownButton { }

	public class ACUltraGroupBox : UltraGroupBox { }

	public class ACUltraCheckBox : UltraCheckEditor
	{
		public string BindingColumnName { get; set; }
	}

	public class ACUltraComboEditor : UltraComboEditor
	{
		public string BindingColumnName { get; set; }
	}

	public class ACUltraTextBox : UltraTextEditor
	{
		public string BindingColumnName { get; set; }
		/// <summary>True refuses to leave the box while its text is not an e-mail address.</summary>
		public bool IsEmailAddress { get; set; }
		/// <summary>Hint text for an empty box; src/ sets none, and this stand-in draws none.</summary>
		public string Watermark { get; set; }
		public Color WatermarkColor { get; set; }
		public bool WatermarkItalic { get; set; }

		protected override void OnValidating(CancelEventArgs e)
		{
			if (IsEmailAddress && Text.Length > 0 && !Regex.IsMatch(Text, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
				e.Cancel = true;
			base.OnValidating(e);
		}
	}

	public class ACUltraColorPicker : UltraColorPicker
	{
		public string BindingColumnName { get; set; }
	}

	public class ACUltraNumericEditor : UltraNumericEditor
	{
		public string BindingColumnName { get; set; }
	}

	public class ACUltraMaskedEdit : UltraMaskedEdit { }

	public class ACUltraTree : UltraTree { }

	public class ACUltraListView : UltraListView { }

	public class ACRadioButton : RadioButton
	{
		public string BindingColumnName { get; set; }
	}

	public class ACPropertyGrid : PropertyGrid
	{
		public ACPropertyGrid() { }

		public ACPropertyGrid(IContainer container) => container?.Add(this);

		/// <summary>Whether Tab stops at the grid.</summary>
		public bool EnableTabStops
		{
			get => TabStop;
			set => TabStop = value;
		}

		/// <summary>Sees command keys first; returning true marks the key as handled.</summary>
		public Func<Keys, bool> ProcessCommandKeyEventHook { get; set; }

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (ProcessCommandKeyEventHook != null && ProcessCommandKeyEventHook(keyData))
				return true;
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
