// The maker's SharedUtils library: checks of what was typed into a text box.
using System.Linq;
using System.Windows.Forms;

namespace SharedUtils
{
	public class SulValidate
	{
		public static readonly SulValidate mSulValidate = new SulValidate();

		// Whether the box holds a whole number.
		public void IsInteger(Control pTextBox, ref bool pIsInteger)
		{
			long value;
			pIsInteger = long.TryParse(pTextBox.Text.Trim(), out value);
		}

		// Whether the box holds a number (with a decimal point).
		public void IsDouble(Control pTextBox, ref bool pIsDouble)
		{
			double value;
			pIsDouble = double.TryParse(pTextBox.Text.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
		}

		// Whether the box holds more than spaces.
		public void IsEmpty(Control pTextBox, ref bool pIsNotEmpty)
		{
			pIsNotEmpty = pTextBox.Text.Trim().Length > 0;
		}

		// Whether the box holds a name: a letter or digit at least, and no control characters.
		public void IsName(Control pTextBox, ref bool pIsName)
		{
			string text = pTextBox.Text;
			pIsName = text.Any(char.IsLetterOrDigit) && !text.Any(char.IsControl);
		}
	}
}
