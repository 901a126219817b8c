// Stand-in for the maker's TALLENEX.Shared.Controls: ACLengthControl and ACLengthEditControl, the show and edit controls of imperial lengths in grid cells.
using System.Windows.Forms;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Shared.Controls
{
	internal static class ImperialLengthText
	{
		/// <summary>The text written again in the chosen inch style when it reads as an imperial length, else unchanged.</summary>
		public static string Format(string text, InchDisplayStyle style)
		{
			Length length;
			return Length.TryParse(text, UnitsOfMeasurement.Imperial, out length) ? length.ToString(UnitsOfMeasurement.Imperial, 16, style) : text;
		}
	}

	public class ACLengthControl : Label
	{
		public InchDisplayStyle InchDisplayStyle { get; set; }

		public string LengthString
		{
			get => Text;
			set => Text = ImperialLengthText.Format(value, InchDisplayStyle);
		}
	}

	public class ACLengthEditControl : TextBox
	{
		public ACLengthEditControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		public InchDisplayStyle InchDisplayStyle { get; set; }

		public string LengthString
		{
			get => ImperialLengthText.Format(Text, InchDisplayStyle);
			set => Text = value;
		}
	}
}
