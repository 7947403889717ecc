// The maker's base library SdlBase: the OK / Cancel pair at the foot of the set-up forms. The forms
// name it WelroVex.SulOkCancel, so it stands in that namespace. Each button calls the functions
// that the form adds to mOKFunc / mCancelFunc.
using System.Drawing;
using System.Windows.Forms;

namespace WelroVex
{
	public class SulOkCancel : UserControl
	{
		public delegate void SulOkCancelClickFunc();

		public event SulOkCancelClickFunc mOKFunc;
		public event SulOkCancelClickFunc mCancelFunc;

		public Button OKButton { get; } = new Button { Text = "OK", Location = new Point(0, 0), Size = new Size(80, 25) };
		public Button CancelButton { get; } = new Button { Text = "Cancel", Location = new Point(90, 0), Size = new Size(80, 25) };
		public bool Changed { get; set; }

		public SulOkCancel()
		{
			Controls.Add(OKButton);
			Controls.Add(CancelButton);
			OKButton.Click += (s, e) => mOKFunc?.Invoke();
			CancelButton.Click += (s, e) => mCancelFunc?.Invoke();
		}
	}
}
