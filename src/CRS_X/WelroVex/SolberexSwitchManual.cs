/*
 * Takes a hand-keyed card for a SolberexBankSwitch: pressing OK copies the trimmed card number,
 * expiry and CVV into the switch given to the constructor and closes the form with
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;

namespace WelroVex
{
	/// <summary>
	/// The card of a payment keyed in by hand (the card not at the terminal): its number, expiry date and
	/// CVV, handed to the bank switch form that opened it.
	/// </summary>
	public class SolberexSwitchManual : FormTemplate
	{
		private SolberexBankSwitch mSwitch;

		private TextBox PanTextBox;
		private TextBox ExpDateTextBox;
		private TextBox CVVTextBox;
		private Button OKButton;

		public SolberexSwitchManual(SolberexBankSwitch pSwitch)
		{
			InitializeComponent();
			mSwitch = pSwitch;
		}

		private void InitializeComponent()
		{
			Label panLabel = new Label { Text = "Card number :", Location = new Point(10, 13), Size = new Size(90, 20) };
			PanTextBox = new TextBox { Name = "PanTextBox", Location = new Point(105, 10), Size = new Size(160, 20) };
			Label expLabel = new Label { Text = "Expiry (MMYY) :", Location = new Point(10, 40), Size = new Size(90, 20) };
			ExpDateTextBox = new TextBox { Name = "ExpDateTextBox", Location = new Point(105, 37), Size = new Size(50, 20) };
			Label cvvLabel = new Label { Text = "CVV :", Location = new Point(165, 40), Size = new Size(40, 20) };
			CVVTextBox = new TextBox { Name = "CVVTextBox", Location = new Point(210, 37), Size = new Size(55, 20) };
			OKButton = new Button { Name = "OKButton", Text = "OK", Location = new Point(185, 70), Size = new Size(80, 25) };
			SulValidateText.initialise(PanTextBox, 19, "0-9", true);
			SulValidateText.initialise(ExpDateTextBox, 4, "0-9", true);
			SulValidateText.initialise(CVVTextBox, 4, "0-9", true);
			OKButton.Click += new EventHandler(OKButton_Click);
			Controls.AddRange(new Control[] { panLabel, PanTextBox, expLabel, ExpDateTextBox, cvvLabel, CVVTextBox, OKButton });
			ClientSize = new Size(275, 105);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Card";
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			// Any other way of closing leaves the switch's values untouched, so only OK hands a
			// card on.
			mSwitch.PanNum = PanTextBox.Text.Trim();
			mSwitch.ExpDate = ExpDateTextBox.Text.Trim();
			mSwitch.CVV = CVVTextBox.Text.Trim();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
