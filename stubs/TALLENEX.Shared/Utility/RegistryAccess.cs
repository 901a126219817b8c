// Stand-in for the maker's TALLENEX.Shared.Utility: reads values under HKEY_LOCAL_MACHINE.
using System;
using Microsoft.Win32;

namespace TALLENEX.Shared.Utility
{
	public static class RegistryAccess
	{
		/// <summary>Reads a string value; false (value unchanged) when the key or value is missing or unreadable.</summary>
		public static bool GetLocalMachineValueNoLog(string keyPath, string valueName, ref string value)
		{
			try
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath))
				{
					object data = key?.GetValue(valueName);
					if (data == null)
						return false;
					value = data.ToString();
					return true;
				}
			}
			catch (Exception e) when (e is System.Security.SecurityException || e is UnauthorizedAccessException || e is System.IO.IOException)
			{
				return false;
			}
		}
	}
}
