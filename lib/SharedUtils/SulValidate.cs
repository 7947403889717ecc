// The maker's SharedUtils library: checks of what was typed into a text box.
using System.Windows.Forms;

namespace SharedUtils
{
	public class SulValidate
	{
		public static readonly SulValidate mSulValidate = new SulValidate();

		// Whether the box holds a whole number.
		public void IsInteger(TextBox pTextBox, ref bool pIsInteger)
		{
			long value;
			pIsInteger = long.TryParse(pTextBox.Text.Trim(), out value);
		}

		// Whether the box holds a name: letters, digits, spaces and the marks names are written with.
		public void IsName(TextBox pTextBox, ref bool pIsName)
		{
			pIsName = true;
			foreach (char c in pTextBox.Text)
				if (!char.IsLetterOrDigit(c) && " &'’`´.,-+()/".IndexOf(c) < 0)
					pIsName = false;
		}
	}
}
