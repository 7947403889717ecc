/*
 * A Windows Forms screen lists purchase orders, filtered by supplier and by an Outstanding or
 * Cancelled radio choice, and acts on the focused row. Every action reads the order number from
 * the focused list item's Tag, so rows must carry it there. View, Copy, New and Receive open the
 * PurchaseOrder dialog with different flag sets and reload the list after it closes; Print and
 * Email build a PurchaseOrderWordClass, and Cancel calls the database server directly. The
 * CompletedIndicator column read by getOrderIndicator drives both which buttons are enabled and
 * whether cancelling is allowed. The constructor fills the supplier combo before the order list,
 * with change events muted meanwhile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using WelroVex;
using SharedUtils;
using ShInterface.EmailUtils;
using ShMSOffice;

using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using SdlBase.Properties;

namespace WelroVex
{
    public partial class PurchasedOrders : FormTemplate
    {
        /// <summary>
        /// While true, the filter change handlers skip reloading; it is raised only in the
        /// constructor, where loadSuppliers sets SelectedIndex and would otherwise trigger a reload
        /// before the first explicit one.
        /// </summary>
        private bool mIgnoreEvents = false;
        public PurchasedOrders() 
        {
            InitializeComponent();

            // Without permission the constructor returns early, so the form still opens but
            // neither list is filled.
            if (!SdlDB.DBServer.MayExecuteApp((int)ApplicationIDClass.AppIDEnum.appPurchaseOrder)) return;

            // Suppliers must be loaded first because the order list is filtered by the combo
            // selection.
            this.mIgnoreEvents = true;
            loadSuppliers();
            loadOrders();
            this.mIgnoreEvents = false;
        }

        #region Button Clicks
        /// <summary>
        /// An empty order number with the second flag true opens the dialog for a new order; the
        /// list is reloaded afterwards so the saved order shows up.
        /// </summary>
        private void NewBtn_Click(Object sender, EventArgs e)
        {
            PurchaseOrder PO = new PurchaseOrder("", true, false, false, false, false, null);
            PO.ShowDialog();
            loadOrders();
        }

        /// <summary>
        /// Setting these values fires the change handlers only when they actually change, so the
        /// explicit loadOrders guarantees one reload even when the filters were already at their
        /// defaults.
        /// </summary>
        private void RefreshBtn_Click(Object sender, EventArgs e)
        {
            SuppliersComboBox.SelectedIndex = 0;
            OutstandingRadioBtn.Checked = true;
            loadOrders();
        }

        private void ViewBtn_Click(Object sender, EventArgs e)
        {
            if (this.PurchaseOrderListView.FocusedItem != null)
            {
                String OrderNumber = this.PurchaseOrderListView.FocusedItem.Tag.ToString();
                if (String.IsNullOrEmpty(OrderNumber)) return;

                // The Cancelled filter state is passed on so the dialog is told whether the order
                // came from the cancelled list.
                bool pShowCancelled = CancelledRadioBtn.Checked;
                PurchaseOrder PO = new PurchaseOrder(OrderNumber, false, pShowCancelled, false, false, false, null);
                PO.ShowDialog();
                loadOrders();
            }
        }

        /// <summary>
        /// Routes double clicks through the View button so both paths share its checks.
        /// </summary>
        private void PurchaseOrderListView_MouseDoubleClick(Object sender, MouseEventArgs e)
        {
            ViewBtn.PerformClick();
        }

        /// <summary>
        /// Same as View but with the fifth constructor flag set and the cancelled flag always
        /// false.
        /// </summary>
        private void CopyBtn_Click(Object sender, EventArgs e)
        {
            if (this.PurchaseOrderListView.FocusedItem != null)
            {
                String OrderNumber = this.PurchaseOrderListView.FocusedItem.Tag.ToString();
                if (String.IsNullOrEmpty(OrderNumber)) return;
                PurchaseOrder PO = new PurchaseOrder(OrderNumber, false, false, false, true, false, null);
                PO.ShowDialog();
                loadOrders();
            }
        }

        private void PrintBtn_Click(Object sender, EventArgs e)
        {
            if (this.PurchaseOrderListView.FocusedItem != null)
            {
                String OrderNumber = this.PurchaseOrderListView.FocusedItem.Tag.ToString();
                if (String.IsNullOrEmpty(OrderNumber)) return;


                // Yes, No and Cancel map to three outcomes here: Cancel aborts, No sets OpenOnly
                // true, Yes sets it false.
                DialogResult DialogResult = MessageBox.Show("Would like to open the document to view?", "Semper", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult == DialogResult.Cancel) return;

                bool OpenOnly = (DialogResult == DialogResult.No);

                PurchaseOrderWordClass PrintPO = new PurchaseOrderWordClass(OrderNumber, false, OpenOnly);
                
            }
        }

        /// <summary>
        /// Before emailing, the order's contact is checked for an address, falling back to the
        /// supplier account; the user may add a missing address, and the document is built
        /// afterwards either way.
        /// </summary>
        private void EmailBtn_Click(Object sender, EventArgs e)
        {
            if (this.PurchaseOrderListView.FocusedItem != null)
            {
                String OrderNumber = this.PurchaseOrderListView.FocusedItem.Tag.ToString();
                if (String.IsNullOrEmpty(OrderNumber)) return;

                string sql = "";
                int ContactID = -1;
                int AccountID = -1;

                // The order number is quoted through SQLString rather than concatenated raw.
                sql = "SELECT SupplierContactID, SupplierID FROM SdlPurchaseOrderHeader WHERE OrderNumber=" +
                                            SdlDB.SQLString(OrderNumber, false);

                DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sql));
                if (dt.Rows.Count > 0)
                {
                    // If several rows match, the values from the last row are the ones kept; with
                    // no rows both IDs stay -1.
                    foreach (DataRow pRow in dt.Rows)
                    {
                        ContactID = SdlDB.SQLGetId(pRow[0]);
                        AccountID = SdlDB.SQLGetId(pRow[1]);
                    }
                }
                // A positive contact ID takes precedence; the supplier account is checked only
                // when there is no contact.
                if (ContactID > 0)
                {
                    SdlContact contact = SdlCache.GetContact(ContactID);
                    if(string.IsNullOrEmpty(contact.EmailAddress))
                    {
                        DialogResult dgres = MessageBox.Show(
                        "There is no email address recorded on this Suppliers Contact " +
                        "would you like to add one now?",
                        "Semper",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);

                        if (dgres == DialogResult.Yes)
                        {
                            SolberexContact smc = new SolberexContact(contact.ContactID, "EmailAddress");
                            smc.ShowDialog();
                        }
                    }
                }
                else if (AccountID != SdlCache.ActiveVenueAccountID)
                {
                    // Reached only when there is no contact and the supplier is not the active
                    // venue account, so the venue's own account is never prompted for an address.
                    SdlAccount account = SdlDB.DBServer.LoadAccount(AccountID);
                    if (string.IsNullOrEmpty(account.emailAddress))
                    {
                        DialogResult dgres = MessageBox.Show(
                        "There is no email address recorded on this Supplier " +
                        "would you like to add one now?",
                        "Semper",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);

                        if (dgres == DialogResult.Yes)
                        {
                            // If the user lacks supplier rights, the prompt answer Yes silently
                            // does nothing.
                            if (SdlCache.ActiveUserMayExecute((int)ApplicationIDClass.AppIDEnum.appSuppliers))
                            {
                                SulTablesSetup setup = new SulTablesSetup(SulTablesSetup.tableType.Suppliers);
                                setup.ShowDialog(this);
                            }
                        }
                    }
                }

                // Unlike Print, the second argument is true and OpenOnly is fixed at false.
                ShMSOffice.PurchaseOrderWordClass PrintPO = new ShMSOffice.PurchaseOrderWordClass(OrderNumber, true, false);
            }
        }

        /// <summary>
        /// Unlike the other actions, an empty order number here is reported to the user instead of
        /// ignored.
        /// </summary>
        private void RecievedBtn_Click(Object sender, EventArgs e)
        {
            if (this.PurchaseOrderListView.FocusedItem == null) return;
            String OrderNumber = this.PurchaseOrderListView.FocusedItem.Tag.ToString();
            if (String.IsNullOrEmpty(OrderNumber))
            {
                MessageBox.Show("No Order Number!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The fourth and sixth flags are set, distinguishing this from View.
            PurchaseOrder PO = new PurchaseOrder(OrderNumber, false, false, true, false, true, null);
            PO.ShowDialog();
            loadOrders();
        }

        /// <summary>
        /// Cancellation depends on the stored CompletedIndicator: 3 aborts silently, 2 is refused
        /// with a message, 1 needs an extra OK, and any other value, including -1 for an order not
        /// found, goes straight to the final Yes/No confirmation.
        /// </summary>
        private void CancelOrderBtn_Click(Object sender, EventArgs e)
        {
            if (this.PurchaseOrderListView.FocusedItem == null) return;
            String OrderNumber = this.PurchaseOrderListView.FocusedItem.Tag.ToString();
            if (String.IsNullOrEmpty(OrderNumber)) return;

            int pOrderIndicator = getOrderIndicator(OrderNumber);
            if (pOrderIndicator == 3) return;

            //
            // Cant cancel because all has been recieved
            //
            if (pOrderIndicator == 2)
            {
                MessageBox.Show(this, "This order has already been Completed and cannot be cancelled.", "Semper",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DialogResult DialogResult;
            //
            // Some Items have been recieved - double check
            //
            if (pOrderIndicator == 1)
            {
                DialogResult = MessageBox.Show(this, "This order was partially delivered.\n\nOnce deleted it can not be reversed.",
                    "Semper", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (DialogResult == DialogResult.Cancel) return;
            }
            

            DialogResult = MessageBox.Show(this, "Are you sure you want to cancel order '" + OrderNumber + "' ?",
                "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (DialogResult == DialogResult.No) return;

            // The active user ID is sent with the cancel request, then the list is reloaded to
            // reflect the change.
            SdlDB.DBServer.CancelPurchaseOrder(OrderNumber, SdlCache.ActiveUserID);
            loadOrders();
        }
        #endregion

        // Load suppliers calls SdlCache
        private void loadSuppliers()
        {
            // BeginUpdate and EndUpdate suspend repainting while the combo is rebuilt item by
            // item.
            SuppliersComboBox.BeginUpdate();
            SuppliersComboBox.Items.Clear();

            // The first item uses ID -1 and stands for all suppliers.
            SdlCache.ComboStruct Struct = default(SdlCache.ComboStruct);
            Struct.mID = -1;
            Struct.mDesc = "< ALL >";
            SuppliersComboBox.Items.Add(Struct);


            // Only active accounts are offered, and of those only suppliers plus the active
            // venue's own account.
            foreach (AccountsStruct pTableRow in SdlCache.Accounts
                .Where(a => (a.mIsActive == true &&
                    (a.mAccountTypeID == (int)SdlCache.enumAccountType.atSupplier
                    || a.mAccountID == SdlCache.ActiveVenueAccountID))))
            {
                SdlCache.ComboStruct strct = default(SdlCache.ComboStruct);
                strct.mID = pTableRow.mAccountID;
                strct.mDesc = pTableRow.mName;
                SuppliersComboBox.Items.Add(strct);
            }
            SuppliersComboBox.EndUpdate();
            // Selecting index 0 fires SelectedIndexChanged, which reloads orders unless
            // mIgnoreEvents is set.
            SuppliersComboBox.SelectedIndex = 0;
        }
       
        private void CloseBtn_Click(Object sender, EventArgs e)
        {
            this.Close();
        }
        #region List View
        /// <summary>
        /// Every column is sorted with a default-constructed data type, whatever the column holds.
        /// </summary>
        private void PurchaseOrderListView_ColumnClick(Object sender, ColumnClickEventArgs e)
        {
            SulListViewSorterClass.dataType ListViewColType = new SulListViewSorterClass.dataType();

            SulListViewSorterClass.SortListView(sender, e.Column, ListViewColType);
        }

        /// <summary>
        /// Runs on every selection change, including deselection, when FocusedItem may still be
        /// set.
        /// </summary>
        private void PurchaseOrderListView_SelectedIndexChanged(Object sender, EventArgs e)
        {
            enableButtons(this.PurchaseOrderListView.FocusedItem != null);
        }

        /// <summary>
        /// View, Copy, Print and Email follow pEnable alone; Cancel and Receive also need the
        /// Cancelled filter off and query the order's indicator. Example: indicator 1 enables both,
        /// 2 disables only Cancel, 3 disables only Receive.
        /// </summary>
        private void enableButtons(Boolean pEnable)
        {
            this.ViewBtn.Enabled = this.CopyBtn.Enabled = this.PrintBtn.Enabled = this.EmailBtn.Enabled = pEnable;

            if (this.PurchaseOrderListView.FocusedItem != null && !this.CancelledRadioBtn.Checked)
            {
                int orderIndicator = getOrderIndicator(this.PurchaseOrderListView.FocusedItem.Tag.ToString());
                this.CancelOrderBtn.Enabled = !(orderIndicator == 2);
                this.RecievedBtn.Enabled = !(orderIndicator == 3);
            }
            else
            {
                this.CancelOrderBtn.Enabled = this.RecievedBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Returns the CompletedIndicator of the first matching header row, or -1 when the number
        /// is empty or no row is found.
        /// </summary>
        private int getOrderIndicator(string pOrderNumber)
        {
            int completedIndicator = -1;
            if (!string.IsNullOrEmpty(pOrderNumber))
            {
                string sql = "SELECT CompletedIndicator FROM SdlPurchaseOrderHeader WHERE OrderNumber=" + SdlDB.SQLString(pOrderNumber, false);
                DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sql));
                if (dt.Rows.Count > 0)
                {
                    // Only the first row is read; break stops after it.
                    foreach (DataRow pRow in dt.Rows)
                    {
                        completedIndicator = SdlDB.SQLGetId(pRow[0]);
                        break;
                    }
                }
            }

            return completedIndicator;
        }     
        #endregion
      
        /// <summary>
        /// Both radio buttons raise CheckedChanged on a switch, so one click can reload the list
        /// twice.
        /// </summary>
        private void OutstandingRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.mIgnoreEvents) this.loadOrders();
        }

        private void CancelledRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.mIgnoreEvents) this.loadOrders();
        }

        private void SuppliersComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.mIgnoreEvents) this.loadOrders();
        }

        /// <summary>
        /// Without supplier rights the button is disabled so it is not offered again this session.
        /// </summary>
        private void SuppliersBtn_Click(object sender, EventArgs e)
        {
            if (SdlCache.ActiveUserMayExecute((int)ApplicationIDClass.AppIDEnum.appSuppliers))
            {
                SulTablesSetup ts = new SulTablesSetup(SulTablesSetup.tableType.Suppliers);
                ts.ShowDialog(this);
            }
            else
                SuppliersBtn.Enabled = false;
        }

        #region Components
        /// <summary>
        /// Designer-managed controls, created and laid out in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Button RefreshBtn;
        private System.Windows.Forms.Button CopyBtn;
        private System.Windows.Forms.GroupBox FilterGroupBox;
        private System.Windows.Forms.Button ViewBtn;
        private System.Windows.Forms.Button NewBtn;
        private System.Windows.Forms.ColumnHeader hdrDelivaryDateTime;
        private System.Windows.Forms.ColumnHeader hdrAmount;
        private System.Windows.Forms.ColumnHeader hdrContactDetails;
        private System.Windows.Forms.ColumnHeader hdrSupplierName;
        private System.Windows.Forms.ColumnHeader hdrCaptureDateTime;
        private System.Windows.Forms.ColumnHeader hdrOrderNumber;
        private System.Windows.Forms.ListView PurchaseOrderListView;
        private System.Windows.Forms.ColumnHeader hdrEmployee;
        private System.Windows.Forms.RadioButton CancelledRadioBtn;
        private System.Windows.Forms.ComboBox SuppliersComboBox;
        private System.Windows.Forms.Label suppliersComboBoxLabel;
        private System.Windows.Forms.Button RecievedBtn;
        private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.Button CancelOrderBtn;
        private System.Windows.Forms.Button PrintBtn;
        private System.Windows.Forms.Button EmailBtn;
        private System.Windows.Forms.RadioButton OutstandingRadioBtn;
        private System.Windows.Forms.Button SuppliersBtn;
        private System.Windows.Forms.GroupBox groupBoxKey;
        private System.Windows.Forms.Label labelBlack;
        private System.Windows.Forms.Label labelGreen;
        private System.Windows.Forms.Label labelPartialOrder;
        private System.Windows.Forms.Label labelOrange;
        private System.Windows.Forms.Label labelCompleteOrder;
        private System.Windows.Forms.Label labelFullOutstanding;
        /// <summary>
        /// Container for designer components; disposed with the form if set.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the component container on explicit disposal only, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					if (components != null)
					{
						components.Dispose();

					}
				}
				base.Dispose (disposing);
			}

        /// <summary>
        /// Builds the controls, wires each event handler and sets layout; the form has a fixed
        /// size, with Maximize and Minimize turned off. The View, Copy, Print, Email, Receive and
        /// Cancel buttons start disabled until a row is focused, and the colour key labels are
        /// coloured swatches next to their captions.
        /// </summary>
        void InitializeComponent()
        {
            this.RefreshBtn = new System.Windows.Forms.Button();
            this.CopyBtn = new System.Windows.Forms.Button();
            this.FilterGroupBox = new System.Windows.Forms.GroupBox();
            this.OutstandingRadioBtn = new System.Windows.Forms.RadioButton();
            this.CancelledRadioBtn = new System.Windows.Forms.RadioButton();
            this.SuppliersComboBox = new System.Windows.Forms.ComboBox();
            this.suppliersComboBoxLabel = new System.Windows.Forms.Label();
            this.ViewBtn = new System.Windows.Forms.Button();
            this.NewBtn = new System.Windows.Forms.Button();
            this.hdrDelivaryDateTime = new System.Windows.Forms.ColumnHeader();
            this.hdrAmount = new System.Windows.Forms.ColumnHeader();
            this.hdrContactDetails = new System.Windows.Forms.ColumnHeader();
            this.hdrSupplierName = new System.Windows.Forms.ColumnHeader();
            this.hdrCaptureDateTime = new System.Windows.Forms.ColumnHeader();
            this.hdrOrderNumber = new System.Windows.Forms.ColumnHeader();
            this.PurchaseOrderListView = new System.Windows.Forms.ListView();
            this.hdrEmployee = new System.Windows.Forms.ColumnHeader();
            this.RecievedBtn = new System.Windows.Forms.Button();
            this.CloseBtn = new System.Windows.Forms.Button();
            this.CancelOrderBtn = new System.Windows.Forms.Button();
            this.PrintBtn = new System.Windows.Forms.Button();
            this.EmailBtn = new System.Windows.Forms.Button();
            this.SuppliersBtn = new System.Windows.Forms.Button();
            this.groupBoxKey = new System.Windows.Forms.GroupBox();
            this.labelBlack = new System.Windows.Forms.Label();
            this.labelGreen = new System.Windows.Forms.Label();
            this.labelPartialOrder = new System.Windows.Forms.Label();
            this.labelOrange = new System.Windows.Forms.Label();
            this.labelCompleteOrder = new System.Windows.Forms.Label();
            this.labelFullOutstanding = new System.Windows.Forms.Label();
            this.FilterGroupBox.SuspendLayout();
            this.groupBoxKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // RefreshBtn
            // 
            this.RefreshBtn.Location = new System.Drawing.Point(242, 47);
            this.RefreshBtn.Name = "RefreshBtn";
            this.RefreshBtn.Size = new System.Drawing.Size(80, 25);
            this.RefreshBtn.TabIndex = 33;
            this.RefreshBtn.Text = "Reset";
            this.RefreshBtn.UseVisualStyleBackColor = true;
            this.RefreshBtn.Click += new System.EventHandler(this.RefreshBtn_Click);
            // 
            // CopyBtn
            // 
            this.CopyBtn.Enabled = false;
            this.CopyBtn.Location = new System.Drawing.Point(113, 525);
            this.CopyBtn.Name = "CopyBtn";
            this.CopyBtn.Size = new System.Drawing.Size(79, 25);
            this.CopyBtn.TabIndex = 32;
            this.CopyBtn.Text = "Copy";
            this.CopyBtn.UseVisualStyleBackColor = true;
            this.CopyBtn.Click += new System.EventHandler(this.CopyBtn_Click);
            // 
            // FilterGroupBox
            // 
            this.FilterGroupBox.Controls.Add(this.OutstandingRadioBtn);
            this.FilterGroupBox.Controls.Add(this.CancelledRadioBtn);
            this.FilterGroupBox.Controls.Add(this.SuppliersComboBox);
            this.FilterGroupBox.Controls.Add(this.suppliersComboBoxLabel);
            this.FilterGroupBox.Controls.Add(this.RefreshBtn);
            this.FilterGroupBox.Location = new System.Drawing.Point(282, 491);
            this.FilterGroupBox.Name = "FilterGroupBox";
            this.FilterGroupBox.Size = new System.Drawing.Size(330, 88);
            this.FilterGroupBox.TabIndex = 30;
            this.FilterGroupBox.TabStop = false;
            this.FilterGroupBox.Text = "Filter";
            // 
            // OutstandingRadioBtn
            // 
            this.OutstandingRadioBtn.AutoSize = true;
            this.OutstandingRadioBtn.Checked = true;
            this.OutstandingRadioBtn.Location = new System.Drawing.Point(76, 51);
            this.OutstandingRadioBtn.Name = "OutstandingRadioBtn";
            this.OutstandingRadioBtn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.OutstandingRadioBtn.Size = new System.Drawing.Size(82, 17);
            this.OutstandingRadioBtn.TabIndex = 42;
            this.OutstandingRadioBtn.TabStop = true;
            this.OutstandingRadioBtn.Text = "Outstanding";
            this.OutstandingRadioBtn.UseVisualStyleBackColor = true;
            this.OutstandingRadioBtn.CheckedChanged += new System.EventHandler(this.OutstandingRadioBtn_CheckedChanged);
            // 
            // CancelledRadioBtn
            // 
            this.CancelledRadioBtn.AutoSize = true;
            this.CancelledRadioBtn.ForeColor = System.Drawing.Color.Black;
            this.CancelledRadioBtn.Location = new System.Drawing.Point(164, 51);
            this.CancelledRadioBtn.Name = "CancelledRadioBtn";
            this.CancelledRadioBtn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.CancelledRadioBtn.Size = new System.Drawing.Size(72, 17);
            this.CancelledRadioBtn.TabIndex = 41;
            this.CancelledRadioBtn.Text = "Cancelled";
            this.CancelledRadioBtn.UseVisualStyleBackColor = true;
            this.CancelledRadioBtn.CheckedChanged += new System.EventHandler(this.CancelledRadioBtn_CheckedChanged);
            // 
            // SuppliersComboBox
            // 
            this.SuppliersComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SuppliersComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SuppliersComboBox.FormattingEnabled = true;
            this.SuppliersComboBox.Location = new System.Drawing.Point(76, 21);
            this.SuppliersComboBox.Name = "SuppliersComboBox";
            this.SuppliersComboBox.Size = new System.Drawing.Size(245, 21);
            this.SuppliersComboBox.Sorted = true;
            this.SuppliersComboBox.TabIndex = 38;
            this.SuppliersComboBox.SelectedIndexChanged += new System.EventHandler(this.SuppliersComboBox_SelectedIndexChanged);
            // 
            // suppliersComboBoxLabel
            // 
            this.suppliersComboBoxLabel.AutoSize = true;
            this.suppliersComboBoxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.suppliersComboBoxLabel.Location = new System.Drawing.Point(6, 22);
            this.suppliersComboBoxLabel.Name = "suppliersComboBoxLabel";
            this.suppliersComboBoxLabel.Size = new System.Drawing.Size(64, 16);
            this.suppliersComboBoxLabel.TabIndex = 39;
            this.suppliersComboBoxLabel.Text = "Supplier: ";
            // 
            // ViewBtn
            // 
            this.ViewBtn.Enabled = false;
            this.ViewBtn.Location = new System.Drawing.Point(113, 496);
            this.ViewBtn.Name = "ViewBtn";
            this.ViewBtn.Size = new System.Drawing.Size(79, 24);
            this.ViewBtn.TabIndex = 29;
            this.ViewBtn.Text = "View";
            this.ViewBtn.UseVisualStyleBackColor = true;
            this.ViewBtn.Click += new System.EventHandler(this.ViewBtn_Click);
            // 
            // NewBtn
            // 
            this.NewBtn.Location = new System.Drawing.Point(13, 496);
            this.NewBtn.Name = "NewBtn";
            this.NewBtn.Size = new System.Drawing.Size(80, 25);
            this.NewBtn.TabIndex = 27;
            this.NewBtn.Text = "New";
            this.NewBtn.UseVisualStyleBackColor = true;
            this.NewBtn.Click += new System.EventHandler(this.NewBtn_Click);
            // 
            // hdrDelivaryDateTime
            // 
            this.hdrDelivaryDateTime.Text = "Delivery Date & Time";
            this.hdrDelivaryDateTime.Width = 139;
            // 
            // hdrAmount
            // 
            this.hdrAmount.Text = "Amount";
            this.hdrAmount.Width = 88;
            // 
            // hdrContactDetails
            // 
            this.hdrContactDetails.Text = "Contact Name/Tel #";
            this.hdrContactDetails.Width = 127;
            // 
            // hdrSupplierName
            // 
            this.hdrSupplierName.Text = "Supplier Name";
            this.hdrSupplierName.Width = 118;
            // 
            // hdrCaptureDateTime
            // 
            this.hdrCaptureDateTime.Text = "Capture Date & Time";
            this.hdrCaptureDateTime.Width = 116;
            // 
            // hdrOrderNumber
            // 
            this.hdrOrderNumber.Text = "Order #";
            this.hdrOrderNumber.Width = 93;
            // 
            // PurchaseOrderListView
            // 
            this.PurchaseOrderListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrOrderNumber,
            this.hdrCaptureDateTime,
            this.hdrSupplierName,
            this.hdrContactDetails,
            this.hdrAmount,
            this.hdrDelivaryDateTime,
            this.hdrEmployee});
            this.PurchaseOrderListView.FullRowSelect = true;
            this.PurchaseOrderListView.GridLines = true;
            this.PurchaseOrderListView.HideSelection = false;
            this.PurchaseOrderListView.Location = new System.Drawing.Point(12, 12);
            this.PurchaseOrderListView.MultiSelect = false;
            this.PurchaseOrderListView.Name = "PurchaseOrderListView";
            this.PurchaseOrderListView.Size = new System.Drawing.Size(807, 470);
            this.PurchaseOrderListView.TabIndex = 26;
            this.PurchaseOrderListView.UseCompatibleStateImageBehavior = false;
            this.PurchaseOrderListView.View = System.Windows.Forms.View.Details;
            this.PurchaseOrderListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.PurchaseOrderListView_ColumnClick);
            this.PurchaseOrderListView.SelectedIndexChanged += new System.EventHandler(this.PurchaseOrderListView_SelectedIndexChanged);
            this.PurchaseOrderListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PurchaseOrderListView_MouseDoubleClick);
            // 
            // hdrEmployee
            // 
            this.hdrEmployee.Text = "Employee";
            this.hdrEmployee.Width = 122;
            // 
            // RecievedBtn
            // 
            this.RecievedBtn.Enabled = false;
            this.RecievedBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RecievedBtn.ForeColor = System.Drawing.Color.ForestGreen;
            this.RecievedBtn.Location = new System.Drawing.Point(739, 493);
            this.RecievedBtn.Name = "RecievedBtn";
            this.RecievedBtn.Size = new System.Drawing.Size(78, 25);
            this.RecievedBtn.TabIndex = 34;
            this.RecievedBtn.Text = "Receive";
            this.RecievedBtn.UseVisualStyleBackColor = true;
            this.RecievedBtn.Click += new System.EventHandler(this.RecievedBtn_Click);
            // 
            // CloseBtn
            // 
            this.CloseBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseBtn.Location = new System.Drawing.Point(739, 555);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(80, 24);
            this.CloseBtn.TabIndex = 35;
            this.CloseBtn.Text = "Close";
            this.CloseBtn.UseVisualStyleBackColor = true;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // CancelOrderBtn
            // 
            this.CancelOrderBtn.Enabled = false;
            this.CancelOrderBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CancelOrderBtn.ForeColor = System.Drawing.Color.Red;
            this.CancelOrderBtn.Location = new System.Drawing.Point(739, 524);
            this.CancelOrderBtn.Name = "CancelOrderBtn";
            this.CancelOrderBtn.Size = new System.Drawing.Size(80, 25);
            this.CancelOrderBtn.TabIndex = 36;
            this.CancelOrderBtn.Text = "Cancel";
            this.CancelOrderBtn.UseVisualStyleBackColor = true;
            this.CancelOrderBtn.Click += new System.EventHandler(this.CancelOrderBtn_Click);
            // 
            // PrintBtn
            // 
            this.PrintBtn.Enabled = false;
            this.PrintBtn.Location = new System.Drawing.Point(198, 496);
            this.PrintBtn.Name = "PrintBtn";
            this.PrintBtn.Size = new System.Drawing.Size(78, 24);
            this.PrintBtn.TabIndex = 37;
            this.PrintBtn.Text = "Print";
            this.PrintBtn.UseVisualStyleBackColor = true;
            this.PrintBtn.Click += new System.EventHandler(this.PrintBtn_Click);
            // 
            // EmailBtn
            // 
            this.EmailBtn.Enabled = false;
            this.EmailBtn.Location = new System.Drawing.Point(198, 526);
            this.EmailBtn.Name = "EmailBtn";
            this.EmailBtn.Size = new System.Drawing.Size(78, 24);
            this.EmailBtn.TabIndex = 38;
            this.EmailBtn.Text = "Email";
            this.EmailBtn.UseVisualStyleBackColor = true;
            this.EmailBtn.Click += new System.EventHandler(this.EmailBtn_Click);
            // 
            // SuppliersBtn
            // 
            this.SuppliersBtn.Location = new System.Drawing.Point(113, 554);
            this.SuppliersBtn.Name = "SuppliersBtn";
            this.SuppliersBtn.Size = new System.Drawing.Size(163, 25);
            this.SuppliersBtn.TabIndex = 39;
            this.SuppliersBtn.Text = "Suppliers";
            this.SuppliersBtn.UseVisualStyleBackColor = true;
            this.SuppliersBtn.Click += new System.EventHandler(this.SuppliersBtn_Click);
            // 
            // groupBoxKey
            // 
            this.groupBoxKey.Controls.Add(this.labelBlack);
            this.groupBoxKey.Controls.Add(this.labelGreen);
            this.groupBoxKey.Controls.Add(this.labelPartialOrder);
            this.groupBoxKey.Controls.Add(this.labelOrange);
            this.groupBoxKey.Controls.Add(this.labelCompleteOrder);
            this.groupBoxKey.Controls.Add(this.labelFullOutstanding);
            this.groupBoxKey.Location = new System.Drawing.Point(619, 491);
            this.groupBoxKey.Name = "groupBoxKey";
            this.groupBoxKey.Size = new System.Drawing.Size(114, 88);
            this.groupBoxKey.TabIndex = 40;
            this.groupBoxKey.TabStop = false;
            // 
            // labelBlack
            // 
            this.labelBlack.AutoSize = true;
            this.labelBlack.BackColor = System.Drawing.Color.Black;
            this.labelBlack.ForeColor = System.Drawing.Color.Black;
            this.labelBlack.Location = new System.Drawing.Point(7, 58);
            this.labelBlack.Name = "labelBlack";
            this.labelBlack.Size = new System.Drawing.Size(13, 13);
            this.labelBlack.TabIndex = 4;
            this.labelBlack.Text = "  ";
            // 
            // labelGreen
            // 
            this.labelGreen.AutoSize = true;
            this.labelGreen.BackColor = System.Drawing.Color.ForestGreen;
            this.labelGreen.ForeColor = System.Drawing.Color.ForestGreen;
            this.labelGreen.Location = new System.Drawing.Point(7, 36);
            this.labelGreen.Name = "labelGreen";
            this.labelGreen.Size = new System.Drawing.Size(13, 13);
            this.labelGreen.TabIndex = 2;
            this.labelGreen.Text = "  ";
            // 
            // labelPartialOrder
            // 
            this.labelPartialOrder.AutoSize = true;
            this.labelPartialOrder.Location = new System.Drawing.Point(19, 15);
            this.labelPartialOrder.Name = "labelPartialOrder";
            this.labelPartialOrder.Size = new System.Drawing.Size(71, 13);
            this.labelPartialOrder.TabIndex = 1;
            this.labelPartialOrder.Text = "- Partial Order";
            // 
            // labelOrange
            // 
            this.labelOrange.AutoSize = true;
            this.labelOrange.BackColor = System.Drawing.Color.Orange;
            this.labelOrange.ForeColor = System.Drawing.Color.Orange;
            this.labelOrange.Location = new System.Drawing.Point(7, 15);
            this.labelOrange.Name = "labelOrange";
            this.labelOrange.Size = new System.Drawing.Size(13, 13);
            this.labelOrange.TabIndex = 0;
            this.labelOrange.Text = "  ";
            // 
            // labelCompleteOrder
            // 
            this.labelCompleteOrder.AutoSize = true;
            this.labelCompleteOrder.Location = new System.Drawing.Point(19, 36);
            this.labelCompleteOrder.Name = "labelCompleteOrder";
            this.labelCompleteOrder.Size = new System.Drawing.Size(86, 13);
            this.labelCompleteOrder.TabIndex = 3;
            this.labelCompleteOrder.Text = "- Complete Order";
            // 
            // labelFullOutstanding
            // 
            this.labelFullOutstanding.AutoSize = true;
            this.labelFullOutstanding.Location = new System.Drawing.Point(19, 58);
            this.labelFullOutstanding.Name = "labelFullOutstanding";
            this.labelFullOutstanding.Size = new System.Drawing.Size(89, 13);
            this.labelFullOutstanding.TabIndex = 5;
            this.labelFullOutstanding.Text = "- Full Outstanding";
            // 
            // PurchasedOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 591);
            this.Controls.Add(this.groupBoxKey);
            this.Controls.Add(this.SuppliersBtn);
            this.Controls.Add(this.EmailBtn);
            this.Controls.Add(this.PrintBtn);
            this.Controls.Add(this.CancelOrderBtn);
            this.Controls.Add(this.CloseBtn);
            this.Controls.Add(this.RecievedBtn);
            this.Controls.Add(this.CopyBtn);
            this.Controls.Add(this.FilterGroupBox);
            this.Controls.Add(this.ViewBtn);
            this.Controls.Add(this.NewBtn);
            this.Controls.Add(this.PurchaseOrderListView);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(837, 622);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(837, 622);
            this.Name = "PurchasedOrders";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Purchased Orders";
            this.FilterGroupBox.ResumeLayout(false);
            this.FilterGroupBox.PerformLayout();
            this.groupBoxKey.ResumeLayout(false);
            this.groupBoxKey.PerformLayout();
            this.ResumeLayout(false);

        } 
        #endregion

    }
}
