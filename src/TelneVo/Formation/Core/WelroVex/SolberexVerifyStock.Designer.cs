namespace WelroVex
{
    partial class SolberexVerifyStock
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ProductsListView = new System.Windows.Forms.ListView();
            this.hdrProductName = new System.Windows.Forms.ColumnHeader();
            this.hdrMeasurement = new System.Windows.Forms.ColumnHeader();
            this.hdrSalesPrice = new System.Windows.Forms.ColumnHeader();
            this.hdrLastCostPrice = new System.Windows.Forms.ColumnHeader();
            this.hdrNewCostPrice = new System.Windows.Forms.ColumnHeader();
            this.hdrStockOnHand = new System.Windows.Forms.ColumnHeader();
            this.hdrGRV = new System.Windows.Forms.ColumnHeader();
            this.hdrStockLoss = new System.Windows.Forms.ColumnHeader();
            this.hdrStockTakeVariance = new System.Windows.Forms.ColumnHeader();
            this.hdrSales = new System.Windows.Forms.ColumnHeader();
            this.hdrIssued = new System.Windows.Forms.ColumnHeader();
            this.hdrReversed = new System.Windows.Forms.ColumnHeader();
            this.hdrVariance = new System.Windows.Forms.ColumnHeader();
            this.CloseButton = new System.Windows.Forms.Button();
            this.CorrectButton = new System.Windows.Forms.Button();
            this.CostPriceTextBox = new System.Windows.Forms.TextBox();
            this.FixButton = new System.Windows.Forms.Button();
            this.UpdateCostButton = new System.Windows.Forms.Button();
            this.FixListView = new System.Windows.Forms.ListView();
            this.hdrNameFix = new System.Windows.Forms.ColumnHeader();
            this.hdrSalesFix = new System.Windows.Forms.ColumnHeader();
            this.hdrRecordedCost = new System.Windows.Forms.ColumnHeader();
            this.hdrCostPriceFix = new System.Windows.Forms.ColumnHeader();
            this.hdrNewCostPriceFix = new System.Windows.Forms.ColumnHeader();
            this.hdrQuantity = new System.Windows.Forms.ColumnHeader();
            this.hdrAmount = new System.Windows.Forms.ColumnHeader();
            this.CopyCostPriceButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ProductsListView
            // 
            this.ProductsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrProductName,
            this.hdrMeasurement,
            this.hdrSalesPrice,
            this.hdrLastCostPrice,
            this.hdrNewCostPrice,
            this.hdrStockOnHand,
            this.hdrGRV,
            this.hdrStockLoss,
            this.hdrStockTakeVariance,
            this.hdrSales,
            this.hdrIssued,
            this.hdrReversed,
            this.hdrVariance});
            this.ProductsListView.FullRowSelect = true;
            this.ProductsListView.GridLines = true;
            this.ProductsListView.Location = new System.Drawing.Point(8, 12);
            this.ProductsListView.MultiSelect = false;
            this.ProductsListView.Name = "ProductsListView";
            this.ProductsListView.ShowGroups = false;
            this.ProductsListView.Size = new System.Drawing.Size(1074, 425);
            this.ProductsListView.TabIndex = 1;
            this.ProductsListView.TabStop = false;
            this.ProductsListView.UseCompatibleStateImageBehavior = false;
            this.ProductsListView.View = System.Windows.Forms.View.Details;
            this.ProductsListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ProductsListView_MouseClick);
            this.ProductsListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProductsListView_MouseDown);
            // 
            // hdrProductName
            // 
            this.hdrProductName.Text = "Name";
            this.hdrProductName.Width = 130;
            // 
            // hdrMeasurement
            // 
            this.hdrMeasurement.Text = "Measurement";
            this.hdrMeasurement.Width = 80;
            // 
            // hdrSalesPrice
            // 
            this.hdrSalesPrice.Text = "Sales Price";
            this.hdrSalesPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hdrSalesPrice.Width = 70;
            // 
            // hdrLastCostPrice
            // 
            this.hdrLastCostPrice.Text = "Last Cost Price";
            this.hdrLastCostPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hdrLastCostPrice.Width = 85;
            // 
            // hdrNewCostPrice
            // 
            this.hdrNewCostPrice.Text = "New Cost Price";
            this.hdrNewCostPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hdrNewCostPrice.Width = 85;
            // 
            // hdrStockOnHand
            // 
            this.hdrStockOnHand.Text = "Stock On Hand";
            this.hdrStockOnHand.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hdrStockOnHand.Width = 88;
            // 
            // hdrGRV
            // 
            this.hdrGRV.Text = "GRV";
            this.hdrGRV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // hdrStockLoss
            // 
            this.hdrStockLoss.Text = "Loss";
            this.hdrStockLoss.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // hdrStockTakeVariance
            // 
            this.hdrStockTakeVariance.Text = "Stock Take Variance";
            this.hdrStockTakeVariance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hdrStockTakeVariance.Width = 114;
            // 
            // hdrSales
            // 
            this.hdrSales.Text = "Sales";
            this.hdrSales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hdrSales.Width = 50;
            // 
            // hdrIssued
            // 
            this.hdrIssued.Text = "Issued";
            this.hdrIssued.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hdrIssued.Width = 50;
            // 
            // hdrReversed
            // 
            this.hdrReversed.Text = "Reversed (Process)";
            this.hdrReversed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hdrReversed.Width = 110;
            // 
            // hdrVariance
            // 
            this.hdrVariance.Text = "Variance";
            this.hdrVariance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Location = new System.Drawing.Point(412, 446);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(80, 25);
            this.CloseButton.TabIndex = 2;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // CorrectButton
            // 
            this.CorrectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CorrectButton.Location = new System.Drawing.Point(12, 401);
            this.CorrectButton.Name = "CorrectButton";
            this.CorrectButton.Size = new System.Drawing.Size(104, 25);
            this.CorrectButton.TabIndex = 3;
            this.CorrectButton.Text = "Correct Balance";
            this.CorrectButton.UseVisualStyleBackColor = true;
            this.CorrectButton.Click += new System.EventHandler(this.CorrectButton_Click);
            // 
            // CostPriceTextBox
            // 
            this.CostPriceTextBox.Location = new System.Drawing.Point(0, 0);
            this.CostPriceTextBox.Name = "CostPriceTextBox";
            this.CostPriceTextBox.Size = new System.Drawing.Size(0, 20);
            this.CostPriceTextBox.TabIndex = 5;
            this.CostPriceTextBox.TextChanged += new System.EventHandler(this.CostPriceTextBox_TextChanged);
            this.CostPriceTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.editBox_KeyPress);
            this.CostPriceTextBox.LostFocus += new System.EventHandler(this.FocusOver);
            // 
            // FixButton
            // 
            this.FixButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FixButton.Location = new System.Drawing.Point(122, 401);
            this.FixButton.Name = "FixButton";
            this.FixButton.Size = new System.Drawing.Size(104, 25);
            this.FixButton.TabIndex = 6;
            this.FixButton.Text = "Fix Stock Trans";
            this.FixButton.UseVisualStyleBackColor = true;
            this.FixButton.Click += new System.EventHandler(this.FixButton_Click);
            // 
            // UpdateCostButton
            // 
            this.UpdateCostButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.UpdateCostButton.Location = new System.Drawing.Point(12, 446);
            this.UpdateCostButton.Name = "UpdateCostButton";
            this.UpdateCostButton.Size = new System.Drawing.Size(104, 25);
            this.UpdateCostButton.TabIndex = 8;
            this.UpdateCostButton.Text = "Update";
            this.UpdateCostButton.UseVisualStyleBackColor = true;
            this.UpdateCostButton.Visible = false;
            this.UpdateCostButton.Click += new System.EventHandler(this.UpdateCostButton_Click);
            // 
            // FixListView
            // 
            this.FixListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrNameFix,
            this.hdrSalesFix,
            this.hdrRecordedCost,
            this.hdrCostPriceFix,
            this.hdrNewCostPriceFix,
            this.hdrQuantity,
            this.hdrAmount});
            this.FixListView.FullRowSelect = true;
            this.FixListView.GridLines = true;
            this.FixListView.Location = new System.Drawing.Point(8, 12);
            this.FixListView.MultiSelect = false;
            this.FixListView.Name = "FixListView";
            this.FixListView.Size = new System.Drawing.Size(485, 425);
            this.FixListView.TabIndex = 9;
            this.FixListView.UseCompatibleStateImageBehavior = false;
            this.FixListView.View = System.Windows.Forms.View.Details;
            this.FixListView.Visible = false;
            this.FixListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ProductsListView_MouseClick);
            this.FixListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProductsListView_MouseDown);
            // 
            // hdrNameFix
            // 
            this.hdrNameFix.Text = "Name";
            this.hdrNameFix.Width = 130;
            // 
            // hdrSalesFix
            // 
            this.hdrSalesFix.Text = "Sale";
            this.hdrSalesFix.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hdrSalesFix.Width = 75;
            // 
            // hdrRecordedCost
            // 
            this.hdrRecordedCost.Text = "Cost Price";
            this.hdrRecordedCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hdrRecordedCost.Width = 75;
            // 
            // hdrCostPriceFix
            // 
            this.hdrCostPriceFix.Text = "Last Cost Price";
            this.hdrCostPriceFix.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hdrCostPriceFix.Width = 90;
            // 
            // hdrNewCostPriceFix
            // 
            this.hdrNewCostPriceFix.Text = "New Cost Price";
            this.hdrNewCostPriceFix.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hdrNewCostPriceFix.Width = 90;
            // 
            // hdrQuantity
            // 
            this.hdrQuantity.Text = "Qty";
            this.hdrQuantity.Width = 0;
            // 
            // hdrAmount
            // 
            this.hdrAmount.Text = "Amount";
            this.hdrAmount.Width = 0;
            // 
            // CopyCostPriceButton
            // 
            this.CopyCostPriceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CopyCostPriceButton.Location = new System.Drawing.Point(118, 446);
            this.CopyCostPriceButton.Name = "CopyCostPriceButton";
            this.CopyCostPriceButton.Size = new System.Drawing.Size(104, 25);
            this.CopyCostPriceButton.TabIndex = 10;
            this.CopyCostPriceButton.Text = "Copy Cost Price";
            this.CopyCostPriceButton.UseVisualStyleBackColor = true;
            this.CopyCostPriceButton.Visible = false;
            this.CopyCostPriceButton.Click += new System.EventHandler(this.CopyCostPriceButton_Click);
            // 
            // SolberexVerifyStock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 480);
            this.Controls.Add(this.CopyCostPriceButton);
            this.Controls.Add(this.UpdateCostButton);
            this.Controls.Add(this.FixButton);
            this.Controls.Add(this.CostPriceTextBox);
            this.Controls.Add(this.CorrectButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.FixListView);
            this.Controls.Add(this.ProductsListView);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(510, 510);
            this.MinimumSize = new System.Drawing.Size(510, 510);
            this.Name = "SolberexVerifyStock";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Verify Stock";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView ProductsListView;
        private System.Windows.Forms.ColumnHeader hdrProductName;
        private System.Windows.Forms.ColumnHeader hdrMeasurement;
        private System.Windows.Forms.ColumnHeader hdrSalesPrice;
        private System.Windows.Forms.ColumnHeader hdrLastCostPrice;
        private System.Windows.Forms.ColumnHeader hdrStockOnHand;
        private System.Windows.Forms.ColumnHeader hdrGRV;
        private System.Windows.Forms.ColumnHeader hdrVariance;
        private System.Windows.Forms.ColumnHeader hdrNewCostPrice;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button CorrectButton;
        private System.Windows.Forms.ColumnHeader hdrStockLoss;
        private System.Windows.Forms.ColumnHeader hdrSales;
        private System.Windows.Forms.ColumnHeader hdrReversed;
        private System.Windows.Forms.ColumnHeader hdrIssued;
        private System.Windows.Forms.TextBox CostPriceTextBox;
        private System.Windows.Forms.Button FixButton;
        private System.Windows.Forms.Button UpdateCostButton;
        private System.Windows.Forms.ListView FixListView;
        private System.Windows.Forms.ColumnHeader hdrNameFix;
        private System.Windows.Forms.ColumnHeader hdrSalesFix;
        private System.Windows.Forms.ColumnHeader hdrCostPriceFix;
        private System.Windows.Forms.ColumnHeader hdrNewCostPriceFix;
        private System.Windows.Forms.ColumnHeader hdrRecordedCost;
        private System.Windows.Forms.Button CopyCostPriceButton;
        private System.Windows.Forms.ColumnHeader hdrStockTakeVariance;
        private System.Windows.Forms.ColumnHeader hdrQuantity;
        private System.Windows.Forms.ColumnHeader hdrAmount;
    }
}
