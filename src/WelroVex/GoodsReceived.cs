/*
 * Lists goods-received vouchers (GRVs) and returns for a date range and supplier, and opens the
 * GoodsReceive editor to create, view, copy or record returns against the selected row. The row's
 * Tag holds the order number used by the editor and by the void SQL. The constructor sets a 30-day
 * window, fills the list, supplier and report pickers, then hooks loadGRVs to
 * GoodsReceive.callerRefreshFunc so editor saves reload this list. The "Show Returns" checkbox
 * chooses loadGoodsReturned or loadGRVs for the view, search and checkbox handlers; the other
 * paths always call loadGRVs.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using SdlBase;
using SharedUtils;
using ShInterface;
using System.Linq;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;


namespace WelroVex
{
	public partial class GoodsReceived : SdlBase.FormTemplate
	{
		/// <summary>
		/// Columns run supplier ref, date and time, supplier name, internal order, amount, received
		/// by; sorting and price comparison address columns 1 and 2 by index, so reordering them
		/// breaks both.
		/// </summary>
		private System.Windows.Forms.ListView GoodsReceivedListView;
        private System.Windows.Forms.Button NewButton;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.ColumnHeader hdrOrderNumber;
		private System.Windows.Forms.ColumnHeader hdrInvNumber;
		private System.Windows.Forms.ColumnHeader hdrInvAmount;
		private System.Windows.Forms.ColumnHeader hdrSupplierName;
		private System.Windows.Forms.ColumnHeader hdrDateTime;
		private System.Windows.Forms.ColumnHeader hdrReceivedBy;
		private System.Windows.Forms.DateTimePicker FromDateTimePicker;
		private System.Windows.Forms.DateTimePicker ToDateTimePicker;
		private System.Windows.Forms.Label ToLabel;
		private System.Windows.Forms.Label FromLabel;
		private System.Windows.Forms.Button ApplyFilterButton;
		private System.Windows.Forms.Button viewButton;
		private System.Windows.Forms.GroupBox FilterGroupBox;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Button CopyButton;
        private System.Windows.Forms.Button RefreshButton;
        private System.Windows.Forms.Button ReturnButton;
        private System.Windows.Forms.CheckBox chkShowReturns;
        private System.Windows.Forms.ComboBox SuppliersComboBox;
        private System.Windows.Forms.Label suppliersComboBoxLabel;
        private System.Windows.Forms.Button priceComparisonBtn;
        private System.Windows.Forms.Button convertToPOBtn;
        private System.Windows.Forms.Button GenerateReportBtn;
        private System.Windows.Forms.ComboBox ReportsComboBox;
        private System.Windows.Forms.Label label1;
        
		/// <summary>
		/// Holds designer components and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		
        public GoodsReceived()
		{
			InitializeComponent();
            
			
            // Midnight of today minus 30 days, so a morning and an evening opening give the same
            // start. Setting it fires FromDateTimePicker_ValueChanged, which only moves To if To
            // is not already later.
            FromDateTimePicker.Value = (new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day)).AddDays(-30);
			// Last second of today (tomorrow's midnight minus one second), so all of today is
			// included.
			ToDateTimePicker.Value = (new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day)).AddDays(1).AddSeconds(-1);

			loadGRVs();
            loadSuppliers();
            loadReports();

            // The delegate is static, so any invoker of callerRefreshFunc reloads this form's GRV
            // list even while returns are shown.
            GoodsReceive.callerRefreshFunc += new GoodsReceive.refreshFunc(loadGRVs);
		}
        /// <summary>
        /// Deletes every header with a NULL InvoiceAmount; detail rows for those orders are not
        /// touched.
        /// </summary>
        private void deleteZeroGRVs()
        {
            SdlDB.DBServer.SetDataSet1("DELETE FROM SdlGoodsReceivedHeader WHERE InvoiceAmount IS NULL");
        }

        private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.Close();    
		}


        private void GoodsReceivedListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{

            // Any exception here is swallowed and leaves the buttons as they were.
            try
            {
                // DeleteButton is not part of this chain, so its state is set elsewhere.
                viewButton.Enabled = CopyButton.Enabled = ReturnButton.Enabled = priceComparisonBtn.Enabled = GoodsReceivedListView.SelectedItems.Count > 0;

                if (GoodsReceivedListView.FocusedItem != null)
                {
                    // Case-insensitive match on the first column of the focused row; such rows can
                    // still be viewed and copied but not returned or price-compared.
                    if (GoodsReceivedListView.FocusedItem.Text.ToUpper().Contains("SEMPER VARIANCE"))
                        ReturnButton.Enabled = priceComparisonBtn.Enabled = false;
                }
            }
            catch
            {
            }	        
		}


		private void ViewButton_Click(object sender, System.EventArgs e)
		{
            // The permission check comes first, so a refused user sees no selection handling.
            if (!SdlCache.ActiveUserMayExecute((int)EmployeeCategories.Clerical_view_GRV, this)) return;

			if (GoodsReceivedListView.SelectedItems.Count <= 0)
			{
				viewButton.Enabled = false;
				return;
			}

			string orderNumber = GoodsReceivedListView.SelectedItems[0].Tag.ToString();

            // The three flags pick the editor mode: second true copies, third true records a
            // return, fourth true creates new; all false opens the existing GRV.
            GoodsReceive goodsReceive = new GoodsReceive(orderNumber,false,false,false);
			goodsReceive.ShowDialog(this);

            // The reload clears the selection, so these buttons are disabled to match.
            viewButton.Enabled = CopyButton.Enabled = false;

            if (chkShowReturns.Checked) loadGoodsReturned();
            else                        loadGRVs();
		}


        private void NewButton_Click(object sender, System.EventArgs e)
        {
            // Only active products count; one active stock item is enough to allow a new GRV.
            bool productsAreStockItems = false;

            foreach (var product in SdlCache.Products)
            {
                if (!product.IsActive)  continue;
                if (product.IsStockItem) { productsAreStockItems = true; break; }
            }

            if (!productsAreStockItems)
            {
                MessageBox.Show("No products have been setup as stock items !\nPlease setup at least one stock item first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            GoodsReceive goodsReceive = new GoodsReceive("",false,false, true);
            // Modeless, unlike view and copy, so the list relies on callerRefreshFunc to reload
            // after a save.
            goodsReceive.Show();
        }

		private void FromDateTimePicker_ValueChanged(object sender, System.EventArgs e)
		{
			// Keeps To strictly after From: From 10:00 on day 5 with To 09:00 on day 5 gives To
			// 10:00 on day 6. The assignment re-fires To's handler, whose check is then false, so
			// it stops.
			if (ToDateTimePicker.Value <= FromDateTimePicker.Value)
			{
				ToDateTimePicker.Value = FromDateTimePicker.Value.AddDays(1);
			}
		}


		private void ToDateTimePicker_ValueChanged(object sender, System.EventArgs e)
		{
			// The same rule applies when To is edited, so To can never be moved to or before From;
			// it snaps back to From plus one day.
			if (ToDateTimePicker.Value <= FromDateTimePicker.Value)
			{
				ToDateTimePicker.Value = FromDateTimePicker.Value.AddDays(1);
			}
		}


        private void ApplyFilterButton_Click(object sender, System.EventArgs e)
        {
            if (chkShowReturns.Checked)
                loadGoodsReturned();
            else
                loadGRVs();
        }

		private void GoodsReceivedListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			SulListViewSorterClass.dataType dataType;

			dataType = SulListViewSorterClass.dataType.DATATYPE_STRING;

			// Only column 1 sorts as a date; every other column, Amount included, sorts as text,
			// so "100.00" comes before "20.00".
			if (e.Column == 1)
			{
				dataType = SulListViewSorterClass.dataType.DATATYPE_DATE_TIME;
			}
			
			SulListViewSorterClass.SortListView(sender, e.Column, dataType);
		}

		
		private void GoodsReceivedListView_DoubleClick(object sender, System.EventArgs e)
		{
		    // Double-click acts as View only while View is enabled.
		    if (viewButton.Enabled)
				viewButton.PerformClick();	
		}

        private void DeleteButton_Click(object sender, System.EventArgs e)
        {
            // The button starts hidden and disabled in the designer settings.
            if (!SdlCache.ActiveUserMayExecute((int)EmployeeCategories.Void_Goods_Received_Voucher, this)) return;

            const string GOODS_RECEIVED_CONSUMED_PRESET_MESSAGE = "Stock has already been consumed and cannot be voided!";
            const string VOID_ENTRY_PRESET_MESSAGE = "Voiding an entry removes the GRV and all line items of the GRV!\nContinue?";

            if (GoodsReceivedListView.SelectedItems.Count <= 0) return;

            string orderNumber = GoodsReceivedListView.SelectedItems[0].Tag.ToString();

            // A detail line whose on-hand count differs from its received count has had stock
            // used; any such line blocks the void.
            int nUnitUsage = SdlDB.DBServer.CountRows("SdlGoodsReceivedDetail", "WHERE TotUnitsReceived <> GoodsOnHand AND OrderNumber = " + SdlDB.SQLString(orderNumber, true));

            if (nUnitUsage > 0)
            {
                MessageBox.Show(this, GOODS_RECEIVED_CONSUMED_PRESET_MESSAGE, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (MessageBox.Show(this, VOID_ENTRY_PRESET_MESSAGE
                    , "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) 
                return;

            // The inner join means only detail lines with a matching header are reversed.
            string selectStockOnHandADJ = @"SELECT ProductID,NumUnitsReceived,StorageAreaID FROM SdlGoodsReceivedDetail 
                INNER JOIN SdlGoodsReceivedHeader ON SdlGoodsReceivedDetail.OrderNumber=SdlGoodsReceivedHeader.OrderNumber 
                WHERE SdlGoodsReceivedDetail.OrderNumber=" + SdlDB.SQLString(orderNumber, true);


            DataTable dataTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(selectStockOnHandADJ));

            foreach (DataRow dr in dataTable.Rows)
            {
                int gProductId = SdlDB.SQLGetId(dr[0]);
                decimal nStockUnits = SdlDB.SQLGetDecimal(dr[1]);
                int storageId = SdlDB.SQLGetId(dr[2]);

                // Each line's received units are negated, so 12 received units lower stock on hand
                // for that product and storage area by 12.
                SdlDB.DBServer.UpdateStockOnHand(gProductId, storageId, (nStockUnits * -1), false,
                    SdlCache.ActiveUserID, 0, string.Empty);
            }

            // The header is removed first, then the detail lines, after all stock reversals have
            // run.
            SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("DELETE FROM SdlGoodsReceivedHeader WHERE OrderNumber="
                + SdlDB.SQLString(orderNumber, true)));

            SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("DELETE FROM SdlGoodsReceivedDetail WHERE OrderNumber="
                + SdlDB.SQLString(orderNumber, true)));

            MessageBox.Show(this, "GRV (" + orderNumber + ") has been deleted!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Reloads GRVs even if the returns view was showing.
            loadGRVs();
        }

        private void CopyButton_Click(object sender, System.EventArgs e)
        {
            if (GoodsReceivedListView.SelectedItems.Count <= 0)
            {
                CopyButton.Enabled = false;
                return;
            }

            string orderNumber = GoodsReceivedListView.SelectedItems[0].Tag.ToString();

            GoodsReceive goodsReceive = new GoodsReceive(orderNumber, true, false, false);
            goodsReceive.ShowDialog(this);

            // The list is reloaded after the copy dialog closes, then Delete and Copy are disabled
            // because nothing stays selected.
            loadGRVs();

            DeleteButton.Enabled = CopyButton.Enabled = false;
        }

        private void RefreshButton_Click(object sender, System.EventArgs e)
        {
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so loadGRVs
            // runs once, here.
            SuppliersComboBox.SelectedIndex = 0;
            loadGRVs();    
        }

        private void ReturnButton_Click(object sender, System.EventArgs e)
        {
            if (GoodsReceivedListView.SelectedItems.Count <= 0)
            {
                ReturnButton.Enabled = false;
                return;
            }

            string orderNumber = GoodsReceivedListView.SelectedItems[0].Tag.ToString();

            GoodsReceive goodsReturn = new GoodsReceive(orderNumber, false, true,false);

            // The size change is applied before the dialog is shown; no reload follows the return
            // dialog.
            goodsReturn.changeFormSize(false);

            goodsReturn.ShowDialog(this);
        }

        private void chkShowReturns_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowReturns.Checked)
                loadGoodsReturned();
            else
                loadGRVs();
        }

        /// <summary>
        /// Item 0 is an "&lt; ALL &gt;" entry with ID -1, but the combo is Sorted, so index 0 is
        /// whichever entry sorts first.
        /// </summary>
        private void loadSuppliers()
        {
            SuppliersComboBox.BeginUpdate();

            SuppliersComboBox.Items.Clear();
            SuppliersComboBox.Items.Add(new SdlCache.ComboStruct { mID = -1, mDesc = "< ALL >" });

            // Active creditor accounts, plus the active venue account whatever its type.
            foreach (AccountsStruct account in SdlCache.Accounts.Where(a=>a.mIsActive && (a.mAccountTypeID == (int)ShAccountTypes.Creditor || a.mAccountID == SdlCache.ActiveVenueAccountID)))
            {
                SuppliersComboBox.Items.Add(new SdlCache.ComboStruct { mID = account.mAccountID, mDesc = account.mName });
            }

            SuppliersComboBox.EndUpdate();
            SuppliersComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Fires only when the user picks an entry, not when code sets SelectedIndex.
        /// </summary>
        private void SuppliersComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            loadGRVs();
        }

        private void priceComparisonBtn_Click(object sender, EventArgs da)
        {
            if (GoodsReceivedListView.SelectedItems.Count <= 0) return;

            string orderNumber = GoodsReceivedListView.SelectedItems[0].Tag.ToString();
            // Parses the displayed date text with the current culture and throws if it cannot be
            // read.
            DateTime dated = Convert.ToDateTime(GoodsReceivedListView.SelectedItems[0].SubItems[1].Text);
            string accountName = GoodsReceivedListView.SelectedItems[0].SubItems[2].Text;

            SuReports.GRVPriceComparison grvPriceComparison = new SuReports.GRVPriceComparison(orderNumber, dated, accountName);
        }

        private void convertToPOBtn_Click(object sender, EventArgs e)
        {
            // Uses the focused row rather than the selection, and the button is never disabled, so
            // it does nothing without a focused row.
            if (GoodsReceivedListView.FocusedItem != null)
            {
                string orderNumber = GoodsReceivedListView.FocusedItem.Tag.ToString();

                if (string.IsNullOrEmpty(orderNumber)) return;

                DialogResult copyResult = MessageBox.Show("Would you like to copy Goods Received Order #: " + orderNumber + " as a Purchase Order?", "Semper", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // No and Cancel both leave without opening a purchase order.
                if (copyResult == DialogResult.Yes)
                {
                    PurchaseOrder po = new PurchaseOrder(orderNumber);
                    po.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Fills the report picker with four fixed entries for GenerateReportBtn_Click, which is
        /// wired in InitializeComponent, and selects the entry at index 0 of the sorted list.
        /// </summary>
        private void loadReports()
        {
            ReportsComboBox.BeginUpdate();

            ReportsComboBox.Items.Clear();
            ReportsComboBox.Items.Add(new SdlCache.ComboStruct { mID = 7, mDesc = "Goods Received" });
            ReportsComboBox.Items.Add(new SdlCache.ComboStruct { mID = 9, mDesc = "Goods Received Per Category" });
            ReportsComboBox.Items.Add(new SdlCache.ComboStruct { mID = 8, mDesc = "Goods Received Per Supplier" });
            ReportsComboBox.Items.Add(new SdlCache.ComboStruct { mID = 24, mDesc = "Goods Returned" });
            ReportsComboBox.EndUpdate();

            ReportsComboBox.SelectedIndex = 0;
        }
        
		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are released when disposing; the base form handles the rest.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.GoodsReceivedListView = new System.Windows.Forms.ListView();
            this.hdrOrderNumber = new System.Windows.Forms.ColumnHeader();
            this.hdrDateTime = new System.Windows.Forms.ColumnHeader();
            this.hdrSupplierName = new System.Windows.Forms.ColumnHeader();
            this.hdrInvNumber = new System.Windows.Forms.ColumnHeader();
            this.hdrInvAmount = new System.Windows.Forms.ColumnHeader();
            this.hdrReceivedBy = new System.Windows.Forms.ColumnHeader();
            this.NewButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.FromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.ToDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.ApplyFilterButton = new System.Windows.Forms.Button();
            this.ToLabel = new System.Windows.Forms.Label();
            this.FromLabel = new System.Windows.Forms.Label();
            this.viewButton = new System.Windows.Forms.Button();
            this.FilterGroupBox = new System.Windows.Forms.GroupBox();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.CopyButton = new System.Windows.Forms.Button();
            this.RefreshButton = new System.Windows.Forms.Button();
            this.ReturnButton = new System.Windows.Forms.Button();
            this.chkShowReturns = new System.Windows.Forms.CheckBox();
            this.SuppliersComboBox = new System.Windows.Forms.ComboBox();
            this.suppliersComboBoxLabel = new System.Windows.Forms.Label();
            this.priceComparisonBtn = new System.Windows.Forms.Button();
            this.convertToPOBtn = new System.Windows.Forms.Button();
            this.GenerateReportBtn = new System.Windows.Forms.Button();
            this.ReportsComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.FilterGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // GoodsReceivedListView
            // 
            this.GoodsReceivedListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrOrderNumber,
            this.hdrDateTime,
            this.hdrSupplierName,
            this.hdrInvNumber,
            this.hdrInvAmount,
            this.hdrReceivedBy});
            this.GoodsReceivedListView.FullRowSelect = true;
            this.GoodsReceivedListView.GridLines = true;
            this.GoodsReceivedListView.HideSelection = false;
            this.GoodsReceivedListView.Location = new System.Drawing.Point(13, 12);
            this.GoodsReceivedListView.MultiSelect = false;
            this.GoodsReceivedListView.Name = "GoodsReceivedListView";
            this.GoodsReceivedListView.Size = new System.Drawing.Size(807, 470);
            this.GoodsReceivedListView.TabIndex = 1;
            this.GoodsReceivedListView.UseCompatibleStateImageBehavior = false;
            this.GoodsReceivedListView.View = System.Windows.Forms.View.Details;
            this.GoodsReceivedListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.GoodsReceivedListView_ColumnClick);
            this.GoodsReceivedListView.SelectedIndexChanged += new System.EventHandler(this.GoodsReceivedListView_SelectedIndexChanged);
            this.GoodsReceivedListView.DoubleClick += new System.EventHandler(this.GoodsReceivedListView_DoubleClick);
            // 
            // hdrOrderNumber
            // 
            this.hdrOrderNumber.Text = "Supplier Ref #";
            this.hdrOrderNumber.Width = 145;
            // 
            // hdrDateTime
            // 
            this.hdrDateTime.Text = "Date & Time";
            this.hdrDateTime.Width = 143;
            // 
            // hdrSupplierName
            // 
            this.hdrSupplierName.Text = "Supplier Name";
            this.hdrSupplierName.Width = 157;
            // 
            // hdrInvNumber
            // 
            this.hdrInvNumber.Text = "Internal Order #";
            this.hdrInvNumber.Width = 112;
            // 
            // hdrInvAmount
            // 
            this.hdrInvAmount.Text = "Amount";
            this.hdrInvAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hdrInvAmount.Width = 88;
            // 
            // hdrReceivedBy
            // 
            this.hdrReceivedBy.Text = "Received By Employee";
            this.hdrReceivedBy.Width = 139;
            // 
            // NewButton
            // 
            this.NewButton.Location = new System.Drawing.Point(12, 526);
            this.NewButton.Name = "NewButton";
            this.NewButton.Size = new System.Drawing.Size(80, 25);
            this.NewButton.TabIndex = 2;
            this.NewButton.Text = "New";
            this.NewButton.UseVisualStyleBackColor = true;
            this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseButton.Location = new System.Drawing.Point(740, 587);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(80, 25);
            this.CloseButton.TabIndex = 4;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // FromDateTimePicker
            // 
            this.FromDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FromDateTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FromDateTimePicker.Location = new System.Drawing.Point(43, 15);
            this.FromDateTimePicker.Name = "FromDateTimePicker";
            this.FromDateTimePicker.Size = new System.Drawing.Size(140, 20);
            this.FromDateTimePicker.TabIndex = 5;
            this.FromDateTimePicker.ValueChanged += new System.EventHandler(this.FromDateTimePicker_ValueChanged);
            // 
            // ToDateTimePicker
            // 
            this.ToDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ToDateTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ToDateTimePicker.Location = new System.Drawing.Point(222, 15);
            this.ToDateTimePicker.Name = "ToDateTimePicker";
            this.ToDateTimePicker.Size = new System.Drawing.Size(140, 20);
            this.ToDateTimePicker.TabIndex = 6;
            this.ToDateTimePicker.ValueChanged += new System.EventHandler(this.ToDateTimePicker_ValueChanged);
            // 
            // ApplyFilterButton
            // 
            this.ApplyFilterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ApplyFilterButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ApplyFilterButton.Location = new System.Drawing.Point(368, 12);
            this.ApplyFilterButton.Name = "ApplyFilterButton";
            this.ApplyFilterButton.Size = new System.Drawing.Size(80, 25);
            this.ApplyFilterButton.TabIndex = 9;
            this.ApplyFilterButton.Text = "Search";
            this.ApplyFilterButton.UseVisualStyleBackColor = true;
            this.ApplyFilterButton.Click += new System.EventHandler(this.ApplyFilterButton_Click);
            // 
            // ToLabel
            // 
            this.ToLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ToLabel.AutoSize = true;
            this.ToLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ToLabel.Location = new System.Drawing.Point(196, 17);
            this.ToLabel.Name = "ToLabel";
            this.ToLabel.Size = new System.Drawing.Size(26, 13);
            this.ToLabel.TabIndex = 8;
            this.ToLabel.Text = "To :";
            // 
            // FromLabel
            // 
            this.FromLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FromLabel.AutoSize = true;
            this.FromLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FromLabel.Location = new System.Drawing.Point(6, 17);
            this.FromLabel.Name = "FromLabel";
            this.FromLabel.Size = new System.Drawing.Size(36, 13);
            this.FromLabel.TabIndex = 7;
            this.FromLabel.Text = "From :";
            // 
            // viewButton
            // 
            this.viewButton.Enabled = false;
            this.viewButton.Location = new System.Drawing.Point(100, 527);
            this.viewButton.Name = "viewButton";
            this.viewButton.Size = new System.Drawing.Size(78, 24);
            this.viewButton.TabIndex = 10;
            this.viewButton.Text = "View";
            this.viewButton.UseVisualStyleBackColor = true;
            this.viewButton.Click += new System.EventHandler(this.ViewButton_Click);
            // 
            // FilterGroupBox
            // 
            this.FilterGroupBox.Controls.Add(this.ToDateTimePicker);
            this.FilterGroupBox.Controls.Add(this.ToLabel);
            this.FilterGroupBox.Controls.Add(this.FromLabel);
            this.FilterGroupBox.Controls.Add(this.ApplyFilterButton);
            this.FilterGroupBox.Controls.Add(this.FromDateTimePicker);
            this.FilterGroupBox.Location = new System.Drawing.Point(184, 557);
            this.FilterGroupBox.Name = "FilterGroupBox";
            this.FilterGroupBox.Size = new System.Drawing.Size(452, 41);
            this.FilterGroupBox.TabIndex = 11;
            this.FilterGroupBox.TabStop = false;
            this.FilterGroupBox.Text = "Filter";
            // 
            // DeleteButton
            // 
            this.DeleteButton.Enabled = false;
            this.DeleteButton.Location = new System.Drawing.Point(740, 556);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(80, 25);
            this.DeleteButton.TabIndex = 12;
            this.DeleteButton.Text = "Delete";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Visible = false;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // CopyButton
            // 
            this.CopyButton.Enabled = false;
            this.CopyButton.Location = new System.Drawing.Point(12, 557);
            this.CopyButton.Name = "CopyButton";
            this.CopyButton.Size = new System.Drawing.Size(80, 25);
            this.CopyButton.TabIndex = 13;
            this.CopyButton.Text = "Copy";
            this.CopyButton.UseVisualStyleBackColor = true;
            this.CopyButton.Click += new System.EventHandler(this.CopyButton_Click);
            // 
            // RefreshButton
            // 
            this.RefreshButton.Location = new System.Drawing.Point(98, 557);
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Size = new System.Drawing.Size(80, 25);
            this.RefreshButton.TabIndex = 16;
            this.RefreshButton.Text = "Refresh";
            this.RefreshButton.UseVisualStyleBackColor = true;
            this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // ReturnButton
            // 
            this.ReturnButton.BackColor = System.Drawing.SystemColors.Control;
            this.ReturnButton.Enabled = false;
            this.ReturnButton.Location = new System.Drawing.Point(705, 526);
            this.ReturnButton.Name = "ReturnButton";
            this.ReturnButton.Size = new System.Drawing.Size(115, 25);
            this.ReturnButton.TabIndex = 20;
            this.ReturnButton.Text = "Record Return";
            this.ReturnButton.UseVisualStyleBackColor = false;
            this.ReturnButton.Click += new System.EventHandler(this.ReturnButton_Click);
            // 
            // chkShowReturns
            // 
            this.chkShowReturns.AutoSize = true;
            this.chkShowReturns.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShowReturns.ForeColor = System.Drawing.Color.Red;
            this.chkShowReturns.Location = new System.Drawing.Point(717, 502);
            this.chkShowReturns.Name = "chkShowReturns";
            this.chkShowReturns.Size = new System.Drawing.Size(103, 19);
            this.chkShowReturns.TabIndex = 22;
            this.chkShowReturns.Text = "Show Returns";
            this.chkShowReturns.UseVisualStyleBackColor = true;
            this.chkShowReturns.CheckedChanged += new System.EventHandler(this.chkShowReturns_CheckedChanged);
            // 
            // SuppliersComboBox
            // 
            this.SuppliersComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SuppliersComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SuppliersComboBox.FormattingEnabled = true;
            this.SuppliersComboBox.Location = new System.Drawing.Point(260, 499);
            this.SuppliersComboBox.Name = "SuppliersComboBox";
            this.SuppliersComboBox.Size = new System.Drawing.Size(245, 21);
            this.SuppliersComboBox.Sorted = true;
            this.SuppliersComboBox.TabIndex = 23;
            this.SuppliersComboBox.SelectionChangeCommitted += new System.EventHandler(this.SuppliersComboBox_SelectionChangeCommitted);
            // 
            // suppliersComboBoxLabel
            // 
            this.suppliersComboBoxLabel.AutoSize = true;
            this.suppliersComboBoxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.suppliersComboBoxLabel.Location = new System.Drawing.Point(183, 500);
            this.suppliersComboBoxLabel.Name = "suppliersComboBoxLabel";
            this.suppliersComboBoxLabel.Size = new System.Drawing.Size(71, 16);
            this.suppliersComboBoxLabel.TabIndex = 24;
            this.suppliersComboBoxLabel.Text = "Suppliers: ";
            // 
            // priceComparisonBtn
            // 
            this.priceComparisonBtn.BackColor = System.Drawing.SystemColors.Control;
            this.priceComparisonBtn.Enabled = false;
            this.priceComparisonBtn.Location = new System.Drawing.Point(13, 496);
            this.priceComparisonBtn.Name = "priceComparisonBtn";
            this.priceComparisonBtn.Size = new System.Drawing.Size(165, 25);
            this.priceComparisonBtn.TabIndex = 25;
            this.priceComparisonBtn.Text = "Price Comparison";
            this.priceComparisonBtn.UseVisualStyleBackColor = false;
            this.priceComparisonBtn.Click += new System.EventHandler(this.priceComparisonBtn_Click);
            // 
            // convertToPOBtn
            // 
            this.convertToPOBtn.Location = new System.Drawing.Point(13, 588);
            this.convertToPOBtn.Name = "convertToPOBtn";
            this.convertToPOBtn.Size = new System.Drawing.Size(165, 24);
            this.convertToPOBtn.TabIndex = 26;
            this.convertToPOBtn.Text = "Create as PO";
            this.convertToPOBtn.UseVisualStyleBackColor = true;
            this.convertToPOBtn.Click += new System.EventHandler(this.convertToPOBtn_Click);
            // 
            // GenerateReportBtn
            // 
            this.GenerateReportBtn.Location = new System.Drawing.Point(449, 527);
            this.GenerateReportBtn.Name = "GenerateReportBtn";
            this.GenerateReportBtn.Size = new System.Drawing.Size(104, 24);
            this.GenerateReportBtn.TabIndex = 30;
            this.GenerateReportBtn.Text = "Generate Report";
            this.GenerateReportBtn.UseVisualStyleBackColor = true;
            this.GenerateReportBtn.Click += new System.EventHandler(this.GenerateReportBtn_Click);
            // 
            // ReportsComboBox
            // 
            this.ReportsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ReportsComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ReportsComboBox.FormattingEnabled = true;
            this.ReportsComboBox.Location = new System.Drawing.Point(260, 530);
            this.ReportsComboBox.Name = "ReportsComboBox";
            this.ReportsComboBox.Size = new System.Drawing.Size(183, 21);
            this.ReportsComboBox.Sorted = true;
            this.ReportsComboBox.TabIndex = 31;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(192, 531);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 16);
            this.label1.TabIndex = 32;
            this.label1.Text = "Reports: ";
            // 
            // GoodsReceived
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(833, 621);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ReportsComboBox);
            this.Controls.Add(this.GenerateReportBtn);
            this.Controls.Add(this.convertToPOBtn);
            this.Controls.Add(this.priceComparisonBtn);
            this.Controls.Add(this.suppliersComboBoxLabel);
            this.Controls.Add(this.SuppliersComboBox);
            this.Controls.Add(this.chkShowReturns);
            this.Controls.Add(this.ReturnButton);
            this.Controls.Add(this.RefreshButton);
            this.Controls.Add(this.CopyButton);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.FilterGroupBox);
            this.Controls.Add(this.viewButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.GoodsReceivedListView);
            this.Controls.Add(this.NewButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(839, 650);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(839, 587);
            this.Name = "GoodsReceived";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Goods Received";
            this.FilterGroupBox.ResumeLayout(false);
            this.FilterGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
