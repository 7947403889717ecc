// The maker's base library SdlBase: a message box whose buttons are named by the caller; Result is the
// text of the button pressed (empty where the box was closed without one).
using System.Drawing;
using System.Windows.Forms;

namespace SdlBase
{
	public class SemperMessageBox : Form
	{
		public string Result { get; private set; } = "";

		public SemperMessageBox(string pMessage, string pCaption, params string[] pButtons)
		{
			Text = pCaption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(440, 150);
			Controls.Add(new Label { Text = pMessage, Location = new Point(12, 12), Size = new Size(416, 90) });
			for (int i = 0; i < pButtons.Length; i++)
			{
				Button button = new Button { Text = pButtons[i], Name = pButtons[i] + "Button", Size = new Size(80, 25), Location = new Point(ClientSize.Width - 92 * (pButtons.Length - i), 112) };
				button.Click += (s, e) => { Result = ((Button)s).Text; Close(); };
				Controls.Add(button);
			}
		}
	}
}
