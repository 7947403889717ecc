namespace WelroVex
{
	partial class ExtraProductSetup
	{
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
			this.AddCategoryButton = new System.Windows.Forms.Button();
			this.EditCategoryButton = new System.Windows.Forms.Button();
			this.AddSubCategroyButton = new System.Windows.Forms.Button();
			this.EditSubCategoryButton = new System.Windows.Forms.Button();
			this.EditProductButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.ViewDeletedCheckBox = new System.Windows.Forms.CheckBox();
			this.AddNewProductButton = new System.Windows.Forms.Button();
			this.DeletedListView = new System.Windows.Forms.ListView();
			this.hdrProduct = (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader());
			this.ProductsRadioButton = new System.Windows.Forms.RadioButton();
			this.CategoriesRadioButton = new System.Windows.Forms.RadioButton();
			this.SubCategoriesRadioButton = new System.Windows.Forms.RadioButton();
			this.DeletedViewPanel = new System.Windows.Forms.Panel();
			this.ProductsListView = new System.Windows.Forms.ListView();
			this.hdrName = (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader());
			this.hdrDescription = new System.Windows.Forms.ColumnHeader();
			this.hdrCategory = new System.Windows.Forms.ColumnHeader();
			this.hdrSubCategory = new System.Windows.Forms.ColumnHeader();
			this.hdrSold = new System.Windows.Forms.ColumnHeader();
			this.hdrPurchased = new System.Windows.Forms.ColumnHeader();
			this.hdrIssued = new System.Windows.Forms.ColumnHeader();
			this.hdrStock = new System.Windows.Forms.ColumnHeader();
			this.hdrBulk = new System.Windows.Forms.ColumnHeader();
			this.hdrRecipe = new System.Windows.Forms.ColumnHeader();
			this.FilterPanel = new System.Windows.Forms.Panel();
			this.SubCategoryLabel = new System.Windows.Forms.Label();
			this.CategoryLabel = new System.Windows.Forms.Label();
			this.CategoriesComboBox = new System.Windows.Forms.ComboBox();
			this.SubCategoriesComboBox = new System.Windows.Forms.ComboBox();
			this.SearchTextBox = new System.Windows.Forms.TextBox();
			this.SearchLabel = new System.Windows.Forms.Label();
			this.ClearSearchButton = new System.Windows.Forms.Button();
			this.showSmallerUnits = new System.Windows.Forms.CheckBox();
			this.DeletedViewPanel.SuspendLayout();
			this.FilterPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// AddCategoryButton
			// 
			this.AddCategoryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.AddCategoryButton.Location = new System.Drawing.Point(12, 602);
			this.AddCategoryButton.Name = "AddCategoryButton";
			this.AddCategoryButton.Size = new System.Drawing.Size(125, 25);
			this.AddCategoryButton.TabIndex = 2;
			this.AddCategoryButton.Text = "Add Category";
			this.AddCategoryButton.UseVisualStyleBackColor = true;
			this.AddCategoryButton.Click += new System.EventHandler(this.AddCategoryButton_Click);
			// 
			// EditCategoryButton
			// 
			this.EditCategoryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.EditCategoryButton.Enabled = false;
			this.EditCategoryButton.Location = new System.Drawing.Point(12, 633);
			this.EditCategoryButton.Name = "EditCategoryButton";
			this.EditCategoryButton.Size = new System.Drawing.Size(125, 25);
			this.EditCategoryButton.TabIndex = 3;
			this.EditCategoryButton.Text = "Change Category";
			this.EditCategoryButton.UseVisualStyleBackColor = true;
			this.EditCategoryButton.Click += new System.EventHandler(this.EditCategoryButton_Click);
			// 
			// AddSubCategroyButton
			// 
			this.AddSubCategroyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.AddSubCategroyButton.Enabled = false;
			this.AddSubCategroyButton.Location = new System.Drawing.Point(143, 602);
			this.AddSubCategroyButton.Name = "AddSubCategroyButton";
			this.AddSubCategroyButton.Size = new System.Drawing.Size(125, 25);
			this.AddSubCategroyButton.TabIndex = 5;
			this.AddSubCategroyButton.Text = "Add Sub Category";
			this.AddSubCategroyButton.UseVisualStyleBackColor = true;
			this.AddSubCategroyButton.Click += new System.EventHandler(this.AddSubCategroyButton_Click);
			// 
			// EditSubCategoryButton
			// 
			this.EditSubCategoryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.EditSubCategoryButton.Enabled = false;
			this.EditSubCategoryButton.Location = new System.Drawing.Point(143, 633);
			this.EditSubCategoryButton.Name = "EditSubCategoryButton";
			this.EditSubCategoryButton.Size = new System.Drawing.Size(125, 25);
			this.EditSubCategoryButton.TabIndex = 6;
			this.EditSubCategoryButton.Text = "Change Sub Category";
			this.EditSubCategoryButton.UseVisualStyleBackColor = true;
			this.EditSubCategoryButton.Click += new System.EventHandler(this.EditSubCategoryButton_Click);
			// 
			// EditProductButton
			// 
			this.EditProductButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.EditProductButton.Enabled = false;
			this.EditProductButton.Location = new System.Drawing.Point(273, 633);
			this.EditProductButton.Name = "EditProductButton";
			this.EditProductButton.Size = new System.Drawing.Size(125, 25);
			this.EditProductButton.TabIndex = 9;
			this.EditProductButton.Text = "Change Product";
			this.EditProductButton.UseVisualStyleBackColor = true;
			this.EditProductButton.Click += new System.EventHandler(this.EditProductButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.CloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CloseButton.Location = new System.Drawing.Point(844, 633);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(80, 25);
			this.CloseButton.TabIndex = 10;
			this.CloseButton.Text = "Close";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// ViewDeletedCheckBox
			// 
			this.ViewDeletedCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ViewDeletedCheckBox.AutoSize = true;
			this.ViewDeletedCheckBox.ForeColor = System.Drawing.Color.Red;
			this.ViewDeletedCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ViewDeletedCheckBox.Location = new System.Drawing.Point(844, 602);
			this.ViewDeletedCheckBox.Name = "ViewDeletedCheckBox";
			this.ViewDeletedCheckBox.Size = new System.Drawing.Size(89, 17);
			this.ViewDeletedCheckBox.TabIndex = 11;
			this.ViewDeletedCheckBox.Text = "View Deleted";
			this.ViewDeletedCheckBox.UseVisualStyleBackColor = true;
			this.ViewDeletedCheckBox.CheckedChanged += new System.EventHandler(this.ViewDeletedCheckBox_CheckedChanged);
			// 
			// AddNewProductButton
			// 
			this.AddNewProductButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.AddNewProductButton.Enabled = false;
			this.AddNewProductButton.Location = new System.Drawing.Point(274, 602);
			this.AddNewProductButton.Name = "AddNewProductButton";
			this.AddNewProductButton.Size = new System.Drawing.Size(125, 25);
			this.AddNewProductButton.TabIndex = 12;
			this.AddNewProductButton.Text = "Add New Product";
			this.AddNewProductButton.UseVisualStyleBackColor = true;
			this.AddNewProductButton.Click += new System.EventHandler(this.AddNewProductButton_Click);
			// 
			// DeletedListView
			// 
			this.DeletedListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.DeletedListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrProduct});
			this.DeletedListView.FullRowSelect = true;
			this.DeletedListView.GridLines = true;
			this.DeletedListView.HideSelection = false;
			this.DeletedListView.Location = new System.Drawing.Point(12, 44);
			this.DeletedListView.Name = "DeletedListView";
			this.DeletedListView.Size = new System.Drawing.Size(810, 450);
			this.DeletedListView.TabIndex = 13;
			this.DeletedListView.UseCompatibleStateImageBehavior = false;
			this.DeletedListView.View = System.Windows.Forms.View.Details;
			this.DeletedListView.Visible = false;
			this.DeletedListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.DeletedListView_ColumnClick);
			this.DeletedListView.SelectedIndexChanged += new System.EventHandler(this.DeletedListView_SelectedIndexChanged);
			this.DeletedListView.DoubleClick += new System.EventHandler(this.DeletedListView_DoubleClick);
			// 
			// hdrProduct
			// 
			this.hdrProduct.Text = "Products";
			this.hdrProduct.Width = 514;
			// 
			// ProductsRadioButton
			// 
			this.ProductsRadioButton.AutoSize = true;
			this.ProductsRadioButton.Checked = true;
			this.ProductsRadioButton.Location = new System.Drawing.Point(5, 5);
			this.ProductsRadioButton.Name = "ProductsRadioButton";
			this.ProductsRadioButton.Size = new System.Drawing.Size(67, 17);
			this.ProductsRadioButton.TabIndex = 14;
			this.ProductsRadioButton.TabStop = true;
			this.ProductsRadioButton.Text = "Products";
			this.ProductsRadioButton.UseVisualStyleBackColor = true;
			this.ProductsRadioButton.CheckedChanged += new System.EventHandler(this.CategoriesRadioButton_CheckedChanged);
			// 
			// CategoriesRadioButton
			// 
			this.CategoriesRadioButton.AutoSize = true;
			this.CategoriesRadioButton.Location = new System.Drawing.Point(107, 5);
			this.CategoriesRadioButton.Name = "CategoriesRadioButton";
			this.CategoriesRadioButton.Size = new System.Drawing.Size(75, 17);
			this.CategoriesRadioButton.TabIndex = 15;
			this.CategoriesRadioButton.TabStop = true;
			this.CategoriesRadioButton.Text = "Categories";
			this.CategoriesRadioButton.UseVisualStyleBackColor = true;
			this.CategoriesRadioButton.CheckedChanged += new System.EventHandler(this.CategoriesRadioButton_CheckedChanged);
			// 
			// SubCategoriesRadioButton
			// 
			this.SubCategoriesRadioButton.AutoSize = true;
			this.SubCategoriesRadioButton.Location = new System.Drawing.Point(222, 5);
			this.SubCategoriesRadioButton.Name = "SubCategoriesRadioButton";
			this.SubCategoriesRadioButton.Size = new System.Drawing.Size(97, 17);
			this.SubCategoriesRadioButton.TabIndex = 16;
			this.SubCategoriesRadioButton.TabStop = true;
			this.SubCategoriesRadioButton.Text = "Sub Categories";
			this.SubCategoriesRadioButton.UseVisualStyleBackColor = true;
			this.SubCategoriesRadioButton.CheckedChanged += new System.EventHandler(this.CategoriesRadioButton_CheckedChanged);
			// 
			// DeletedViewPanel
			// 
			this.DeletedViewPanel.Controls.Add(this.ProductsRadioButton);
			this.DeletedViewPanel.Controls.Add(this.SubCategoriesRadioButton);
			this.DeletedViewPanel.Controls.Add(this.CategoriesRadioButton);
			this.DeletedViewPanel.Location = new System.Drawing.Point(19, 41);
			this.DeletedViewPanel.Name = "DeletedViewPanel";
			this.DeletedViewPanel.Size = new System.Drawing.Size(389, 26);
			this.DeletedViewPanel.TabIndex = 17;
			this.DeletedViewPanel.Visible = false;
			// 
			// ProductsListView
			// 
			this.ProductsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ProductsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrName,
            this.hdrDescription,
            this.hdrCategory,
            this.hdrSubCategory,
            this.hdrSold,
            this.hdrPurchased,
            this.hdrIssued,
            this.hdrStock,
            this.hdrBulk,
            this.hdrRecipe});
			this.ProductsListView.FullRowSelect = true;
			this.ProductsListView.GridLines = true;
			this.ProductsListView.HideSelection = false;
			this.ProductsListView.Location = new System.Drawing.Point(12, 44);
			this.ProductsListView.Name = "ProductsListView";
			this.ProductsListView.Size = new System.Drawing.Size(912, 552);
			this.ProductsListView.TabIndex = 18;
			this.ProductsListView.UseCompatibleStateImageBehavior = false;
			this.ProductsListView.View = System.Windows.Forms.View.Details;
			this.ProductsListView.Visible = false;
			this.ProductsListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ProductsListView_ColumnClick);
			this.ProductsListView.SelectedIndexChanged += new System.EventHandler(this.ProductsListView_SelectedIndexChanged);
			this.ProductsListView.DoubleClick += new System.EventHandler(this.ProductsListView_DoubleClick);
			// 
			// hdrName
			// 
			this.hdrName.Text = "Product Name";
			this.hdrName.Width = 132;
			// 
			// hdrDescription
			// 
			this.hdrDescription.Text = "Product Description";
			this.hdrDescription.Width = 143;
			// 
			// hdrCategory
			// 
			this.hdrCategory.Text = "Category";
			this.hdrCategory.Width = 124;
			// 
			// hdrSubCategory
			// 
			this.hdrSubCategory.Text = "Sub Category";
			this.hdrSubCategory.Width = 125;
			// 
			// hdrSold
			// 
			this.hdrSold.Text = "Sell";
			this.hdrSold.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.hdrSold.Width = 38;
			// 
			// hdrPurchased
			// 
			this.hdrPurchased.Text = "Purchase";
			this.hdrPurchased.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.hdrPurchased.Width = 63;
			// 
			// hdrIssued
			// 
			this.hdrIssued.Text = "Issue";
			this.hdrIssued.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.hdrIssued.Width = 44;
			// 
			// hdrStock
			// 
			this.hdrStock.Text = "Stock";
			this.hdrStock.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.hdrStock.Width = 42;
			// 
			// hdrBulk
			// 
			this.hdrBulk.Text = "Bulk";
			this.hdrBulk.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.hdrBulk.Width = 35;
			// 
			// hdrRecipe
			// 
			this.hdrRecipe.Text = "Recipe";
			this.hdrRecipe.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.hdrRecipe.Width = 48;
			// 
			// FilterPanel
			// 
			this.FilterPanel.Controls.Add(this.SubCategoryLabel);
			this.FilterPanel.Controls.Add(this.CategoryLabel);
			this.FilterPanel.Controls.Add(this.CategoriesComboBox);
			this.FilterPanel.Controls.Add(this.SubCategoriesComboBox);
			this.FilterPanel.Location = new System.Drawing.Point(12, 12);
			this.FilterPanel.Name = "FilterPanel";
			this.FilterPanel.Size = new System.Drawing.Size(536, 26);
			this.FilterPanel.TabIndex = 18;
			this.FilterPanel.Visible = false;
			// 
			// SubCategoryLabel
			// 
			this.SubCategoryLabel.AutoSize = true;
			this.SubCategoryLabel.Location = new System.Drawing.Point(258, 7);
			this.SubCategoryLabel.Name = "SubCategoryLabel";
			this.SubCategoryLabel.Size = new System.Drawing.Size(77, 13);
			this.SubCategoryLabel.TabIndex = 3;
			this.SubCategoryLabel.Text = "Sub Category :";
			// 
			// CategoryLabel
			// 
			this.CategoryLabel.AutoSize = true;
			this.CategoryLabel.Location = new System.Drawing.Point(4, 7);
			this.CategoryLabel.Name = "CategoryLabel";
			this.CategoryLabel.Size = new System.Drawing.Size(55, 13);
			this.CategoryLabel.TabIndex = 2;
			this.CategoryLabel.Text = "Category :";
			// 
			// CategoriesComboBox
			// 
			this.CategoriesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CategoriesComboBox.FormattingEnabled = true;
			this.CategoriesComboBox.Location = new System.Drawing.Point(65, 2);
			this.CategoriesComboBox.Name = "CategoriesComboBox";
			this.CategoriesComboBox.Size = new System.Drawing.Size(187, 21);
			this.CategoriesComboBox.TabIndex = 1;
			this.CategoriesComboBox.SelectedIndexChanged += new System.EventHandler(this.CategoriesComboBox_SelectedIndexChanged);
			// 
			// SubCategoriesComboBox
			// 
			this.SubCategoriesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SubCategoriesComboBox.FormattingEnabled = true;
			this.SubCategoriesComboBox.Location = new System.Drawing.Point(341, 2);
			this.SubCategoriesComboBox.Name = "SubCategoriesComboBox";
			this.SubCategoriesComboBox.Size = new System.Drawing.Size(187, 21);
			this.SubCategoriesComboBox.TabIndex = 0;
			this.SubCategoriesComboBox.SelectedIndexChanged += new System.EventHandler(this.SubCategoriesComboBox_SelectedIndexChanged);
			// 
			// SearchTextBox
			// 
			this.SearchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.SearchTextBox.Location = new System.Drawing.Point(458, 605);
			this.SearchTextBox.Name = "SearchTextBox";
			this.SearchTextBox.Size = new System.Drawing.Size(131, 20);
			this.SearchTextBox.TabIndex = 19;
			this.SearchTextBox.TextChanged += new System.EventHandler(this.SearchTextBox_TextChanged);
			// 
			// SearchLabel
			// 
			this.SearchLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.SearchLabel.AutoSize = true;
			this.SearchLabel.Location = new System.Drawing.Point(405, 608);
			this.SearchLabel.Name = "SearchLabel";
			this.SearchLabel.Size = new System.Drawing.Size(47, 13);
			this.SearchLabel.TabIndex = 20;
			this.SearchLabel.Text = "Search :";
			// 
			// ClearSearchButton
			// 
			this.ClearSearchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ClearSearchButton.Location = new System.Drawing.Point(595, 602);
			this.ClearSearchButton.Name = "ClearSearchButton";
			this.ClearSearchButton.Size = new System.Drawing.Size(75, 25);
			this.ClearSearchButton.TabIndex = 21;
			this.ClearSearchButton.Text = "Clear";
			this.ClearSearchButton.UseVisualStyleBackColor = true;
			this.ClearSearchButton.Click += new System.EventHandler(this.ClearSearchButton_Click);
			// 
			// showSmallerUnits
			// 
			this.showSmallerUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.showSmallerUnits.AutoSize = true;
			this.showSmallerUnits.ForeColor = System.Drawing.Color.Black;
			this.showSmallerUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.showSmallerUnits.Location = new System.Drawing.Point(520, 638);
			this.showSmallerUnits.Name = "showSmallerUnits";
			this.showSmallerUnits.Size = new System.Drawing.Size(131, 17);
			this.showSmallerUnits.TabIndex = 22;
			this.showSmallerUnits.Text = "View smaller units only";
			this.showSmallerUnits.UseVisualStyleBackColor = true;
			this.showSmallerUnits.CheckedChanged += new System.EventHandler(this.showSmallerUnits_CheckedChanged);
			// 
			// ExtraProductSetup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(936, 669);
			this.Controls.Add(this.showSmallerUnits);
			this.Controls.Add(this.DeletedViewPanel);
			this.Controls.Add(this.ProductsListView);
			this.Controls.Add(this.ClearSearchButton);
			this.Controls.Add(this.SearchLabel);
			this.Controls.Add(this.SearchTextBox);
			this.Controls.Add(this.ViewDeletedCheckBox);
			this.Controls.Add(this.AddNewProductButton);
			this.Controls.Add(this.EditSubCategoryButton);
			this.Controls.Add(this.EditProductButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.EditCategoryButton);
			this.Controls.Add(this.AddSubCategroyButton);
			this.Controls.Add(this.AddCategoryButton);
			this.Controls.Add(this.FilterPanel);
			this.Controls.Add(this.DeletedListView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(942, 698);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(550, 565);
			this.Name = "ExtraProductSetup";
			this.ShowInTaskbar = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Product Setup";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExtraProductSetup_FormClosed);
			this.SizeChanged += new System.EventHandler(this.ExtraProductSetup_SizeChanged);
			this.DeletedViewPanel.ResumeLayout(false);
			this.DeletedViewPanel.PerformLayout();
			this.FilterPanel.ResumeLayout(false);
			this.FilterPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
