// Stand-in for the Windows on-screen keyboard (osk.exe) that the maker's SulKeyboard starts for touch
// screens: a host program that isn't here. No keyboard is started, so none is ever shown (mProcessID
// stays -1) and there is none to hide.
namespace SdlBase
{
	public static class SulKeyboard
	{
		// The process of the keyboard shown; -1: none.
		public static int mProcessID = -1;

		public static void ShowWindowsKeyboard()
		{
			mProcessID = -1;
		}

		public static void HideWindowsKeyboard()
		{
			mProcessID = -1;
		}
	}
}
