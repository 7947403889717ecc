/*
 * Shows a list of active products from SdlCache.Products and lets the caller take back several of
 * them as SdlTreeNode objects. Each row's tree node is built while the list loads, so
 * getSelectedProducts only gathers the Tags of the selected rows. OK and double-click hide the
 * form instead of closing it. The caller then reads CanAddToTreeView and the selection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SDKSampleCSharp;
using System.Data.SqlClient;
using SdlBase;
using System.Collections.Generic;
using SdlBase.SemperWCF;

namespace WelroVex
{
    public class SolberexTreeViewProductsForm : FormTemplate
	{
        private bool mCanAddToTreeView;
		private int mNewProductImageIndex;

        public bool CanAddToTreeView
        {
            get { return mCanAddToTreeView; }
            set { mCanAddToTreeView = value; }
        }
        private CheckBox AllVenuesCheckBox;
        private ListView TreeViewProductsListView;
        private ColumnHeader ProdName;
        private ColumnHeader ProdDescription;
        private WelroVex.SulOkCancel SulOkCancel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public SolberexTreeViewProductsForm()
		{
			InitializeComponent();
			SulOkCancel.mOKFunc += new WelroVex.SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
			SulOkCancel.mCancelFunc += new WelroVex.SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);
			SulOkCancel.Changed = false;

			// This must be set before loadProducts, which copies it into every node it builds.
			mNewProductImageIndex = 1;

			loadProducts();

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

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexTreeViewProductsForm));
            this.TreeViewProductsListView = new System.Windows.Forms.ListView();
            this.ProdName = new System.Windows.Forms.ColumnHeader();
            this.ProdDescription = new System.Windows.Forms.ColumnHeader();
            this.AllVenuesCheckBox = new System.Windows.Forms.CheckBox();
            this.SulOkCancel = new WelroVex.SulOkCancel();
            this.SuspendLayout();
            // 
            // TreeViewProductsListView
            // 
            this.TreeViewProductsListView.AllowColumnReorder = true;
            resources.ApplyResources(this.TreeViewProductsListView, "TreeViewProductsListView");
            this.TreeViewProductsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ProdName,
            this.ProdDescription});
            this.TreeViewProductsListView.FullRowSelect = true;
            this.TreeViewProductsListView.GridLines = true;
            this.TreeViewProductsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.TreeViewProductsListView.HideSelection = false;
            this.TreeViewProductsListView.Name = "TreeViewProductsListView";
            this.TreeViewProductsListView.UseCompatibleStateImageBehavior = false;
            this.TreeViewProductsListView.View = System.Windows.Forms.View.Details;
            this.TreeViewProductsListView.DoubleClick += new System.EventHandler(this.TreeViewProductsListView_DoubleClick);
            // 
            // ProdName
            // 
            resources.ApplyResources(this.ProdName, "ProdName");
            // 
            // ProdDescription
            // 
            resources.ApplyResources(this.ProdDescription, "ProdDescription");
            // 
            // AllVenuesCheckBox
            // 
            resources.ApplyResources(this.AllVenuesCheckBox, "AllVenuesCheckBox");
            this.AllVenuesCheckBox.Name = "AllVenuesCheckBox";
            this.AllVenuesCheckBox.CheckedChanged += new System.EventHandler(this.AllVenuesCheckBox_CheckedChanged);
            // 
            // SulOkCancel
            // 
            resources.ApplyResources(this.SulOkCancel, "SulOkCancel");
            this.SulOkCancel.Changed = false;
            this.SulOkCancel.Name = "SulOkCancel";
            // 
            // SolberexTreeViewProductsForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.SulOkCancel);
            this.Controls.Add(this.AllVenuesCheckBox);
            this.Controls.Add(this.TreeViewProductsListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SolberexTreeViewProductsForm";
            this.Load += new System.EventHandler(this.SolberexTreeViewProductsForm_Load);
            this.ResumeLayout(false);

		}

		private void OK_Clicked()
		{
			CanAddToTreeView = true;
			// The form is hidden rather than closed, so the list and its selection remain in place
			// for getSelectedProducts to read.
			this.Visible = false;
		}

		private void Cancel_Clicked()
		{
			Close();
		}

        public void loadProducts()
        {
			int imageIndex = 0;

			TreeViewProductsListView.BeginUpdate();
            TreeViewProductsListView.Items.Clear();
			foreach (SdhProduct prod in SdlCache.Products)
			{
				if (prod.IsActive)
				{
                    // The venue rule matches the product type form: unchecked keeps only products
                    // with VenueID 0 or the active venue, and checked keeps every active product.
                    if ((prod.VenueID != 0 && !AllVenuesCheckBox.Checked) && !(prod.VenueID == SdlCache.ActiveVenueID & !AllVenuesCheckBox.Checked))
                        continue;
					ListViewItem treeViewProductsItem =
						new ListViewItem(prod.Name, imageIndex);
					treeViewProductsItem.SubItems.Add(prod.Description);
                    // Each listed product costs one database load. The node receives the product's
                    // ID, name, description and type, so the caller needs nothing more.
                    SdlTreeNode pTreeNode = SdlDB.DBServer.LoadTreeNode(SdlCache.ActiveVenueID);
                    pTreeNode.mProductID = prod.ProductID;
					pTreeNode.mName = prod.Name;
					pTreeNode.mDescription = prod.Description;
					pTreeNode.mProductTypeID = prod.ProductTypeID;
                    pTreeNode.mImageIndex = Convert.ToInt16(mNewProductImageIndex);
                    treeViewProductsItem.Tag = pTreeNode;
                    TreeViewProductsListView.Items.Add(treeViewProductsItem);
                }
			}
			TreeViewProductsListView.EndUpdate();

		}

        private void AllVenuesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            loadProducts();
        }

        /// <summary>
        /// MultiSelect is left on, so the array holds one node per selected row, in SelectedItems
        /// order, and is empty when nothing is selected.
        /// </summary>
        public SdlTreeNode[] getSelectedProducts()
        {
            int i = 0;
            SdlTreeNode[] selectedProducts = new SdlTreeNode[TreeViewProductsListView.SelectedItems.Count];
            foreach (ListViewItem item in TreeViewProductsListView.SelectedItems)
            {
                selectedProducts[i] = (SdlTreeNode)item.Tag;
                i++;
            }
            return selectedProducts;
        }

        private void TreeViewProductsListView_DoubleClick(object sender, EventArgs e)
        {
            OK_Clicked();
        }

        private void SolberexTreeViewProductsForm_Load(object sender, EventArgs e)
        {
            
        }

    }
}
