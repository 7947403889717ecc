// The maker's base library SdlBase: a button with two choices beside it (e-mail or display, print or
// display...); clicking the button hands the owner whether the first choice is the one picked. The forms
// name it WelroVex.SulEmailDisplayButton, so it stands in that namespace.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelroVex
{
	public class SulEmailDisplayButton : UserControl
	{
		public delegate void delButtonClick(bool IsRadioButton1);

		public event delButtonClick evButtonClick;

		private readonly Button mButton = new Button { Name = "Button", Location = new Point(0, 0), Size = new Size(80, 40) };
		private readonly RadioButton mRadioButton1 = new RadioButton { Name = "RadioButton1", Location = new Point(84, 0), Size = new Size(60, 20), Checked = true };
		private readonly RadioButton mRadioButton2 = new RadioButton { Name = "RadioButton2", Location = new Point(84, 20), Size = new Size(60, 20) };

		public SulEmailDisplayButton()
		{
			Controls.Add(mButton);
			Controls.Add(mRadioButton1);
			Controls.Add(mRadioButton2);
			mButton.Click += (s, e) => evButtonClick?.Invoke(mRadioButton1.Checked);
		}

		// Which choice is picked (the first where pRadioButton1), and whether the choices are shown.
		public void initialise(bool pRadioButton1, bool pShowChoices)
		{
			mRadioButton1.Checked = pRadioButton1;
			mRadioButton2.Checked = !pRadioButton1;
			mRadioButton1.Visible = mRadioButton2.Visible = pShowChoices;
		}

		public string ButtonText
		{
			get { return mButton.Text; }
			set { mButton.Text = value; }
		}

		public bool ButtonEnabled
		{
			get { return mButton.Enabled; }
			set { mButton.Enabled = value; }
		}

		public string RadioButton1Text
		{
			get { return mRadioButton1.Text; }
			set { mRadioButton1.Text = value; }
		}

		public string RadioButton2Text
		{
			get { return mRadioButton2.Text; }
			set { mRadioButton2.Text = value; }
		}

		// Lays the button out beside its two choices as the control is sized.
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			int choices = Math.Min(80, Width * 55 / 100);
			mButton.Size = new Size(Width - choices, Height);
			mRadioButton1.SetBounds(Width - choices + 4, 0, choices - 4, Height / 2);
			mRadioButton2.SetBounds(Width - choices + 4, Height / 2, choices - 4, Height / 2);
		}
	}
}
