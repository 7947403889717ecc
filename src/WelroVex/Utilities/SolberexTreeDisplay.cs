/*
 * Displays a product tree with a rate selector underneath, trims the tree by category according to
 * settings, and can add price details for the chosen rate. Nothing loads until Initialise has run,
 * because mInitialised starts false and mIgnoreEvents starts true. The constructor's own call to
 * loadAllRates therefore returns without loading. A caller has to call Initialise and then
 * loadAllRates or setActiveRateNameID. Each load builds a new SdhTreeNodes over mTreeView and
 * applies doAllStrips. Double-clicks are passed on through two events, and the new-product button
 * rebuilds the tree after its dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using SdlBase;
using SdlSharedBasFuncs;

namespace WelroVex
{
	/// <summary>
	/// Summary description for SolberexTreeDisplay.
	/// </summary>
	public class SolberexTreeDisplay : System.Windows.Forms.UserControl
	{
        #region "PROPERTIES"

        // DESIGNER CONTROLS
        public System.Windows.Forms.TreeView mTreeView;
 		/// <summary>
 		/// Rate selector; its change callback runs selectRate.
 		/// </summary>
 		public SulRateNames mSulRateNames;

        // CONTROLS IN CLASS
        private System.Windows.Forms.Button ShowButton;
        private System.Windows.Forms.Button NewProductButton;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Stays true until Initialise, so selectRate and loadAllRates ignore rate changes made
        /// before the control is configured.
        /// </summary>
        private bool mIgnoreEvents = true;
        private int mRateNameID = -1;
        /// <summary>
        /// Rate whose prices were last shown. LoadTreeview returns early when asked for this rate.
        /// After showing prices for rate 5, LoadTreeview(5) does nothing and LoadTreeview(6)
        /// rebuilds. Only showPrices sets it.
        /// </summary>
        private int mTreeViewLoadedWithRateNameID = -1;
        /// <summary>
        /// Replaced by a new instance on every rebuild, so a reference held from outside goes stale
        /// after a reload.
        /// </summary>
        public SdhTreeNodes mTreeNodes = null;
        private bool mInitialised = false;
        private int mRoomID = -1;

        /// <summary>
        /// Accommodation is stripped by default. mStripNone turns off both this and package
        /// stripping, but not the mStripExceptProductID pass.
        /// </summary>
        private bool mStripAccom = true;
        private bool mStripPackages = false;
        private bool mStripNone = false;
        /// <summary>
        /// When positive, it is passed to stripFromTree(true, id) on each rebuild; -1 turns that
        /// pass off.
        /// </summary>
        private int mStripExceptProductID = -1;

        /// <summary>
        /// Raised on double-click with the selected node's Tag cast to NodeInfo; it fires before
        /// mDoubleClickFunc2 when both have subscribers.
        /// </summary>
        public delegate void treeDoubleClickFunc1(SdhTreeNodes.NodeInfo nde);
        public event treeDoubleClickFunc1 mDoubleClickFunc1 = null;

        public delegate void treeDoubleClickFunc2(TreeNode nde);
        public event treeDoubleClickFunc2 mDoubleClickFunc2 = null;

        #endregion
        #region CLASS METHODS AND PROPERTIES

        public SolberexTreeDisplay()
        {
            InitializeComponent();

            if (!SdlDB.Active) return;

            this.mSulRateNames.mChangeFunc += new SulRateNames.SulRateNamesSelectionChangedFunc(this.selectRate);

            // mInitialised is still false here, so this call returns at once.
            this.loadAllRates(false);
		}

        // To overwrite selected products - dont strip out ProductID
        public void Initialise(bool stripNone, bool stripAccom, bool stripPackages, int pRoomID)
        {
            // -1 means no product ID is passed to the extra strip pass.
            Initialise(stripNone, stripAccom, stripPackages, pRoomID, -1);
        }

        public void Initialise(bool stripNone, bool stripAccom, bool stripPackages, int pRoomID, int pStripExceptProductID)
        {
            // With the database inactive the control stays uninitialised, and every loading path
            // keeps returning early.
            if (!SdlDB.Active) return;

            this.mRoomID = pRoomID;
            this.mStripAccom = stripAccom;
            this.mStripPackages = stripPackages;
            this.mStripNone = stripNone;
            this.mStripExceptProductID = pStripExceptProductID;

            // Both flags change only after the strip settings that doAllStrips reads have been
            // stored.
            this.mInitialised = true;
            this.mIgnoreEvents = false;
        }
        #endregion

        #region Windows Control Designer Generated Code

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.mSulRateNames = new WelroVex.SulRateNames();
            this.mTreeView = new System.Windows.Forms.TreeView();
            this.ShowButton = new System.Windows.Forms.Button();
            this.NewProductButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mSulRateNames
            // 
            this.mSulRateNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mSulRateNames.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mSulRateNames.Location = new System.Drawing.Point(3, 382);
            this.mSulRateNames.Name = "mSulRateNames";
            this.mSulRateNames.RateNameEnabled = true;
            this.mSulRateNames.Size = new System.Drawing.Size(290, 24);
            this.mSulRateNames.TabIndex = 1;
            // 
            // mTreeView
            // 
            this.mTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTreeView.FullRowSelect = true;
            this.mTreeView.Indent = 19;
            this.mTreeView.ItemHeight = 20;
            this.mTreeView.Location = new System.Drawing.Point(0, 0);
            this.mTreeView.Name = "mTreeView";
            this.mTreeView.Size = new System.Drawing.Size(294, 376);
            this.mTreeView.TabIndex = 0;
            this.mTreeView.DoubleClick += new System.EventHandler(this.treeView_DoubleClick);
            // 
            // ShowButton
            // 
            this.ShowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ShowButton.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ShowButton.Location = new System.Drawing.Point(213, 412);
            this.ShowButton.Name = "ShowButton";
            this.ShowButton.Size = new System.Drawing.Size(80, 25);
            this.ShowButton.TabIndex = 3;
            this.ShowButton.Text = "Show Prices";
            this.ShowButton.UseVisualStyleBackColor = false;
            this.ShowButton.Visible = false;
            this.ShowButton.Click += new System.EventHandler(this.SowButton_Click);
            // 
            // NewProductButton
            // 
            this.NewProductButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.NewProductButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.NewProductButton.Location = new System.Drawing.Point(3, 412);
            this.NewProductButton.Name = "NewProductButton";
            this.NewProductButton.Size = new System.Drawing.Size(110, 25);
            this.NewProductButton.TabIndex = 2;
            this.NewProductButton.Text = "Add New Product";
            this.NewProductButton.Click += new System.EventHandler(this.NewProductButton_Click);
            // 
            // SolberexTreeDisplay
            // 
            this.Controls.Add(this.NewProductButton);
            this.Controls.Add(this.ShowButton);
            this.Controls.Add(this.mTreeView);
            this.Controls.Add(this.mSulRateNames);
            this.Name = "SolberexTreeDisplay";
            this.Size = new System.Drawing.Size(296, 440);
            this.Load += new System.EventHandler(this.SolberexTreeDisplay_Load);
            this.ResumeLayout(false);

 		}
        #endregion
        #endregion

        #region LOADING THE TREE

        public void LoadTreeview(int rateNameID)
        {
            if (!SdlDB.Active) return;

            if (!this.mInitialised) return;

            //dont reload the tree if nothing really changed
            if (this.mTreeViewLoadedWithRateNameID == rateNameID) return;
            
            this.mRateNameID = rateNameID;

            // A rebuild always loads the tree for mRoomID; the rate ID is only recorded, and
            // prices are added later by showPrices.
            this.mTreeNodes = new SdhTreeNodes(this.mTreeView);
            this.mTreeNodes.LoadNew(this.mRoomID);

            this.doAllStrips();
        }

        private void doAllStrips()
        {
            if (!SdlDB.Active) return;

            // With stripNone true and pStripExceptProductID 42, only stripFromTree(true, 42) runs.
            if (!this.mStripNone)
            {
                if (this.mStripAccom) this.mTreeNodes.stripFromTree(this.mStripAccom);
                if (this.mStripPackages) this.mTreeNodes.stripPackagesFromTree();
            }

            if (this.mStripExceptProductID > 0) this.mTreeNodes.stripFromTree(true, this.mStripExceptProductID);
        }

        private void showPrices(int rateNameID)
        {
            if (!SdlDB.Active) return;

            this.Cursor = Cursors.WaitCursor;

            //get the extra info for the nodes and insert/refresh as necessary
            this.mTreeNodes.displayAdditionalInfo(rateNameID, DateTime.Now, true);
            // Records the rate as shown, so a later LoadTreeview for the same rate skips the
            // rebuild and keeps these prices.
            this.mTreeViewLoadedWithRateNameID = this.mRateNameID;

            this.Cursor = Cursors.Default;
        }

        #endregion
        #region "RATES"

        public void loadAllRates(bool accomOnly)
        {
            if (!SdlDB.Active) return;

            if (!this.mInitialised) return;
            if (this.mIgnoreEvents) return;

            // Resets to the venue's default rate, discarding any earlier choice, before refilling
            // the selector and rebuilding the tree.
            this.mRateNameID = SdlCache.ActiveVenueDefaultRateNameID;
            this.mSulRateNames.LoadAllRates(false);
            this.mSulRateNames.SetActiveRateNameID(this.mRateNameID);
            this.LoadTreeview(this.mRateNameID);
        }

        public void setActiveRateNameID(int rateNameID)
        {
            if (!this.mInitialised) return;

            // mRateNameID is assigned before the selector is updated, so if the selector raises
            // its change callback here, selectRate compares against the new value.
            this.mRateNameID = rateNameID;
            this.mSulRateNames.SetActiveRateNameID(this.mRateNameID);
            this.LoadTreeview(this.mRateNameID);
        }

        public int GetActiveRateNameID()
        {
            return this.mRateNameID;
        }

        private void selectRate()
        {
            if (!SdlDB.Active) return;

            if (this.mIgnoreEvents) return;

            int rateNameID = this.mSulRateNames.getActiveRateNameID();
            // Only an actual change of rate rebuilds the tree and re-enables ShowButton.
            if (rateNameID != this.mRateNameID)
            {
                this.mRateNameID = rateNameID;
                this.LoadTreeview(this.mRateNameID);
                this.ShowButton.Enabled = true;
            }
        }

        #endregion
        #region "EVENTS"

        private void treeView_DoubleClick(object sender, System.EventArgs e)
        {
            if (!this.mInitialised) return;

            // Without a selected node, neither event is raised.
            if (this.mTreeView.SelectedNode == null) return;

            if (this.mDoubleClickFunc1 != null)
            {
                SdhTreeNodes.NodeInfo node = (SdhTreeNodes.NodeInfo)this.mTreeView.SelectedNode.Tag;
                this.mDoubleClickFunc1(node);
            }

            if (this.mDoubleClickFunc2 != null)
            {
                this.mDoubleClickFunc2(this.mTreeView.SelectedNode);
            }

        }

        private void SowButton_Click(object sender, System.EventArgs e)
        {
            // The button stays disabled until selectRate picks a different rate.
            this.ShowButton.Enabled = false;
            this.showPrices(this.GetActiveRateNameID());
        }

        #endregion

        private void NewProductButton_Click(object sender, System.EventArgs e)
        {
            // The permission check comes first; if it is refused, nothing else happens.
            if (!SdlCache.ActiveUserMayExecute((int)Sm.ProgramFunctions.ManageReservationProducts, this)) return;

            if (!this.mInitialised) return;
            if (this.mTreeView.SelectedNode != null)
            {
                if (this.mTreeView.SelectedNode.Tag != null)
                {
                    SdhTreeNodes.NodeInfo pr = (SdhTreeNodes.NodeInfo)this.mTreeView.SelectedNode.Tag;
                    // Nodes with a ProductTypeID of zero or less are ignored without a message.
                    if (pr.ProductTypeID > 0)
                    {
                        SolberexProduct product = new SolberexProduct(pr.ProductTypeID, -1);
                        // The dialog is modal. The tree is rebuilt and stripped afterwards so that
                        // a new product shows up, but earlier prices are not shown again and
                        // mTreeViewLoadedWithRateNameID keeps its value.
                        product.ShowDialog(this);

                        this.mTreeNodes = new SdhTreeNodes(this.mTreeView);
                        this.mTreeNodes.LoadNew(this.mRoomID);

                        this.doAllStrips();
                    }
                }
                else
                {
                    // A selected node without a Tag gets the same warning as having no node
                    // selected.
                    MessageBox.Show(this, SdlResources.getValue("strErrHighlightCat"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show(this, SdlResources.getValue("strErrHighlightCat"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void SolberexTreeDisplay_Load(object sender, System.EventArgs e)
        {

        }

    }
}
