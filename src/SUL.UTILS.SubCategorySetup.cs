/*
 * Edits an existing product sub category or creates a new one in a fixed-size dialog. The
 * constructor either takes an existing record from SdlCache or gets a fresh one from the database
 * server. initialise then fills the name, description and type fields and binds the active flag
 * directly to the record. The Change button picks a new product type through SulAddToGrid, and
 * that change is made only to the record in memory. Save and Close validates the input, copies the
 * text into the record and saves it, then reloads the cached sub categories. When an existing
 * record's type has changed, it also rewrites the matching product rows and reloads the product
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using Enums = SdlBase.SemperWCF.Enums;

namespace WelroVex
{
    public class SubCategorySetup : FormTemplate
    {
        /// <summary>
        /// The record being edited. IsActive is data-bound to it, while Name and Description are
        /// copied in only on save.
        /// </summary>
        SubCategory mSubCategory;
        /// <summary>
        /// The product type the record had when the dialog opened, or -1 for a new record. Only a
        /// positive value lets the product rewrite in updateProductCategory run.
        /// </summary>
        int mOriginalProductTypeID;

        /// <summary>
        /// Callers read these after the dialog closes; they reflect the record as it stands after
        /// SaveSubCategory, which receives it by ref.
        /// </summary>
        public int SelectedID { get { return mSubCategory.SubCategoryID; } }
        public String SelectedText { get { return mSubCategory.Name; } }

        private System.ComponentModel.IContainer components = null;
        System.Windows.Forms.TextBox DescTextBox;
        System.Windows.Forms.TextBox NameTextBox;
        System.Windows.Forms.CheckBox IsActiveCheckBox;
        System.Windows.Forms.Label ClassLabel;
        System.Windows.Forms.Label NameLabel;
        System.Windows.Forms.Button ChangeButton;
        System.Windows.Forms.TextBox TypeTextBox;
        System.Windows.Forms.Label TypeLabel;
        System.Windows.Forms.Button SaveCloseButton;
        System.Windows.Forms.Button ButtonCancel;



        /// <summary>
        /// A positive pSubCategoryID opens an existing record and keeps pProductTypeID as its
        /// original type. Zero or less creates a new record under pProductTypeID and hides the
        /// active box, and inputOK relies on that hidden box to tell that the record is new.
        /// </summary>
        public SubCategorySetup(int pSubCategoryID, int pProductTypeID)
        {
            InitializeComponent();
            mOriginalProductTypeID = -1;

            if (pSubCategoryID > 0)
            {
                mSubCategory = SdlCache.GetSubCategory(pSubCategoryID);
                mOriginalProductTypeID = pProductTypeID;
            }
            else
            {
                mSubCategory = SdlDB.DBServer.LoadSubCategory();
                mSubCategory.ProductTypeID = pProductTypeID;
                IsActiveCheckBox.Visible = false;
            }

            // For IDs from 1 to 999 the active box is still shown but cannot be toggled.
            if (pSubCategoryID < 1000 && pSubCategoryID > 0) IsActiveCheckBox.Enabled = false;

            // This must run after mSubCategory is assigned, because initialise reads that record
            // and binds to it.
            initialise();
        }


        /// <summary>
        /// Limits each text box to its database column length and an allowed character set, then
        /// shows the record's current values.
        /// </summary>
        private void initialise()
        {
            SulValidateText.initialise(NameTextBox, SdlCache.UIColumnLength("SdlSubCategories", "Name"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);
            SulValidateText.initialise(DescTextBox, SdlCache.UIColumnLength("SdlSubCategories", "Description"), "a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);

            NameTextBox.Text = mSubCategory.Name;
            DescTextBox.Text = mSubCategory.Description;
            // The binding writes the checkbox state back into mSubCategory.IsActive, so the save
            // handler does not copy the flag.
            IsActiveCheckBox.DataBindings.Add("Checked", mSubCategory, "IsActive");

            //find Name
            SdhProductType pt = SdlCache.GetProductType(mSubCategory.ProductTypeID);
            // An unknown type ID leaves the field blank instead of throwing.
            TypeTextBox.Text = pt == null ? "" : pt.Name;
        }

        /// <summary>
        /// Opens the picker filtered by the kind of the current type. Accomodation maps to
        /// Accommodation, Conferencing maps to Conference, and Miscellaneous, any other kind or a
        /// missing type maps to Other.
        /// </summary>
        void ChangeButton_Click(object sender, EventArgs e)
        {
            SulAddToGrid.showType st = SulAddToGrid.showType.Other;
            SdhProductType pt = SdlCache.GetProductType(mSubCategory.ProductTypeID);
            if (pt != null)
            {
                if (pt.ProductTypeType == Enums.ProductTypeTypes.Accomodation)
                    st = SulAddToGrid.showType.Accommodation;
                else if (pt.ProductTypeType == Enums.ProductTypeTypes.Conferencing)
                    st = SulAddToGrid.showType.Conference;
                else if (pt.ProductTypeType == Enums.ProductTypeTypes.Miscellaneous)
                    st = SulAddToGrid.showType.Other;
            }
            else
            {
                st = SulAddToGrid.showType.Other;
            }

            SulAddToGrid f = new SulAddToGrid(false, st, -1);
            f.ShowDialog(this);

            // Only a positive SelectedID changes the type; any other result leaves the record as
            // it was.
            if (f.SelectedID > 0)
            {
                mSubCategory.ProductTypeID = f.SelectedID;

                if (mSubCategory.ProductTypeID > 0)
                { 
                    // If the chosen ID is not found in the cached list, the text box keeps showing
                    // the previous name.
                    foreach (SdhProductType p in SdlCache.ProductTypes)
                    {
                        if (p.ProductTypeID == mSubCategory.ProductTypeID)
                        {
                            TypeTextBox.Text = p.Name;
                            break;
                        }
                    }
                }
            }
        }



        void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Text is copied into the record only after validation passes. The form closes only when
        /// SaveSubCategory returns true; otherwise it stays open.
        /// </summary>
        void SaveCloseButton_Click(object sender, EventArgs e)
        {
            if (!inputOK()) return;

            mSubCategory.Name = NameTextBox.Text;
            mSubCategory.Description = DescTextBox.Text;

            if (SdlDB.DBServer.SaveSubCategory(ref mSubCategory))
            {
                // Reloads the whole list so that later duplicate-name checks in inputOK see the
                // saved record.
                SdlCache.SubCategories = SdlDB.DBServer.LoadAllSubCategories();

                // Only an existing record (original type above zero) whose type was changed starts
                // the product rewrite.
                if (mOriginalProductTypeID > 0 && mSubCategory.ProductTypeID != mOriginalProductTypeID)
                    updateProductCategory();

                this.Close();
            }

            SdlDB.DBServer.AddActivity("User added/edited a product sub category named " + mSubCategory.Name, Enums.ActivityCategory.Admin, -1, SdlCache.ActiveUserID);
        }

        /// <summary>
        /// Moves the products of this sub category from the old type to the new one in each of five
        /// columns. For example, with old type 3, new type 7 and sub category 12, the first
        /// statement is UPDATE SdlProducts SET ProductTypeID=7 WHERE ProductTypeID=3 AND
        /// SubCategoryID=12. The same statement then runs for CategoryID2 through CategoryID5, and
        /// only cells that hold 3 change.
        /// </summary>
        private void updateProductCategory()
        {
            if (mOriginalProductTypeID > 0 && mSubCategory.ProductTypeID != mOriginalProductTypeID)
            {
                List<String> colNames = new List<String>() { "ProductTypeID", "CategoryID2", "CategoryID3", "CategoryID4", "CategoryID5" };
                string s = string.Empty;
                foreach (String colName in colNames)
                {
                    s = "UPDATE SdlProducts " +
                        " SET " + colName + "=" + mSubCategory.ProductTypeID.ToString() + " WHERE " + colName + "=" + mOriginalProductTypeID.ToString() +
                        " AND SubCategoryID=" + mSubCategory.SubCategoryID.ToString();
                    SdlDB.DBServer.SetDataSet1(s);
                }
                // After the rows change, the server product cache is reset and the local list is
                // reloaded, so inputOK and other screens see the new types.
                SdlDB.DBServer.ResetProductCache();
                SdlCache.Products = null;
                SdlCache.Products = SdlDB.DBServer.LoadAllProducts();

                String toLog = "User '" + SdlCache.GetUserDisplayName(SdlCache.ActiveUserID) + "' changed the sub category named '" + mSubCategory.Name + "', from main category '" + SdlCache.GetProductTypeNameFromProductTypeID(mOriginalProductTypeID) + "' to main category '" + SdlCache.GetProductTypeNameFromProductTypeID(mSubCategory.ProductTypeID) + "'";
                SdlDB.DBServer.AddActivity(toLog, Enums.ActivityCategory.Admin, -1, SdlCache.ActiveUserID);
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, which shows a message. Every failure
        /// except the assigned-products one also focuses and selects the offending text box.
        /// </summary>
        bool inputOK()
        {
            if (NameTextBox.Text == "")
            {
                MessageBox.Show("Please enter a name for the Sub Category first! ", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                NameTextBox.Focus();
                NameTextBox.SelectAll();
                return false;
            }
            else if (DescTextBox.Text == "")
            {
                MessageBox.Show("Please enter a description for the Sub Category first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DescTextBox.Focus();
                DescTextBox.SelectAll();
                return false;
            }

            // This case-insensitive duplicate check applies only to new records, because the
            // active box is hidden only for them.
            foreach (SubCategory s in SdlCache.SubCategories)
            {
                if (s.Name.ToLower() == NameTextBox.Text.ToLower() && !IsActiveCheckBox.Visible)
                {
                    MessageBox.Show("Sub Category already exists !\nPlease enter another name !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    NameTextBox.Focus();
                    NameTextBox.SelectAll();
                    return false;
                }
            }

            // Deactivating an existing sub category is refused while any active cached product
            // still belongs to it.
            if (!IsActiveCheckBox.Checked && IsActiveCheckBox.Visible)
            {
                foreach (SdhProduct p in SdlCache.Products)
                {
                    if (p.SubCategoryID == mSubCategory.SubCategoryID && p.IsActive)
                    {
                        MessageBox.Show("This Sub Category has products assigned to it,\nremove these products from the Sub Category first !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
            }

            // Product names are compared case-sensitively with the trimmed name, while the sub
            // category check above ignores case and does not trim.
            foreach (SdhProduct s in SdlCache.Products)
            {
                if (s.Name == NameTextBox.Text.Trim())
                {
                    MessageBox.Show(this, "Name is already in use for a Product !\nPlease change the name !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    NameTextBox.Focus();
                    NameTextBox.SelectAll();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// While SubCategoryID is zero or below, the description copies the name on each keystroke.
        /// After that the two fields are edited independently.
        /// </summary>
        void NameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (mSubCategory.SubCategoryID <= 0) DescTextBox.Text = NameTextBox.Text;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the TextChanged and Click handlers to the methods above.
        /// </summary>
        void InitializeComponent()
        {
            this.DescTextBox = new System.Windows.Forms.TextBox();
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.IsActiveCheckBox = new System.Windows.Forms.CheckBox();
            this.ClassLabel = new System.Windows.Forms.Label();
            this.NameLabel = new System.Windows.Forms.Label();
            this.ChangeButton = new System.Windows.Forms.Button();
            this.TypeTextBox = new System.Windows.Forms.TextBox();
            this.TypeLabel = new System.Windows.Forms.Label();
            this.SaveCloseButton = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // DescTextBox
            // 
            this.DescTextBox.Location = new System.Drawing.Point(85, 61);
            this.DescTextBox.Name = "DescTextBox";
            this.DescTextBox.Size = new System.Drawing.Size(250, 20);
            this.DescTextBox.TabIndex = 1;
            // 
            // NameTextBox
            // 
            this.NameTextBox.Location = new System.Drawing.Point(85, 36);
            this.NameTextBox.MaxLength = 15;
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(165, 20);
            this.NameTextBox.TabIndex = 0;
            this.NameTextBox.TextChanged += new System.EventHandler(this.NameTextBox_TextChanged);
            // 
            // IsActiveCheckBox
            // 
            this.IsActiveCheckBox.Checked = true;
            this.IsActiveCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IsActiveCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.IsActiveCheckBox.ForeColor = System.Drawing.Color.Red;
            this.IsActiveCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.IsActiveCheckBox.Location = new System.Drawing.Point(256, 36);
            this.IsActiveCheckBox.Name = "IsActiveCheckBox";
            this.IsActiveCheckBox.Size = new System.Drawing.Size(81, 20);
            this.IsActiveCheckBox.TabIndex = 4;
            this.IsActiveCheckBox.Text = "Is Active";
            // 
            // ClassLabel
            // 
            this.ClassLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ClassLabel.Location = new System.Drawing.Point(12, 61);
            this.ClassLabel.Name = "ClassLabel";
            this.ClassLabel.Size = new System.Drawing.Size(72, 20);
            this.ClassLabel.TabIndex = 96;
            this.ClassLabel.Text = "Description :";
            this.ClassLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // NameLabel
            // 
            this.NameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.NameLabel.Location = new System.Drawing.Point(12, 36);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(72, 20);
            this.NameLabel.TabIndex = 95;
            this.NameLabel.Text = "Name :";
            this.NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ChangeButton
            // 
            this.ChangeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ChangeButton.Location = new System.Drawing.Point(255, 9);
            this.ChangeButton.Name = "ChangeButton";
            this.ChangeButton.Size = new System.Drawing.Size(80, 25);
            this.ChangeButton.TabIndex = 3;
            this.ChangeButton.Text = "Change";
            this.ChangeButton.Click += new System.EventHandler(this.ChangeButton_Click);
            // 
            // TypeTextBox
            // 
            this.TypeTextBox.Location = new System.Drawing.Point(85, 10);
            this.TypeTextBox.MaxLength = 15;
            this.TypeTextBox.Name = "TypeTextBox";
            this.TypeTextBox.ReadOnly = true;
            this.TypeTextBox.Size = new System.Drawing.Size(164, 20);
            this.TypeTextBox.TabIndex = 99;
            this.TypeTextBox.TabStop = false;
            // 
            // TypeLabel
            // 
            this.TypeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.TypeLabel.Location = new System.Drawing.Point(12, 9);
            this.TypeLabel.Name = "TypeLabel";
            this.TypeLabel.Size = new System.Drawing.Size(72, 20);
            this.TypeLabel.TabIndex = 98;
            this.TypeLabel.Text = "Type :";
            this.TypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SaveCloseButton
            // 
            this.SaveCloseButton.Location = new System.Drawing.Point(159, 94);
            this.SaveCloseButton.Name = "SaveCloseButton";
            this.SaveCloseButton.Size = new System.Drawing.Size(85, 25);
            this.SaveCloseButton.TabIndex = 5;
            this.SaveCloseButton.Text = "Save && Close";
            this.SaveCloseButton.UseVisualStyleBackColor = true;
            this.SaveCloseButton.Click += new System.EventHandler(this.SaveCloseButton_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(250, 94);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(85, 25);
            this.ButtonCancel.TabIndex = 6;
            this.ButtonCancel.Text = "Close";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // SubCategorySetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(342, 131);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.SaveCloseButton);
            this.Controls.Add(this.ChangeButton);
            this.Controls.Add(this.TypeTextBox);
            this.Controls.Add(this.DescTextBox);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.IsActiveCheckBox);
            this.Controls.Add(this.ClassLabel);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.TypeLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(348, 159);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(348, 159);
            this.Name = "SubCategorySetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sub Category Properties";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
