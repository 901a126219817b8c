// Stand-in for the maker's TALLENEX.Shared.Imports: the user32 key-state call, answered from WinForms' modifier-key state.
using System.Windows.Forms;

namespace TALLENEX.Shared.Imports
{
	public static class User32_DLL
	{
		public const int VK_SHIFT = 0x10;
		public const int VK_CONTROL = 0x11;
		public const int VK_MENU = 0x12;

		/// <summary>As the Windows call: negative while the key is held down, else 0. Covers the modifier keys.</summary>
		public static short GetKeyState(int virtualKey)
		{
			bool down;
			switch (virtualKey)
			{
				case VK_SHIFT: down = (Control.ModifierKeys & Keys.Shift) != 0; break;
				case VK_CONTROL: down = (Control.ModifierKeys & Keys.Control) != 0; break;
				case VK_MENU: down = (Control.ModifierKeys & Keys.Alt) != 0; break;
				default: down = false; break;
			}
			return down ? unchecked((short)0x8000) : (short)0;
		}
	}
}
