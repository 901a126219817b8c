// Stand-in for the maker's TALLENEX.Shared.Controls.Forms: BaseForm and BaseFormLite, the dialog bases of the product's forms.
using System.Windows.Forms;

namespace TALLENEX.Shared.Controls.Forms
{
	public class BaseForm : Form { }

	public class BaseFormLite : Form { }
}
