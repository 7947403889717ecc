// The maker's base library SdlBase: a small window that says what is being done while it is done,
// shown at once and closed by kill().
using System.Drawing;
using System.Windows.Forms;

namespace SdlBase
{
	public class SulWaitDiag : Form
	{
		private readonly Label mLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

		public SulWaitDiag(string pText, string pCaption)
		{
			Text = pCaption;
			ClientSize = new Size(300, 60);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Controls.Add(mLabel);
			changeLabel(pText);
			Show();
			Application.DoEvents();
		}

		// What it says is being done.
		public string PromptLabelText
		{
			get { return mLabel.Text; }
		}

		public void changeLabel(string pText)
		{
			mLabel.Text = pText;
			mLabel.Refresh();
		}

		public void kill()
		{
			Close();
		}
	}
}
