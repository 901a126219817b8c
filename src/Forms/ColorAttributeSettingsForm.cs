using TALLENEX.Shared.Controls.Forms;

namespace TALLENEX.Applications.StruWalker.Forms
{
	/// <summary>
	/// Settings dialog of colour by attribute. The main window only keeps a field of this type and
	/// never opens it, so the form has nothing on it.
	/// </summary>
	public class ColorAttributeSettingsForm : BaseFormLite
	{
	}
}
