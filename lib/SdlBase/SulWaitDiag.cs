// The maker's base library SdlBase: a small window that says what is being done while it is done;
// kill() closes it.
using System.Drawing;
using System.Windows.Forms;

namespace SdlBase
{
	public class SulWaitDiag : Form
	{
		public SulWaitDiag(string pMessage, string pCaption)
		{
			Text = pCaption;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(260, 50);
			ShowInTaskbar = false;
			Controls.Add(new Label { Text = pMessage, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
			Show();
			Application.DoEvents();
		}

		public void kill()
		{
			Close();
			Dispose();
		}
	}
}
