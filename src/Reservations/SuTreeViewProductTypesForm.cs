/*
 * Shows a modal list of active product types from SdlCache.ProductTypes, optionally limited to
 * accommodation types, and lets the caller read back the one the user picks. The constructor fills
 * the list once, and the All venues check box refills it each time it changes. OK or a
 * double-click stores the focused row and closes the form. The caller then checks CanAddToTreeView
 * and calls selectedItem() or getSelectedProduct(), both of which read the row stored by OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SDKSampleCSharp;
using System.Data.SqlClient;
using SdlBase;
using SdlBase.SemperWCF;
using Enums = SdlBase.SemperWCF.Enums;
using System.Collections.Generic;

namespace WelroVex
{
    public class SolberexTreeViewProductTypesForm : FormTemplate
    {
        bool mCanAddToTreeView;
        /// <summary>
        /// This placeholder row has no Tag until OK replaces it, so selectedItem() returns null if
        /// the form was closed any other way.
        /// </summary>
        ListViewItem mSelectedItem = null;

        public bool CanAddToTreeView
        {
            get { return mCanAddToTreeView; }
            set { mCanAddToTreeView = value; }
        }
        int mNewProductTypeImageIndex;
        CheckBox AllVenuesCheckBox;
        ColumnHeader ProdName;
        ColumnHeader ProdDescription;
        ListView ProductTypeListView;
        WelroVex.SulOkCancel SulOkCancel;
        private bool mOnlyAccommodation = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        public SolberexTreeViewProductTypesForm(bool onlyAccommodation)
		{
            // This is set before loadCategories runs, because the filter there reads it.
            mOnlyAccommodation = onlyAccommodation;
			InitializeComponent();
			SulOkCancel.mOKFunc += new WelroVex.SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
			SulOkCancel.mCancelFunc += new WelroVex.SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);
			SulOkCancel.Changed = false;

			mNewProductTypeImageIndex = 1;

			loadCategories();

            mSelectedItem = new ListViewItem();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexTreeViewProductTypesForm));
            this.AllVenuesCheckBox = new System.Windows.Forms.CheckBox();
            this.ProductTypeListView = new System.Windows.Forms.ListView();
            this.ProdName = new System.Windows.Forms.ColumnHeader();
            this.ProdDescription = new System.Windows.Forms.ColumnHeader();
            this.SulOkCancel = new WelroVex.SulOkCancel();
            this.SuspendLayout();
            // 
            // AllVenuesCheckBox
            // 
            resources.ApplyResources(this.AllVenuesCheckBox, "AllVenuesCheckBox");
            this.AllVenuesCheckBox.Name = "AllVenuesCheckBox";
            this.AllVenuesCheckBox.CheckedChanged += new System.EventHandler(this.AllVenuesCheckBox_CheckedChanged);
            // 
            // ProductTypeListView
            // 
            this.ProductTypeListView.AllowColumnReorder = true;
            resources.ApplyResources(this.ProductTypeListView, "ProductTypeListView");
            this.ProductTypeListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ProdName,
            this.ProdDescription});
            this.ProductTypeListView.FullRowSelect = true;
            this.ProductTypeListView.GridLines = true;
            this.ProductTypeListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ProductTypeListView.HideSelection = false;
            this.ProductTypeListView.MultiSelect = false;
            this.ProductTypeListView.Name = "ProductTypeListView";
            this.ProductTypeListView.UseCompatibleStateImageBehavior = false;
            this.ProductTypeListView.View = System.Windows.Forms.View.Details;
            this.ProductTypeListView.DoubleClick += new System.EventHandler(this.ProductTypeListView_DoubleClick);
            // 
            // ProdName
            // 
            resources.ApplyResources(this.ProdName, "ProdName");
            // 
            // ProdDescription
            // 
            resources.ApplyResources(this.ProdDescription, "ProdDescription");
            // 
            // SulOkCancel
            // 
            resources.ApplyResources(this.SulOkCancel, "SulOkCancel");
            this.SulOkCancel.Changed = false;
            this.SulOkCancel.Name = "SulOkCancel";
            // 
            // SolberexTreeViewProductTypesForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.SulOkCancel);
            this.Controls.Add(this.ProductTypeListView);
            this.Controls.Add(this.AllVenuesCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SolberexTreeViewProductTypesForm";
            this.ResumeLayout(false);

		}
		#endregion

		private void OK_Clicked()
		{
            // FocusedItem is null when no row has focus, and in that case selectedItem() also
            // returns null.
            mSelectedItem = this.ProductTypeListView.FocusedItem;
			CanAddToTreeView = true;
			this.Close();
		}

        public SdhProductType selectedItem()
        {
            if (mSelectedItem != null)
                return (SdhProductType)mSelectedItem.Tag;
            return null;
        }
        

		private void Cancel_Clicked()
		{
			Close();
		}

		private void loadCategories()
		{
			int imageIndex = 0;

			ProductTypeListView.BeginUpdate();
			ProductTypeListView.Items.Clear();

			foreach (SdhProductType prodType in SdlCache.ProductTypes)
			{
				if (prodType.IsActive)
				{
                    // In accommodation-only mode, every other type is dropped before the venue
                    // test.
                    if (mOnlyAccommodation && prodType.ProductTypeType != Enums.ProductTypeTypes.Accommodation)
                        continue;
					// With the box unchecked, a type is kept only if its VenueID is 0 or equals
					// SdlCache.ActiveVenueID. With it checked, every active type is kept. Example:
					// with active venue 5 and types at venues 0, 5 and 3, only the first two are
					// shown.
					if ((prodType.VenueID != 0 && !AllVenuesCheckBox.Checked) && !(prodType.VenueID == SdlCache.ActiveVenueID & !AllVenuesCheckBox.Checked))
                                continue;
                        ListViewItem treeViewProductTypeItem =
                            new ListViewItem(prodType.Name, imageIndex);
                        treeViewProductTypeItem.SubItems.Add(prodType.Description);
                        // The Tag carries the type object that selectedItem() and
                        // getSelectedProduct() cast back.
                        treeViewProductTypeItem.Tag = prodType;
                        ProductTypeListView.Items.Add(treeViewProductTypeItem);
					}
			}
			ProductTypeListView.EndUpdate();

		}

        private void AllVenuesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            loadCategories();
        }

        /// <summary>
        /// Expects OK to have stored a row whose Tag is an SdhProductType, since the fields of that
        /// type are read directly.
        /// </summary>
        public SdlTreeNode[] getSelectedProduct()
        {
            SdlTreeNode[] selectedProduct = new SdlTreeNode[1];
            SdhProductType productType = SdlDB.DBServer.LoadProductType();
            // A node loaded for the active venue is filled from the chosen type and returned as a
            // one-element array.
            SdlTreeNode pTreeNode = SdlDB.DBServer.LoadTreeNode(SdlCache.ActiveVenueID);

            productType = (SdhProductType)mSelectedItem.Tag;

            pTreeNode.mDescription = productType.Description;
            pTreeNode.mName = productType.Name;
            pTreeNode.mVenueID = productType.VenueID;
            pTreeNode.mProductTypeID = productType.ProductTypeID;
            // Product ID -1 is stored here, where the products form stores a real ProductID. The
            // icon is the fixed index 1 set in the constructor.
            pTreeNode.mProductID = -1;
            pTreeNode.mImageIndex = Convert.ToInt16(mNewProductTypeImageIndex);

            selectedProduct[0] = pTreeNode;

            return selectedProduct;
        }

        private void ProductTypeListView_DoubleClick(object sender, EventArgs e)
        {
            OK_Clicked();
        }
    }
}
