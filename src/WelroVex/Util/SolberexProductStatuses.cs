/*
 * Shows a fixed dialog that lists the active product statuses from SdlCache.ProductStatuses and
 * lets the user give one of them to the product whose ID was passed to the constructor. Choosing a
 * row with OK or a double-click writes its ProductStatusID onto the matching cached SdhProduct,
 * saves it through SdlDB.DBServer and reloads the whole product cache. Every close, cancel
 * included, raises the static callerRefreshProductStatus event so subscribers can refresh their
 * own views.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
    public class SolberexProductStatuses : SdlBase.FormTemplate
    {
        public delegate void SolberexProductStatusRefresh();
        /// <summary>
        /// Static, so handlers hear closes from any instance of this dialog and stay attached until
        /// they are removed.
        /// </summary>
        public static event SolberexProductStatusRefresh callerRefreshProductStatus = null;

        private System.Windows.Forms.ColumnHeader ProdName;
        private System.Windows.Forms.ColumnHeader ProdDescription;
        private SulOkCancel SulOkCancel;
        private System.Windows.Forms.ListView ProductStatusesListView;

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Product whose status is edited; OK_Clicked matches it against SdlCache.Products by
        /// ProductID.
        /// </summary>
        private int mProductID;
        
        public SolberexProductStatuses(int pProductID)
        {
            InitializeComponent();

            // When the database is inactive the constructor returns before wiring OK and Cancel
            // and before filling the list, so the dialog opens empty.
            if (!SdlDB.Active) return;

            this.SulOkCancel.mOKFunc += new WelroVex.SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
            this.SulOkCancel.mCancelFunc += new WelroVex.SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);
            this.SulOkCancel.Changed = false;

            mProductID = pProductID;            
            // OK stays disabled until SelectedIndexChanged sees exactly one selected row.
            SulOkCancel.OKButton.Enabled = false;
            
            loadProductStatuses();
        }


        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexProductStatuses));
            this.ProductStatusesListView = new System.Windows.Forms.ListView();
            this.ProdName = new System.Windows.Forms.ColumnHeader();
            this.ProdDescription = new System.Windows.Forms.ColumnHeader();
            this.SulOkCancel = new SulOkCancel();
            this.SuspendLayout();
            // 
            // ProductStatusesListView
            // 
            this.ProductStatusesListView.AllowColumnReorder = true;
            resources.ApplyResources(this.ProductStatusesListView, "ProductStatusesListView");
            this.ProductStatusesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ProdName,
            this.ProdDescription});
            this.ProductStatusesListView.FullRowSelect = true;
            this.ProductStatusesListView.GridLines = true;
            this.ProductStatusesListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ProductStatusesListView.MultiSelect = false;
            this.ProductStatusesListView.Name = "ProductStatusesListView";
            this.ProductStatusesListView.UseCompatibleStateImageBehavior = false;
            this.ProductStatusesListView.View = System.Windows.Forms.View.Details;
            this.ProductStatusesListView.SelectedIndexChanged += new System.EventHandler(this.ProductStatusesListView_SelectedIndexChanged);
            this.ProductStatusesListView.DoubleClick += new System.EventHandler(this.ProductStatusesListView_DoubleClick);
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
            // SolberexProductStatuses
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.SulOkCancel);
            this.Controls.Add(this.ProductStatusesListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SolberexProductStatuses";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SolberexProductStatuses_FormClosing);
            this.Load += new System.EventHandler(this.SolberexProductStatuses_Load);
            this.ResumeLayout(false);

        }
		#endregion

        private void OK_Clicked()
        {
            // With no row selected nothing is saved and OK behaves like Cancel.
            if (ProductStatusesListView.SelectedItems.Count > 0)
            {
                if (SdlCache.Products != null) 
                {
                    foreach (SdhProduct product in SdlCache.Products)
                    {
                        if (product.ProductID == mProductID)
                        {
                            // Tag holds the ProductStatusID stored by loadProductStatuses.
                            product.ProductStatusID = (int) ProductStatusesListView.SelectedItems[0].Tag;
                            SdhProduct savedProduct = product;
                            // Passing a local copy of the reference by ref means a replacement
                            // object from the server reaches only savedProduct, not the cached
                            // entry.
                            SdlDB.DBServer.SaveProduct(ref savedProduct);
                            break;
                        }
                    }
                    // The reload runs whenever the cache exists, even if no product matched
                    // mProductID.
                    SdlCache.Products = SdlDB.DBServer.LoadAllProducts();
                }
            }
            
            this.Close();
        }

        private void Cancel_Clicked()
        {
            this.Close();
        }

        public void loadProductStatuses()
        {
            // With no cached statuses the list is left as it was rather than cleared.
            if (SdlCache.ProductStatuses == null) return;

            // BeginUpdate and EndUpdate hold back repainting while the list is rebuilt.
            ProductStatusesListView.BeginUpdate();
            ProductStatusesListView.Items.Clear();

            for (int i=0; i < SdlCache.ProductStatuses.Count; ++i) 
            {
                // Inactive statuses are skipped, so they cannot be chosen.
                if (SdlCache.ProductStatuses[i].IsActive)
                {
                    // The image index is the position in the cache, so skipped inactive statuses
                    // leave gaps in the indexes used.
                    ListViewItem item = new ListViewItem(SdlCache.ProductStatuses[i].Name,i);
                    item.SubItems.Add(SdlCache.ProductStatuses[i].Description);
                    item.Tag = SdlCache.ProductStatuses[i].ProductStatusID;
                    // Color.FromArgb throws ArgumentException if any channel falls outside 0 to
                    // 255.
                    item.ForeColor = Color.FromArgb((int)SdlCache.ProductStatuses[i].ForeColorR,(int)SdlCache.ProductStatuses[i].ForeColorG, (int)SdlCache.ProductStatuses[i].ForeColorB);
                    item.BackColor = Color.FromArgb((int)SdlCache.ProductStatuses[i].BackColorR, (int)SdlCache.ProductStatuses[i].BackColorG, (int)SdlCache.ProductStatuses[i].BackColorB);
                    ProductStatusesListView.Items.Add(item);
                }
            }

            ProductStatusesListView.EndUpdate();
        }

        private void ProductStatusesListView_DoubleClick(object sender, EventArgs e)
        {
            OK_Clicked();
        }

        private void ProductStatusesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            SulOkCancel.OKButton.Enabled = ProductStatusesListView.SelectedItems.Count == 1;
        }

        private void SolberexProductStatuses_Load(object sender, EventArgs e)
        {

        }

        private void SolberexProductStatuses_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Fires on every close, whether by OK, Cancel or the window's close box.
            RefreshProductStatus();
        }

        public static void RefreshProductStatus()
        {
            // Public and static, so other code can trigger the same refresh without opening this
            // dialog.
            if (callerRefreshProductStatus != null) callerRefreshProductStatus();
        }
    }
}
