using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using ShMSOffice;

namespace WelroVex
{
	/// <summary>
	/// The correspondence of a reservation in Word: a letter made from one of the venue's templates (the
	/// documents in its reports folder) with the reservation's fields filled in, and its transactions
	/// where it is a pro forma; shown, or e-mailed to the guest. Given the template, the letter is made at once.
	/// </summary>
	public class SulWordApplication : FormTemplate
	{
		private SdhReservation mRes = null;
		private int mContactID = -1;
		private List<SdhTransaction> mTrans = null;
		private List<SdhReservation> mGroup = null;
		private WaitListTypeConsts mType = WaitListTypeConsts.LetterRead;

		private ListView TemplatesListView;
		private Button DisplayButton;
		private Button EmailButton;
		private Button CloseButton;

		// The last document made.
		public string DocumentPath { get; private set; }

		// The letter of that template for the reservation, made and kept (as the automated correspondence sends it).
		public SulWordApplication(SdhReservation pRes, string pDocName)
		{
			initialise(pRes, pRes.ContactID, null, null, WaitListTypeConsts.Confirmation);
			make(pDocName, false, false);
		}

		// The document of that template for the reservation's guest, printed or shown (pDisplay), or e-mailed.
		public SulWordApplication(int pReservationID, int pContactID, string pDocName, bool pEmail, bool pDisplay)
		{
			initialise(SdlDB.DBServer.LoadReservation1(pReservationID), pContactID, null, null, WaitListTypeConsts.LetterRead);
			make(pDocName, pEmail, pDisplay);
		}

		// The letters of the reservation to choose from.
		public SulWordApplication(SdhReservation pRes, int pContactID, List<SdhTransaction> pTrans, List<SdhReservation> pGroup, WaitListTypeConsts pType)
		{
			initialise(pRes, pContactID, pTrans, pGroup, pType);
			loadTemplates();
		}

		private void initialise(SdhReservation pRes, int pContactID, List<SdhTransaction> pTrans, List<SdhReservation> pGroup, WaitListTypeConsts pType)
		{
			InitializeComponent();
			mRes = pRes;
			mContactID = pContactID > 0 ? pContactID : pRes.ContactID;
			mTrans = pTrans;
			mGroup = pGroup;
			mType = pType;
			Text = "Correspondence of reservation #" + mRes.ReservationID;
		}

		private void InitializeComponent()
		{
			TemplatesListView = new ListView { Name = "TemplatesListView", Location = new Point(10, 10), Size = new Size(360, 200), View = View.Details, FullRowSelect = true, GridLines = true, MultiSelect = false, HideSelection = false };
			TemplatesListView.Columns.Add("Template", 340);
			DisplayButton = new Button { Name = "DisplayButton", Text = "Display", Location = new Point(118, 220), Size = new Size(80, 25) };
			EmailButton = new Button { Name = "EmailButton", Text = "Email", Location = new Point(204, 220), Size = new Size(80, 25) };
			CloseButton = new Button { Name = "CloseButton", Text = "Close", Location = new Point(290, 220), Size = new Size(80, 25) };
			DisplayButton.Click += new EventHandler(DisplayButton_Click);
			EmailButton.Click += new EventHandler(EmailButton_Click);
			CloseButton.Click += new EventHandler(CloseButton_Click);
			Controls.AddRange(new Control[] { TemplatesListView, DisplayButton, EmailButton, CloseButton });
			ClientSize = new Size(380, 255);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		// The venue's Word templates.
		private void loadTemplates()
		{
			TemplatesListView.BeginUpdate();
			TemplatesListView.Items.Clear();
			if (Directory.Exists(SdlCache.GetReportPath()))
				foreach (string file in Directory.GetFiles(SdlCache.GetReportPath()).Where(f => new[] { ".doc", ".docx", ".dot", ".dotx" }.Contains(Path.GetExtension(f).ToLower())).OrderBy(f => f))
					TemplatesListView.Items.Add(new ListViewItem(Path.GetFileName(file)));
			TemplatesListView.EndUpdate();
			DisplayButton.Enabled = EmailButton.Enabled = TemplatesListView.Items.Count > 0;
		}

		// Makes the document of the template: printed (kept), shown, or e-mailed to the guest.
		private void make(string pTemplate, bool pEmail, bool pDisplay)
		{
			List<string> lines = SulWordDocument.Merge(pTemplate, SulWordDocument.Fields(mRes, mContactID));
			if (mGroup != null)
				lines.Add("Group: " + mRes.GroupName + " (" + string.Join(", ", mGroup.Select(r => r.ReservationID)) + ")");
			if (mTrans != null)
			{
				lines.Add("");
				lines.AddRange(SulWordDocument.Lines(mTrans));
			}
			DocumentPath = SulWordDocument.Write(Path.GetFileNameWithoutExtension(pTemplate) + " " + mRes.ReservationID, lines);
			SdlDB.DBServer.AddActivity("User made the document '" + pTemplate + "' of reservation #" + mRes.ReservationID, ActivityCategory.Reservation, mRes.ReservationID, SdlCache.ActiveUserID);
			if (pEmail || pDisplay)
				SulWordDocument.Deliver(DocumentPath, pEmail, SdlDB.DBServer.GetContactEmail(mContactID), SdlCache.ActiveVenueName + " " + Path.GetFileNameWithoutExtension(pTemplate));
		}

		private void DisplayButton_Click(object sender, EventArgs e)
		{
			if (TemplatesListView.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, SdlResources.getValue("strNoItemSel"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			make(TemplatesListView.SelectedItems[0].Text, false, true);
		}

		private void EmailButton_Click(object sender, EventArgs e)
		{
			if (TemplatesListView.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, SdlResources.getValue("strNoItemSel"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (SdlDB.DBServer.GetContactEmail(mContactID).Trim() == "")
			{
				MessageBox.Show(this, SdlResources.getValue("strNoEmail"), SdlResources.getValue("strEmail"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			make(TemplatesListView.SelectedItems[0].Text, true, false);
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
