/*
 * A dialog that splits a product return across storage areas. The constructor loads the product
 * from SdlCache and asks SdlDB.DBServer for the units on hand per storage area for the given
 * product, order and unit price. It adds one grid row per area with positive stock. Each edit to
 * the Units To Return column is checked against that row's stock, and the form then re-totals all
 * rows against mMaxReturnUnits, enabling or disabling Save. Save turns positive rows into
 * ReturnData items; Close empties ReturnData. The mIgnore flag stops the grid handlers from
 * reacting while the code itself writes cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;

namespace WelroVex
{
    public class GoodsReturnByStorageArea : FormTemplate
    {
        /// <summary>
        /// One storage area and the amount to return from it. Save creates an item only for rows
        /// whose parsed amount is above zero.
        /// </summary>
        public struct ReturnDataItem
        {
            public int StorageAreaID;
            public decimal UnitsToReturn;
        }

        /// <summary>
        /// Starts empty. Save replaces it with the collected items, and Close clears it, so it
        /// stays empty unless Save succeeds.
        /// </summary>
        public List<ReturnDataItem> ReturnData { get; set; }

        /// <summary>
        /// Set while the code writes grid cells, so CellValueChanged and CellFormatting return at
        /// once instead of handling their own writes.
        /// </summary>
        private bool mIgnore = false;
        private int mProductID = 0;
        private string mOrderNumber = null;
        private SdhProduct mProduct = null;
        /// <summary>
        /// True when the product is measured in whole units. It selects integer display and an int
        /// ValueType for the to-return cells.
        /// </summary>
        private bool mIsUnits = false;
        /// <summary>
        /// Ceiling for the sum of all rows' return amounts. calcReturnTotal disables Save when the
        /// sum goes over it.
        /// </summary>
        private decimal mMaxReturnUnits = Decimal.Zero;
        /// <summary>
        /// Stays zero unless the caller passes a price. It is sent to the stock query and appended
        /// to the product label.
        /// </summary>
        private decimal mMatchUnitPrice = Decimal.Zero;

        public GoodsReturnByStorageArea(int pProductID, string pOrderNumber, decimal pMaxReturnUnits, decimal? pMatchUnitPrice = null)
        {
            InitializeComponent();

            ReturnData = new List<ReturnDataItem>();

            mProductID = pProductID;
            mOrderNumber = pOrderNumber;
            mMaxReturnUnits = pMaxReturnUnits;
            mProduct = SdlCache.GetProduct(mProductID);
            ReturnTotalLbl.Text = "0";
            ProdNameLbl.Text = mProduct.Name;
            mIsUnits = mProduct.MeasurementTypeID == ((int)semper_product_measurement_type.Unit);
            if (pMatchUnitPrice != null)
            {
                mMatchUnitPrice = pMatchUnitPrice.Value;
                // For example, a price of 12.5 appends " - ", the venue currency symbol, a space
                // and "12.50" to the product name.
                ProdNameLbl.Text += " - " + SdlCache.ActiveVenueCurrencySymbol + " " + mMatchUnitPrice.ToString("0.00");
            }

            // addRow writes cells, which raises CellValueChanged. With mIgnore set, that handler
            // returns early, so calcReturnTotal does not run during loading. The total label keeps
            // "0" and Save keeps its designer state.
            mIgnore = true;
            loadProducts();
            mIgnore = false;
        }

        private void loadProducts()
        {
            ProductsDataGridView.Rows.Clear();
            // Areas with zero or negative stock are skipped. The grid can therefore end up with no
            // rows even when the list is not empty, and the warning below is not shown in that
            // case.
            List<UnitsInStorageAreaStruct> GRVProductUnits = SdlDB.DBServer.GetGRVProductUnitsInAllStorageAreas(mProductID, mOrderNumber, mMatchUnitPrice);
            if (GRVProductUnits != null && GRVProductUnits.Count > 0)
            {
                foreach (UnitsInStorageAreaStruct lProductUnit in GRVProductUnits)
                {
                    if (lProductUnit.UnitsOnHand > 0)
                        addRow(lProductUnit.StorageAreaID, lProductUnit.UnitsOnHand);
                }
            }
            else
            {
                // Reached only when the query returns null or an empty list. The grid is disabled
                // so nothing can be entered.
                ProductsDataGridView.Enabled = false;
                MessageBox.Show("There is no stock for this product (" + ProdNameLbl.Text + ") !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The row Tag holds the storage area ID, which Save reads back with Convert.ToInt32. Every
        /// write below targets the last row, which is the one just added.
        /// </summary>
        private void addRow(int pStorageAreaID, decimal pUnitsOnHand)
        {
            ProductsDataGridView.Rows.Add();
            ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Tag = pStorageAreaID;
            ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells[hdrStorageArea.Index].Value = SdlCache.GetStorageAreaName(pStorageAreaID);
            // For example, 4 shows as "4" for a unit product and 2.5 shows as "2.50" otherwise.
            // The edit handler later parses this text as the row's stock.
            ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells[hdrUnitsOnHand.Index].Value = (mIsUnits) ? pUnitsOnHand.ToString("0") : pUnitsOnHand.ToString("0.00");
            
            // Starting at 0 gives calcReturnTotal and Save a non-null value to call ToString on.
            // An int ValueType makes the grid reject fractional input, which raises DataError.
            ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells[hdrUnitsToReturn.Index].Value = 0;
            if (mIsUnits)
                ProductsDataGridView.Rows[ProductsDataGridView.Rows.Count - 1].Cells[hdrUnitsToReturn.Index].ValueType = typeof(int);
        }

        /// <summary>
        /// Raised when typed text cannot be converted to the cell's ValueType, such as "1.5" in an
        /// int cell. Only a message is shown.
        /// </summary>
        private void ProductsDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show(this, "Please enter only whole numbers when the measurement is in units !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        private void ProductsDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (mIgnore)
                return;
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            // An emptied cell is reset to 0 before the switch. This write happens outside mIgnore,
            // so it raises this handler again with the new 0.
            if (ProductsDataGridView.Rows[e.RowIndex].Cells[hdrUnitsToReturn.Index].Value == null || ProductsDataGridView.Rows[e.RowIndex].Cells[hdrUnitsToReturn.Index].Value == DBNull.Value)
                ProductsDataGridView.Rows[e.RowIndex].Cells[hdrUnitsToReturn.Index].Value = 0;
            
             switch (ProductsDataGridView.Columns[e.ColumnIndex].Name)
            {
                case "hdrUnitsToReturn":
                    mIgnore = true;
                    // lUnitsOnHand receives the entered return amount, and lUnitYield receives the
                    // row's stock parsed from the On Hand text.
                    double lUnitsOnHand = 0.0;
                    double lUnitYield = 0.0;
                    if (ProductsDataGridView.Rows[e.RowIndex].Cells[hdrUnitsToReturn.Index].Value == null)
                    {
                        mIgnore = false;
                        break;
                    }
                    try
                    {
                        bool isNumeric = double.TryParse(ProductsDataGridView.Rows[e.RowIndex].Cells[hdrUnitsToReturn.Index].Value.ToString(), out lUnitsOnHand);
                        // Non-numeric text becomes 0 and Save is disabled. The return skips
                        // calcReturnTotal, so Save stays disabled until a later valid edit
                        // re-totals the rows.
                        if (!isNumeric)
                        {
                            ProductsDataGridView.Rows[e.RowIndex].Cells[hdrUnitsToReturn.Index].Value = 0;
                            SaveCloseBtn.Enabled = false;
                            mIgnore = false;
                            return;
                        }

                        double.TryParse(ProductsDataGridView.Rows[e.RowIndex].Cells[hdrUnitsOnHand.Index].Value.ToString(), out lUnitYield);
                        // An amount equal to the stock is allowed. For example, stock "5.00" with
                        // 7 entered resets the cell to 5 after the message. Negative amounts pass
                        // this check, but calcReturnTotal and Save ignore them.
                        if (lUnitsOnHand > lUnitYield)
                        {
                            MessageBox.Show(this, "Please enter a value less than the stock on hand !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            ProductsDataGridView.Rows[e.RowIndex].Cells[hdrUnitsToReturn.Index].Value = lUnitYield;
                        }
                    }
                    catch
                    {
                        // Any exception while parsing, such as a null On Hand value, resets the
                        // cell to "0" and moves focus back to it.
                        ProductsDataGridView.Rows[e.RowIndex].Cells[hdrUnitsToReturn.Index].Value = "0";
                        MessageBox.Show(this, "Please enter a numeric value !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        ProductsDataGridView.CurrentCell = ProductsDataGridView.Rows[e.RowIndex].Cells[hdrUnitsToReturn.Index];
                        mIgnore = false;
                        break;
                    }
                    mIgnore = false;
                    break;
            }

            // Runs on every handled change, including changes to other columns, so the total and
            // Save state always reflect every row.
            calcReturnTotal();
        }

        /// <summary>
        /// Sums only the rows whose to-return value parses to a positive number. For example, with
        /// a maximum of 10 and rows of 4 and 7.5, the label reads "11.50 (1.50 over)" in red and
        /// Save is disabled. A total of exactly 10 turns the label black and enables Save.
        /// </summary>
        private void calcReturnTotal()
        {
            double lReturnTotal = 0;
            foreach (DataGridViewRow lRow in ProductsDataGridView.Rows)
            {
                double lReturn = 0;
                bool isNumeric = double.TryParse(lRow.Cells[hdrUnitsToReturn.Index].Value.ToString(), out lReturn);
                if (isNumeric && lReturn > 0)
                    lReturnTotal += lReturn;
            }

            ReturnTotalLbl.Text = lReturnTotal.ToString("0.00");

            if (lReturnTotal > Convert.ToDouble(mMaxReturnUnits))
            {
                string lDelta = (lReturnTotal - Convert.ToDouble(mMaxReturnUnits)).ToString("0.00");
                ReturnTotalLbl.ForeColor = Color.Red;
                ReturnTotalLbl.Text += " (" + lDelta + " over)";
                SaveCloseBtn.Enabled = false;
            }
            else
            {
                ReturnTotalLbl.ForeColor = Color.Black;
                SaveCloseBtn.Enabled = true;
            }
        }

        /// <summary>
        /// For products not measured in units, to-return values are shown with two decimals, so 3
        /// displays as "3.00". For unit products, the default display is kept.
        /// </summary>
        private void ProductsDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (mIgnore)
                return;

            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            switch (ProductsDataGridView.Columns[e.ColumnIndex].Name)
            {
                case "hdrUnitsToReturn":
                    try
                    {
                        if (e != null && e.Value != null)
                        {
                            if (!mIsUnits)
                            {
                                e.Value = Convert.ToDecimal(e.Value).ToString("0.00");
                                e.FormattingApplied = true;
                            }
                        }
                    }
                    catch (System.FormatException)
                    {
                        // A value that Convert.ToDecimal cannot parse keeps the grid's default
                        // formatting instead of throwing.
                        e.FormattingApplied = false;
                    }
                    break;
                default:
                    break;
            }
        }

        private void SaveCloseBtn_Click(object sender, EventArgs e)
        {
            // Both conditions come from calcReturnTotal's over-the-limit branch, so this blocks
            // saving while the total exceeds mMaxReturnUnits.
            if (ReturnTotalLbl.ForeColor == Color.Red && !SaveCloseBtn.Enabled)
            {
                MessageBox.Show(string.Format("You have exceeded the return amount you specified earlier of {0} units.", mMaxReturnUnits), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The items are built in a new list and assigned only after the loop, so ReturnData
            // changes all at once.
            List<ReturnDataItem> lr = new List<ReturnDataItem>();
            foreach (DataGridViewRow lRow in ProductsDataGridView.Rows)
            {
                double lUnitsToReturn = 0;
                // Ignore cells that do not have numeric values in the UnitsToReturn column.
                bool isNumeric = double.TryParse(lRow.Cells[hdrUnitsToReturn.Index].Value.ToString(), out lUnitsToReturn);
                if (isNumeric == true)
                {
                    if (lUnitsToReturn > 0)
                    {
                        ReturnDataItem lReturnData = new ReturnDataItem();
                        // Reads back the storage area ID that addRow stored in the row Tag.
                        lReturnData.StorageAreaID = Convert.ToInt32(lRow.Tag);
                        lReturnData.UnitsToReturn = Convert.ToDecimal(lUnitsToReturn);

                        lr.Add(lReturnData);
                    }
                }
            }
            ReturnData = lr;
            Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            // Clearing the list means that closing without saving leaves no return items.
            ReturnData.Clear();
            Close();
        }

        private System.Windows.Forms.Label ProdNameLbl;
        private System.Windows.Forms.Label ReturnLbl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView ProductsDataGridView;
        private System.Windows.Forms.Button SaveCloseBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Label ProductLbl;
        private System.Windows.Forms.Label ReturnTotalLbl;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrStorageArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrUnitsOnHand;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrUnitsToReturn;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, and the base form then releases
            // its own controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ProdNameLbl = new System.Windows.Forms.Label();
            this.ReturnLbl = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ReturnTotalLbl = new System.Windows.Forms.Label();
            this.ProductLbl = new System.Windows.Forms.Label();
            this.ProductsDataGridView = new System.Windows.Forms.DataGridView();
            this.hdrStorageArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrUnitsOnHand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrUnitsToReturn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SaveCloseBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProductsDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // ProdNameLbl
            // 
            this.ProdNameLbl.AutoSize = true;
            this.ProdNameLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProdNameLbl.Location = new System.Drawing.Point(86, 25);
            this.ProdNameLbl.MinimumSize = new System.Drawing.Size(250, 0);
            this.ProdNameLbl.Name = "ProdNameLbl";
            this.ProdNameLbl.Size = new System.Drawing.Size(250, 20);
            this.ProdNameLbl.TabIndex = 1;
            this.ProdNameLbl.Text = "Product Name";
            // 
            // ReturnLbl
            // 
            this.ReturnLbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ReturnLbl.AutoSize = true;
            this.ReturnLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReturnLbl.Location = new System.Drawing.Point(398, 25);
            this.ReturnLbl.Name = "ReturnLbl";
            this.ReturnLbl.Size = new System.Drawing.Size(101, 20);
            this.ReturnLbl.TabIndex = 2;
            this.ReturnLbl.Text = "Return Total:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ReturnTotalLbl);
            this.panel1.Controls.Add(this.ProductLbl);
            this.panel1.Controls.Add(this.ProdNameLbl);
            this.panel1.Controls.Add(this.ReturnLbl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(662, 68);
            this.panel1.TabIndex = 3;
            // 
            // ReturnTotalLbl
            // 
            this.ReturnTotalLbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ReturnTotalLbl.AutoSize = true;
            this.ReturnTotalLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReturnTotalLbl.Location = new System.Drawing.Point(505, 25);
            this.ReturnTotalLbl.MinimumSize = new System.Drawing.Size(150, 0);
            this.ReturnTotalLbl.Name = "ReturnTotalLbl";
            this.ReturnTotalLbl.Size = new System.Drawing.Size(150, 20);
            this.ReturnTotalLbl.TabIndex = 4;
            this.ReturnTotalLbl.Text = "xxx units";
            // 
            // ProductLbl
            // 
            this.ProductLbl.AutoSize = true;
            this.ProductLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProductLbl.Location = new System.Drawing.Point(12, 25);
            this.ProductLbl.Name = "ProductLbl";
            this.ProductLbl.Size = new System.Drawing.Size(68, 20);
            this.ProductLbl.TabIndex = 3;
            this.ProductLbl.Text = "Product:";
            // 
            // ProductsDataGridView
            // 
            this.ProductsDataGridView.AllowUserToAddRows = false;
            this.ProductsDataGridView.AllowUserToDeleteRows = false;
            this.ProductsDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ProductsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ProductsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ProductsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ProductsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.hdrStorageArea,
            this.hdrUnitsOnHand,
            this.hdrUnitsToReturn});
            this.ProductsDataGridView.Location = new System.Drawing.Point(12, 74);
            this.ProductsDataGridView.MultiSelect = false;
            this.ProductsDataGridView.Name = "ProductsDataGridView";
            this.ProductsDataGridView.Size = new System.Drawing.Size(641, 521);
            this.ProductsDataGridView.TabIndex = 1;
            this.ProductsDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ProductsDataGridView_CellFormatting);
            this.ProductsDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.ProductsDataGridView_CellValueChanged);
            this.ProductsDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.ProductsDataGridView_DataError);
            // 
            // hdrStorageArea
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Gainsboro;
            this.hdrStorageArea.DefaultCellStyle = dataGridViewCellStyle2;
            this.hdrStorageArea.HeaderText = "Storage Area";
            this.hdrStorageArea.Name = "hdrStorageArea";
            this.hdrStorageArea.ReadOnly = true;
            // 
            // hdrUnitsOnHand
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Gainsboro;
            this.hdrUnitsOnHand.DefaultCellStyle = dataGridViewCellStyle3;
            this.hdrUnitsOnHand.HeaderText = "On Hand";
            this.hdrUnitsOnHand.Name = "hdrUnitsOnHand";
            this.hdrUnitsOnHand.ReadOnly = true;
            // 
            // hdrUnitsToReturn
            // 
            this.hdrUnitsToReturn.HeaderText = "Units To Return";
            this.hdrUnitsToReturn.Name = "hdrUnitsToReturn";
            // 
            // SaveCloseBtn
            // 
            this.SaveCloseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveCloseBtn.Location = new System.Drawing.Point(480, 601);
            this.SaveCloseBtn.Name = "SaveCloseBtn";
            this.SaveCloseBtn.Size = new System.Drawing.Size(85, 25);
            this.SaveCloseBtn.TabIndex = 15;
            this.SaveCloseBtn.Text = "Save && Close";
            this.SaveCloseBtn.UseVisualStyleBackColor = true;
            this.SaveCloseBtn.Click += new System.EventHandler(this.SaveCloseBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CancelBtn.Location = new System.Drawing.Point(568, 601);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(85, 25);
            this.CancelBtn.TabIndex = 16;
            this.CancelBtn.Text = "Close";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // GoodsReturnByStorageArea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 640);
            this.Controls.Add(this.SaveCloseBtn);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.ProductsDataGridView);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GoodsReturnByStorageArea";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Goods Return By Storage Area";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProductsDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
