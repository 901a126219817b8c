// Stand-in for Infragistics Infragistics.Win: the embeddable editor with buttons, through which a grid column reaches its editor control's buttons.
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
	/// <summary>An embeddable editor with buttons on its right; <see cref="UltraTextEditor.Editor"/> shares the control's own buttons.</summary>
	public class EmbeddableEditorButtonBase : EmbeddableEditorBase
	{
		internal EmbeddableEditorButtonBase(EditorButtonsCollection buttonsRight)
		{
			ButtonsRight = buttonsRight;
		}

		public EditorButtonsCollection ButtonsRight { get; }
	}
}
