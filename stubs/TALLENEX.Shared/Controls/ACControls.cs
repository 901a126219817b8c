// Stand-in for the maker's TALLENEX.Shared.Controls: the AC* wrappers over the Infragistics editors and misc controls.
using System.ComponentModel;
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

	public class ACUltraCheckBox : UltraCheckEditor { }

	public class ACUltraComboEditor : UltraComboEditor { }

	public class ACUltraTextBox : UltraTextEditor { }

	public class ACUltraColorPicker : UltraColorPicker { }

	public class ACUltraNumericEditor : UltraNumericEditor { }

	public class ACUltraMaskedEdit : UltraMaskedEdit { }

	public class ACUltraTree : UltraTree { }

	public class ACUltraListView : UltraListView { }

	public class ACRadioButton : RadioButton { }

	public class ACPropertyGrid : PropertyGrid
	{
		public ACPropertyGrid() { }

		public ACPropertyGrid(IContainer container) => container?.Add(this);
	}
}
