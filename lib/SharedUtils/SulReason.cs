// The maker's SharedUtils library: asks the reason for what is done (a void, a reversal, stock issued).
// ReasonString is what was typed; Cancel, whether the question was left without one.
using System.Drawing;
using System.Windows.Forms;

namespace SharedUtils
{
	public class SulReason : SdlBase.FormTemplate
	{
		private readonly TextBox ReasonTextBox;

		public string ReasonString { get; private set; }
		/// <summary>
		/// Starts true, so any close other than an accepted OK leaves it true and ReasonString
		/// null.
		/// </summary>
		public bool Cancel { get; private set; } = true;

		public SulReason(string pQuestion)
		{
			Text = "Reason";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 110);
			// Typing stops at 250 characters.
			ReasonTextBox = new TextBox { Name = "ReasonTextBox", Location = new Point(12, 32), Size = new Size(336, 20), MaxLength = 250 };
			Button okButton = new Button { Name = "OKButton", Text = "OK", Location = new Point(188, 72), Size = new Size(75, 25) };
			Button cancelButton = new Button { Name = "CancelButton", Text = "Cancel", Location = new Point(273, 72), Size = new Size(75, 25) };
			okButton.Click += (s, e) =>
			{
				// A reason of only spaces is refused and the form stays open; the reason kept is
				// the trimmed text.
				if (ReasonTextBox.Text.Trim().Length == 0)
				{
					MessageBox.Show(this, "Please enter a reason !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
				ReasonString = ReasonTextBox.Text.Trim();
				Cancel = false;
				Close();
			};
			cancelButton.Click += (s, e) => Close();
			Controls.Add(new Label { Text = pQuestion, Location = new Point(12, 10), Size = new Size(336, 18) });
			Controls.Add(ReasonTextBox);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			// Enter in the text box presses OK and goes through the same empty check.
			AcceptButton = okButton;
		}
	}
}
