using System;
using System.Collections.Generic;

namespace TALLENEX.Applications.StruWalker.Forms
{
	/// <summary>
	/// The attribute keys (the name for an attribute without a key) whose grid columns may be
	/// edited.
	/// </summary>
	public class EditableAttributeKeysEventArgs : EventArgs
	{
		public EditableAttributeKeysEventArgs(IEnumerable<string> editableAttributeKeys)
		{
			EditableAttributeKeys = new List<string>(editableAttributeKeys);
		}

		public List<string> EditableAttributeKeys { get; private set; }
	}
}
