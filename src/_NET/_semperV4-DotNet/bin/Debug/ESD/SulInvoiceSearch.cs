/*
 * A Windows Forms dialog for finding invoices through SdlDB.DBServer and acting on the one
 * selected: reproducing it, voiding it, changing its issue date, showing its transactions or
 * opening its reservation. All three constructors go through initialise, which sets up either the
 * full search (validated text boxes and an account picker) or a reduced casual-sales mode that
 * hides those controls and always filters by date. searchInvoices builds the query from the
 * current controls, and showResults fills InvListView, storing each invoice ID in the item's Tag;
 * every action handler reads that Tag back to reload the invoice. Selection changes decide which
 * action buttons are enabled, and voiding or re-dating reruns searchInvoices so the list shows the
 * new state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using ZenteRel_Net;
using SDKSampleCSharp;

using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using SdlBase.Enums;
using SdlBase.PrintInvoices;

using SharedUtils;
using System.Collections.Generic;

namespace WelroVex
{
    /// <summary>
    /// Enter triggers SearchButton (the AcceptButton) and Escape triggers Closebutton (the
    /// CancelButton), as wired at the end of InitializeComponent.
    /// </summary>
    public class SolberexInvoiceSearch : FormTemplate
    {
        private System.Windows.Forms.GroupBox SearchGroupBox;
        private System.Windows.Forms.TextBox InvNoTextBox;
        private System.Windows.Forms.Label InvNoLabel;
        private System.Windows.Forms.Label FromDateLabel;
        private System.Windows.Forms.DateTimePicker FromDatePicker;
        private System.Windows.Forms.DateTimePicker ToDatePicker;
        private System.Windows.Forms.Label ToLabel;
        private System.Windows.Forms.Label AccountLabel;
        private System.Windows.Forms.Label FolioLabel;
        private System.Windows.Forms.TextBox FolioTextBox;
        private System.Windows.Forms.Label FirstNameLabel;
        private System.Windows.Forms.TextBox FirstNameTextBox;
        private System.Windows.Forms.TextBox LastNameTextBox;
        private System.Windows.Forms.Label LastNameLabel;
        private System.Windows.Forms.ColumnHeader InvoiceIDHeader;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader CommentHeader;
        private System.Windows.Forms.ColumnHeader ToHeader;
        private System.Windows.Forms.ColumnHeader UserHeader;
        private System.Windows.Forms.Button CustomInvButton;
        private System.Windows.Forms.Button Closebutton;
        private System.Windows.Forms.Button SearchButton;
        private System.Windows.Forms.GroupBox DatesGroupBox;
        private System.Windows.Forms.CheckBox OnDateCheckBox;
        private System.Windows.Forms.ListView InvListView;
        private System.Windows.Forms.Button VoidButton;
        private SulAccounts SulAccounts;
        private Button ClearButton;
        private Button ShowTranButton;
        private Button buttonOpenReservation;
        private Button buttonChangeInvoiceDate;
        /// <summary>
        /// Read once when the form is built; VoidButton_Click checks its AllowInvoiceCancel flag
        /// before any other step.
        /// </summary>
        private SdlVenueInfo mActiveVenue = SdlBase.SdlDB.DBServer.GetActiveVenue();
        /// <summary>
        /// Mirrors OnDateCheckBox and is passed as criteria.mOnDate; the casual-sales search
        /// ignores it and always uses the date range.
        /// </summary>
        private bool mOnDates = false;
        /// <summary>
        /// Chooses the casual-sales branch in initialise, searchInvoices and ClearButton_Click.
        /// </summary>
        private bool mOnlyCasualSales = false;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Signature for the handler that opens a reservation by ID.
        /// </summary>
        public delegate void doubleClickFunc(int reservationID);
        /// <summary>
        /// Static, so one subscriber is shared by every instance of this form; callers check it for
        /// null and raise it only with a reservation ID above zero.
        /// </summary>
        public static event doubleClickFunc openReserSkinFunction = null;

        /// <summary>
        /// Plain search form with no invoice preloaded.
        /// </summary>
        public SolberexInvoiceSearch()
        {
            initialise(-1, false);
        }
        /// <summary>
        /// Pre-fills the invoice number and runs a search at once when the ID is above zero.
        /// </summary>
        public SolberexInvoiceSearch(int pInvoiceID) {
            initialise(pInvoiceID, false);
        }
        /// <summary>
        /// Casual-sales mode; the invoice ID is always -1 here, so no search runs on construction.
        /// </summary>
        public SolberexInvoiceSearch(bool onlyCasualSales) {
            initialise(-1, onlyCasualSales);
        }
		/// <summary>
		/// InitializeComponent must run first, because every later line touches controls that it
		/// creates.
		/// </summary>
		private void initialise(int pInvoiceID, bool onlyCasualSales)
		{
			InitializeComponent();

            VoidButton.Enabled = false;

            // While the ESD interface is active, invoice dates cannot be changed;
            // InvListView_SelectedIndexChanged applies the same rule on every selection.
            buttonChangeInvoiceDate.Enabled = !SdlCache.Interfaces.ESDActive;

            mOnlyCasualSales = onlyCasualSales;
            // Casual mode skips the text validation and account setup, since those controls are
            // hidden.
            if (mOnlyCasualSales) {
                Text = "Casual Sale Invoices";
                hideControls();
            } else {
                // Invoice and folio numbers accept only digits, up to 10 characters, which
                // searchInvoices converts with Convert.ToInt32.
                SulValidateText.initialise(InvNoTextBox, 10, "0-9", true);
                SulValidateText.initialise(FolioTextBox, 10, "0-9", true);
                // Name boxes are capped at the length of the matching SdContacts column and
                // limited to the listed letters, digits and punctuation.
                SulValidateText.initialise(FirstNameTextBox, SdlCache.UIColumnLength("SdContacts", "Firstname"),	"a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü",	true);
                SulValidateText.initialise(LastNameTextBox, SdlCache.UIColumnLength("SdContacts", "Lastname"),     "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü",   true);
                SulAccounts.initialise(-1, false, true, false, true, false, false);
            }

			// Only a positive ID is searched; the default constructors pass -1.
			if (pInvoiceID > 0)
			{
				InvNoTextBox.Text		= pInvoiceID.ToString();
				searchInvoices();
			}
		}

        /// <summary>
        /// Hides the name, folio, account and invoice-number filters and moves the date group,
        /// buttons and list into the freed space.
        /// </summary>
        private void hideControls() {
            //
            // remove controls not required for casual sales
            //
            InvNoTextBox.Visible =
                InvNoLabel.Visible =
                OnDateCheckBox.Visible = 
                SulAccounts.Visible =
                AccountLabel.Visible =
                FolioLabel.Visible =
                FolioTextBox.Visible =
                FirstNameLabel.Visible =
                FirstNameTextBox.Visible =
                LastNameTextBox.Visible =
                LastNameLabel.Visible = false;

            buttonOpenReservation.Visible = false;
            // Setting Checked raises OnDateCheckBox_CheckedChanged, which sets mOnDates and
            // enables both date pickers even though the check box itself is hidden.
            OnDateCheckBox.Checked = true;
            // Shrinks the search box to fit just the date group and the Search and Clear buttons.
            SearchGroupBox.Height = 160;
            DatesGroupBox.Left = 6;
            DatesGroupBox.Height = 90;
            DatesGroupBox.Top = 20;
            InvListView.Top = 178;
            InvListView.Height = 213;
            SearchButton.Location = new Point(94, 120);
            ClearButton.Location = new Point(218, 120);
            SearchButton.Size = new Size(118, 25);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexInvoiceSearch));
            this.SearchGroupBox = new System.Windows.Forms.GroupBox();
            this.ClearButton = new System.Windows.Forms.Button();
            this.SulAccounts = new SharedUtils.SulAccounts();
            this.DatesGroupBox = new System.Windows.Forms.GroupBox();
            this.OnDateCheckBox = new System.Windows.Forms.CheckBox();
            this.ToDatePicker = new System.Windows.Forms.DateTimePicker();
            this.FromDatePicker = new System.Windows.Forms.DateTimePicker();
            this.ToLabel = new System.Windows.Forms.Label();
            this.FromDateLabel = new System.Windows.Forms.Label();
            this.SearchButton = new System.Windows.Forms.Button();
            this.LastNameTextBox = new System.Windows.Forms.TextBox();
            this.LastNameLabel = new System.Windows.Forms.Label();
            this.FirstNameTextBox = new System.Windows.Forms.TextBox();
            this.FirstNameLabel = new System.Windows.Forms.Label();
            this.FolioTextBox = new System.Windows.Forms.TextBox();
            this.FolioLabel = new System.Windows.Forms.Label();
            this.AccountLabel = new System.Windows.Forms.Label();
            this.InvNoLabel = new System.Windows.Forms.Label();
            this.InvNoTextBox = new System.Windows.Forms.TextBox();
            this.InvListView = new System.Windows.Forms.ListView();
            this.InvoiceIDHeader = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.CommentHeader = new System.Windows.Forms.ColumnHeader();
            this.ToHeader = new System.Windows.Forms.ColumnHeader();
            this.UserHeader = new System.Windows.Forms.ColumnHeader();
            this.CustomInvButton = new System.Windows.Forms.Button();
            this.Closebutton = new System.Windows.Forms.Button();
            this.VoidButton = new System.Windows.Forms.Button();
            this.ShowTranButton = new System.Windows.Forms.Button();
            this.buttonOpenReservation = new System.Windows.Forms.Button();
            this.buttonChangeInvoiceDate = new System.Windows.Forms.Button();
            this.SearchGroupBox.SuspendLayout();
            this.DatesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // SearchGroupBox
            // 
            this.SearchGroupBox.Controls.Add(this.ClearButton);
            this.SearchGroupBox.Controls.Add(this.SulAccounts);
            this.SearchGroupBox.Controls.Add(this.DatesGroupBox);
            this.SearchGroupBox.Controls.Add(this.SearchButton);
            this.SearchGroupBox.Controls.Add(this.LastNameTextBox);
            this.SearchGroupBox.Controls.Add(this.LastNameLabel);
            this.SearchGroupBox.Controls.Add(this.FirstNameTextBox);
            this.SearchGroupBox.Controls.Add(this.FirstNameLabel);
            this.SearchGroupBox.Controls.Add(this.FolioTextBox);
            this.SearchGroupBox.Controls.Add(this.FolioLabel);
            this.SearchGroupBox.Controls.Add(this.AccountLabel);
            this.SearchGroupBox.Controls.Add(this.InvNoLabel);
            this.SearchGroupBox.Controls.Add(this.InvNoTextBox);
            resources.ApplyResources(this.SearchGroupBox, "SearchGroupBox");
            this.SearchGroupBox.Name = "SearchGroupBox";
            this.SearchGroupBox.TabStop = false;
            // 
            // ClearButton
            // 
            resources.ApplyResources(this.ClearButton, "ClearButton");
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // SulAccounts
            // 
            this.SulAccounts.AccountEnabled = true;
            this.SulAccounts.AllowEvent = false;
            resources.ApplyResources(this.SulAccounts, "SulAccounts");
            this.SulAccounts.Name = "SulAccounts";
            this.SulAccounts.NewAdded = false;
            // 
            // DatesGroupBox
            // 
            resources.ApplyResources(this.DatesGroupBox, "DatesGroupBox");
            this.DatesGroupBox.Controls.Add(this.OnDateCheckBox);
            this.DatesGroupBox.Controls.Add(this.ToDatePicker);
            this.DatesGroupBox.Controls.Add(this.FromDatePicker);
            this.DatesGroupBox.Controls.Add(this.ToLabel);
            this.DatesGroupBox.Controls.Add(this.FromDateLabel);
            this.DatesGroupBox.Name = "DatesGroupBox";
            this.DatesGroupBox.TabStop = false;
            // 
            // OnDateCheckBox
            // 
            resources.ApplyResources(this.OnDateCheckBox, "OnDateCheckBox");
            this.OnDateCheckBox.Name = "OnDateCheckBox";
            this.OnDateCheckBox.CheckedChanged += new System.EventHandler(this.OnDateCheckBox_CheckedChanged);
            // 
            // ToDatePicker
            // 
            resources.ApplyResources(this.ToDatePicker, "ToDatePicker");
            this.ToDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ToDatePicker.Name = "ToDatePicker";
            this.ToDatePicker.ValueChanged += new System.EventHandler(this.ToDatePicker_ValueChanged);
            // 
            // FromDatePicker
            // 
            resources.ApplyResources(this.FromDatePicker, "FromDatePicker");
            this.FromDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.FromDatePicker.Name = "FromDatePicker";
            this.FromDatePicker.ValueChanged += new System.EventHandler(this.FromDatePicker_ValueChanged);
            // 
            // ToLabel
            // 
            resources.ApplyResources(this.ToLabel, "ToLabel");
            this.ToLabel.Name = "ToLabel";
            // 
            // FromDateLabel
            // 
            resources.ApplyResources(this.FromDateLabel, "FromDateLabel");
            this.FromDateLabel.Name = "FromDateLabel";
            // 
            // SearchButton
            // 
            resources.ApplyResources(this.SearchButton, "SearchButton");
            this.SearchButton.BackColor = System.Drawing.SystemColors.Control;
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.UseVisualStyleBackColor = false;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // LastNameTextBox
            // 
            resources.ApplyResources(this.LastNameTextBox, "LastNameTextBox");
            this.LastNameTextBox.Name = "LastNameTextBox";
            // 
            // LastNameLabel
            // 
            resources.ApplyResources(this.LastNameLabel, "LastNameLabel");
            this.LastNameLabel.Name = "LastNameLabel";
            // 
            // FirstNameTextBox
            // 
            resources.ApplyResources(this.FirstNameTextBox, "FirstNameTextBox");
            this.FirstNameTextBox.Name = "FirstNameTextBox";
            // 
            // FirstNameLabel
            // 
            resources.ApplyResources(this.FirstNameLabel, "FirstNameLabel");
            this.FirstNameLabel.Name = "FirstNameLabel";
            // 
            // FolioTextBox
            // 
            resources.ApplyResources(this.FolioTextBox, "FolioTextBox");
            this.FolioTextBox.Name = "FolioTextBox";
            // 
            // FolioLabel
            // 
            resources.ApplyResources(this.FolioLabel, "FolioLabel");
            this.FolioLabel.Name = "FolioLabel";
            // 
            // AccountLabel
            // 
            resources.ApplyResources(this.AccountLabel, "AccountLabel");
            this.AccountLabel.Name = "AccountLabel";
            // 
            // InvNoLabel
            // 
            resources.ApplyResources(this.InvNoLabel, "InvNoLabel");
            this.InvNoLabel.Name = "InvNoLabel";
            // 
            // InvNoTextBox
            // 
            resources.ApplyResources(this.InvNoTextBox, "InvNoTextBox");
            this.InvNoTextBox.Name = "InvNoTextBox";
            // 
            // InvListView
            // 
            this.InvListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.InvoiceIDHeader,
            this.columnHeader1,
            this.CommentHeader,
            this.ToHeader,
            this.UserHeader});
            this.InvListView.FullRowSelect = true;
            this.InvListView.GridLines = true;
            this.InvListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.InvListView.HideSelection = false;
            resources.ApplyResources(this.InvListView, "InvListView");
            this.InvListView.MultiSelect = false;
            this.InvListView.Name = "InvListView";
            this.InvListView.UseCompatibleStateImageBehavior = false;
            this.InvListView.View = System.Windows.Forms.View.Details;
            this.InvListView.SelectedIndexChanged += new System.EventHandler(this.InvListView_SelectedIndexChanged);
            this.InvListView.DoubleClick += new System.EventHandler(this.InvListView_DoubleClick);
            // 
            // InvoiceIDHeader
            // 
            resources.ApplyResources(this.InvoiceIDHeader, "InvoiceIDHeader");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // CommentHeader
            // 
            resources.ApplyResources(this.CommentHeader, "CommentHeader");
            // 
            // ToHeader
            // 
            resources.ApplyResources(this.ToHeader, "ToHeader");
            // 
            // UserHeader
            // 
            resources.ApplyResources(this.UserHeader, "UserHeader");
            // 
            // CustomInvButton
            // 
            resources.ApplyResources(this.CustomInvButton, "CustomInvButton");
            this.CustomInvButton.Name = "CustomInvButton";
            this.CustomInvButton.Click += new System.EventHandler(this.CustomInvButton_Click);
            // 
            // Closebutton
            // 
            this.Closebutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.Closebutton, "Closebutton");
            this.Closebutton.Name = "Closebutton";
            this.Closebutton.Click += new System.EventHandler(this.Closebutton_Click);
            // 
            // VoidButton
            // 
            resources.ApplyResources(this.VoidButton, "VoidButton");
            this.VoidButton.ForeColor = System.Drawing.Color.Red;
            this.VoidButton.Name = "VoidButton";
            this.VoidButton.Click += new System.EventHandler(this.VoidButton_Click);
            // 
            // ShowTranButton
            // 
            resources.ApplyResources(this.ShowTranButton, "ShowTranButton");
            this.ShowTranButton.Name = "ShowTranButton";
            this.ShowTranButton.Click += new System.EventHandler(this.ShowTranButton_Click);
            // 
            // buttonOpenReservation
            // 
            resources.ApplyResources(this.buttonOpenReservation, "buttonOpenReservation");
            this.buttonOpenReservation.Name = "buttonOpenReservation";
            this.buttonOpenReservation.UseVisualStyleBackColor = true;
            this.buttonOpenReservation.Click += new System.EventHandler(this.buttonOpenReservation_Click);
            // 
            // buttonChangeInvoiceDate
            // 
            resources.ApplyResources(this.buttonChangeInvoiceDate, "buttonChangeInvoiceDate");
            this.buttonChangeInvoiceDate.Name = "buttonChangeInvoiceDate";
            this.buttonChangeInvoiceDate.UseVisualStyleBackColor = true;
            this.buttonChangeInvoiceDate.Click += new System.EventHandler(this.buttonChangeInvoiceDate_Click);
            // 
            // SolberexInvoiceSearch
            // 
            this.AcceptButton = this.SearchButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.Closebutton;
            this.Controls.Add(this.buttonChangeInvoiceDate);
            this.Controls.Add(this.buttonOpenReservation);
            this.Controls.Add(this.ShowTranButton);
            this.Controls.Add(this.VoidButton);
            this.Controls.Add(this.CustomInvButton);
            this.Controls.Add(this.Closebutton);
            this.Controls.Add(this.InvListView);
            this.Controls.Add(this.SearchGroupBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexInvoiceSearch";
            this.Load += new System.EventHandler(this.SolberexInvoiceSearch_Load);
            this.SearchGroupBox.ResumeLayout(false);
            this.SearchGroupBox.PerformLayout();
            this.DatesGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion


        /// <summary>
        /// Shows a wait cursor for the length of the search and then restores the previous one.
        /// </summary>
        void SearchButton_Click(object sender, EventArgs e) {
            System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            searchInvoices();
            System.Windows.Forms.Cursor.Current = oldCursor;
        }

        /// <summary>
        /// Runs the query for the current mode and shows the results; a null list from the server
        /// means nothing was found and produces a warning instead.
        /// </summary>
        private void searchInvoices() {
            if (mOnlyCasualSales) {
                List<SdhInvoice> invoiceList = null;
                // The end date is stretched to the last second of its day: a To date at midnight
                // plus one day minus one second gives 23:59:59 of that same day, so invoices
                // issued any time on it are included.
                invoiceList = SdlDB.DBServer.SearchCasualInvoices(FromDatePicker.Value.Date, ToDatePicker.Value.Date.AddDays(1).AddSeconds(-1));
                // In this branch the list is cleared only inside showResults, so a null result
                // leaves the earlier rows on screen.
                if (invoiceList != null) showResults(invoiceList);
                else MessageBox.Show(this, SdlResources.getValue("strNoInvFound"), SdlResources.getValue("strNoResults"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

            } else {
                // The full search clears the list before querying, so a null result leaves it
                // empty.
                InvListView.Items.Clear();
                List<SdhInvoice> invoiceList = new List<SdhInvoice>();

                // Starts from the server's default criteria; fields left unset keep those
                // defaults.
                Criteria criteria    = SdlDB.DBServer.InitialiseCriteria();

                criteria.mFirstName = FirstNameTextBox.Text.Trim();
                criteria.mLastName  = LastNameTextBox.Text.Trim();
                // Takes whichever account is currently selected in the SulAccounts picker.
                criteria.mAccountID = SulAccounts.AccountID;
                // An empty box leaves the reservation filter at its default rather than converting
                // an empty string.
                if (FolioTextBox.Text != "") criteria.mReservationID = Convert.ToInt32(FolioTextBox.Text);
                if (InvNoTextBox.Text != "") criteria.mInvoiceID = Convert.ToInt32(InvNoTextBox.Text);

                // The dates are always sent; mOnDate tells the server whether to apply them.
                criteria.mOnDate     = mOnDates;
                criteria.mFromDate   = FromDatePicker.Value.Date;
                // Same end-of-day stretch as in the casual branch.
                criteria.mToDate     = ToDatePicker.Value.Date.AddDays(1).AddSeconds(-1);

                invoiceList = SdlDB.DBServer.SearchInvoices(criteria);
                if (invoiceList != null) showResults(invoiceList);
                else MessageBox.Show(this, SdlResources.getValue("strNoInvFound"), SdlResources.getValue("strNoResults"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Keeps mOnDates and the enabled state of both pickers in step with the check box.
        /// </summary>
        private void OnDateCheckBox_CheckedChanged(object sender, System.EventArgs e) {
            if (OnDateCheckBox.Checked) {
                mOnDates                    = true;
                FromDatePicker.Enabled      = true;
                ToDatePicker.Enabled        = true;
            } else {
                mOnDates                    = false;
                FromDatePicker.Enabled      = false;
                ToDatePicker.Enabled        = false;
            }
        }


        /// <summary>
        /// Rebuilds InvListView from the list; a null list leaves the view untouched.
        /// </summary>
        private void showResults(List<SdhInvoice> invArr)
        {
            if (invArr != null)
            {
                int count                   = 0;
                // BeginUpdate/EndUpdate stop the list from repainting once per added row.
                InvListView.BeginUpdate();
                InvListView.Items.Clear();
                foreach (SdhInvoice inv in invArr)
                {
                    // The second argument is the item's image index, which counts up with the
                    // rows.
                    ListViewItem item = new ListViewItem(inv.InvoiceID.ToString(),count);
                    item.SubItems.Add(inv.IssueDate.ToString("dd MMMM yyyy"));
                    item.SubItems.Add(inv.Comments);
                    // The To column shows the account name when the invoice has an account,
                    // otherwise the guest name of its reservation, otherwise the text "Cash Sale
                    // Invoice".
                    if (inv.AccountID > 0) item.SubItems.Add(SdlDB.DBServer.GetAccountName(inv.AccountID));
                    else if (inv.AccountID <= 0 && inv.ReservationID > 0) item.SubItems.Add(SdlDB.DBServer.GetGuestName(inv.ReservationID));
                    else item.SubItems.Add("Cash Sale Invoice");
                    item.SubItems.Add(SdlCache.DisplayName(inv.UserID));
                    // The invoice ID is stored as a boxed int; every handler unboxes it with (int)
                    // to reload the invoice.
                    item.Tag                = inv.InvoiceID;
                    // Red text marks a cancelled invoice, and InvListView_SelectedIndexChanged
                    // reads this colour to block voiding and re-dating it.
                    if (inv.IsCancelled) item.ForeColor = Color.Red;
					InvListView.Items.Add(item);
					count++;
				}
                InvListView.EndUpdate();
                // The rebuilt list has no selection, so voiding is switched off until a row is
                // picked.
                VoidButton.Enabled             = false;
			}
		}

		private void Closebutton_Click(object sender, System.EventArgs e)
		{
			Close();
		}


        /// <summary>
        /// Reprints the focused invoice through SolberexInvoices.ReproduceInvoice and records the
        /// action in the activity log.
        /// </summary>
        private void CustomInvButton_Click(object sender, EventArgs e) {
            System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			if (InvListView.SelectedItems.Count > 0){
                SolberexInvoices.ReproduceInvoice(false, (int)InvListView.FocusedItem.Tag);
                SdlDB.DBServer.AddActivity("User reproduced invoice", SdlBase.SemperWCF.Enums.ActivityCategory.Invoicing, (int)InvListView.FocusedItem.Tag, SdlCache.ActiveUserID);
            }
        }

		/// <summary>
		/// Voids the focused invoice after a chain of checks: the venue must allow cancelling, the
		/// user must hold InvoiceCancel rights, the invoice must not be exported, and the user must
		/// confirm.
		/// </summary>
		private void VoidButton_Click(object sender, System.EventArgs e)
		{
			if (!mActiveVenue.AllowInvoiceCancel){
                MessageBox.Show(this, SdlResources.getValue("strVenSetCancInv"), SdlResources.getValue("strTrans"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                VoidButton.Enabled = false;
            } else
            {
				if (SdlCache.ActiveUserMayExecute((int)FunctionsAccessLevels.InvoiceCancel, this))
				{
                    // A non-null Pastel_ExportID on the invoice row means it has been exported to
                    // the accounting system, and such an invoice is refused.
                    if (SdlDB.DBServer.CountRows("SdInvoices", "WHERE Pastel_ExportID IS NOT NULL AND InvoiceID=" + ((int)InvListView.FocusedItem.Tag).ToString()) > 0)
                    {
                        MessageBox.Show(this, "This invoice has already been exported to your accounting system. It may not be cancelled !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        System.Windows.Forms.Cursor oldCursor   = System.Windows.Forms.Cursor.Current;
                        System.Windows.Forms.Cursor.Current     = Cursors.WaitCursor;

                        if (InvListView.SelectedItems.Count > 0)
                        {
                            // Offers a reprint before voiding; Yes is the default button here.
                            DialogResult printResult = MessageBox.Show(this, SdlResources.getValue("strPrintInv"), SdlResources.getValue("strHPrintInv"),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            if (printResult.Equals(DialogResult.Yes))
                            {
                                // Runs the reproduce handler, so the reprint is also written to
                                // the activity log.
                                CustomInvButton.PerformClick();
                            }

                        // The void confirmation defaults to No (Button2), so pressing Enter does
                        // not void.
                        DialogResult result = MessageBox.Show(this, SdlResources.getValue("strVoidInv"), SdlResources.getValue("strHVoidInv"),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                            if (result.Equals(DialogResult.Yes))
                            {
                                string reason = String.Empty;
                                // When the venue asks for reasons, cancelling the reason dialog
                                // stops the whole void.
                                if (SdlCache.ActiveVenuePromptReason)
                                {
                                    SulReason rr = new SulReason(SdlResources.getValue("strReasonRev"));
                                    rr.ShowDialog(this);
                                    if (!rr.Cancel) reason = rr.ReasonString;
                                    else return;
                                }

                                    // LoadInvoice gives an empty invoice that LoadInvoice1 then
                                    // fills for the given ID; the other handlers use the same
                                    // two-step load.
                                    SdhInvoice invoice = SdlDB.DBServer.LoadInvoice();
                                    SdlDB.DBServer.LoadInvoice1(ref invoice, (int)InvListView.FocusedItem.Tag);
                                    // The activity log and reservation update run only if
                                    // VoidInvoice returns true.
                                    if(SdlDB.DBServer.VoidInvoice(invoice, (int)InvListView.FocusedItem.Tag, reason, SdlCache.ActiveUserID, true))
                                    {
                                        SdlDB.DBServer.AddActivity("User cancelled invoice #" + invoice.InvoiceID.ToString(), SdlBase.SemperWCF.Enums.ActivityCategory.Invoicing, invoice.InvoiceID, SdlCache.ActiveUserID);

                                        if (invoice.ReservationID > 0)
                                        {
                                            SdhReservation resInfo = SdlDB.DBServer.LoadReservation1(invoice.ReservationID);
                                            // A reservation with status ID 3 is moved to status 4
                                            // and saved once its invoice is voided; any other
                                            // status is left as it is.
                                            if (resInfo.ReservationStatusID == 3)
                                            {
                                                resInfo.ReservationStatusID = 4;
                                                SdlDB.DBServer.SaveReservation(ref resInfo, SdlCache.ActiveUserID);
                                            }
                                        }
                                    }

                                // Refreshes whenever the user confirmed the void, whether
                                // VoidInvoice succeeded or not, so a successful void shows the row
                                // in red.
                                searchInvoices();
                            }
                        }
                            else MessageBox.Show(this, SdlResources.getValue("strErrSelInv"), SdlResources.getValue("strInv"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    System.Windows.Forms.Cursor.Current = oldCursor;
				}
			}
			}
		}

		/// <summary>
		/// Resets every filter in full mode; in casual mode only the dates and the list are reset.
		/// </summary>
		private void ClearButton_Click(object sender, System.EventArgs e)
		{
            if (!mOnlyCasualSales) {
                mOnDates						= false;

                InvNoTextBox.Text				= String.Empty;
                FirstNameTextBox.Text			= String.Empty;
                LastNameTextBox.Text			= String.Empty;
                FolioTextBox.Text				= String.Empty;
                // Unchecking raises OnDateCheckBox_CheckedChanged, which disables both pickers.
                OnDateCheckBox.Checked			= false;
                SulAccounts.changeAccount(-1);
            }
            // From is set first; if it is later than the old To, the From handler moves To along
            // with it.
            FromDatePicker.Value			= DateTime.Today;
			ToDatePicker.Value				= DateTime.Today;
			InvListView.Items.Clear();
		}

		/// <summary>
		/// Needs InvoiceDisplay rights; opens the transaction view only if the loaded invoice has a
		/// transaction list, otherwise nothing is shown.
		/// </summary>
		private void ShowTranButton_Click(object sender, System.EventArgs e)
		{	
			if(!SdlCache.ActiveUserMayExecute((int)FunctionsAccessLevels.InvoiceDisplay, this)) return;
			System.Windows.Forms.Cursor oldCursor	= System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current		= Cursors.WaitCursor;
			if (InvListView.SelectedItems.Count > 0)
			{
                SdhInvoice invoice = SdlDB.DBServer.LoadInvoice();
                SdlDB.DBServer.LoadInvoice1(ref invoice, (int)InvListView.FocusedItem.Tag);
                if (invoice.Transactions != null)
				{
					SolberexInvoiceTransView iView = new SolberexInvoiceTransView(invoice, null, "");
					iView.ShowDialog(this);
				}
			} else 
			{
				MessageBox.Show(this, SdlResources.getValue("strErrSelInv"), SdlResources.getValue("strInv"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		    System.Windows.Forms.Cursor.Current = oldCursor;
		}

        /// <summary>
        /// Raises openReserSkinFunction with the selected invoice's reservation; nothing happens
        /// without a subscriber or when the invoice has no reservation (ID not above zero).
        /// </summary>
        private void buttonOpenReservation_Click(object sender, EventArgs e)
        {
            if (openReserSkinFunction == null) return;
        if (InvListView.SelectedItems != null && InvListView.SelectedItems.Count > 0)
        {
            int invoiceID = (int)InvListView.SelectedItems[0].Tag;
            int reservationID = -1;
            SdhInvoice invoice = SdlDB.DBServer.LoadInvoice();
            SdlDB.DBServer.LoadInvoice1(ref invoice, invoiceID);
            reservationID = invoice.ReservationID;
            if (reservationID > 0) openReserSkinFunction(reservationID);
        }
        }

        /// <summary>
        /// Double-clicking a row performs the same reservation lookup and event as
        /// buttonOpenReservation.
        /// </summary>
        private void InvListView_DoubleClick(object sender, EventArgs e)
        {
            if (openReserSkinFunction == null) return;
            if (InvListView.SelectedItems != null && InvListView.SelectedItems.Count > 0) {
                if (openReserSkinFunction == null) return;
                if (InvListView.SelectedItems != null && InvListView.SelectedItems.Count > 0) {
                    int invoiceID = (int)InvListView.SelectedItems[0].Tag;
                    int reservationID = -1;
                    SdhInvoice invoice = SdlDB.DBServer.LoadInvoice();
                    SdlDB.DBServer.LoadInvoice1(ref invoice, invoiceID);
                    reservationID = invoice.ReservationID;
                    if (reservationID > 0) openReserSkinFunction(reservationID);
                }
            }
        }

        /// <summary>
        /// Recomputes which action buttons are enabled for the newly selected row, querying the
        /// server for both credit-note links and the reservation.
        /// </summary>
        private void InvListView_SelectedIndexChanged(object sender, EventArgs e) {
            if (InvListView.SelectedItems != null && InvListView.SelectedItems.Count > 0) {
                int invoiceID = (int)InvListView.SelectedItems[0].Tag;
                // The invoice counts as a credit note when any transaction not cancelled
                // (Cancel_TransactionID null) refers to it through CreditNote_InvoiceID; such an
                // invoice cannot be voided here.
                bool isCreditNote = (SdlDB.DBServer.CountRows("SdTransactions", "WHERE Cancel_TransactionID IS NULL AND CreditNote_InvoiceID = " + invoiceID.ToString()) > 0);
                CustomInvButton.Enabled = true;
                // For a row not shown in red, both voiding and date changes are allowed only while
                // the ESD interface is off.
                if (InvListView.FocusedItem.ForeColor != System.Drawing.Color.Red) {
                    VoidButton.Enabled = !SdlCache.Interfaces.ESDActive &&  !isCreditNote;
                    buttonChangeInvoiceDate.Enabled = !SdlCache.Interfaces.ESDActive;
                } else {
                    VoidButton.Enabled = false;
                    buttonChangeInvoiceDate.Enabled = false;
                }
                int reservationID = -1;
                SdhInvoice invoice = SdlDB.DBServer.LoadInvoice();
                SdlDB.DBServer.LoadInvoice1(ref invoice, invoiceID);
                reservationID = invoice.ReservationID;
                // Enabled only for an invoice that has a reservation; this branch never sets it to
                // false.
                if (reservationID > 0) buttonOpenReservation.Enabled = true;
            } else {
                VoidButton.Enabled = false;
                buttonOpenReservation.Enabled = false;
                buttonChangeInvoiceDate.Enabled = false;
            }
        }

        private void SolberexInvoiceSearch_Load(object sender, EventArgs e) {

        }

        /// <summary>
        /// Keeps From no later than To: if From is moved past To, To follows it. The second
        /// assignment raises the To handler, whose test is then false, so the two handlers do not
        /// loop.
        /// </summary>
        private void FromDatePicker_ValueChanged(object sender, EventArgs e) {
            if (FromDatePicker.Value > ToDatePicker.Value) ToDatePicker.Value = FromDatePicker.Value;
        }

        /// <summary>
        /// The mirror rule: if To is moved before From, From follows it.
        /// </summary>
        private void ToDatePicker_ValueChanged(object sender, EventArgs e) {
            if (ToDatePicker.Value < FromDatePicker.Value) FromDatePicker.Value = ToDatePicker.Value;
        }

        /// <summary>
        /// Changes an invoice's issue date after checking InvoiceDateChange rights, a selection,
        /// that it has not been exported, and that the server accepts the new date.
        /// </summary>
        private void buttonChangeInvoiceDate_Click(object sender, EventArgs e) {
            if (SdlCache.ActiveUserMayExecute((int)FunctionsAccessLevels.InvoiceDateChange, this)) {
                if (InvListView.SelectedItems.Count > 0) {
                    System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                    int invoiceID = (int)InvListView.FocusedItem.Tag;

                    if (SdlDB.DBServer.CountRows("SdInvoices", "WHERE Pastel_ExportID IS NOT NULL AND InvoiceID=" + invoiceID.ToString()) > 0) {
                        MessageBox.Show(this, "The date may not be altered. The invoice has already been exported to your accounting system.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        System.Windows.Forms.Cursor.Current = oldCursor;
                    } else {

                        SolberexInvoiceDate newDate = new SolberexInvoiceDate();
                        newDate.ShowDialog(this);
                        // A cancelled date dialog stops here without refreshing the list.
                        if (newDate.Result == System.Windows.Forms.DialogResult.Cancel) return;

                        // The server rejects dates earlier than the latest accounting close, and
                        // the invoice is left unchanged.
                        if (!SdlDB.DBServer.IsValidInvoiceDate(newDate.NewDate)) {
                            System.Windows.Forms.Cursor.Current = oldCursor;

                            MessageBox.Show(this, "Date selected prior to latest accounting close", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // A date equal to SqlDateTime.MinValue means no date was chosen, so
                        // nothing is saved, but the list is still refreshed.
                        if (newDate.NewDate != SqlDateTime.MinValue.Value) {

                            SdhInvoice oldInvoice = SdlDB.DBServer.LoadInvoice();
                            SdlDB.DBServer.LoadInvoice1(ref oldInvoice, invoiceID);
                            // Only IssueDate is changed on the reloaded invoice before
                            // UpdateInvoice writes it back.
                            oldInvoice.IssueDate = newDate.NewDate;
                            SdlDB.DBServer.UpdateInvoice(ref oldInvoice);
                        }

                        searchInvoices();
                        System.Windows.Forms.Cursor.Current = oldCursor;
                    }
                } else {
                    MessageBox.Show(this, SdlResources.getValue("strErrSelInv"), SdlResources.getValue("strInv"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
    }

}
