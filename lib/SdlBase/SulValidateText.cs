// The maker's base library SdlBase: keeps a text box to its column's length and to a character set.
// The set lists the characters that may be typed, comma-separated, with ranges such as "a-z";
// an empty item (as in ",,,") is the comma itself.
using System.Drawing;
using System.Windows.Forms;

namespace SdlBase
{
	public static class SulValidateText
	{
		// The character sets of the kinds of text (an item "," at the end lets the comma in).
		public const string ValidStringCharacterSet = "a-z,A-Z,0-9,À-ÿ, .-'&()/\\:;!?@#%*+=_\"$<>[]{}|~,";
		public const string ValidStringNameCharacterSet = "a-z,A-Z,0-9,À-ÿ, .-'&()";
		public const string ValidEmailCharacterSet = "a-z,A-Z,0-9,.@_+-";
		public const string ValidPhoneCharacterSet = "0-9, +()-/";
		public const string ValidWebCharacterSet = "a-z,A-Z,0-9,.:/-_?=&%#~+@";

		// The colour of the boxes of the fields that the venue names itself (user fields).
		public static readonly System.Drawing.Color BackcolorUserFields = System.Drawing.Color.FromArgb(255, 255, 192);
		// The back colour of a box that must be filled in.
		public static readonly Color BackcolorEnforced = Color.LightYellow;

		public static void initialise(TextBox pTextBox, int pLength, string pCharacters)
		{
			initialise(pTextBox, pLength, pCharacters, false);
		}

		public static void initialise(TextBox pTextBox, int pLength, string pCharacters, bool pSelectAllOnEnter)
		{
			if (pLength > 0)
				pTextBox.MaxLength = pLength;
			pTextBox.KeyPress += (s, e) => e.Handled = !char.IsControl(e.KeyChar) && !isAllowed(e.KeyChar, pCharacters);
			if (pSelectAllOnEnter)
				pTextBox.Enter += (s, e) => pTextBox.SelectAll();
		}

		// Whether every character of the text is one of the set.
		public static bool validateText(string pText, string pCharacters)
		{
			foreach (char c in pText)
				if (!isAllowed(c, pCharacters))
					return false;
			return true;
		}

		// Shows whether the box may be typed in: its background is the window's colour, or the form's where it is disabled.
		public static void showEnabled(TextBox pTextBox, bool pShow)
		{
			if (pShow)
				pTextBox.BackColor = pTextBox.Enabled ? System.Drawing.SystemColors.Window : System.Drawing.SystemColors.Control;
		}

		private static bool isAllowed(char pChar, string pCharacters)
		{
			foreach (string item in pCharacters.Split(','))
			{
				if (item.Length == 0)
				{
					if (pChar == ',')
						return true;
				}
				else if (item.Length == 3 && item[1] == '-')
				{
					if (pChar >= item[0] && pChar <= item[2])
						return true;
				}
				else if (item.IndexOf(pChar) >= 0)
					return true;
			}
			return false;
		}
	}
}
