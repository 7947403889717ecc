/*
 * A fixed dialog shows the contract text for one channel, fetched from the server in its
 * constructor, and records the user's answer in mTCsAccepted when either button closes it. The
 * caller reads that field after the dialog has closed. Closing it any other way leaves the field
 * at its starting value, false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;

namespace WelroVex
{
	// The contract that a channel of the CRS asks the venue to accept before it sells through it:
	// mTCsAccepted says whether the user accepted it.
	public class TermsAndConditions : FormTemplate
	{
		public bool mTCsAccepted = false ;

		private RichTextBox TermsRichTextBox ;
		private Button buttonAccept ;
		private Button buttonDecline ;

		public TermsAndConditions(int pChannelID)
		{
			TermsRichTextBox = new RichTextBox { Name = "TermsRichTextBox", ReadOnly = true, Location = new Point(12, 12), Size = new Size(460, 260) } ;
			buttonAccept = new Button { Name = "buttonAccept", Text = "Accept", Location = new Point(316, 282), Size = new Size(75, 23) } ;
			buttonDecline = new Button { Name = "buttonDecline", Text = "Decline", Location = new Point(397, 282), Size = new Size(75, 23) } ;
			Controls.Add(TermsRichTextBox) ;
			Controls.Add(buttonAccept) ;
			Controls.Add(buttonDecline) ;
			ClientSize = new Size(484, 317) ;
			FormBorderStyle = FormBorderStyle.FixedDialog ;
			StartPosition = FormStartPosition.CenterParent ;
			Text = "Terms and Conditions" ;
			buttonAccept.Click += new EventHandler(buttonAccept_Click) ;
			buttonDecline.Click += new EventHandler(buttonDecline_Click) ;

			// When the database is not active the box stays empty, yet the user can still accept
			// or decline.
			if (SdlDB.Active)
				TermsRichTextBox.Text = SdlDB.PMS2WEB.DownloadContract(pChannelID) ;
		}

		private void buttonAccept_Click(object sender, EventArgs e)
		{
			mTCsAccepted = true ;
			Close() ;
		}

		private void buttonDecline_Click(object sender, EventArgs e)
		{
			mTCsAccepted = false ;
			Close() ;
		}
	}
}
