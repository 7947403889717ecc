/*
 * A Windows Forms dialog edits one selling option, which its messages call a modifier. It either
 * fills the controls from a cached record matching the given ID or starts a new, active record.
 * The user sets name, total price, quantity, group and an optional product. Saving checks the
 * input with inputOK, writes the record through SdlDB.DBServer, reloads the SellingOptions cache,
 * logs an activity and closes. Price and quantity edits share one handler that shows the unit
 * price.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using SdlBase;
using System.Collections.Generic;

#endregion

namespace WelroVex
{

    public partial class SellingOptionsSetup : FormTemplate
    {
        #region Members

        /// <summary>
        /// ID of the record being edited. Values above zero load an existing record and anything
        /// else gets new-record defaults. It is written back as CommentID on save, and inputOK's
        /// duplicate-name check runs only while it is negative.
        /// </summary>
        private readonly int mSellingOptionID;

        #endregion

        #region CTor

        /// <summary>
        /// SellingOptions Setup
        /// </summary>
        ///
        /// <param name="pID"></param>
        /// <param name="pSellingOptionID"></param>
        public SellingOptionsSetup(int pID, int pSellingOptionID)
        {
            // Must run first, because initialise attaches validators to, and fills, the controls
            // created here.
            InitializeComponent();
            mSellingOptionID = pSellingOptionID;
            // initialise reads mSellingOptionID, so the field has to be assigned before this call.
            initialise();
        }// End - SellingOptions_Setup

        #region initialise
        
        /// <summary>
        /// Initialise
        /// </summary>
        private void initialise()
        {
            #region Validate Name e.g. A-Z,a-z,0-9,'s,-,.,(,),/,ß,ü,#, ,&,+
            
            // Each box gets a maximum length taken from the matching SdlPOSComments column, plus a
            // list of allowed characters and a flag.
            SulValidateText.initialise(NameTextBox, SdlCache.UIColumnLength("SdlPOSComments", "POSComment"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);

            #endregion

            #region Validate Price e.g. 0-9

            SulValidateText.initialise(PriceTextBox, SdlCache.UIColumnLength("SdlPOSComments", "Price"), "0-9,.", true);

            #endregion

            #region Validate Quantity e.g. 0-9

            SulValidateText.initialise(QtyTextBox, SdlCache.UIColumnLength("SdlPOSComments", "Quantity"), "0-9", true);

            #endregion

            #region Validate Group e.g. 0-9

            SulValidateText.initialise(GroupTextBox, SdlCache.UIColumnLength("SdlPOSComments", "GroupID"), "0-9", true);

            #endregion                       

            #region SellingOption exists in cache - load allocated data

            // Only a positive ID is looked up; a new record skips the cache entirely.
            if( mSellingOptionID > 0 )
            {
                // The loop has no break, so if several cached entries share the ID, the last one's
                // values end up in the controls.
                foreach( SdlBase.SemperWCF.SellingOptions bSellingOptions in SdlCache.SellingOptions )
                {
                    if( bSellingOptions.CommentID == mSellingOptionID )
                    {
                        NameTextBox.Text        = bSellingOptions.Comment;
                        // Two decimals always, e.g. 2.5 shows as "2.50".
                        PriceTextBox.Text       = bSellingOptions.Price.ToString("0.00");
                        IsActiveCheckBox.Checked= bSellingOptions.IsActive;
                        QtyTextBox.Text         = bSellingOptions.Quantity.ToString();
                        // A negative group shows as an empty box. Saving turns an empty box back
                        // into -1, so "no group" survives a round trip.
                        GroupTextBox.Text       = bSellingOptions.GroupID < 0 ? "" : bSellingOptions.GroupID.ToString();
                        loadProducts(bSellingOptions.ProductID);
                    }
                }
            }
                #endregion

                #region set defaults

            else
            {
                // New records start active, and the box is locked so they cannot be saved
                // inactive.
                IsActiveCheckBox.Checked = true;
                IsActiveCheckBox.Enabled = false;
                // -1 matches no product, so "< None >" stays selected.
                loadProducts(-1);
            }

                #endregion

        }// End - initialise method

        #endregion

        #region loadProducts

        /// <summary>
        /// load all products a modifier belongs to
        /// </summary>
        /// 
        /// <param name="prodID"></param>
        private void loadProducts(int prodID)
        {
            List<SdlCache.ComboStruct> SortedProductList = new List<SdlCache.ComboStruct>();
            SdlCache.ComboStruct CurrentProduct = new SdlCache.ComboStruct();

            // Suspends redrawing while the list is cleared and refilled; EndUpdate below resumes
            // it.
            comboBoxProducts.BeginUpdate();
            comboBoxProducts.Items.Clear();

            // "< None >" with mID -1 always comes first and is preselected, so the combo always
            // has a selection to read on save.
            SdlCache.ComboStruct noProduct = new SdlCache.ComboStruct();
            noProduct.mDesc = "< None >";
            noProduct.mID = -1;
            comboBoxProducts.Items.Add(noProduct);
            comboBoxProducts.SelectedItem = noProduct;

            // Lists only products that are active, have an ID of 1000 or more, and for which
            // IsNonAccommodation returns true.
            foreach (SdlBase.SemperWCF.SdhProduct product in SdlCache.Products)
            {
                if (product.IsActive == false)
                {
                    continue;
                }
                
                if (product.ProductID < 1000)
                {
                    continue;
                }

                if (SdlCache.IsNonAccommodation(product.ProductID) == false)
                {
                    continue;
                }

                SdlCache.ComboStruct prod = new SdlCache.ComboStruct();
                prod.mDesc = product.Description;
                prod.mID = product.ProductID;
                SortedProductList.Add(prod);

                // Keeps the same instance that goes into the list, so the later SelectedItem
                // assignment finds it.
                if (product.ProductID == prodID) CurrentProduct = prod;                
            }

            // Sorted by description only after filtering; "< None >" is added beforehand and stays
            // on top.
            SortedProductList.Sort((x, y) => x.mDesc.CompareTo(y.mDesc));
            foreach (SdlCache.ComboStruct item in SortedProductList)
            {
                comboBoxProducts.Items.Add(item);
            }
            comboBoxProducts.EndUpdate();
            // The selection changes only when a product matched. Matched IDs are at least 1000, so
            // a match always passes the positive test.
            if (CurrentProduct.mID > 0) comboBoxProducts.SelectedItem = CurrentProduct;
        }
        #endregion loadProducts
        #endregion

        #region Event Control

        #region app close and save

        #region CloseButton_Click

        /// <summary>
        /// Close Button
        /// </summary>
        ///
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click( object sender, EventArgs e )
        {
            this.Close();
        }

        #endregion

        #region SaveCloseButton_Click

        /// <summary>
        /// Save & Close Button
        /// </summary>
        ///
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveCloseButton_Click( object sender, EventArgs e )
        {
            // On failed input the dialog stays open; inputOK has already shown the message and
            // focused the field.
            if (!inputOK())
                return;

            SdlBase.SemperWCF.SellingOptions sellingOption = new SdlBase.SemperWCF.SellingOptions();
            sellingOption.CommentID = mSellingOptionID;
            sellingOption.Comment   = NameTextBox.Text.Trim();
            // An empty price is stored as 0, which inputOK allows.
            sellingOption.Price     = PriceTextBox.Text.Length > 0 ? Convert.ToDecimal(PriceTextBox.Text) : 0;
            // inputOK has already required a quantity that is present and above zero.
            sellingOption.Quantity  = Convert.ToInt32(QtyTextBox.Text);
            // An empty group is stored as -1, the same marker that initialise displays as empty.
            sellingOption.GroupID   = GroupTextBox.Text.Length > 0 ? Convert.ToInt32(GroupTextBox.Text) : -1;
            // The combo is a drop-down list of ComboStruct items, so the cast holds; "< None >"
            // saves -1.
            sellingOption.ProductID = ((SdlCache.ComboStruct)comboBoxProducts.SelectedItem).mID;
            sellingOption.IsActive  = IsActiveCheckBox.Checked;

            // Passed by ref, and CommentID is read again after the call for the activity log. If
            // the save returns false, nothing is reloaded and the form stays open.
            if (!SdlDB.DBServer.SaveSellingOption(ref sellingOption))
                return;

            // The whole list is reloaded so that later lookups and duplicate checks see the saved
            // record.
            SdlCache.SellingOptions = SdlDB.DBServer.LoadAllSellingOptions();
            SdlDB.DBServer.AddActivity("User added/changed the modifier " + sellingOption.Comment, SdlBase.SemperWCF.Enums.ActivityCategory.Setup, sellingOption.CommentID, SdlCache.ActiveUserID);
            this.Close();
        }

        #endregion

        #endregion

        #region input is OK

        /// <summary>
        /// Input is OK
        /// </summary>
        ///
        /// <returns></returns>
        private bool inputOK()
        {
            #region Check name exists

            if (NameTextBox.Text.Length <= 0)
            {
                MessageBox.Show("Please enter a name for the modifier !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                NameTextBox.Focus();
                return false;
            }

            #endregion

            #region Check quantity exists

            // Catches an empty box or a bare "0". Values such as "00" pass here and are caught by
            // the range check below.
            if( QtyTextBox.Text == "0" || QtyTextBox.Text == "" )
            {
                MessageBox.Show("Please enter a quantity for the modifier !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                QtyTextBox.Focus();
                return false;
            }

            #endregion

            #region Check quantity is in range

            // E.g. "00" converts to 0 and is rejected here.
            if( Convert.ToInt32(QtyTextBox.Text) <= 0 )
            {
                MessageBox.Show("Please enter a quantity for the modifier !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                QtyTextBox.Focus();
                return false;
            }

            #endregion

            #region Check price is a number

            decimal price;
            // An empty price is allowed and later saved as 0; any other text must parse as a
            // decimal.
            if( PriceTextBox.Text.Length > 0 && !decimal.TryParse(PriceTextBox.Text, out price) )
            {
                MessageBox.Show("Please enter a valid price for the modifier !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                PriceTextBox.Focus();
                return false;
            }

            #endregion

            #region Check modifier doesn't exist

            // Compares names case-insensitively through ToUpper, e.g. "Extra Cheese" matches
            // "EXTRA CHEESE". The check applies only while mSellingOptionID is negative, so edits
            // of existing records are not compared.
            foreach (SdlBase.SemperWCF.SellingOptions origInfo in SdlCache.SellingOptions)
            {
                if (origInfo.Comment.ToUpper() == NameTextBox.Text.ToUpper() && mSellingOptionID < 0)
                {
                    MessageBox.Show("The modifier already exist.\nPlease choose another name !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            #endregion

            return true;
        }

        #endregion

        #region display unit price

        /// <summary>
        /// Wired to TextChanged on both the price and quantity boxes, so either edit refreshes the
        /// unit price.
        /// </summary>
        private void PriceTextBox_TextChanged( object sender, EventArgs e )
        {
            try
            {
                // Total price divided by quantity, to two decimals, e.g. 10 and 4 give "2.50". An
                // empty or non-numeric box, or a quantity of 0, throws, and the catch below clears
                // the field.
                UnitPriceTextBox.Text = (Convert.ToDecimal(PriceTextBox.Text) / Convert.ToDecimal(QtyTextBox.Text)).ToString("0.00") == "NaN" ? "" : (Convert.ToDecimal(PriceTextBox.Text) / Convert.ToDecimal(QtyTextBox.Text)).ToString("0.00");
            }
            catch
            {
                UnitPriceTextBox.Text = "";
            }
        }

        #endregion
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components holds designer-created non-control components. It is null when the
            // designer added none, hence the check.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.NameLabel = new System.Windows.Forms.Label();
            this.PriceLabel = new System.Windows.Forms.Label();
            this.PriceTextBox = new System.Windows.Forms.TextBox();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SaveCloseButton = new System.Windows.Forms.Button();
            this.IsActiveCheckBox = new System.Windows.Forms.CheckBox();
            this.QtyLabel = new System.Windows.Forms.Label();
            this.QtyTextBox = new System.Windows.Forms.TextBox();
            this.UnitPriceLabel = new System.Windows.Forms.Label();
            this.UnitPriceTextBox = new System.Windows.Forms.TextBox();
            this.GroupLabel = new System.Windows.Forms.Label();
            this.GroupTextBox = new System.Windows.Forms.TextBox();
            this.comboBoxProducts = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // NameTextBox
            // 
            this.NameTextBox.Location = new System.Drawing.Point(79, 11);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(100, 20);
            this.NameTextBox.TabIndex = 1;
            // 
            // NameLabel
            // 
            this.NameLabel.Location = new System.Drawing.Point(19, 9);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(54, 23);
            this.NameLabel.TabIndex = 3;
            this.NameLabel.Text = "Name :";
            this.NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PriceLabel
            // 
            this.PriceLabel.Location = new System.Drawing.Point(4, 35);
            this.PriceLabel.Name = "PriceLabel";
            this.PriceLabel.Size = new System.Drawing.Size(70, 23);
            this.PriceLabel.TabIndex = 5;
            this.PriceLabel.Text = "Total Price :";
            this.PriceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PriceTextBox
            // 
            this.PriceTextBox.Location = new System.Drawing.Point(79, 37);
            this.PriceTextBox.Name = "PriceTextBox";
            this.PriceTextBox.Size = new System.Drawing.Size(100, 20);
            this.PriceTextBox.TabIndex = 3;
            this.PriceTextBox.TextChanged += new System.EventHandler(this.PriceTextBox_TextChanged);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Location = new System.Drawing.Point(265, 119);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(88, 25);
            this.CloseButton.TabIndex = 6;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SaveCloseButton
            // 
            this.SaveCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveCloseButton.Location = new System.Drawing.Point(171, 119);
            this.SaveCloseButton.Name = "SaveCloseButton";
            this.SaveCloseButton.Size = new System.Drawing.Size(88, 25);
            this.SaveCloseButton.TabIndex = 5;
            this.SaveCloseButton.Text = "Save && Close";
            this.SaveCloseButton.UseVisualStyleBackColor = true;
            this.SaveCloseButton.Click += new System.EventHandler(this.SaveCloseButton_Click);
            // 
            // IsActiveCheckBox
            // 
            this.IsActiveCheckBox.AutoSize = true;
            this.IsActiveCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IsActiveCheckBox.ForeColor = System.Drawing.Color.Red;
            this.IsActiveCheckBox.Location = new System.Drawing.Point(277, 11);
            this.IsActiveCheckBox.Name = "IsActiveCheckBox";
            this.IsActiveCheckBox.Size = new System.Drawing.Size(76, 17);
            this.IsActiveCheckBox.TabIndex = 2;
            this.IsActiveCheckBox.Text = "Is Active";
            this.IsActiveCheckBox.UseVisualStyleBackColor = true;
            // 
            // QtyLabel
            // 
            this.QtyLabel.Location = new System.Drawing.Point(185, 36);
            this.QtyLabel.Name = "QtyLabel";
            this.QtyLabel.Size = new System.Drawing.Size(62, 23);
            this.QtyLabel.TabIndex = 10;
            this.QtyLabel.Text = "Quantity :";
            this.QtyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // QtyTextBox
            // 
            this.QtyTextBox.Location = new System.Drawing.Point(253, 37);
            this.QtyTextBox.Name = "QtyTextBox";
            this.QtyTextBox.Size = new System.Drawing.Size(100, 20);
            this.QtyTextBox.TabIndex = 4;
            this.QtyTextBox.TextChanged += new System.EventHandler(this.PriceTextBox_TextChanged);
            // 
            // UnitPriceLabel
            // 
            this.UnitPriceLabel.Location = new System.Drawing.Point(4, 61);
            this.UnitPriceLabel.Name = "UnitPriceLabel";
            this.UnitPriceLabel.Size = new System.Drawing.Size(70, 23);
            this.UnitPriceLabel.TabIndex = 12;
            this.UnitPriceLabel.Text = "Unit Price :";
            this.UnitPriceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UnitPriceTextBox
            // 
            this.UnitPriceTextBox.Location = new System.Drawing.Point(80, 63);
            this.UnitPriceTextBox.Name = "UnitPriceTextBox";
            this.UnitPriceTextBox.ReadOnly = true;
            this.UnitPriceTextBox.Size = new System.Drawing.Size(100, 20);
            this.UnitPriceTextBox.TabIndex = 11;
            // 
            // GroupLabel
            // 
            this.GroupLabel.Location = new System.Drawing.Point(185, 61);
            this.GroupLabel.Name = "GroupLabel";
            this.GroupLabel.Size = new System.Drawing.Size(62, 23);
            this.GroupLabel.TabIndex = 14;
            this.GroupLabel.Text = "Group :";
            this.GroupLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GroupTextBox
            // 
            this.GroupTextBox.Location = new System.Drawing.Point(253, 63);
            this.GroupTextBox.Name = "GroupTextBox";
            this.GroupTextBox.Size = new System.Drawing.Size(100, 20);
            this.GroupTextBox.TabIndex = 13;
            // 
            // comboBoxProducts
            // 
            this.comboBoxProducts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProducts.FormattingEnabled = true;
            this.comboBoxProducts.Location = new System.Drawing.Point(80, 90);
            this.comboBoxProducts.Name = "comboBoxProducts";
            this.comboBoxProducts.Size = new System.Drawing.Size(273, 21);
            this.comboBoxProducts.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 23);
            this.label1.TabIndex = 16;
            this.label1.Text = "Product :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SellingOptionsSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 153);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxProducts);
            this.Controls.Add(this.GroupLabel);
            this.Controls.Add(this.GroupTextBox);
            this.Controls.Add(this.UnitPriceLabel);
            this.Controls.Add(this.UnitPriceTextBox);
            this.Controls.Add(this.QtyLabel);
            this.Controls.Add(this.QtyTextBox);
            this.Controls.Add(this.IsActiveCheckBox);
            this.Controls.Add(this.SaveCloseButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.PriceLabel);
            this.Controls.Add(this.PriceTextBox);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.NameTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(368, 181);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(368, 181);
            this.Name = "SellingOptionsSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Modifier Properties";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.TextBox NameTextBox;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.Label PriceLabel;
        private System.Windows.Forms.TextBox PriceTextBox;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button SaveCloseButton;
        private System.Windows.Forms.CheckBox IsActiveCheckBox;
        private System.Windows.Forms.Label QtyLabel;
        private System.Windows.Forms.TextBox QtyTextBox;
        private System.Windows.Forms.Label UnitPriceLabel;
        private System.Windows.Forms.TextBox UnitPriceTextBox;
        private System.Windows.Forms.Label GroupLabel;
        private System.Windows.Forms.TextBox GroupTextBox;
        /// <summary>
        /// DropDownList style limits the user to the entries loadProducts adds.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxProducts;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
