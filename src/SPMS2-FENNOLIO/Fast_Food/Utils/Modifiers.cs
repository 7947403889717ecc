/*
 * A WinForms dialog for choosing modifiers (selling options) with checkboxes. The constructor
 * fills a list view from the cached selling options and pre-checks those whose CommentID is in the
 * list it was given. OK gathers the checked IDs into the public SellingOptions list and closes
 * only if that succeeds. Close puts the list given to the constructor back into SellingOptions.
 * Callers read SellingOptions once the form has closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
    public class FennolioModifiers : FormTemplate
    {
        /// <summary>
        /// Result read after the form closes; stays null if the form is closed without either
        /// button.
        /// </summary>
        public List<int> SellingOptions;
        /// <summary>
        /// The incoming selection; when it is null, no row is pre-checked.
        /// </summary>
        private List<int> mSellingOptions;
        private ListView SellingOptionsListView;
        private GroupBox groupBox1;
        private System.ComponentModel.IContainer components = null;
        private Button CancelButton;
        private Button OKButton;
        private ColumnHeader Modifier;
        private ColumnHeader Group;
        private ColumnHeader Price;
        private ColumnHeader Quantity;
        private ColumnHeader ProductCode;
        private ColumnHeader ProductDescription;

        public FennolioModifiers(List<int> pSellingOptions)
        {
            InitializeComponent();
            
            mSellingOptions = pSellingOptions;
            
            loadSellingOptions();
        }

        private void loadSellingOptions()
        {
            try
            {
                // Rows are sorted by GroupID, then alphabetically by Comment within each group.
                var sellingOptions = SdlCache.SellingOptions.OrderBy(SO => SO.GroupID).ThenBy(SO2 => SO2.Comment).ToList();
                var SellingOptionsItems = new List<ListViewItem>();

                foreach (SellingOptions sellingOption in sellingOptions)
                {
                    if (!sellingOption.IsActive)
                        continue;

                    // The Tag holds the CommentID, which packSellingOptions casts back to int.
                    var sellingList = 
                        new ListViewItem(sellingOption.Comment) { Tag = sellingOption.CommentID };
                    // A negative GroupID shows as a blank Group cell.
                    sellingList.SubItems.Add(sellingOption.GroupID >= 0 ? sellingOption.GroupID.ToString() : "");
                    sellingList.SubItems.Add(sellingOption.Price.ToString("0.00"));
                    sellingList.SubItems.Add(sellingOption.Quantity.ToString());

                    // Product code and description are added only when the product ID is positive
                    // and the product is found; otherwise those two columns stay empty.
                    if (sellingOption.ProductID > 0)
                    {
                        SdhProduct Product = SdlCache.GetProduct(sellingOption.ProductID);
                        
                        if (Product != null)
                        {
                            sellingList.SubItems.Add(Product.Name);
                            sellingList.SubItems.Add(Product.Description);
                        }
                    }
                    
                    if (mSellingOptions != null && mSellingOptions.Contains(sellingOption.CommentID)) sellingList.Checked = true;

                    SellingOptionsItems.Add(sellingList);
                }

                // All rows are built first and swapped in between BeginUpdate and EndUpdate, so
                // the list redraws once.
                SellingOptionsListView.BeginUpdate();
                SellingOptionsListView.Items.Clear();
                SellingOptionsListView.Items.AddRange(SellingOptionsItems.ToArray());
                SellingOptionsListView.EndUpdate();
            }
            catch (Exception Exep)
            {
                // A failure is logged and the list keeps its earlier contents, so the dialog still
                // opens.
                SdlDB.WriteLog(Exep, SdlDB.LogType.ERROR);
                return;
            }
        }

        private bool packSellingOptions()
        {
            // The list is created before the try block, so after a failure it holds only the IDs
            // gathered so far.
            SellingOptions = new List<int>();

            try
            {
                var tempSellingOptions = new ListViewItem[SellingOptionsListView.CheckedItems.Count];
                SellingOptionsListView.CheckedItems.CopyTo(tempSellingOptions, 0);

                for (int pr = 0; pr < tempSellingOptions.Length; pr++)
                    SellingOptions.Add((int)SellingOptionsListView.CheckedItems[pr].Tag);

                mSellingOptions = SellingOptions;
            }

            catch (Exception Exep)
            {
                SdlDB.WriteLog(Exep, SdlDB.LogType.ERROR);
                return false;
            }
            return true;
        }

        private void SaveCloseButton_Click(object sender, EventArgs e)
        {
            // The dialog stays open when packing fails.
            if (packSellingOptions())
                Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // mSellingOptions is overwritten only after a successful pack, so this returns the
            // constructor's selection.
            SellingOptions = mSellingOptions;
            Close();
        }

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
            SellingOptionsListView = new System.Windows.Forms.ListView();
            Modifier = new System.Windows.Forms.ColumnHeader();
            Group = new System.Windows.Forms.ColumnHeader();
            Price = new System.Windows.Forms.ColumnHeader();
            Quantity = new System.Windows.Forms.ColumnHeader();
            ProductCode = new System.Windows.Forms.ColumnHeader();
            ProductDescription = new System.Windows.Forms.ColumnHeader();
            groupBox1 = new System.Windows.Forms.GroupBox();
            CancelButton = new System.Windows.Forms.Button();
            OKButton = new System.Windows.Forms.Button();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // SellingOptionsListView
            // 
            SellingOptionsListView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            SellingOptionsListView.CheckBoxes = true;
            SellingOptionsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { Modifier, Group, Price, Quantity, ProductCode, ProductDescription });
            SellingOptionsListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            SellingOptionsListView.FullRowSelect = true;
            SellingOptionsListView.HideSelection = false;
            SellingOptionsListView.Location = new System.Drawing.Point(6, 16);
            SellingOptionsListView.MaximumSize = new System.Drawing.Size(822, 483);
            SellingOptionsListView.MinimumSize = new System.Drawing.Size(822, 483);
            SellingOptionsListView.Name = "SellingOptionsListView";
            SellingOptionsListView.Size = new System.Drawing.Size(822, 483);
            SellingOptionsListView.TabIndex = 13;
            SellingOptionsListView.UseCompatibleStateImageBehavior = false;
            SellingOptionsListView.View = System.Windows.Forms.View.Details;
            // 
            // Modifier
            // 
            Modifier.Text = "Modifier";
            Modifier.Width = 210;
            // 
            // Group
            // 
            Group.Text = "Group";
            Group.Width = 52;
            // 
            // Price
            // 
            Price.Text = "Price";
            Price.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Quantity
            // 
            Quantity.Text = "Qty";
            // 
            // ProductCode
            // 
            ProductCode.Text = "Product Code";
            ProductCode.Width = 210;
            // 
            // ProductDescription
            // 
            ProductDescription.Text = "Product Description";
            ProductDescription.Width = 210;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(SellingOptionsListView);
            groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            groupBox1.Location = new System.Drawing.Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(834, 505);
            groupBox1.TabIndex = 15;
            groupBox1.TabStop = false;
            groupBox1.Text = "Modifiers";
            // 
            // CancelButton
            // 
            CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            CancelButton.Location = new System.Drawing.Point(761, 523);
            CancelButton.Name = "CancelButton";
            CancelButton.Size = new System.Drawing.Size(85, 25);
            CancelButton.TabIndex = 111;
            CancelButton.Text = "Close";
            CancelButton.UseVisualStyleBackColor = true;
            CancelButton.Click += new System.EventHandler(CancelButton_Click);
            // 
            // OKButton
            // 
            OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            OKButton.Location = new System.Drawing.Point(671, 523);
            OKButton.Name = "OKButton";
            OKButton.Size = new System.Drawing.Size(85, 25);
            OKButton.TabIndex = 110;
            OKButton.Text = "OK";
            OKButton.UseVisualStyleBackColor = true;
            OKButton.Click += new System.EventHandler(SaveCloseButton_Click);
            // 
            // FennolioModifiers
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(858, 560);
            Controls.Add(CancelButton);
            Controls.Add(OKButton);
            Controls.Add(groupBox1);
            MaximumSize = new System.Drawing.Size(866, 591);
            MinimumSize = new System.Drawing.Size(866, 591);
            Name = "FennolioModifiers";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Modifiers";
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
