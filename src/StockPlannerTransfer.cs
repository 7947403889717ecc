/*
 * Shows one stock planner product as one grid row per storage area that holds it, lets the user
 * enter a quantity and a destination area on each row, and saves each valid row as a separate
 * stock transfer. The constructor fills the grid while mLoading is set, so validation ignores the
 * rows it creates. After that, CellValidated and checkEnable keep the Transfer button enabled only
 * while some quantity is above zero. TransferBtn_Click turns the rows into StockTransferInfo items
 * that share one timestamp, asks for confirmation, and saves them one by one through DBServer. It
 * logs an activity for each saved item and closes the form only when at least one item was saved.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;
using static SdlBase.SdlDB;
using System.ComponentModel;
using System.Data;
using System.Text.RegularExpressions;

namespace WelroVex
{
	public class StockPlannerTransfer : FormTemplate
	{
		#region Fields (6)

		/// <summary>
		/// Product whose storage areas become the grid rows; its ProductID goes on every transfer
		/// that is saved.
		/// </summary>
		private StockPlannerProduct mProduct;       

        private DataGridView ProductsDataGridView;
        private DataGridViewTextBoxColumn hdrProductName;
        private DataGridViewTextBoxColumn hdrProductDescription;
        private DataGridViewTextBoxColumn hdrFromStorageArea;
        private DataGridViewTextBoxColumn hdrStockOnHand;
        private DataGridViewTextBoxColumn hdrTransferQty;
        private DataGridViewComboBoxColumn hdrToStorageAreaCombo;
        /// <summary>
        /// Stays true until the constructor has added every row, so CellValidated and checkEnable
        /// do nothing during setup.
        /// </summary>
        private bool mLoading = true;
    
		#endregion Fields 

		#region Constructors (1)

		public StockPlannerTransfer(StockPlannerProduct pProduct)
		{
			InitializeComponent();
            mLoading = true;
            mProduct = pProduct;
            // Must run after InitializeComponent because it indexes the columns that method
            // creates.
            loadRows(pProduct);
            mLoading = false;
		}


		#endregion Constructors 

        #region Private Methods (8)

        /// <summary>
        /// Reads the areas from mProduct but every other value from P; the constructor passes the
        /// same object for both. The row Tag holds the product ID and the source cell Tag holds the
        /// area ID; TransferBtn_Click and getRowAvailableAndTranfer read both back later.
        /// </summary>
        private void loadRows(StockPlannerProduct P)
        {
            foreach (StockPlannerStorageAreaInfo area in mProduct.StorageAreas)
            {
                ProductsDataGridView.Rows.Add();
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Tag = P.ProductID;
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells[hdrProductName.Index].Value = P.ProductName;
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells[hdrProductDescription.Index].Value = P.ProductDescription;
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells[hdrFromStorageArea.Index].Tag =  area.StorageAreaID;
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells[hdrFromStorageArea.Index].Value = area.StorageAreaName;
                // The "0.####" format shows at most four decimals and drops trailing zeros: 12.5
                // kg shows "12.5 x kg", while a "Units" product shows just "12.5".
                // getRowAvailableAndTranfer parses this display text back into a number.
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells[hdrStockOnHand.Index].Value = area.StockOnHand.ToString("0.####") + (P.MeasurementString == "Units" ? "" : " x " + P.MeasurementString);
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells[hdrTransferQty.Index].Value = 0;
                // The cell's ValueType decides what the grid accepts: typing "1.5" into an int
                // cell fails conversion and raises DataError instead of storing the value.
                if (P.MeasurementString != "Units")
                    ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells[hdrTransferQty.Index].ValueType = typeof(decimal);
                else
                    ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells[hdrTransferQty.Index].ValueType = typeof(int);
                DataGridViewComboBoxCell storageAreaCombo = ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells[hdrToStorageAreaCombo.Index] as DataGridViewComboBoxCell;
                setStorageAreasForRow(area.StorageAreaID, storageAreaCombo);
            }

        }

        /// <summary>
        /// Builds the destination list: "&lt;None&gt;" with value -1, then each active area with a
        /// positive ID except the source area. ValueMember is "Text", so the cell value is the area
        /// name, not its ID; TransferBtn_Click finds the area again by that name.
        /// </summary>
        private void setStorageAreasForRow(int pFromStorageAreaID, DataGridViewComboBoxCell pComboCell)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Value");
            dt.Columns.Add("Text");
            dt.Columns["Value"].DataType = typeof(int);
            dt.Rows.Add(new object[] { -1, "<None>" });
            foreach ( StorageArea SA in SdlCache.StorageAreas)
            {
                if ( SA.AreaID <= 0 
                    || SA.IsActive == false )
                    continue;

                if (SA.AreaID == pFromStorageAreaID)
                    continue;

                dt.Rows.Add(new object[] { SA.AreaID,SA.Name });
            }

            pComboCell.Items.Clear();
            pComboCell.ValueMember = "Text";
            pComboCell.DisplayMember = "Text";
            pComboCell.DataSource = dt;
            // Unless some area is itself named "<None>", the name lookup in TransferBtn_Click
            // finds nothing for this default, and the row is skipped.
            pComboCell.Value = "<None>";
        }



        /// <summary>
        /// Counts the digits, commas and periods in the edited text. If every character is one of
        /// these, the text looked numeric but the cell type rejected it (for example "2.5" in an
        /// int cell), so the whole-number message is shown. Otherwise (for example "2a") the
        /// numbers-only message is shown. The edit text is then cleared.
        /// </summary>
        private void ProductsDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            int endValue = Regex.Matches(dataGridView.EditingControl.Text, @"[0-9,.]").Count;
            MessageBox.Show((endValue == dataGridView.EditingControl.Text.Length) ? "Please ensure you enter whole numbers\nif the product is not a bulk product !" : "Please enter only numbers !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            dataGridView.EditingControl.Text = "";
        }

        /// <summary>
        /// Only the transfer quantity cells reach the parse below: combo cells return early and
        /// every other column is read-only. A value that does not parse, or is zero or less, is
        /// reset to 0 and the button state is recomputed over all rows. A positive value enables
        /// the button directly.
        /// </summary>
        private void ProductsDataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (mLoading
                || (e.RowIndex < 0 && e.ColumnIndex < 0))
                return;

            DataGridView dg = (DataGridView)sender;

            if (dg.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
                return;

            if (dg.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly == false)
            {
                string s = dg.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                decimal val;
                if (!decimal.TryParse(s, out val) || val <= 0)
                {
                    dg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                    checkEnable();
                }
                else
                    this.TransferBtn.Enabled = true;
            }
        }
      
        /// <summary>
        /// Disables the button, then enables it again at the first row whose quantity parses above
        /// zero. With quantities 0 and 3, the second row enables it.
        /// </summary>
        private void checkEnable()
        {
            TransferBtn.Enabled = false;
            if (!mLoading && ProductsDataGridView != null && ProductsDataGridView.Rows != null && ProductsDataGridView.Rows.Count > 0)
            {
                for (int r = 0; r < ProductsDataGridView.Rows.Count; r++)
                {
                    string s = ProductsDataGridView.Rows[r].Cells[hdrTransferQty.Index].Value.ToString();
                    decimal val;
                    if (decimal.TryParse(s, out val))
                    {
                        if (val > 0)
                        {
                            TransferBtn.Enabled = true;
                            return;
                        }
                    }
                }
            }
           
        }

        /// <summary>
        /// Skips a row when its quantity is not a positive number, its destination name matches no
        /// area or an area with ID zero or less, or its source and destination are the same. A
        /// quantity above the on-hand amount aborts the whole click with an error on that cell, so
        /// none of the rows gathered so far is saved.
        /// </summary>
        private void TransferBtn_Click(object sender, EventArgs e)
        {
            List<StockTransferInfo> transferItemList = new List<StockTransferInfo>();
            // MinValue means no date has been set yet. The first accepted row sets it to Now, so
            // every item and every activity message carries the same timestamp.
            DateTime transferDate = DateTime.MinValue;
            foreach (DataGridViewRow row in ProductsDataGridView.Rows)
            {
                if (row.IsNewRow)
                    continue;

                #region Get totals

                int toStorageAreaID = 0;
                int fromStorageAreaID = 0;
    
                decimal totalUnitsAvailable = 0;
                decimal totalToTransfer = 0;

                string enteredQtyText = row.Cells[hdrTransferQty.Index].Value.ToString();
                decimal enteredQty;
                if (!decimal.TryParse(enteredQtyText, out enteredQty) || enteredQty <= 0)
                    continue;

                StorageArea toStorageArea = SdlCache.StorageAreas.Find(a => a.Name == row.Cells[hdrToStorageAreaCombo.Index].Value.ToString());
                if (toStorageArea == null
                    || (toStorageAreaID = toStorageArea.AreaID) <= 0)
                    continue;

                // A source Tag that does not parse, or an ID of zero or less, becomes -1.
                if (!int.TryParse(row.Cells[hdrFromStorageArea.Index].Tag.ToString(), out fromStorageAreaID)
                    || fromStorageAreaID <= 0)
                    fromStorageAreaID = -1;

                if (fromStorageAreaID == toStorageAreaID)
                    continue;

                this.getRowAvailableAndTranfer(row, ref totalUnitsAvailable, ref totalToTransfer);

                //if totalToTransfer <= 0 then there is nothing to transfer
                if (totalToTransfer <= 0)
                    continue;

                // Example: on hand shows "10 x kg" and the quantity is 12, so 12 > 10 and the
                // click stops here.
                if (totalToTransfer > totalUnitsAvailable)
                {
                    DataGridViewCell errorCell = row.Cells[hdrTransferQty.Index];
                    errorCell.ErrorText = "You do not have enough stock to transfer from this storage area !";
                    return;
                }
                #endregion

                if (transferDate == DateTime.MinValue)
                    transferDate = DateTime.Now;


                StockTransferInfo newTransfer = new StockTransferInfo();
                newTransfer.TransferDate = transferDate;
                newTransfer.UserID = SdlCache.ActiveUserID;
                newTransfer.ProductID = this.mProduct.ProductID;
                newTransfer.FromStorageAreaID = fromStorageAreaID;
                newTransfer.ToStorageAreaID = toStorageAreaID;
                newTransfer.Units = totalToTransfer;

                transferItemList.Add(newTransfer);
            }

            if (transferItemList == null
                || transferItemList.Count <= 0)
                return;

            DialogResult result = this.showConfirmTransferMessage(transferItemList);
            if (result == DialogResult.Cancel)
                return;

            // The wait dialog is killed on both the success branch and the failure branch below.
            SulWaitDiag wd = new SulWaitDiag("Transferring Stock", "Transferring Stock");

            List<string> transferredItem = new List<string>();
            // Each item is saved on its own. A failed save only leaves that item out of the
            // summary and the activity log.
            foreach( StockTransferInfo STI in transferItemList)
            {
                if (DBServer.SaveStockTransferInfo(STI))
                    transferredItem.Add(getTransferItemText(STI, this.mProduct));
            }
           
            // A single saved item counts as success and closes the form, even when other items
            // failed to save.
            bool success = (transferredItem != null && transferredItem.Count > 0);
            if (success )
            {
                StringBuilder sb = new StringBuilder();
                foreach (string textItem in transferredItem)
                {
                    sb.AppendLine(textItem);
                    DBServer.AddActivity("User transferred " + textItem + " on " + transferDate.ToString(), ActivityCategory.InventoryTransfer, -1, SdlCache.ActiveUserID);
                }

                wd.kill();
                // A summary of 300 characters or more is cut to its first 297 characters plus
                // "...", which makes exactly 300.
                MessageBox.Show(this, "The following has been transferred:\n" + (sb.Length < 300 ? sb.ToString() : sb.ToString(0, 297) + "..."), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            else
            {
                wd.kill();
                MessageBox.Show(this, "No stock was transferred", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Returns OK or Cancel; the caller continues only on OK. The same 300-character limit
        /// applies here, with the header line counted in it.
        /// </summary>
        private DialogResult showConfirmTransferMessage(List<StockTransferInfo> stockTransferInfo)
        {

            StringBuilder message = new StringBuilder();
            message.AppendLine("The following will be transfered:");
            foreach (StockTransferInfo item in stockTransferInfo)
            {
                message.AppendLine(getTransferItemText(item, mProduct));
            }
           
            //limit the message to 300 char
            string text = (message.Length < 300 ? message.ToString() : message.ToString(0, 297) + "...");
            DialogResult result =  MessageBox.Show(text, "Semper", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            return result;
        }

        /// <summary>
        /// Example: 2.5 units of measurement "kg" for product "Flour" gives "2.5 x kg Flour from
        /// 'A' to 'B'", with the area names looked up by ID in SdlCache. Unlike the on-hand column,
        /// "Units" products still show " x Units".
        /// </summary>
        private string getTransferItemText(StockTransferInfo pStockTransfer, StockPlannerProduct pProduct)
        {
            string transferItemText = pStockTransfer.Units.ToString("0.####")
                     + " x " + pProduct.MeasurementString
                     + " " + pProduct.ProductName
                     + " from '" + SdlCache.GetStorageAreaName(pStockTransfer.FromStorageAreaID) + "'"
                     + " to '" + SdlCache.GetStorageAreaName(pStockTransfer.ToStorageAreaID) + "'";

            return transferItemText;
        }

        /// <summary>
        /// Resets both outputs to 0 and fills them only when the row Tag holds a positive product
        /// ID. Available stock comes from parsing the on-hand display text; the transfer amount
        /// falls back to 0 when the quantity cell does not parse.
        /// </summary>
        private void getRowAvailableAndTranfer(DataGridViewRow row, ref decimal totalUnitsAvailable, ref decimal totalUnitsToTransfer)
        {
            totalUnitsAvailable = 0;
            totalUnitsToTransfer = 0;

            int productID = Convert.ToInt32(row.Tag);
            if (productID > 0)
            {
                totalUnitsAvailable = SdlCache.GetStockCellAmount(row.Cells[hdrStockOnHand.Index].Value.ToString());
                string qty = row.Cells[hdrTransferQty.Index].Value.ToString();
                if (!decimal.TryParse(qty, out totalUnitsToTransfer))
                    totalUnitsToTransfer = 0;
            }
        }

		/// <summary>
		/// Closes without saving anything.
		/// </summary>
		private void CloseBtn_Click(object sender, EventArgs e)
		{
            this.Close();
		}


	    #endregion

        #region InitializeComponent

        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
        }

        private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.Button TransferBtn;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Transfer starts disabled and the user cannot add or delete rows, so every row comes from
        /// loadRows. Only Transfer QTY and the destination combo are editable, and the form has a
        /// fixed size.
        /// </summary>
        private void InitializeComponent()
        {
            this.CloseBtn = new System.Windows.Forms.Button();
            this.TransferBtn = new System.Windows.Forms.Button();
            this.ProductsDataGridView = new System.Windows.Forms.DataGridView();
            this.hdrProductName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrProductDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrFromStorageArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrStockOnHand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrTransferQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrToStorageAreaCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ProductsDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // CloseBtn
            // 
            this.CloseBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseBtn.Location = new System.Drawing.Point(677, 421);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(80, 25);
            this.CloseBtn.TabIndex = 24;
            this.CloseBtn.Text = "Close";
            this.CloseBtn.UseVisualStyleBackColor = true;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // TransferBtn
            // 
            this.TransferBtn.Enabled = false;
            this.TransferBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TransferBtn.Location = new System.Drawing.Point(591, 421);
            this.TransferBtn.Name = "TransferBtn";
            this.TransferBtn.Size = new System.Drawing.Size(80, 25);
            this.TransferBtn.TabIndex = 23;
            this.TransferBtn.Text = "Transfer";
            this.TransferBtn.UseVisualStyleBackColor = true;
            this.TransferBtn.Click += new System.EventHandler(this.TransferBtn_Click);
            // 
            // ProductsDataGridView
            // 
            this.ProductsDataGridView.AllowUserToAddRows = false;
            this.ProductsDataGridView.AllowUserToDeleteRows = false;
            this.ProductsDataGridView.AllowUserToResizeRows = false;
            this.ProductsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ProductsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.hdrProductName,
            this.hdrProductDescription,
            this.hdrFromStorageArea,
            this.hdrStockOnHand,
            this.hdrTransferQty,
            this.hdrToStorageAreaCombo});
            this.ProductsDataGridView.Location = new System.Drawing.Point(12, 11);
            this.ProductsDataGridView.Name = "ProductsDataGridView";
            this.ProductsDataGridView.RowHeadersVisible = false;
            this.ProductsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.ProductsDataGridView.Size = new System.Drawing.Size(745, 404);
            this.ProductsDataGridView.TabIndex = 25;
            this.ProductsDataGridView.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.ProductsDataGridView_CellValidated);
            this.ProductsDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.ProductsDataGridView_DataError);
            // 
            // hdrProductName
            // 
            this.hdrProductName.HeaderText = "Product Code";
            this.hdrProductName.Name = "hdrProductName";
            this.hdrProductName.ReadOnly = true;
            this.hdrProductName.Width = 120;
            // 
            // hdrProductDescription
            // 
            this.hdrProductDescription.HeaderText = "Description";
            this.hdrProductDescription.Name = "hdrProductDescription";
            this.hdrProductDescription.ReadOnly = true;
            this.hdrProductDescription.Width = 130;
            // 
            // hdrFromStorageArea
            // 
            this.hdrFromStorageArea.HeaderText = "Storage Area";
            this.hdrFromStorageArea.Name = "hdrFromStorageArea";
            this.hdrFromStorageArea.ReadOnly = true;
            this.hdrFromStorageArea.Width = 130;
            // 
            // hdrStockOnHand
            // 
            this.hdrStockOnHand.HeaderText = "On Hand";
            this.hdrStockOnHand.Name = "hdrStockOnHand";
            this.hdrStockOnHand.ReadOnly = true;
            // 
            // hdrTransferQty
            // 
            this.hdrTransferQty.HeaderText = "Transfer QTY";
            this.hdrTransferQty.Name = "hdrTransferQty";
            this.hdrTransferQty.Width = 120;
            // 
            // hdrToStorageAreaCombo
            // 
            this.hdrToStorageAreaCombo.HeaderText = "To - Storage Area";
            this.hdrToStorageAreaCombo.Name = "hdrToStorageAreaCombo";
            this.hdrToStorageAreaCombo.Width = 140;
            // 
            // StockPlannerTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(761, 451);
            this.Controls.Add(this.ProductsDataGridView);
            this.Controls.Add(this.CloseBtn);
            this.Controls.Add(this.TransferBtn);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(769, 482);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(769, 482);
            this.Name = "StockPlannerTransfer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Stock Planner - Transfer Stock";
            ((System.ComponentModel.ISupportInitialize)(this.ProductsDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion          
    }
}
