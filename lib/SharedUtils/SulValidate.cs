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
	}
}
