namespace WelroVex
{
    partial class PurchaseOrder
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.DeliveryTimeLbl = new System.Windows.Forms.Label();
            this.labelDate = new System.Windows.Forms.Label();
            this.DeliveryIncludeTaxCheckBox = new System.Windows.Forms.CheckBox();
            this.DeliveryChargesTextBox = new System.Windows.Forms.TextBox();
            this.DeliveryLabel = new System.Windows.Forms.Label();
            this.InternalOrderNoTextBox = new System.Windows.Forms.TextBox();
            this.OrderNoLabel = new System.Windows.Forms.Label();
            this.DiscountIncludeTaxCheckBox = new System.Windows.Forms.CheckBox();
            this.SupplierDiscountTextBox = new System.Windows.Forms.TextBox();
            this.SupplierDiscountLabel = new System.Windows.Forms.Label();
            this.TaxPercTextBox = new System.Windows.Forms.TextBox();
            this.VenueAccountTextBox = new System.Windows.Forms.TextBox();
            this.VenueAccountLabel = new System.Windows.Forms.Label();
            this.UsersComboBox = new System.Windows.Forms.ComboBox();
            this.EmployeeLabel = new System.Windows.Forms.Label();
            this.ChangeSupplierButton = new System.Windows.Forms.Button();
            this.SupplierNameTextBox = new System.Windows.Forms.TextBox();
            this.SupplierName = new System.Windows.Forms.Label();
            this.SupplierRefNoTextBox = new System.Windows.Forms.TextBox();
            this.InvTaxLabel = new System.Windows.Forms.Label();
            this.RefNumberLbl = new System.Windows.Forms.Label();
            this.HeaderPanel = new System.Windows.Forms.Panel();
            this.DeliveryDatePicker = new System.Windows.Forms.DateTimePicker();
            this.StorageAreaComboBox = new System.Windows.Forms.ComboBox();
            this.StorageAreaLabel = new System.Windows.Forms.Label();
            this.DeliveryTimePicker = new System.Windows.Forms.DateTimePicker();
            this.SupplierContactCellTxb = new System.Windows.Forms.TextBox();
            this.ContactCellLbl = new System.Windows.Forms.Label();
            this.SupplierContactTelTxb = new System.Windows.Forms.TextBox();
            this.ContactTelLbl = new System.Windows.Forms.Label();
            this.SupplierContactPersonCbx = new System.Windows.Forms.ComboBox();
            this.SupplierContactPersonLbl = new System.Windows.Forms.Label();
            this.SaveHeaderBtn = new System.Windows.Forms.Button();
            this.CloseHeaderBtn = new System.Windows.Forms.Button();
            this.DetailsPanel = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.ProductsViewStorageAreaComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.RemoveProductBtn = new System.Windows.Forms.Button();
            this.AddProductBtn = new System.Windows.Forms.Button();
            this.DeselectButton = new System.Windows.Forms.Button();
            this.SelectAllButton = new System.Windows.Forms.Button();
            this.FilterGroupBox = new System.Windows.Forms.GroupBox();
            this.ResetFilterBtn = new System.Windows.Forms.Button();
            this.CategoryComboBox = new System.Windows.Forms.ComboBox();
            this.SearchTextBox = new System.Windows.Forms.TextBox();
            this.SubCatLabel = new System.Windows.Forms.Label();
            this.CategoryLabel = new System.Windows.Forms.Label();
            this.SubCatComboBox = new System.Windows.Forms.ComboBox();
            this.ContinueBtn = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.TotalsGroupBox = new System.Windows.Forms.GroupBox();
            this.DetailsTaxAmmountTxb = new System.Windows.Forms.TextBox();
            this.DetailsTotalInclTxb = new System.Windows.Forms.TextBox();
            this.DetailsDeliveryChargesTxb = new System.Windows.Forms.TextBox();
            this.PlusDeliveryLabel = new System.Windows.Forms.Label();
            this.DetailsDiscountTxb = new System.Windows.Forms.TextBox();
            this.LessDiscountLabel = new System.Windows.Forms.Label();
            this.DetailsTotalExclTxb = new System.Windows.Forms.TextBox();
            this.InvoiceTotalLabel = new System.Windows.Forms.Label();
            this.DetailsTaxLabel = new System.Windows.Forms.Label();
            this.LineItemsLabel = new System.Windows.Forms.Label();
            this.ProductsDataGridView = new SharedUtils.TabDataGridView();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.hdrProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrMeasurement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrUnitsOrdered = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrUnitPriceIncl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrPriceExcl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrPriceIncl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrRemarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrUnitsRecieved = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrUnitsOutstanding = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrMeasurementType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrGoodsID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hdrExclVat = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.RecieveBtn = new System.Windows.Forms.Button();
            this.HeaderPanel.SuspendLayout();
            this.DetailsPanel.SuspendLayout();
            this.FilterGroupBox.SuspendLayout();
            this.TotalsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProductsDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // DeliveryTimeLbl
            // 
            this.DeliveryTimeLbl.AutoSize = true;
            this.DeliveryTimeLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeliveryTimeLbl.Location = new System.Drawing.Point(34, 98);
            this.DeliveryTimeLbl.Name = "DeliveryTimeLbl";
            this.DeliveryTimeLbl.Size = new System.Drawing.Size(77, 13);
            this.DeliveryTimeLbl.TabIndex = 115;
            this.DeliveryTimeLbl.Text = "Delivery Time :";
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDate.Location = new System.Drawing.Point(38, 70);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(77, 13);
            this.labelDate.TabIndex = 113;
            this.labelDate.Text = "Delivery Date :";
            // 
            // DeliveryIncludeTaxCheckBox
            // 
            this.DeliveryIncludeTaxCheckBox.AutoSize = true;
            this.DeliveryIncludeTaxCheckBox.Checked = true;
            this.DeliveryIncludeTaxCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DeliveryIncludeTaxCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeliveryIncludeTaxCheckBox.Location = new System.Drawing.Point(117, 225);
            this.DeliveryIncludeTaxCheckBox.Name = "DeliveryIncludeTaxCheckBox";
            this.DeliveryIncludeTaxCheckBox.Size = new System.Drawing.Size(141, 17);
            this.DeliveryIncludeTaxCheckBox.TabIndex = 111;
            this.DeliveryIncludeTaxCheckBox.Text = "Delivery inclusive of Tax";
            this.DeliveryIncludeTaxCheckBox.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DeliveryIncludeTaxCheckBox.UseVisualStyleBackColor = true;
            // 
            // DeliveryChargesTextBox
            // 
            this.DeliveryChargesTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeliveryChargesTextBox.Location = new System.Drawing.Point(117, 199);
            this.DeliveryChargesTextBox.Name = "DeliveryChargesTextBox";
            this.DeliveryChargesTextBox.Size = new System.Drawing.Size(169, 20);
            this.DeliveryChargesTextBox.TabIndex = 6;
            // 
            // DeliveryLabel
            // 
            this.DeliveryLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeliveryLabel.Location = new System.Drawing.Point(9, 198);
            this.DeliveryLabel.Name = "DeliveryLabel";
            this.DeliveryLabel.Size = new System.Drawing.Size(106, 20);
            this.DeliveryLabel.TabIndex = 110;
            this.DeliveryLabel.Text = "Delivery Charges :";
            this.DeliveryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // InternalOrderNoTextBox
            // 
            this.InternalOrderNoTextBox.BackColor = System.Drawing.SystemColors.Menu;
            this.InternalOrderNoTextBox.Enabled = false;
            this.InternalOrderNoTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InternalOrderNoTextBox.Location = new System.Drawing.Point(117, 40);
            this.InternalOrderNoTextBox.Name = "InternalOrderNoTextBox";
            this.InternalOrderNoTextBox.Size = new System.Drawing.Size(169, 20);
            this.InternalOrderNoTextBox.TabIndex = 1;
            // 
            // OrderNoLabel
            // 
            this.OrderNoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OrderNoLabel.Location = new System.Drawing.Point(12, 36);
            this.OrderNoLabel.Name = "OrderNoLabel";
            this.OrderNoLabel.Size = new System.Drawing.Size(103, 26);
            this.OrderNoLabel.TabIndex = 0;
            this.OrderNoLabel.Text = "Internal Order # :";
            this.OrderNoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DiscountIncludeTaxCheckBox
            // 
            this.DiscountIncludeTaxCheckBox.AutoSize = true;
            this.DiscountIncludeTaxCheckBox.Checked = true;
            this.DiscountIncludeTaxCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DiscountIncludeTaxCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DiscountIncludeTaxCheckBox.Location = new System.Drawing.Point(117, 176);
            this.DiscountIncludeTaxCheckBox.Name = "DiscountIncludeTaxCheckBox";
            this.DiscountIncludeTaxCheckBox.Size = new System.Drawing.Size(145, 17);
            this.DiscountIncludeTaxCheckBox.TabIndex = 5;
            this.DiscountIncludeTaxCheckBox.Text = "Discount inclusive of Tax";
            this.DiscountIncludeTaxCheckBox.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DiscountIncludeTaxCheckBox.UseVisualStyleBackColor = true;
            // 
            // SupplierDiscountTextBox
            // 
            this.SupplierDiscountTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SupplierDiscountTextBox.Location = new System.Drawing.Point(117, 150);
            this.SupplierDiscountTextBox.Name = "SupplierDiscountTextBox";
            this.SupplierDiscountTextBox.Size = new System.Drawing.Size(169, 20);
            this.SupplierDiscountTextBox.TabIndex = 4;
            // 
            // SupplierDiscountLabel
            // 
            this.SupplierDiscountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SupplierDiscountLabel.Location = new System.Drawing.Point(12, 142);
            this.SupplierDiscountLabel.Name = "SupplierDiscountLabel";
            this.SupplierDiscountLabel.Size = new System.Drawing.Size(103, 34);
            this.SupplierDiscountLabel.TabIndex = 107;
            this.SupplierDiscountLabel.Text = "Supplier Discount  \r\nAmount :";
            this.SupplierDiscountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TaxPercTextBox
            // 
            this.TaxPercTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TaxPercTextBox.Location = new System.Drawing.Point(117, 124);
            this.TaxPercTextBox.Name = "TaxPercTextBox";
            this.TaxPercTextBox.Size = new System.Drawing.Size(40, 20);
            this.TaxPercTextBox.TabIndex = 3;
            // 
            // VenueAccountTextBox
            // 
            this.VenueAccountTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VenueAccountTextBox.Location = new System.Drawing.Point(117, 248);
            this.VenueAccountTextBox.Name = "VenueAccountTextBox";
            this.VenueAccountTextBox.Size = new System.Drawing.Size(169, 20);
            this.VenueAccountTextBox.TabIndex = 7;
            // 
            // VenueAccountLabel
            // 
            this.VenueAccountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VenueAccountLabel.Location = new System.Drawing.Point(9, 247);
            this.VenueAccountLabel.Name = "VenueAccountLabel";
            this.VenueAccountLabel.Size = new System.Drawing.Size(106, 20);
            this.VenueAccountLabel.TabIndex = 101;
            this.VenueAccountLabel.Text = "Venue Account :";
            this.VenueAccountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UsersComboBox
            // 
            this.UsersComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.UsersComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UsersComboBox.FormattingEnabled = true;
            this.UsersComboBox.Location = new System.Drawing.Point(119, 411);
            this.UsersComboBox.Name = "UsersComboBox";
            this.UsersComboBox.Size = new System.Drawing.Size(169, 21);
            this.UsersComboBox.TabIndex = 10;
            // 
            // EmployeeLabel
            // 
            this.EmployeeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EmployeeLabel.Location = new System.Drawing.Point(11, 412);
            this.EmployeeLabel.Name = "EmployeeLabel";
            this.EmployeeLabel.Size = new System.Drawing.Size(106, 20);
            this.EmployeeLabel.TabIndex = 9;
            this.EmployeeLabel.Text = "Employee :";
            this.EmployeeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ChangeSupplierButton
            // 
            this.ChangeSupplierButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChangeSupplierButton.Location = new System.Drawing.Point(234, 274);
            this.ChangeSupplierButton.Name = "ChangeSupplierButton";
            this.ChangeSupplierButton.Size = new System.Drawing.Size(52, 23);
            this.ChangeSupplierButton.TabIndex = 8;
            this.ChangeSupplierButton.Text = "Change";
            this.ChangeSupplierButton.UseVisualStyleBackColor = true;
            this.ChangeSupplierButton.Click += new System.EventHandler(this.ChangeSupplierButton_Click);
            // 
            // SupplierNameTextBox
            // 
            this.SupplierNameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SupplierNameTextBox.Location = new System.Drawing.Point(117, 274);
            this.SupplierNameTextBox.Name = "SupplierNameTextBox";
            this.SupplierNameTextBox.ReadOnly = true;
            this.SupplierNameTextBox.Size = new System.Drawing.Size(114, 20);
            this.SupplierNameTextBox.TabIndex = 100;
            // 
            // SupplierName
            // 
            this.SupplierName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SupplierName.Location = new System.Drawing.Point(9, 273);
            this.SupplierName.Name = "SupplierName";
            this.SupplierName.Size = new System.Drawing.Size(106, 20);
            this.SupplierName.TabIndex = 6;
            this.SupplierName.Text = "Supplier Name :";
            this.SupplierName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SupplierRefNoTextBox
            // 
            this.SupplierRefNoTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SupplierRefNoTextBox.Location = new System.Drawing.Point(117, 14);
            this.SupplierRefNoTextBox.Name = "SupplierRefNoTextBox";
            this.SupplierRefNoTextBox.Size = new System.Drawing.Size(169, 20);
            this.SupplierRefNoTextBox.TabIndex = 0;
            // 
            // InvTaxLabel
            // 
            this.InvTaxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InvTaxLabel.Location = new System.Drawing.Point(61, 122);
            this.InvTaxLabel.Name = "InvTaxLabel";
            this.InvTaxLabel.Size = new System.Drawing.Size(54, 20);
            this.InvTaxLabel.TabIndex = 105;
            this.InvTaxLabel.Text = "Tax % :";
            this.InvTaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // RefNumberLbl
            // 
            this.RefNumberLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RefNumberLbl.Location = new System.Drawing.Point(3, 11);
            this.RefNumberLbl.Name = "RefNumberLbl";
            this.RefNumberLbl.Size = new System.Drawing.Size(112, 24);
            this.RefNumberLbl.TabIndex = 2;
            this.RefNumberLbl.Text = "Supplier Ref # :";
            this.RefNumberLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Controls.Add(this.DeliveryDatePicker);
            this.HeaderPanel.Controls.Add(this.StorageAreaComboBox);
            this.HeaderPanel.Controls.Add(this.StorageAreaLabel);
            this.HeaderPanel.Controls.Add(this.DeliveryTimePicker);
            this.HeaderPanel.Controls.Add(this.SupplierContactCellTxb);
            this.HeaderPanel.Controls.Add(this.ContactCellLbl);
            this.HeaderPanel.Controls.Add(this.SupplierContactTelTxb);
            this.HeaderPanel.Controls.Add(this.ContactTelLbl);
            this.HeaderPanel.Controls.Add(this.SupplierContactPersonCbx);
            this.HeaderPanel.Controls.Add(this.SupplierContactPersonLbl);
            this.HeaderPanel.Controls.Add(this.SaveHeaderBtn);
            this.HeaderPanel.Controls.Add(this.CloseHeaderBtn);
            this.HeaderPanel.Controls.Add(this.DeliveryTimeLbl);
            this.HeaderPanel.Controls.Add(this.RefNumberLbl);
            this.HeaderPanel.Controls.Add(this.VenueAccountTextBox);
            this.HeaderPanel.Controls.Add(this.TaxPercTextBox);
            this.HeaderPanel.Controls.Add(this.VenueAccountLabel);
            this.HeaderPanel.Controls.Add(this.labelDate);
            this.HeaderPanel.Controls.Add(this.SupplierDiscountLabel);
            this.HeaderPanel.Controls.Add(this.SupplierDiscountTextBox);
            this.HeaderPanel.Controls.Add(this.UsersComboBox);
            this.HeaderPanel.Controls.Add(this.DiscountIncludeTaxCheckBox);
            this.HeaderPanel.Controls.Add(this.DeliveryIncludeTaxCheckBox);
            this.HeaderPanel.Controls.Add(this.EmployeeLabel);
            this.HeaderPanel.Controls.Add(this.InvTaxLabel);
            this.HeaderPanel.Controls.Add(this.OrderNoLabel);
            this.HeaderPanel.Controls.Add(this.ChangeSupplierButton);
            this.HeaderPanel.Controls.Add(this.SupplierRefNoTextBox);
            this.HeaderPanel.Controls.Add(this.InternalOrderNoTextBox);
            this.HeaderPanel.Controls.Add(this.DeliveryChargesTextBox);
            this.HeaderPanel.Controls.Add(this.SupplierNameTextBox);
            this.HeaderPanel.Controls.Add(this.SupplierName);
            this.HeaderPanel.Controls.Add(this.DeliveryLabel);
            this.HeaderPanel.Location = new System.Drawing.Point(1, 1);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(308, 513);
            this.HeaderPanel.TabIndex = 2;
            // 
            // DeliveryDatePicker
            // 
            this.DeliveryDatePicker.Checked = false;
            this.DeliveryDatePicker.CustomFormat = "dd MMMM yyyy";
            this.DeliveryDatePicker.Location = new System.Drawing.Point(117, 66);
            this.DeliveryDatePicker.Name = "DeliveryDatePicker";
            this.DeliveryDatePicker.Size = new System.Drawing.Size(141, 20);
            this.DeliveryDatePicker.TabIndex = 418;
            this.DeliveryDatePicker.Value = new System.DateTime(2019, 2, 7, 0, 0, 0, 0);
            // 
            // StorageAreaComboBox
            // 
            this.StorageAreaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StorageAreaComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StorageAreaComboBox.FormattingEnabled = true;
            this.StorageAreaComboBox.Location = new System.Drawing.Point(119, 305);
            this.StorageAreaComboBox.Name = "StorageAreaComboBox";
            this.StorageAreaComboBox.Size = new System.Drawing.Size(169, 21);
            this.StorageAreaComboBox.TabIndex = 416;
            this.StorageAreaComboBox.SelectedIndexChanged += new System.EventHandler(this.StorageAreaComboBox_SelectedIndexChanged);
            // 
            // StorageAreaLabel
            // 
            this.StorageAreaLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StorageAreaLabel.Location = new System.Drawing.Point(12, 306);
            this.StorageAreaLabel.Name = "StorageAreaLabel";
            this.StorageAreaLabel.Size = new System.Drawing.Size(106, 20);
            this.StorageAreaLabel.TabIndex = 417;
            this.StorageAreaLabel.Text = "Storage Area :";
            this.StorageAreaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DeliveryTimePicker
            // 
            this.DeliveryTimePicker.CustomFormat = "HH:mm";
            this.DeliveryTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DeliveryTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DeliveryTimePicker.Location = new System.Drawing.Point(117, 92);
            this.DeliveryTimePicker.Name = "DeliveryTimePicker";
            this.DeliveryTimePicker.ShowUpDown = true;
            this.DeliveryTimePicker.Size = new System.Drawing.Size(59, 20);
            this.DeliveryTimePicker.TabIndex = 415;
            this.DeliveryTimePicker.Value = new System.DateTime(2016, 8, 17, 12, 0, 0, 0);
            // 
            // SupplierContactCellTxb
            // 
            this.SupplierContactCellTxb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SupplierContactCellTxb.Location = new System.Drawing.Point(119, 385);
            this.SupplierContactCellTxb.Name = "SupplierContactCellTxb";
            this.SupplierContactCellTxb.Size = new System.Drawing.Size(169, 20);
            this.SupplierContactCellTxb.TabIndex = 138;
            // 
            // ContactCellLbl
            // 
            this.ContactCellLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ContactCellLbl.Location = new System.Drawing.Point(11, 384);
            this.ContactCellLbl.Name = "ContactCellLbl";
            this.ContactCellLbl.Size = new System.Drawing.Size(106, 20);
            this.ContactCellLbl.TabIndex = 139;
            this.ContactCellLbl.Text = "Contact Cell :";
            this.ContactCellLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SupplierContactTelTxb
            // 
            this.SupplierContactTelTxb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SupplierContactTelTxb.Location = new System.Drawing.Point(119, 359);
            this.SupplierContactTelTxb.Name = "SupplierContactTelTxb";
            this.SupplierContactTelTxb.Size = new System.Drawing.Size(169, 20);
            this.SupplierContactTelTxb.TabIndex = 136;
            // 
            // ContactTelLbl
            // 
            this.ContactTelLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ContactTelLbl.Location = new System.Drawing.Point(11, 358);
            this.ContactTelLbl.Name = "ContactTelLbl";
            this.ContactTelLbl.Size = new System.Drawing.Size(106, 20);
            this.ContactTelLbl.TabIndex = 137;
            this.ContactTelLbl.Text = "Contact Tel :";
            this.ContactTelLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SupplierContactPersonCbx
            // 
            this.SupplierContactPersonCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SupplierContactPersonCbx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SupplierContactPersonCbx.FormattingEnabled = true;
            this.SupplierContactPersonCbx.Location = new System.Drawing.Point(119, 332);
            this.SupplierContactPersonCbx.Name = "SupplierContactPersonCbx";
            this.SupplierContactPersonCbx.Size = new System.Drawing.Size(169, 21);
            this.SupplierContactPersonCbx.TabIndex = 135;
            this.SupplierContactPersonCbx.SelectedIndexChanged += new System.EventHandler(this.SupplierContactPersonCbx_SelectedIndexChanged);
            // 
            // SupplierContactPersonLbl
            // 
            this.SupplierContactPersonLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SupplierContactPersonLbl.Location = new System.Drawing.Point(11, 333);
            this.SupplierContactPersonLbl.Name = "SupplierContactPersonLbl";
            this.SupplierContactPersonLbl.Size = new System.Drawing.Size(106, 20);
            this.SupplierContactPersonLbl.TabIndex = 134;
            this.SupplierContactPersonLbl.Text = "Contact :";
            this.SupplierContactPersonLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SaveHeaderBtn
            // 
            this.SaveHeaderBtn.Location = new System.Drawing.Point(112, 445);
            this.SaveHeaderBtn.Name = "SaveHeaderBtn";
            this.SaveHeaderBtn.Size = new System.Drawing.Size(85, 25);
            this.SaveHeaderBtn.TabIndex = 133;
            this.SaveHeaderBtn.Text = "Continue";
            this.SaveHeaderBtn.UseVisualStyleBackColor = true;
            this.SaveHeaderBtn.Click += new System.EventHandler(this.SaveHeaderBtn_Click);
            // 
            // CloseHeaderBtn
            // 
            this.CloseHeaderBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseHeaderBtn.Location = new System.Drawing.Point(203, 445);
            this.CloseHeaderBtn.Name = "CloseHeaderBtn";
            this.CloseHeaderBtn.Size = new System.Drawing.Size(85, 25);
            this.CloseHeaderBtn.TabIndex = 132;
            this.CloseHeaderBtn.Text = "Close";
            this.CloseHeaderBtn.UseVisualStyleBackColor = true;
            this.CloseHeaderBtn.Click += new System.EventHandler(this.CloseHeaderBtn_Click);
            // 
            // DetailsPanel
            // 
            this.DetailsPanel.Controls.Add(this.button1);
            this.DetailsPanel.Controls.Add(this.ProductsViewStorageAreaComboBox);
            this.DetailsPanel.Controls.Add(this.label1);
            this.DetailsPanel.Controls.Add(this.RemoveProductBtn);
            this.DetailsPanel.Controls.Add(this.AddProductBtn);
            this.DetailsPanel.Controls.Add(this.DeselectButton);
            this.DetailsPanel.Controls.Add(this.SelectAllButton);
            this.DetailsPanel.Controls.Add(this.FilterGroupBox);
            this.DetailsPanel.Controls.Add(this.ContinueBtn);
            this.DetailsPanel.Controls.Add(this.ButtonCancel);
            this.DetailsPanel.Controls.Add(this.TotalsGroupBox);
            this.DetailsPanel.Controls.Add(this.ProductsDataGridView);
            this.DetailsPanel.Controls.Add(this.RecieveBtn);
            this.DetailsPanel.Location = new System.Drawing.Point(350, 12);
            this.DetailsPanel.Name = "DetailsPanel";
            this.DetailsPanel.Size = new System.Drawing.Size(1100, 608);
            this.DetailsPanel.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.Orange;
            this.button1.Location = new System.Drawing.Point(883, 477);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(110, 25);
            this.button1.TabIndex = 420;
            this.button1.Text = "Receive All";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ProductsViewStorageAreaComboBox
            // 
            this.ProductsViewStorageAreaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProductsViewStorageAreaComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProductsViewStorageAreaComboBox.FormattingEnabled = true;
            this.ProductsViewStorageAreaComboBox.Location = new System.Drawing.Point(708, 449);
            this.ProductsViewStorageAreaComboBox.Name = "ProductsViewStorageAreaComboBox";
            this.ProductsViewStorageAreaComboBox.Size = new System.Drawing.Size(169, 21);
            this.ProductsViewStorageAreaComboBox.TabIndex = 418;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(601, 450);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 20);
            this.label1.TabIndex = 419;
            this.label1.Text = "Storage Area :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // RemoveProductBtn
            // 
            this.RemoveProductBtn.Location = new System.Drawing.Point(104, 477);
            this.RemoveProductBtn.Name = "RemoveProductBtn";
            this.RemoveProductBtn.Size = new System.Drawing.Size(80, 25);
            this.RemoveProductBtn.TabIndex = 133;
            this.RemoveProductBtn.Text = "Remove";
            this.RemoveProductBtn.UseVisualStyleBackColor = true;
            this.RemoveProductBtn.Click += new System.EventHandler(this.RemoveProductBtn_Click);
            // 
            // AddProductBtn
            // 
            this.AddProductBtn.Location = new System.Drawing.Point(104, 446);
            this.AddProductBtn.Name = "AddProductBtn";
            this.AddProductBtn.Size = new System.Drawing.Size(80, 25);
            this.AddProductBtn.TabIndex = 132;
            this.AddProductBtn.Text = "Add";
            this.AddProductBtn.UseVisualStyleBackColor = true;
            this.AddProductBtn.Click += new System.EventHandler(this.AddProductBtn_Click);
            // 
            // DeselectButton
            // 
            this.DeselectButton.Location = new System.Drawing.Point(18, 477);
            this.DeselectButton.Name = "DeselectButton";
            this.DeselectButton.Size = new System.Drawing.Size(80, 25);
            this.DeselectButton.TabIndex = 131;
            this.DeselectButton.Text = "Deselect All";
            this.DeselectButton.UseVisualStyleBackColor = true;
            this.DeselectButton.Click += new System.EventHandler(this.DeselectButton_Click);
            // 
            // SelectAllButton
            // 
            this.SelectAllButton.Location = new System.Drawing.Point(18, 446);
            this.SelectAllButton.Name = "SelectAllButton";
            this.SelectAllButton.Size = new System.Drawing.Size(80, 25);
            this.SelectAllButton.TabIndex = 130;
            this.SelectAllButton.Text = "Select All";
            this.SelectAllButton.UseVisualStyleBackColor = true;
            this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
            // 
            // FilterGroupBox
            // 
            this.FilterGroupBox.Controls.Add(this.ResetFilterBtn);
            this.FilterGroupBox.Controls.Add(this.CategoryComboBox);
            this.FilterGroupBox.Controls.Add(this.SearchTextBox);
            this.FilterGroupBox.Controls.Add(this.SubCatLabel);
            this.FilterGroupBox.Controls.Add(this.CategoryLabel);
            this.FilterGroupBox.Controls.Add(this.SubCatComboBox);
            this.FilterGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FilterGroupBox.Location = new System.Drawing.Point(18, 511);
            this.FilterGroupBox.Name = "FilterGroupBox";
            this.FilterGroupBox.Size = new System.Drawing.Size(329, 87);
            this.FilterGroupBox.TabIndex = 125;
            this.FilterGroupBox.TabStop = false;
            this.FilterGroupBox.Text = "Filter";
            // 
            // ResetFilterBtn
            // 
            this.ResetFilterBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResetFilterBtn.Location = new System.Drawing.Point(251, 45);
            this.ResetFilterBtn.Name = "ResetFilterBtn";
            this.ResetFilterBtn.Size = new System.Drawing.Size(59, 21);
            this.ResetFilterBtn.TabIndex = 132;
            this.ResetFilterBtn.Text = "Reset";
            this.ResetFilterBtn.UseVisualStyleBackColor = true;
            this.ResetFilterBtn.Click += new System.EventHandler(this.ResetFilterBtn_Click);
            // 
            // CategoryComboBox
            // 
            this.CategoryComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CategoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CategoryComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CategoryComboBox.FormattingEnabled = true;
            this.CategoryComboBox.Location = new System.Drawing.Point(86, 19);
            this.CategoryComboBox.Name = "CategoryComboBox";
            this.CategoryComboBox.Size = new System.Drawing.Size(109, 21);
            this.CategoryComboBox.TabIndex = 34;
            this.CategoryComboBox.SelectedIndexChanged += new System.EventHandler(this.CategoryComboBox_SelectedIndexChanged);
            // 
            // SearchTextBox
            // 
            this.SearchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SearchTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SearchTextBox.Location = new System.Drawing.Point(201, 19);
            this.SearchTextBox.Name = "SearchTextBox";
            this.SearchTextBox.Size = new System.Drawing.Size(109, 20);
            this.SearchTextBox.TabIndex = 31;
            this.SearchTextBox.TextChanged += new System.EventHandler(this.SearchTextBox_TextChanged);
            this.SearchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchTextBox_KeyDown);
            this.SearchTextBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SearchTextBox_PreviewKeyDown);
            // 
            // SubCatLabel
            // 
            this.SubCatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SubCatLabel.AutoSize = true;
            this.SubCatLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SubCatLabel.Location = new System.Drawing.Point(3, 49);
            this.SubCatLabel.Name = "SubCatLabel";
            this.SubCatLabel.Size = new System.Drawing.Size(77, 13);
            this.SubCatLabel.TabIndex = 37;
            this.SubCatLabel.Text = "Sub Category :";
            // 
            // CategoryLabel
            // 
            this.CategoryLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CategoryLabel.AutoSize = true;
            this.CategoryLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CategoryLabel.Location = new System.Drawing.Point(22, 22);
            this.CategoryLabel.Name = "CategoryLabel";
            this.CategoryLabel.Size = new System.Drawing.Size(55, 13);
            this.CategoryLabel.TabIndex = 35;
            this.CategoryLabel.Text = "Category :";
            // 
            // SubCatComboBox
            // 
            this.SubCatComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SubCatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SubCatComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SubCatComboBox.FormattingEnabled = true;
            this.SubCatComboBox.Location = new System.Drawing.Point(86, 46);
            this.SubCatComboBox.Name = "SubCatComboBox";
            this.SubCatComboBox.Size = new System.Drawing.Size(109, 21);
            this.SubCatComboBox.TabIndex = 36;
            this.SubCatComboBox.SelectedIndexChanged += new System.EventHandler(this.SubCatComboBox_SelectedIndexChanged);
            // 
            // ContinueBtn
            // 
            this.ContinueBtn.Location = new System.Drawing.Point(1007, 446);
            this.ContinueBtn.Name = "ContinueBtn";
            this.ContinueBtn.Size = new System.Drawing.Size(85, 25);
            this.ContinueBtn.TabIndex = 129;
            this.ContinueBtn.Text = "Continue";
            this.ContinueBtn.UseVisualStyleBackColor = true;
            this.ContinueBtn.Click += new System.EventHandler(this.ContinueBtn_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ButtonCancel.Location = new System.Drawing.Point(1007, 477);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(85, 25);
            this.ButtonCancel.TabIndex = 128;
            this.ButtonCancel.Text = "Close";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // TotalsGroupBox
            // 
            this.TotalsGroupBox.Controls.Add(this.DetailsTaxAmmountTxb);
            this.TotalsGroupBox.Controls.Add(this.DetailsTotalInclTxb);
            this.TotalsGroupBox.Controls.Add(this.DetailsDeliveryChargesTxb);
            this.TotalsGroupBox.Controls.Add(this.PlusDeliveryLabel);
            this.TotalsGroupBox.Controls.Add(this.DetailsDiscountTxb);
            this.TotalsGroupBox.Controls.Add(this.LessDiscountLabel);
            this.TotalsGroupBox.Controls.Add(this.DetailsTotalExclTxb);
            this.TotalsGroupBox.Controls.Add(this.InvoiceTotalLabel);
            this.TotalsGroupBox.Controls.Add(this.DetailsTaxLabel);
            this.TotalsGroupBox.Controls.Add(this.LineItemsLabel);
            this.TotalsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TotalsGroupBox.Location = new System.Drawing.Point(350, 512);
            this.TotalsGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.TotalsGroupBox.MaximumSize = new System.Drawing.Size(570, 86);
            this.TotalsGroupBox.MinimumSize = new System.Drawing.Size(500, 86);
            this.TotalsGroupBox.Name = "TotalsGroupBox";
            this.TotalsGroupBox.Size = new System.Drawing.Size(538, 86);
            this.TotalsGroupBox.TabIndex = 126;
            this.TotalsGroupBox.TabStop = false;
            this.TotalsGroupBox.Text = "Order Totals";
            // 
            // DetailsTaxAmmountTxb
            // 
            this.DetailsTaxAmmountTxb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DetailsTaxAmmountTxb.Enabled = false;
            this.DetailsTaxAmmountTxb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DetailsTaxAmmountTxb.Location = new System.Drawing.Point(428, 26);
            this.DetailsTaxAmmountTxb.Name = "DetailsTaxAmmountTxb";
            this.DetailsTaxAmmountTxb.Size = new System.Drawing.Size(99, 20);
            this.DetailsTaxAmmountTxb.TabIndex = 9;
            // 
            // DetailsTotalInclTxb
            // 
            this.DetailsTotalInclTxb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DetailsTotalInclTxb.Enabled = false;
            this.DetailsTotalInclTxb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DetailsTotalInclTxb.Location = new System.Drawing.Point(275, 54);
            this.DetailsTotalInclTxb.Name = "DetailsTotalInclTxb";
            this.DetailsTotalInclTxb.Size = new System.Drawing.Size(99, 20);
            this.DetailsTotalInclTxb.TabIndex = 7;
            // 
            // DetailsDeliveryChargesTxb
            // 
            this.DetailsDeliveryChargesTxb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DetailsDeliveryChargesTxb.Enabled = false;
            this.DetailsDeliveryChargesTxb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DetailsDeliveryChargesTxb.Location = new System.Drawing.Point(100, 54);
            this.DetailsDeliveryChargesTxb.Name = "DetailsDeliveryChargesTxb";
            this.DetailsDeliveryChargesTxb.Size = new System.Drawing.Size(99, 20);
            this.DetailsDeliveryChargesTxb.TabIndex = 5;
            // 
            // PlusDeliveryLabel
            // 
            this.PlusDeliveryLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PlusDeliveryLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PlusDeliveryLabel.Location = new System.Drawing.Point(4, 52);
            this.PlusDeliveryLabel.Name = "PlusDeliveryLabel";
            this.PlusDeliveryLabel.Size = new System.Drawing.Size(97, 20);
            this.PlusDeliveryLabel.TabIndex = 4;
            this.PlusDeliveryLabel.Text = "Delivery Charge :";
            this.PlusDeliveryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DetailsDiscountTxb
            // 
            this.DetailsDiscountTxb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DetailsDiscountTxb.Enabled = false;
            this.DetailsDiscountTxb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DetailsDiscountTxb.Location = new System.Drawing.Point(100, 24);
            this.DetailsDiscountTxb.Name = "DetailsDiscountTxb";
            this.DetailsDiscountTxb.Size = new System.Drawing.Size(99, 20);
            this.DetailsDiscountTxb.TabIndex = 3;
            // 
            // LessDiscountLabel
            // 
            this.LessDiscountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LessDiscountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LessDiscountLabel.Location = new System.Drawing.Point(14, 23);
            this.LessDiscountLabel.Name = "LessDiscountLabel";
            this.LessDiscountLabel.Size = new System.Drawing.Size(86, 20);
            this.LessDiscountLabel.TabIndex = 2;
            this.LessDiscountLabel.Text = "Discount :";
            this.LessDiscountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DetailsTotalExclTxb
            // 
            this.DetailsTotalExclTxb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DetailsTotalExclTxb.Enabled = false;
            this.DetailsTotalExclTxb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DetailsTotalExclTxb.Location = new System.Drawing.Point(275, 25);
            this.DetailsTotalExclTxb.Name = "DetailsTotalExclTxb";
            this.DetailsTotalExclTxb.Size = new System.Drawing.Size(99, 20);
            this.DetailsTotalExclTxb.TabIndex = 1;
            // 
            // InvoiceTotalLabel
            // 
            this.InvoiceTotalLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.InvoiceTotalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InvoiceTotalLabel.Location = new System.Drawing.Point(207, 53);
            this.InvoiceTotalLabel.Name = "InvoiceTotalLabel";
            this.InvoiceTotalLabel.Size = new System.Drawing.Size(62, 20);
            this.InvoiceTotalLabel.TabIndex = 6;
            this.InvoiceTotalLabel.Text = "Incl Total :";
            this.InvoiceTotalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DetailsTaxLabel
            // 
            this.DetailsTaxLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DetailsTaxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DetailsTaxLabel.Location = new System.Drawing.Point(380, 25);
            this.DetailsTaxLabel.Name = "DetailsTaxLabel";
            this.DetailsTaxLabel.Size = new System.Drawing.Size(42, 20);
            this.DetailsTaxLabel.TabIndex = 8;
            this.DetailsTaxLabel.Text = "Tax :";
            this.DetailsTaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LineItemsLabel
            // 
            this.LineItemsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LineItemsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LineItemsLabel.Location = new System.Drawing.Point(208, 24);
            this.LineItemsLabel.Name = "LineItemsLabel";
            this.LineItemsLabel.Size = new System.Drawing.Size(61, 20);
            this.LineItemsLabel.TabIndex = 0;
            this.LineItemsLabel.Text = "Excl Total :";
            this.LineItemsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ProductsDataGridView
            // 
            this.ProductsDataGridView.AllowUserToAddRows = false;
            this.ProductsDataGridView.AllowUserToDeleteRows = false;
            this.ProductsDataGridView.BackgroundColor = System.Drawing.SystemColors.ActiveBorder;
            this.ProductsDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ProductsDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.ProductsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ProductsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selected,
            this.hdrProduct,
            this.hdrDescription,
            this.hdrMeasurement,
            this.hdrUnitsOrdered,
            this.hdrUnitPriceIncl,
            this.hdrPriceExcl,
            this.hdrPriceIncl,
            this.hdrRemarks,
            this.hdrUnitsRecieved,
            this.hdrUnitsOutstanding,
            this.hdrMeasurementType,
            this.hdrGoodsID,
            this.hdrExclVat});
            this.ProductsDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.ProductsDataGridView.Location = new System.Drawing.Point(0, 0);
            this.ProductsDataGridView.Name = "ProductsDataGridView";
            this.ProductsDataGridView.Size = new System.Drawing.Size(1097, 440);
            this.ProductsDataGridView.TabIndex = 0;
            this.ProductsDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ProductsDataGridView_CellClick);
            this.ProductsDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ProductsDataGridView_CellContentClick);
            this.ProductsDataGridView.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.ProductsDataGridView_CellLeave);
            this.ProductsDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ProductsDataGridView_CellMouseClick);
            this.ProductsDataGridView.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.ProductsDataGridView_CellValidated);
            this.ProductsDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.ProductsDataGridView_CellContentClick);
            this.ProductsDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.ProductsDataGridView_DataError);
            this.ProductsDataGridView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ProductsDataGridView_PreviewKeyDown);
            // 
            // Selected
            // 
            this.Selected.HeaderText = "";
            this.Selected.Name = "Selected";
            this.Selected.Visible = false;
            this.Selected.Width = 25;
            // 
            // hdrProduct
            // 
            this.hdrProduct.HeaderText = "Product";
            this.hdrProduct.Name = "hdrProduct";
            this.hdrProduct.ReadOnly = true;
            this.hdrProduct.Width = 115;
            // 
            // hdrDescription
            // 
            this.hdrDescription.HeaderText = "Description";
            this.hdrDescription.Name = "hdrDescription";
            this.hdrDescription.ReadOnly = true;
            // 
            // hdrMeasurement
            // 
            this.hdrMeasurement.HeaderText = "Measurement";
            this.hdrMeasurement.Name = "hdrMeasurement";
            this.hdrMeasurement.Width = 80;
            // 
            // hdrUnitsOrdered
            // 
            this.hdrUnitsOrdered.HeaderText = "Units Ordered";
            this.hdrUnitsOrdered.Name = "hdrUnitsOrdered";
            this.hdrUnitsOrdered.Width = 80;
            // 
            // hdrUnitPriceIncl
            // 
            this.hdrUnitPriceIncl.HeaderText = "Unit Price (Incl.)";
            this.hdrUnitPriceIncl.Name = "hdrUnitPriceIncl";
            this.hdrUnitPriceIncl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // hdrPriceExcl
            // 
            this.hdrPriceExcl.HeaderText = "Total (Tax Excl.)";
            this.hdrPriceExcl.Name = "hdrPriceExcl";
            this.hdrPriceExcl.ReadOnly = true;
            // 
            // hdrPriceIncl
            // 
            this.hdrPriceIncl.HeaderText = "Total (Tax Incl.)";
            this.hdrPriceIncl.Name = "hdrPriceIncl";
            this.hdrPriceIncl.Width = 120;
            // 
            // hdrRemarks
            // 
            this.hdrRemarks.HeaderText = "Remarks";
            this.hdrRemarks.Name = "hdrRemarks";
            this.hdrRemarks.Width = 140;
            // 
            // hdrUnitsRecieved
            // 
            this.hdrUnitsRecieved.HeaderText = "Units Received";
            this.hdrUnitsRecieved.Name = "hdrUnitsRecieved";
            this.hdrUnitsRecieved.Width = 80;
            // 
            // hdrUnitsOutstanding
            // 
            this.hdrUnitsOutstanding.HeaderText = "Units Outstanding";
            this.hdrUnitsOutstanding.Name = "hdrUnitsOutstanding";
            this.hdrUnitsOutstanding.ReadOnly = true;
            this.hdrUnitsOutstanding.Width = 80;
            // 
            // hdrMeasurementType
            // 
            this.hdrMeasurementType.HeaderText = "MeasurementType";
            this.hdrMeasurementType.Name = "hdrMeasurementType";
            this.hdrMeasurementType.Visible = false;
            // 
            // hdrGoodsID
            // 
            this.hdrGoodsID.HeaderText = "hdrGoodsID";
            this.hdrGoodsID.Name = "hdrGoodsID";
            this.hdrGoodsID.ReadOnly = true;
            this.hdrGoodsID.Visible = false;
            // 
            // hdrExclVat
            // 
            this.hdrExclVat.HeaderText = "Ex. Vat";
            this.hdrExclVat.Name = "hdrExclVat";
            this.hdrExclVat.Width = 60;
            // 
            // RecieveBtn
            // 
            this.RecieveBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RecieveBtn.ForeColor = System.Drawing.Color.ForestGreen;
            this.RecieveBtn.Location = new System.Drawing.Point(883, 446);
            this.RecieveBtn.Name = "RecieveBtn";
            this.RecieveBtn.Size = new System.Drawing.Size(110, 25);
            this.RecieveBtn.TabIndex = 127;
            this.RecieveBtn.Text = "Receive Order";
            this.RecieveBtn.UseVisualStyleBackColor = true;
            this.RecieveBtn.Click += new System.EventHandler(this.CompleteBtn_Click);
            // 
            // PurchaseOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1655, 798);
            this.Controls.Add(this.DetailsPanel);
            this.Controls.Add(this.HeaderPanel);
            this.MinimumSize = new System.Drawing.Size(337, 418);
            this.Name = "PurchaseOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Purchase Order";
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            this.DetailsPanel.ResumeLayout(false);
            this.FilterGroupBox.ResumeLayout(false);
            this.FilterGroupBox.PerformLayout();
            this.TotalsGroupBox.ResumeLayout(false);
            this.TotalsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProductsDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.CheckBox DeliveryIncludeTaxCheckBox;
        private System.Windows.Forms.TextBox DeliveryChargesTextBox;
        private System.Windows.Forms.Label DeliveryLabel;
        private System.Windows.Forms.TextBox InternalOrderNoTextBox;
        private System.Windows.Forms.Label OrderNoLabel;
        private System.Windows.Forms.TextBox SupplierDiscountTextBox;
        private System.Windows.Forms.Label SupplierDiscountLabel;
        private System.Windows.Forms.TextBox TaxPercTextBox;
        private System.Windows.Forms.TextBox VenueAccountTextBox;
        private System.Windows.Forms.Label VenueAccountLabel;
        private System.Windows.Forms.ComboBox UsersComboBox;
        private System.Windows.Forms.Label EmployeeLabel;
        private System.Windows.Forms.Button ChangeSupplierButton;
        private System.Windows.Forms.TextBox SupplierNameTextBox;
        private System.Windows.Forms.Label SupplierName;
        private System.Windows.Forms.TextBox SupplierRefNoTextBox;
        private System.Windows.Forms.Label InvTaxLabel;
        private System.Windows.Forms.Label RefNumberLbl;
        private System.Windows.Forms.CheckBox DiscountIncludeTaxCheckBox;
        private System.Windows.Forms.Label DeliveryTimeLbl;
        private System.Windows.Forms.Panel HeaderPanel;
        private System.Windows.Forms.Panel DetailsPanel;
        private SharedUtils.TabDataGridView ProductsDataGridView;
        private System.Windows.Forms.Button DeselectButton;
        private System.Windows.Forms.Button SelectAllButton;
        private System.Windows.Forms.GroupBox FilterGroupBox;
        private System.Windows.Forms.ComboBox CategoryComboBox;
        private System.Windows.Forms.TextBox SearchTextBox;
        private System.Windows.Forms.Label SubCatLabel;
        private System.Windows.Forms.Label CategoryLabel;
        private System.Windows.Forms.ComboBox SubCatComboBox;
        private System.Windows.Forms.Button ContinueBtn;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.GroupBox TotalsGroupBox;
        private System.Windows.Forms.TextBox DetailsTaxAmmountTxb;
        private System.Windows.Forms.TextBox DetailsTotalInclTxb;
        private System.Windows.Forms.TextBox DetailsDeliveryChargesTxb;
        private System.Windows.Forms.Label PlusDeliveryLabel;
        private System.Windows.Forms.TextBox DetailsDiscountTxb;
        private System.Windows.Forms.Label LessDiscountLabel;
        private System.Windows.Forms.TextBox DetailsTotalExclTxb;
        private System.Windows.Forms.Label InvoiceTotalLabel;
        private System.Windows.Forms.Label DetailsTaxLabel;
        private System.Windows.Forms.Label LineItemsLabel;
        private System.Windows.Forms.Button SaveHeaderBtn;
        private System.Windows.Forms.Button CloseHeaderBtn;
        private System.Windows.Forms.TextBox SupplierContactCellTxb;
        private System.Windows.Forms.Label ContactCellLbl;
        private System.Windows.Forms.TextBox SupplierContactTelTxb;
        private System.Windows.Forms.Label ContactTelLbl;
        private System.Windows.Forms.ComboBox SupplierContactPersonCbx;
        private System.Windows.Forms.Label SupplierContactPersonLbl;
        private System.Windows.Forms.DateTimePicker DeliveryTimePicker;
        private System.Windows.Forms.Button ResetFilterBtn;
        private System.Windows.Forms.Button RecieveBtn;
        private System.Windows.Forms.Button RemoveProductBtn;
        private System.Windows.Forms.Button AddProductBtn;
        private System.Windows.Forms.ComboBox StorageAreaComboBox;
        private System.Windows.Forms.Label StorageAreaLabel;
        private System.Windows.Forms.ComboBox ProductsViewStorageAreaComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selected;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrMeasurement;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrUnitsOrdered;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrUnitPriceIncl;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrPriceExcl;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrPriceIncl;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrRemarks;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrUnitsRecieved;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrUnitsOutstanding;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrMeasurementType;
        private System.Windows.Forms.DataGridViewTextBoxColumn hdrGoodsID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn hdrExclVat;
        private System.Windows.Forms.DateTimePicker DeliveryDatePicker;
        private System.Windows.Forms.Button button1;
    }
}
