/*
 * Lists a reservation's or an account's uninvoiced transactions as tickable rows, then turns the
 * ticked rows into a saved tax invoice or a pro-forma document. Callers construct the form and
 * then call initRes or initAccounting. These set mRes/mType or mIsAccount/mAccountID, and route to
 * a loader that rebuilds ChargePayListView with each row's Tag holding its TransactionID. The
 * commission checkbox reloads through the same loaders. The Invoice button reads the ticked tags,
 * builds and saves an SdhInvoice, and starts the document on a background thread. mIgnore
 * suppresses ItemCheck handling while checks are set from code.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;

using SdlBase;
using SdlBase.SemperWCF;
using static SdlBase.SdlDB;

using static System.Linq.Enumerable;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	public class SolberexInvoiceNew : FormTemplate
	{
		private System.Windows.Forms.Label DescriptionLabel;
		private System.Windows.Forms.GroupBox TransGroupBox;
		private System.Windows.Forms.GroupBox ContactGroupBox;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.ListView ChargePayListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.CheckBox SelectAllCheckBox;
		private System.Windows.Forms.ListView GuestListView;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.GroupBox CommentsGroupBox;
		private System.Windows.Forms.TextBox CommentsTextBox;
		private System.Windows.Forms.CheckBox ShowCommCheckBox;
		private SulEmailDisplayButton ProFormaSulEmailDisplayButton;
		private SulEmailDisplayButton InvoiceSulEmailDisplayButton;

		/// <summary>
		/// Read once when the form is built; only initAccounting uses it, for the account number of
		/// the venue's own account.
		/// </summary>
		private SdlVenueInfo mActiveVenue = SdlDB.DBServer.GetActiveVenue ();
		private SdhReservation mRes = null;
		/// <summary>
		/// Chosen invoice responsibility for reservation mode; it picks both the transaction query
		/// in loadTransactions and how the invoice's reservation, account and contact are filled.
		/// </summary>
		private InvResp mType;
		/// <summary>
		/// While true, the ItemCheck handlers skip their logic, so checks made from code do not
		/// re-enter them.
		/// </summary>
		private bool mIgnore = false;
		private bool mIsAccount = false;
		/// <summary>
		/// Stays -1 unless initAccounting runs; ShowCommCheckBox_CheckedChanged tests it for
		/// greater than zero to choose which loader to rerun.
		/// </summary>
		private int mAccountID = -1;
		private System.ComponentModel.Container components = null;
		private DateTimePicker dateTimePickerIssueDate;
		private Label label1;

		public SolberexInvoiceNew()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Reservation entry point. A null resObj leaves mRes null and the transaction list empty,
		/// and the invoice handler's reservation branch reads mRes. Each case sets the header text.
		/// Other and Group also enable and fill the guest list, Other with every other active
		/// reservation and Group with the group's members.
		/// </summary>
		public void initRes(SdhReservation resObj, InvResp pType)
		{
			mType = pType;
			if (resObj != null)
			{ 
				mRes = resObj;
				string sDescription = "";
				switch (pType)
				{
					case InvResp.Contact:
						sDescription = "Folio : " + mRes.ReservationID.ToString() 
							+ " - " + SdlCache.GetContact(mRes.ContactID).Firstname + " " + SdlCache.GetContact(mRes.ContactID).Lastname;
						DescriptionLabel.Text = sDescription;
						break;
					case InvResp.Agent:
						sDescription = "Account Number : " + DBServer.GetAccountNumber(mRes.AgentID) + " - " 
							+ DBServer.GetAccountName(mRes.AgentID);
						sDescription += "(Folio : " + mRes.ReservationID.ToString() 
							+ " - " + SdlCache.GetContact(mRes.ContactID).Firstname + " " + SdlCache.GetContact(mRes.ContactID).Lastname + ")";
						DescriptionLabel.Text = sDescription;
						break;
					case InvResp.Other:
						sDescription = "Other Guest responsible for invoice of Folio : " + mRes.ReservationID.ToString() 
							+ " - " + SdlCache.GetContact(mRes.ContactID).Firstname + " " + SdlCache.GetContact(mRes.ContactID).Lastname;
						DescriptionLabel.Text = sDescription;
						GuestListView.Enabled = true;
						loadGuests(false);
						break;
					case InvResp.Group:
						sDescription = "Group Name: " + mRes.GroupName;
						DescriptionLabel.Text = sDescription;
						GuestListView.Enabled = true;
						loadGuests(true);
						break;
				}
				mType = pType;
				// The list is loaded only after mType and mRes are set, because loadTransactions
				// builds its query from both.
				loadTransactions(pType);
				dateTimePickerIssueDate.Value = System.DateTime.Now;
			}
		
		}

		/// <summary>
		/// Account entry point. It hides the guest box, shows the comments box and pre-fills it
		/// with the account name. The invoice handler demands more than three characters there, so
		/// a three-letter name such as "ABC" must be extended before invoicing.
		/// </summary>
		public void initAccounting(int accountID, bool all)
		{
			mIsAccount = true;
			mAccountID = accountID;
			ContactGroupBox.Visible = false;
			CommentsGroupBox.Visible = true;
			string accountNumber;
			string accountName;
			// The venue's own account takes its name from the cache and its number from
			// mActiveVenue, with no account load.
			if (accountID == SdlCache.ActiveVenueAccountID)
			{
				accountName = SdlCache.ActiveVenueName;
				accountNumber = mActiveVenue.AccountNumber;
			}
			else
			{
				SdlAccount acc = DBServer.LoadAccount(accountID);
				accountNumber = acc.AccountNumber;
				accountName = acc.name;
			}
			CommentsTextBox.Text = accountName;
			// An empty account number drops the "Account Number : ... - " prefix, so the label
			// shows only the name.
			DescriptionLabel.Text = (string.IsNullOrEmpty(accountNumber) ? "" : 
				"Account Number : " + accountNumber + " - ") + accountName;
			
			loadAccountTransactions(accountID, all);
			dateTimePickerIssueDate.Value = System.DateTime.Now;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexInvoiceNew));
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.TransGroupBox = new System.Windows.Forms.GroupBox();
			this.ShowCommCheckBox = new System.Windows.Forms.CheckBox();
			this.SelectAllCheckBox = new System.Windows.Forms.CheckBox();
			this.ChargePayListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.ContactGroupBox = new System.Windows.Forms.GroupBox();
			this.GuestListView = new System.Windows.Forms.ListView();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.CloseButton = new System.Windows.Forms.Button();
			this.CommentsGroupBox = new System.Windows.Forms.GroupBox();
			this.CommentsTextBox = new System.Windows.Forms.TextBox();
			this.ProFormaSulEmailDisplayButton = new SulEmailDisplayButton();
			this.InvoiceSulEmailDisplayButton = new SulEmailDisplayButton();
			this.dateTimePickerIssueDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.TransGroupBox.SuspendLayout();
			this.ContactGroupBox.SuspendLayout();
			this.CommentsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// DescriptionLabel
			// 
			resources.ApplyResources(this.DescriptionLabel, "DescriptionLabel");
			this.DescriptionLabel.Name = "DescriptionLabel";
			// 
			// TransGroupBox
			// 
			resources.ApplyResources(this.TransGroupBox, "TransGroupBox");
			this.TransGroupBox.Controls.Add(this.ShowCommCheckBox);
			this.TransGroupBox.Controls.Add(this.SelectAllCheckBox);
			this.TransGroupBox.Controls.Add(this.ChargePayListView);
			this.TransGroupBox.Name = "TransGroupBox";
			this.TransGroupBox.TabStop = false;
			// 
			// ShowCommCheckBox
			// 
			this.ShowCommCheckBox.Checked = true;
			this.ShowCommCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.ShowCommCheckBox, "ShowCommCheckBox");
			this.ShowCommCheckBox.Name = "ShowCommCheckBox";
			this.ShowCommCheckBox.CheckedChanged += new System.EventHandler(this.ShowCommCheckBox_CheckedChanged);
			// 
			// SelectAllCheckBox
			// 
			resources.ApplyResources(this.SelectAllCheckBox, "SelectAllCheckBox");
			this.SelectAllCheckBox.Name = "SelectAllCheckBox";
			this.SelectAllCheckBox.CheckedChanged += new System.EventHandler(this.SelectAllCheckBox_CheckedChanged);
			// 
			// ChargePayListView
			// 
			resources.ApplyResources(this.ChargePayListView, "ChargePayListView");
			this.ChargePayListView.CheckBoxes = true;
			this.ChargePayListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
			this.ChargePayListView.FullRowSelect = true;
			this.ChargePayListView.GridLines = true;
			this.ChargePayListView.Name = "ChargePayListView";
			this.ChargePayListView.UseCompatibleStateImageBehavior = false;
			this.ChargePayListView.View = System.Windows.Forms.View.Details;
			this.ChargePayListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ChargePayListView_ItemCheck);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// columnHeader4
			// 
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			// 
			// ContactGroupBox
			// 
			resources.ApplyResources(this.ContactGroupBox, "ContactGroupBox");
			this.ContactGroupBox.Controls.Add(this.GuestListView);
			this.ContactGroupBox.Name = "ContactGroupBox";
			this.ContactGroupBox.TabStop = false;
			// 
			// GuestListView
			// 
			resources.ApplyResources(this.GuestListView, "GuestListView");
			this.GuestListView.CheckBoxes = true;
			this.GuestListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12});
			this.GuestListView.FullRowSelect = true;
			this.GuestListView.GridLines = true;
			this.GuestListView.Name = "GuestListView";
			this.GuestListView.UseCompatibleStateImageBehavior = false;
			this.GuestListView.View = System.Windows.Forms.View.Details;
			this.GuestListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.GuestListView_ItemCheck);
			// 
			// columnHeader9
			// 
			resources.ApplyResources(this.columnHeader9, "columnHeader9");
			// 
			// columnHeader10
			// 
			resources.ApplyResources(this.columnHeader10, "columnHeader10");
			// 
			// columnHeader11
			// 
			resources.ApplyResources(this.columnHeader11, "columnHeader11");
			// 
			// columnHeader12
			// 
			resources.ApplyResources(this.columnHeader12, "columnHeader12");
			// 
			// CloseButton
			// 
			resources.ApplyResources(this.CloseButton, "CloseButton");
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// CommentsGroupBox
			// 
			resources.ApplyResources(this.CommentsGroupBox, "CommentsGroupBox");
			this.CommentsGroupBox.Controls.Add(this.CommentsTextBox);
			this.CommentsGroupBox.Name = "CommentsGroupBox";
			this.CommentsGroupBox.TabStop = false;
			// 
			// CommentsTextBox
			// 
			resources.ApplyResources(this.CommentsTextBox, "CommentsTextBox");
			this.CommentsTextBox.Name = "CommentsTextBox";
			// 
			// ProFormaSulEmailDisplayButton
			// 
			resources.ApplyResources(this.ProFormaSulEmailDisplayButton, "ProFormaSulEmailDisplayButton");
			this.ProFormaSulEmailDisplayButton.ButtonEnabled = true;
			this.ProFormaSulEmailDisplayButton.ButtonText = "Pro-forma";
			this.ProFormaSulEmailDisplayButton.Name = "ProFormaSulEmailDisplayButton";
			this.ProFormaSulEmailDisplayButton.RadioButton1Text = "Email";
			this.ProFormaSulEmailDisplayButton.RadioButton2Text = "Display";
			this.ProFormaSulEmailDisplayButton.evButtonClick += new SulEmailDisplayButton.delButtonClick(this.ProFormaSulEmailDisplayButton_evButtonClick);
			// 
			// InvoiceSulEmailDisplayButton
			// 
			resources.ApplyResources(this.InvoiceSulEmailDisplayButton, "InvoiceSulEmailDisplayButton");
			this.InvoiceSulEmailDisplayButton.ButtonEnabled = true;
			this.InvoiceSulEmailDisplayButton.ButtonText = "Invoice";
			this.InvoiceSulEmailDisplayButton.Name = "InvoiceSulEmailDisplayButton";
			this.InvoiceSulEmailDisplayButton.RadioButton1Text = "Email";
			this.InvoiceSulEmailDisplayButton.RadioButton2Text = "Display";
			this.InvoiceSulEmailDisplayButton.evButtonClick += new SulEmailDisplayButton.delButtonClick(this.InvoiceSulEmailDisplayButton_evButtonClick);
			// 
			// dateTimePickerIssueDate
			// 
			resources.ApplyResources(this.dateTimePickerIssueDate, "dateTimePickerIssueDate");
			this.dateTimePickerIssueDate.Name = "dateTimePickerIssueDate";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// SolberexInvoiceNew
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dateTimePickerIssueDate);
			this.Controls.Add(this.InvoiceSulEmailDisplayButton);
			this.Controls.Add(this.ProFormaSulEmailDisplayButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.DescriptionLabel);
			this.Controls.Add(this.TransGroupBox);
			this.Controls.Add(this.ContactGroupBox);
			this.Controls.Add(this.CommentsGroupBox);
			this.Name = "SolberexInvoiceNew";
			this.TransGroupBox.ResumeLayout(false);
			this.ContactGroupBox.ResumeLayout(false);
			this.CommentsGroupBox.ResumeLayout(false);
			this.CommentsGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Closes without saving anything; invoices are saved only by the Invoice button.
		/// </summary>
		private void CloseButton_Click(object sender, System.EventArgs e)
		{            
			Close();
		}

		/// <summary>
		/// Loads the account's own transactions: not cancelled, not tied to any reservation, not on
		/// any uncancelled invoice, and never of the CommissionSale expense type. Product,
		/// payment-type and levy descriptions are resolved by subqueries, so the result columns are
		/// 0 id, 1 date, 2 product, 3 payment, 4 levy, 5 comments, 6 amount.
		/// </summary>
		private void loadAccountTransactions(int accountID, bool all)
		{
			int iCnt = 0;
			try
			{
				string where;
				where = "SELECT SdTransactions.TransactionID,SdTransactions.DateEffective," +
					"(CASE WHEN SdTransactions.ProductID IS NOT NULL THEN (SELECT P.Description " +
					 "FROM SdlProducts P WHERE P.ProductID = SdTransactions.ProductID) END) AS ProductDescription," +
					"(CASE WHEN SdTransactions.PaymentTypeID IS NOT NULL THEN " +
					 "(SELECT PT.Description FROM SdlPaymentTypes PT WHERE PT.PaymentTypeID = SdTransactions.PaymentTypeID) END) AS PaymentDescription," +
					"(CASE WHEN SdTransactions.LevyID IS NOT NULL THEN (SELECT L.Description " +
					 "FROM SdlLevies L WHERE L.LevyID = SdTransactions.LevyID) END) AS LevyDescription," +
					"SdTransactions.Comments,SdTransactions.Amount " +
					"FROM SdTransactions WHERE Cancel_TransactionID IS NULL AND AccountID=" + accountID.ToString() +
				    " AND ReservationID IS NULL AND SdTransactions.TransactionID NOT IN (SELECT SxInvoiceTransaction.TransactionID " +
					"FROM SxInvoiceTransaction WHERE SxInvoiceTransaction.IsCancelled=" + SQLBoolean(false) + ")" +
				    " AND (SdTransactions.ExpenseTypeID IS NULL OR SdTransactions.ExpenseTypeID<>" + ((int)ExpenseTypes.CommissionSale).ToString() + ")";

				// With the commission box cleared, SaleCommission rows are excluded as well;
				// ticked, they are listed.
				if (!ShowCommCheckBox.Checked)
					where += " AND (SdTransactions.ExpenseTypeID IS NULL OR SdTransactions.ExpenseTypeID<>" + ((int)ExpenseTypes.SaleCommission).ToString() + ")";
				where += " ORDER BY SdTransactions.DateEffective";

				DataTable dt = SdlDB.GetDataSetTable(DBServer.GetDataSet1(where));
				// Clearing inside BeginUpdate/EndUpdate makes each reload replace the rows and
				// drop any ticks the user had made.
				ChargePayListView.BeginUpdate();
				ChargePayListView.Items.Clear();
				foreach (DataRow dr in dt.Rows)
				{
					// The first column is left blank so the checkbox stands alone there; iCnt is
					// passed as the image index.
					ListViewItem i = new ListViewItem("", iCnt);
					i.SubItems.Add(SQLGetDateTime(dr[1]).ToString("dd MMMM yy"));
					// The first non-empty description wins: product (green), then payment (blue),
					// then levy (green), else only the comments in orange. A row with both product
					// and payment text shows the product.
					if (!string.IsNullOrEmpty(SQLGetString(dr[2])))
					{
						i.SubItems.Add(SQLGetString(dr[2]) + " - " + SQLGetString(dr[5]));
						i.ForeColor = Color.Green;
					}
					else if (!string.IsNullOrEmpty(SQLGetString(dr[3])))
					{
						i.SubItems.Add(SQLGetString(dr[3]) + " - " + SQLGetString(dr[5]));
						i.ForeColor = Color.Blue;
					}
					else if (!string.IsNullOrEmpty(SQLGetString(dr[4])))
					{
						i.SubItems.Add(SQLGetString(dr[4]) + " - " + SQLGetString(dr[5]));
						i.ForeColor = Color.Green;
					}
					else
					{
						i.SubItems.Add(SQLGetString(dr[5]));
						i.ForeColor = Color.Orange;
					}
					// Amounts show two decimals, so 12.5 becomes "12.50".
					i.SubItems.Add(SQLGetDecimal(dr[6]).ToString("0.00"));
					// The invoice and pro-forma handlers cast this Tag back to int to get the
					// TransactionID.
					i.Tag = SQLGetId(dr[0]);
					ChargePayListView.Items.Add(i);
					iCnt++;
				}
				ChargePayListView.EndUpdate();
			}
			catch (Exception e)
			{
				throw new Exception("Could not load Transactions", e);
			}
		}

		/// <summary>
		/// Builds a WHERE (or JOIN plus WHERE) fragment for pType, appends it to one shared SELECT
		/// and fills the list. Each case keeps only uncancelled transactions not on an uncancelled
		/// invoice. If pType matches no case, the fragment stays empty and the SELECT has no
		/// filter.
		/// </summary>
		private void loadTransactions(InvResp pType)
		{
			int iCnt = 0;		
			try
			{
				string where = "";
				switch (pType)
				{
					// Contact and Other share the guest-side charges of this reservation only,
					// meaning rows with no AccountID.
					case InvResp.Contact:
					case InvResp.Other:
						where = " WHERE Cancel_TransactionID IS NULL AND AccountID IS NULL AND"
							+ " SdTransactions.TransactionID NOT IN (SELECT SxInvoiceTransaction.TransactionID"
							+ " FROM SxInvoiceTransaction WHERE SxInvoiceTransaction.IsCancelled=" + SQLBoolean(false) + ")";
						where += " AND ReservationID=" + mRes.ReservationID.ToString();
						break;
					// Agent takes rows billed to the agent's account. With a group folio it joins
					// reservations to cover every reservation in the group; without one it uses
					// this reservation. The commission box decides whether SaleCommission rows
					// stay.
					case InvResp.Agent:
						if (mRes.GroupReservationFolio > 0)
						{
							if (ShowCommCheckBox.Checked)
							{
								where = " LEFT OUTER JOIN SdReservations ON SdTransactions.ReservationID=SdReservations.ReservationID WHERE"
									+ " SdReservations.Group_ReservationID=" + mRes.GroupReservationFolio.ToString() + " AND Cancel_TransactionID IS NULL"
									+ " AND AccountID=" + mRes.AgentID.ToString() + " AND SdTransactions.TransactionID NOT IN (SELECT SxInvoiceTransaction.TransactionID"
									+ " FROM SxInvoiceTransaction WHERE SxInvoiceTransaction.IsCancelled=" + SQLBoolean(false) + ")";
							}
							else
							{
								where = " LEFT OUTER JOIN SdReservations ON SdTransactions.ReservationID=SdReservations.ReservationID WHERE"
									+ " SdReservations.Group_ReservationID=" + mRes.GroupReservationFolio.ToString() + " AND Cancel_TransactionID IS NULL"
									+ " AND AccountID=" + mRes.AgentID.ToString() + " AND SdTransactions.TransactionID NOT IN (SELECT SxInvoiceTransaction.TransactionID"
									+ " FROM SxInvoiceTransaction WHERE SxInvoiceTransaction.IsCancelled=" + SQLBoolean(false) + ")"
									+ " AND (ExpenseTypeID<>" + ((int)ExpenseTypes.SaleCommission).ToString() + " OR ExpenseTypeID IS NULL)";
							}
						}
						else
						{						
							if (ShowCommCheckBox.Checked)
							{
								where = " WHERE ReservationID=" + mRes.ReservationID.ToString() + " AND Cancel_TransactionID IS NULL"
									+ " AND AccountID=" + mRes.AgentID.ToString() + " AND SdTransactions.TransactionID NOT IN (SELECT SxInvoiceTransaction.TransactionID"
									+ " FROM SxInvoiceTransaction WHERE SxInvoiceTransaction.IsCancelled=" + SQLBoolean(false) + ")";
							}
							else
							{
								where = " WHERE ReservationID=" + mRes.ReservationID.ToString() + " AND Cancel_TransactionID IS NULL"
									+ " AND AccountID=" + mRes.AgentID.ToString() + " AND SdTransactions.TransactionID NOT IN (SELECT SxInvoiceTransaction.TransactionID"
									+ " FROM SxInvoiceTransaction WHERE SxInvoiceTransaction.IsCancelled=" + SQLBoolean(false) + ")"
									+ " AND (ExpenseTypeID<>" + ((int)ExpenseTypes.SaleCommission).ToString() + " OR ExpenseTypeID IS NULL)";
							}
						}
						break;
					// Group takes guest-side rows (no AccountID) across the whole group, or this
					// reservation's rows when it has no group folio.
					case InvResp.Group:
						if (mRes.GroupReservationFolio > 0)
						{
							where = " LEFT OUTER JOIN SdReservations ON SdTransactions.ReservationID=SdReservations.ReservationID WHERE"
								+ " Group_ReservationID=" + mRes.GroupReservationFolio.ToString() + " AND Cancel_TransactionID IS NULL"
								+ " AND AccountID IS NULL AND SdTransactions.TransactionID NOT IN (SELECT SxInvoiceTransaction.TransactionID"
								+ " FROM SxInvoiceTransaction WHERE SxInvoiceTransaction.IsCancelled=" + SQLBoolean(false) + ")";
						}
						else
						{
							where = " WHERE ReservationID=" + mRes.ReservationID.ToString() + " AND Cancel_TransactionID IS NULL AND AccountID IS NULL AND"
								+ " SdTransactions.TransactionID NOT IN (SELECT SxInvoiceTransaction.TransactionID"
								+ " FROM SxInvoiceTransaction WHERE SxInvoiceTransaction.IsCancelled=" + SQLBoolean(false) + ")";
						}
						break;
				}
				
				#region Make the Transactions Checklistbox
				// The fragment begins with a space or a JOIN, so it can follow the
				// SxInvoiceTransaction join directly. DISTINCT collapses the repeats that join
				// gives when one transaction has several invoice links. Columns are 0 id, 1 date,
				// 2 product id, 3 payment type id, 4 levy id, 5 comments, 6 amount.
				string sStr = "SELECT DISTINCT SdTransactions.TransactionID,SdTransactions.DateEffective,SdTransactions.ProductID,SdTransactions.PaymentTypeID,SdTransactions.LevyID,SdTransactions.Comments,SdTransactions.Amount FROM SdTransactions LEFT OUTER JOIN SxInvoiceTransaction ON SdTransactions.TransactionID=SxInvoiceTransaction.TransactionID" + where + " ORDER BY SdTransactions.DateEffective";
				
				DataTable dt = SdlDB.GetDataSetTable(DBServer.GetDataSet1(sStr));
				ChargePayListView.BeginUpdate();
				ChargePayListView.Items.Clear();
				foreach (DataRow dr in dt.Rows)
				{
					// Each row is checked again with the server, one call per row, and rows it
					// reports as invoiced are skipped.
					if (!DBServer.IsInvoiced(SQLGetId(dr[0])))
					{
						ListViewItem i = new ListViewItem("", iCnt);
						
						i.SubItems.Add(SQLGetDateTime(dr[1]).ToString("dd MMMM yy"));
						// The ids are tested for greater than zero and their descriptions come
						// from SdlCache; the colour precedence matches loadAccountTransactions.
						if (SQLGetId(dr[2]) > 0)
						{
							i.SubItems.Add(SdlCache.GetProductDescription(SQLGetId(dr[2])) + " - " + SQLGetString(dr[5]));
							i.ForeColor = Color.Green;
						} 
						else if (SQLGetId(dr[3]) > 0)
						{
							i.SubItems.Add(SdlCache.GetPaymentTypeDescription(SQLGetId(dr[3])) + " - " + SQLGetString(dr[5]));
							i.ForeColor = Color.Blue;
						} 
						else if (SQLGetId(dr[4]) > 0)
						{
							i.SubItems.Add(SdlCache.GetLevyDescription(SQLGetId(dr[4])) + " - " + SQLGetString(dr[5]));
							i.ForeColor = Color.Green;
						}
						else
						{
							i.SubItems.Add(SQLGetString(dr[5]));
							i.ForeColor = Color.Orange;
						}
						i.SubItems.Add(SQLGetDecimal(dr[6]).ToString("0.00"));
						i.Tag = SQLGetId(dr[0]);						
						ChargePayListView.Items.Add(i);
						iCnt++;	
					}
				}
				ChargePayListView.EndUpdate();

				#endregion
			}
			catch (Exception e)
			{
				throw new Exception("Could not load Transactions", e);
			}
		}

		#region Check Changed lisview stuff
		/// <summary>
		/// Ticks or clears every row. mIgnore is saved, set and restored so
		/// ChargePayListView_ItemCheck does not run once per row. The buttons are then set once to
		/// match. With an empty list nothing changes, the buttons included.
		/// </summary>
		private void SelectAllCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (ChargePayListView.Items.Count > 0)
			{
				bool ignore = mIgnore;
				mIgnore = true;
				if (SelectAllCheckBox.Checked)
				{
					for (int i = 0; i < ChargePayListView.Items.Count; i++)
					{
						ChargePayListView.Items[i].Checked = true;
					}
					checkChangedButtonsEnable(true);
				}
				else
				{
					for (int i = 0; i < ChargePayListView.Items.Count; i++)
					{
						ChargePayListView.Items[i].Checked = false;
					}
					checkChangedButtonsEnable(false);
				}
				mIgnore = ignore;
			}
		}

		#endregion

		/// <summary>
		/// Adds active reservations to the guest list, tagging each with its ReservationID. For a
		/// group these are the members of the same group; otherwise they are every active
		/// reservation except this one. The list is not cleared first, so it relies on initRes
		/// calling it once. The Invoice button is enabled only when at least one guest was added.
		/// </summary>
		private void loadGuests(bool isGroup)
		{
			int iCnt = 0;
			try
			{
				string where = "SELECT ReservationID, ContactID, ProductID FROM SdReservations WHERE ReservationStatusID=" + ((int)ResStatus.Active).ToString();
				if (isGroup) where += " AND Group_ReservationID=" + mRes.GroupReservationFolio.ToString();
				else where += " AND ReservationID<>" + mRes.ReservationID.ToString();
				
				DataTable dt = SdlDB.GetDataSetTable(DBServer.GetDataSet1(where));
				foreach (DataRow dr in dt.Rows)
				{
					ListViewItem i = new ListViewItem("", iCnt);
					i.SubItems.Add(SQLGetId(dr[0]).ToString());
					i.SubItems.Add(SdlCache.GetContact(SQLGetId(dr[1])).Firstname + " " + SdlCache.GetContact(SQLGetId(dr[1])).Lastname);
					i.SubItems.Add(SdlCache.GetProductName(SQLGetId(dr[2])));
					i.Tag = SQLGetId(dr[0]);
					GuestListView.Items.Add(i);
					iCnt++;
				}
				
			}
			catch (Exception e)
			{
				throw new Exception(e.Message, e);
			}
			if (GuestListView.Items.Count > 0)
			{
				InvoiceSulEmailDisplayButton.ButtonEnabled = true;
			}
		}

		/// <summary>
		/// Keeps at most one guest ticked. ItemCheck fires before the change, so CheckedItems still
		/// shows the old state. If guest 0 is ticked and the user ticks guest 2, the count is 1, so
		/// all are cleared and guest 2 is ticked. mIgnore blocks the nested ItemCheck events these
		/// assignments raise.
		/// </summary>
		private void GuestListView_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (!mIgnore)
			{
				mIgnore = true;
				if (e.NewValue == CheckState.Checked)
				{
					if (GuestListView.CheckedItems.Count > 0)
					{
						uncheckGuests();
						GuestListView.Items[e.Index].Checked = true;
					}
				}
				mIgnore = false;
			}
		}
		
		private void uncheckGuests()
		{
			if (GuestListView.CheckedItems.Count > 0)
			{
				for (int i = 0; i < GuestListView.Items.Count; i++)
					GuestListView.Items[i].Checked = false;
			}
		}

		/// <summary>
		/// Only ever enables the buttons. Because CheckedItems is the state before the change,
		/// unticking the sole ticked row still sees a count of 1, so the buttons stay enabled.
		/// </summary>
		private void ChargePayListView_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if(mIgnore) return;
			if (ChargePayListView.CheckedItems.Count > 0)
			{
				checkChangedButtonsEnable(true);
			}
			else
			{
				if (e.NewValue == CheckState.Checked)
				{
					checkChangedButtonsEnable(true);
				}				
			}
		}

		private void checkChangedButtonsEnable(bool pEnable)
		{
			//Sets the invoice and proforma button.
			InvoiceSulEmailDisplayButton.ButtonEnabled 
				= ProFormaSulEmailDisplayButton.ButtonEnabled = pEnable;
		}

		/// <summary>
		/// Reruns the loader that filled the list, which rebuilds the rows and clears all ticks. In
		/// account mode it passes true for all.
		/// </summary>
		private void ShowCommCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (mAccountID > 0)
			{
				loadAccountTransactions(mAccountID, true);
			}
			else
			{
				loadTransactions(mType);
			}
		}

		/// <summary>
		/// Asks for confirmation, with a different prompt when SdlCache.Interfaces.ESDActive is
		/// set. It then checks the issue date and that rows are ticked, fills a fresh invoice for
		/// the current mode and saves it. After a save it generates the document and closes the
		/// form.
		/// </summary>
		private void InvoiceSulEmailDisplayButton_evButtonClick(bool email)
		{
			if (SdlCache.Interfaces.ESDActive)
			{
                if (MessageBox.Show(this, "This will finalize this account and activate the ESD printer.\n" +
                    "Once printed the invoice cannot be altered.Do you wish to continue?", SdlResources.getValue("strInv"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return;
			}
			else
			{
				if (MessageBox.Show("This will generate a tax invoice.\n" +
					"\n" +
					"Would you like to continue ?",
					"Semper",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) != DialogResult.Yes)
					return;
			}

			if (!SdlDB.DBServer.IsValidInvoiceDate(dateTimePickerIssueDate.Value))
			{
				MessageBox.Show(this, "Date selected prior to latest accounting close", 
					"Semper",
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				return;
			}

			// Returns silently when nothing is ticked, before the wait cursor is set.
			if (ChargePayListView.CheckedItems.Count == 0) return;
			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			int iResp = -1;
			SdhInvoice inv = DBServer.LoadInvoice();
			string err = null;
			if (mIsAccount) 
			{

				// Account invoices need a comment longer than three characters; otherwise the user
				// is told and the comments box gets focus.
				if (CommentsTextBox.Text.Length > 3)
				{
					inv.ReservationID = -1;
					inv.AccountID = mAccountID;
					inv.ContactID = -1;
					inv.Comments = CommentsTextBox.Text;
					List<int> transArray = ChargePayListView.CheckedItems.Cast<ListViewItem>().Select (x => (int)x.Tag).ToList();
					// The handler reads inv.Transactions next, so that list is what gets validated
					// and saved.
					if (transArray.Count > 0) SdlDB.DBServer.AddInvoiceTransactions(ref inv, transArray);
					if (inv.Transactions != null)
					{
						// Refuses an invoice made only of payments and SaleCommission rows. A
						// receipt plus a commission is refused; adding one sale allows it. All()
						// on an empty list is true, so an empty list is refused here too.
						if (inv.Transactions.All (T => T.PaymentTypeID > 0 || T.ExpenseTypeID == (int)ExpenseTypes.SaleCommission))
						{
							MessageBox.Show(this, 
								"Payments (Receipts) or Commissions may not be invoiced on their own. At least one sale or expense transaction must be present !",
								"Semper",
								MessageBoxButtons.OK,
								MessageBoxIcon.Hand);
							return;
						}		

						// Transactions whose ProductID is 1 are the ones this prompt calls
						// unallocated; the user may still go on.
						if (inv.Transactions.Any(T => T.ProductID == 1))
						{
							if (MessageBox.Show("There are transactions that are unallocated.\n" +
								"\n" +
								"Would you like to continue ?",
								"Semper",
								MessageBoxButtons.YesNo,
								MessageBoxIcon.Question) != DialogResult.Yes)
								return;
						}
						if (inv.Transactions.Count > 0)
						{
							// The list is passed through CheckInvoicePayments and replaced before
							// saving, and the issue date is taken from the picker.
							inv.Transactions = SdlCache.CheckInvoicePayments(inv.Transactions);
							inv.IssueDate = dateTimePickerIssueDate.Value;
							if (!DBServer.SaveInvoice(ref inv, ref err, SdlCache.ActiveUserID))
							{
								MessageBox.Show(this, err, "Semper",
									MessageBoxButtons.OK,
									MessageBoxIcon.Hand);
								return;
							}
							iResp = inv.InvoiceID;
							
						}
					}
				}
				else
				{
					MessageBox.Show(this, SdlResources.getValue ("strEnterCom"), 
						SdlResources.getValue ("strInv"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
					CommentsTextBox.Focus();
					Cursor.Current = cursor;
					return;
				}
			}
			else 
			{
				// Contact bills the reservation's own contact. Agent bills the agent account
				// against the group folio when there is one. Other bills the ticked guest's
				// reservation and contact. Group bills the group folio, using this reservation's
				// contact when it is the group's lead reservation and otherwise looking up the
				// folio's contact.
				switch (mType)
				{
					case InvResp.Contact:
						inv.ReservationID = mRes.ReservationID;
						inv.AccountID = -1;
						inv.ContactID = mRes.ContactID;
						inv.Comments = "Folio: "  + mRes.ReservationID.ToString() + " - "	+ SdlDB.DBServer.GetGuestName(mRes.ReservationID);
						break;
					case InvResp.Agent:
						if (mRes.GroupReservationFolio > 0) inv.ReservationID = mRes.GroupReservationFolio;
						else inv.ReservationID = mRes.ReservationID;
						inv.AccountID = mRes.AgentID;
						inv.ContactID = -1;
						inv.Comments = "Folio: "  + mRes.ReservationID.ToString() + " - "	+ SdlDB.DBServer.GetGuestName(mRes.ReservationID);
						break;
					case InvResp.Other:
						int iRes = -1;
						if (GuestListView.CheckedItems.Count > 0)
						{
							// The loop keeps the last ticked tag; GuestListView_ItemCheck keeps at
							// most one ticked.
							for (int i=0;i<GuestListView.CheckedItems.Count;i++)
							{
								iRes = (int)GuestListView.CheckedItems[i].Tag;
							}
						}
						// iRes stays -1 when no guest is ticked, so the user must pick one.
						if (iRes <= 0)
						{
							MessageBox.Show(this, "Please select a guest.", "Semper",
								MessageBoxButtons.OK,
								MessageBoxIcon.Hand);
							Cursor.Current = cursor;
							return;
						}
						inv.ReservationID = iRes;
						inv.AccountID = -1;
						inv.ContactID = SdlDB.DBServer.GetContactID (iRes);
						inv.Comments = "Folio: "  + iRes.ToString() + " - "	+ SdlDB.DBServer.GetGuestName(iRes);
						break;
					case InvResp.Group:
						inv.ReservationID = mRes.GroupReservationFolio;
						inv.AccountID = -1;
						inv.ContactID = (mRes.GroupReservationFolio == mRes.ReservationID ? mRes.ContactID : DBServer.GetContactID (mRes.GroupReservationFolio));
						inv.Comments = "Group: "  + mRes.GroupReservationFolio.ToString() + " - " + mRes.GroupName;
						break;
				}
				
				
				List<int> mytransArray = new List<int>();
				for (int i=0;i<ChargePayListView.CheckedItems.Count;i++) mytransArray.Add((int)ChargePayListView.CheckedItems[i].Tag);
				if (mytransArray.Count > 0) DBServer.AddInvoiceTransactions(ref inv, mytransArray);
				if (inv.Transactions != null)
				{

					// check for unallocated entries
					foreach (SdhTransaction T in inv.Transactions)
					{
						if (T.ProductID == 1)
						{
							if (MessageBox.Show("There are transactions that are unallocated.\n" +
								"\n" +
								"Would you like to continue ?",
								"Semper",
								MessageBoxButtons.YesNo,
								MessageBoxIcon.Question) != DialogResult.Yes)
							{
								inv.Transactions = null;
							}
							// The loop breaks on the first match, so the prompt appears at most
							// once.
							break;
						}
					}

					if (inv.Transactions != null && inv.Transactions.Count > 0)
					{
						inv.Transactions = SdlCache.CheckInvoicePayments(inv.Transactions);
						inv.IssueDate = dateTimePickerIssueDate.Value;
						if (!DBServer.SaveInvoice(ref inv, ref err, SdlCache.ActiveUserID))
						{
							MessageBox.Show(err, "Semper",
								MessageBoxButtons.OK,
								MessageBoxIcon.Hand);
							return;
						}
						iResp = inv.InvoiceID;
						
					}
				}

			}
			// A positive InvoiceID means a save succeeded. Every other path that reaches here,
			// such as an empty list or a declined prompt, shows the save-error message.
			if (iResp > 0) 
			{
				// Account invoices set ReservationID to -1, so they keep this default reservation
				// and contactID -1.
				SdhReservation res = DBServer.LoadReservation();
				int contactID = -1;
				if (inv.ReservationID > 0)
				{
					res = DBServer.LoadReservation1(inv.ReservationID);
					contactID = res.ContactID;
				}

				if (inv.Transactions != null)
				{
					SdlAccount acc = DBServer.LoadAccount(inv.AccountID);
					// The document is built on a separate thread while the form continues. The
					// invoice type is AccountInvoice when the invoice has an account and
					// GuestInvoice otherwise.
					Thread worker = new Thread(() =>new ShMSOffice.SulWordInvoiceClass(inv.InvoiceID, false, 
						false, res, contactID, acc, inv.Transactions, null, inv.AccountID > 0 ? InvoiceTypeConsts.AccountInvoice : InvoiceTypeConsts.GuestInvoice,email ,inv.UseGroupPax));
					worker.Start();

					MessageBox.Show(this, "'Invoice Document' generating and will display shortly.",
						"Document Generating",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
            }
			else MessageBox.Show(this, SdlResources.getValue("strErrSaveInv"), SdlResources.getValue("strErr"),
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
			Cursor.Current = cursor;
			// The form closes whether or not an invoice was saved.
			Close();
		}

		/// <summary>
		/// Produces a pro-forma for the ticked rows without saving an invoice, and does so only in
		/// account mode; reservation mode gets a message instead. Each ticked transaction is loaded
		/// one at a time and gathered by AddTranToTranArray into transArray, which starts as null.
		/// </summary>
		private void ProFormaSulEmailDisplayButton_evButtonClick(bool pEmail)
		{
			if (ChargePayListView.CheckedItems.Count > 0)
			{
				Cursor cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				List<SdhTransaction> transArray = null;
				SdhTransaction t = null;
				if (mIsAccount) 
				{
					for (int i=0;i<ChargePayListView.CheckedItems.Count;i++)
					{
						t = DBServer.LoadTransaction(default(TransactionTypes));
						DBServer.LoadTransaction1(ref t, (int)ChargePayListView.CheckedItems[i].Tag);
						SdlCache.AddTranToTranArray(t, ref transArray);
					}
					if (transArray != null)
					{
						if (transArray.Count > 0)
						{
							SdlAccount acc = DBServer.LoadAccount(mAccountID);
							SdhReservation res = DBServer.LoadReservation();
							// A pro-forma has no invoice number, so -1 is passed, together with an
							// empty reservation and the account's default contact.
							Thread worker = new Thread(() => new ShMSOffice.SulWordInvoiceClass(-1, true, false, res, acc.defaultContactID, acc, transArray,
								null, InvoiceTypeConsts.WordProformaAcc, pEmail, true));
							worker.Start();
							
							MessageBox.Show(this, "'ProForma Document' generating and will display shortly.",
								"Document Generating",
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);
						}
					}
				}
				else
				{
                    MessageBox.Show(this, SdlResources.getValue("strNotGenProF"), SdlResources.getValue("strErr"),
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				Cursor.Current = cursor;
			}
		}
	}
}
