// Stand-in for Infragistics Infragistics.Win.UltraWinMaskedEdit: UltraMaskedEdit on the WinForms MaskedTextBox.
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>Whether a value keeps the mask's literal characters (Raw drops them).</summary>
	public enum MaskMode { Raw, IncludeLiterals }

	public enum EditAsType { String, Integer }

	/// <summary>
	/// A masked text box. In <see cref="InputMask"/>, 'n' takes an optional digit, '&amp;' any optional character,
	/// '#' a digit or sign; every other character is a literal shown as it is.
	/// </summary>
	public class UltraMaskedEdit : MaskedTextBox
	{
		string inputMask;

		public new UIElementBorderStyle BorderStyle { get; set; }
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
		public MaskMode DataMode { get; set; }
		public MaskMode DisplayMode { get; set; }
		public EditAsType EditAs { get; set; }
		public int NonAutoSizeHeight { get; set; }

		public string InputMask
		{
			get { return inputMask; }
			set
			{
				inputMask = value;
				var mask = new StringBuilder();
				foreach (char c in value ?? string.Empty)
				{
					if (c == 'n')
						mask.Append('9');
					else if (c == '&')
						mask.Append('C');
					else if (c == '#')
						mask.Append('#');
					else
						mask.Append('\\').Append(c);
				}
				Mask = mask.ToString();
			}
		}

		/// <summary>The entered text, with the literals when <see cref="DataMode"/> is IncludeLiterals, without prompts and outer spaces; empty when nothing is entered.</summary>
		public object Value
		{
			get
			{
				if (string.IsNullOrEmpty(Mask))
					return Text;
				if (MaskedTextProvider.AssignedEditPositionCount == 0)
					return string.Empty;
				return MaskedTextProvider.ToString(false, DataMode == MaskMode.IncludeLiterals).Trim();
			}
			set { Text = value?.ToString() ?? string.Empty; }
		}
	}
}
