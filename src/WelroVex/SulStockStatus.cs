/*
 * Lists stock-affecting sales transactions that still need attention and lets the user act on them
 * in three modes chosen by radio buttons: unprocessed sales, reversed sales, and sales with no
 * storage area. load() builds columns and rows for the checked mode from SQL that shares the
 * filter returned by getUnProcessedSQL, and stores a StockItem in each row's Tag. The action
 * buttons read those Tags, post stock and goods-received changes through SdlDB.DBServer, flag the
 * source transactions in SdTransactions, log an activity and call load() again. doEnable() runs
 * after every load and every check change, and keeps the buttons in step with the mode and the
 * checked rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using SdlBase;

using SemperWCF = SdlBase.SemperWCF;
using SemperWCFEnums = SdlBase.SemperWCF.Enums;
using SemperWCFStructs = SdlBase.SemperWCF.Structs;
using Enums = SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	public partial class SulStockStatus : FormTemplate
	{
		/// <summary>
		/// Row payload kept in ListViewItem.Tag; each mode fills only the fields its query returns
		/// and leaves the rest at zero, so action handlers must read only the fields their mode
		/// sets.
		/// </summary>
		struct StockItem
		{
			public int ReservationID;
			public int TransactionID;
			public int ProductID;
			public int StorageAreaID;
			/// <summary>
			/// Held as a short, so the quantity conversions in load() throw once a value passes
			/// 32767; load() then wraps that error in its own exception.
			/// </summary>
			public short Quantity;
		}

        private System.Windows.Forms.Button CloseButton;
        /// <summary>
        /// Check boxes, not the selection, decide which rows the action buttons use, so every
        /// handler iterates CheckedItems.
        /// </summary>
        private System.Windows.Forms.ListView StockListView;
        private System.Windows.Forms.RadioButton radioButtonUnprocessed;
        private System.Windows.Forms.RadioButton radioButtonReversed;
        private System.Windows.Forms.Button buttonProcess;
        private System.Windows.Forms.Button buttonReEnter;
        private System.Windows.Forms.Button buttonWriteOff;
		private System.Windows.Forms.RadioButton radioButtonStorageArea;
		/// <summary>
		/// Filled once by loadStorageAreas() and enabled by doEnable() only in storage-area mode
		/// with at least one row checked.
		/// </summary>
		private System.Windows.Forms.ComboBox StorageAreaComboBox;
		private System.Windows.Forms.Button buttonStorageArea;
        private System.Windows.Forms.Button DeselectAllButton;
        private System.Windows.Forms.Button SelectAllButton;
		//
		int mSelectTab = -1;
		//
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// pSelectTab picks the start mode: 1 unprocessed, 2 reversed, 3 storage area; any other
		/// value keeps the designer default, which is unprocessed.
		/// </summary>
		public SulStockStatus(int pSelectTab = -1)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Without an active database the form opens empty: no areas, no rows, and mSelectTab
			// stays -1.
			if (!SdlDB.Active) return;

			// load() runs once in unprocessed mode before the switch; cases 2 and 3 then change
			// the checked radio, which fires CheckedChanged and loads again in the chosen mode.
			mSelectTab = pSelectTab;

			//
			loadStorageAreas();
			//
			load();
			//
			switch (mSelectTab)
			{
				// Unprocessed is already checked by the designer, so this raises no CheckedChanged
				// event and the first load stands.
				case 1: this.radioButtonUnprocessed.Checked = true; break;
				case 2: this.radioButtonReversed.Checked = true; break;
				case 3: this.radioButtonStorageArea.Checked = true; break;
			}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SulStockStatus));
            this.CloseButton = new System.Windows.Forms.Button();
            this.StockListView = new System.Windows.Forms.ListView();
            this.radioButtonUnprocessed = new System.Windows.Forms.RadioButton();
            this.radioButtonReversed = new System.Windows.Forms.RadioButton();
            this.buttonProcess = new System.Windows.Forms.Button();
            this.buttonReEnter = new System.Windows.Forms.Button();
            this.buttonWriteOff = new System.Windows.Forms.Button();
            this.radioButtonStorageArea = new System.Windows.Forms.RadioButton();
            this.StorageAreaComboBox = new System.Windows.Forms.ComboBox();
            this.buttonStorageArea = new System.Windows.Forms.Button();
            this.DeselectAllButton = new System.Windows.Forms.Button();
            this.SelectAllButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // StockListView
            // 
            this.StockListView.AllowColumnReorder = true;
            resources.ApplyResources(this.StockListView, "StockListView");
            this.StockListView.CheckBoxes = true;
            this.StockListView.FullRowSelect = true;
            this.StockListView.GridLines = true;
            this.StockListView.HideSelection = false;
            this.StockListView.MultiSelect = false;
            this.StockListView.Name = "StockListView";
            this.StockListView.UseCompatibleStateImageBehavior = false;
            this.StockListView.View = System.Windows.Forms.View.Details;
            this.StockListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.StockListView_ItemChecked);
            // 
            // radioButtonUnprocessed
            // 
            resources.ApplyResources(this.radioButtonUnprocessed, "radioButtonUnprocessed");
            this.radioButtonUnprocessed.Checked = true;
            this.radioButtonUnprocessed.Name = "radioButtonUnprocessed";
            this.radioButtonUnprocessed.TabStop = true;
            this.radioButtonUnprocessed.UseVisualStyleBackColor = true;
            this.radioButtonUnprocessed.CheckedChanged += new System.EventHandler(this.radioButtonReversed_CheckedChanged);
            // 
            // radioButtonReversed
            // 
            resources.ApplyResources(this.radioButtonReversed, "radioButtonReversed");
            this.radioButtonReversed.Name = "radioButtonReversed";
            this.radioButtonReversed.UseVisualStyleBackColor = true;
            this.radioButtonReversed.CheckedChanged += new System.EventHandler(this.radioButtonReversed_CheckedChanged);
            // 
            // buttonProcess
            // 
            resources.ApplyResources(this.buttonProcess, "buttonProcess");
            this.buttonProcess.Name = "buttonProcess";
            this.buttonProcess.Click += new System.EventHandler(this.buttonProcess_Click);
            // 
            // buttonReEnter
            // 
            resources.ApplyResources(this.buttonReEnter, "buttonReEnter");
            this.buttonReEnter.Name = "buttonReEnter";
            this.buttonReEnter.Click += new System.EventHandler(this.buttonReEnter_Click);
            // 
            // buttonWriteOff
            // 
            resources.ApplyResources(this.buttonWriteOff, "buttonWriteOff");
            this.buttonWriteOff.Name = "buttonWriteOff";
            this.buttonWriteOff.Click += new System.EventHandler(this.buttonWriteOff_Click);
            // 
            // radioButtonStorageArea
            // 
            resources.ApplyResources(this.radioButtonStorageArea, "radioButtonStorageArea");
            this.radioButtonStorageArea.Name = "radioButtonStorageArea";
            this.radioButtonStorageArea.UseVisualStyleBackColor = true;
            this.radioButtonStorageArea.CheckedChanged += new System.EventHandler(this.radioButtonReversed_CheckedChanged);
            // 
            // StorageAreaComboBox
            // 
            resources.ApplyResources(this.StorageAreaComboBox, "StorageAreaComboBox");
            this.StorageAreaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StorageAreaComboBox.FormattingEnabled = true;
            this.StorageAreaComboBox.Name = "StorageAreaComboBox";
            // 
            // buttonStorageArea
            // 
            resources.ApplyResources(this.buttonStorageArea, "buttonStorageArea");
            this.buttonStorageArea.Name = "buttonStorageArea";
            this.buttonStorageArea.Click += new System.EventHandler(this.buttonStorageArea_Click);
            // 
            // DeselectAllButton
            // 
            resources.ApplyResources(this.DeselectAllButton, "DeselectAllButton");
            this.DeselectAllButton.Name = "DeselectAllButton";
            this.DeselectAllButton.Click += new System.EventHandler(this.DeselectAllButton_Click);
            // 
            // SelectAllButton
            // 
            resources.ApplyResources(this.SelectAllButton, "SelectAllButton");
            this.SelectAllButton.Name = "SelectAllButton";
            this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
            // 
            // SulStockStatus
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.SelectAllButton);
            this.Controls.Add(this.DeselectAllButton);
            this.Controls.Add(this.buttonStorageArea);
            this.Controls.Add(this.StorageAreaComboBox);
            this.Controls.Add(this.radioButtonStorageArea);
            this.Controls.Add(this.buttonWriteOff);
            this.Controls.Add(this.buttonReEnter);
            this.Controls.Add(this.buttonProcess);
            this.Controls.Add(this.radioButtonReversed);
            this.Controls.Add(this.radioButtonUnprocessed);
            this.Controls.Add(this.StockListView);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SulStockStatus";
            this.Load += new System.EventHandler(this.SulStockStatus_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Methods
        
        private void CloseButton_Click(object sender, System.EventArgs e)
		{
			Close();
        }
 
        /// <summary>
        /// Adds only active storage areas to the combo; the same ComboStruct variable is reused for
        /// each area before it is added.
        /// </summary>
        private void loadStorageAreas()
        {
            SdlCache.ComboStruct lCombo = new SdlCache.ComboStruct();
            foreach (SemperWCF.StorageArea lArea in SdlCache.StorageAreas)
            {
                // Inactive areas are skipped, so they cannot be picked here.
                if (!lArea.IsActive) continue;
                lCombo.mDesc = lArea.Name;
                lCombo.mID = lArea.AreaID;
                StorageAreaComboBox.Items.Add(lCombo);
            }
            StorageAreaComboBox.DisplayMember = "Name";
        }

        /// <summary>
        /// Returns a WHERE fragment that starts with a space, so callers append it straight after
        /// "WHERE". pStockUpdated selects already-posted or not-yet-posted rows, and pStorageArea
        /// selects rows with an area or rows without one.
        /// </summary>
        private string getUnProcessedSQL(bool pStockUpdated, bool pStorageArea)
        {
            // Keeps rows with a product and a positive quantity, the requested StockUpdated state,
            // StockExcluded false, and a product that is a stock item, a recipe or a small
            // product.
            string lSql = " (SdTransactions.ProductID > 0) AND (SdTransactions.Quantity > 0) AND (SdTransactions.StockUpdated=" + SdlDB.SQLBoolean(pStockUpdated) + ") AND (SdTransactions.ProductID IN (SELECT SdlProducts.ProductID FROM SdlProducts WHERE SdlProducts.StockItem=" + SdlDB.SQLBoolean(true) + " OR SdlProducts.IsRecipe=" + SdlDB.SQLBoolean(true) + " OR SdlProducts.IsSmallProduct=" + SdlDB.SQLBoolean(true) + ")) AND (SdTransactions.StockExcluded=" + SdlDB.SQLBoolean(false) + ")";
            // With an area, a row must be dated after the latest stock take for its product in its
            // area. A stock take on the product whose SmallUnitProductID is this product also
            // counts, and 2000/01/01 stands in when no stock take exists, so older rows drop out
            // once stock is counted.
            lSql += (!pStorageArea) ? " AND (SdTransactions.StorageAreaID IS NULL)" : " AND (SdTransactions.DateEffective>(SELECT ISNULL(MAX(SdlStockTake.StockTakeDateTime),'2000/01/01') FROM SdlStockTake WHERE ((SdlStockTake.ProductID=SdTransactions.ProductID) OR (SdlStockTake.ProductID=(SELECT ISNULL(ProductID,-1) FROM SdlProducts (NOLOCK) WHERE SmallUnitProductID=SdTransactions.ProductID))) AND SdlStockTake.StorageAreaID=SdTransactions.StorageAreaID)) AND (SdTransactions.StorageAreaID IS NOT NULL)";
            return lSql;
        }

		/// <summary>
		/// Rebuilds the columns and rows for whichever mode is checked, then refreshes the buttons;
		/// any failure is rethrown with an outer message and the original as inner exception.
		/// </summary>
		private void load()
		{
            if (!SdlDB.Active) return;
            try
			{
				// BeginUpdate stops the list redrawing while rows are added; EndUpdate is reached
				// only when no exception occurs.
				StockListView.BeginUpdate();

				// CLEAR OLD INFO:
				StockListView.Items.Clear();
				// Columns are cleared as well as items because each mode shows a different column
				// set.
				StockListView.Columns.Clear();
				//
				if (radioButtonUnprocessed.Checked)
				{
					StockListView.Columns.Add("Folio No", 100);
                    StockListView.Columns.Add("Arrival", 75);
					StockListView.Columns.Add("Product", 160);
                    StockListView.Columns.Add("Storage Area", 150);
					StockListView.Columns.Add("QTY",80);
					//					
					string lSql = "SELECT ProductID,StorageAreaID, SUM(Quantity),ReservationID,(SELECT DateArrival FROM SdReservations R WHERE R.ReservationID=SdTransactions.ReservationID) FROM SdTransactions WHERE" + this.getUnProcessedSQL(false,true) + " AND (SdTransactions.Cancel_TransactionID IS NULL) AND (SdTransactions.DateEffective<=GETDATE()) GROUP BY ReservationID,StorageAreaID,ProductID";
					DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lSql));
                    //
					foreach (DataRow dr in dt.Rows)
					{
						StockItem lSi = new StockItem();
						lSi.ProductID		= SdlDB.SQLGetId(dr[0]);
						lSi.StorageAreaID	= SdlDB.SQLGetId(dr[1]);
						// The SUM column is read through SQLGetId before the conversion to short.
						lSi.Quantity		= Convert.ToInt16(SdlDB.SQLGetId(dr[2]));
						lSi.ReservationID   = SdlDB.SQLGetId(dr[3]);
                        DateTime lDateArr   = SdlDB.SQLGetDateTime(dr[4]);
                        //
						SemperWCF.SdhProduct lProd = SdlCache.GetProduct(lSi.ProductID);
                        //
						ListViewItem lItem = new ListViewItem((lSi.ReservationID>0)?lSi.ReservationID.ToString():"");
						lItem.SubItems.Add((lSi.ReservationID > 0) ? lDateArr.ToString("yyyy/MM/dd") : "");
						lItem.SubItems.Add((lProd.IsRecipe)?lProd.Name + " (R)":lProd.Name);
                        lItem.SubItems.Add(SdlCache.GetStorageAreaName(lSi.StorageAreaID));
						// Recipes show only the quantity. Other products show "quantity / balance"
						// rounded to 2 places; for a measured product the balance of the master
						// product (small products) or the product itself is divided by
						// SalesQuantity, using 1 when that is 0. Example: balance 30,
						// SalesQuantity 6, quantity 4 gives "4 / 5".
						lItem.SubItems.Add((lProd.IsRecipe)?lSi.Quantity.ToString():((lProd.MeasurementTypeID == 0)?lSi.Quantity.ToString() + " / " + Math.Round(SdlDB.DBServer.GetProductBalanceInStorageArea(lSi.ProductID,lSi.StorageAreaID),2).ToString():lSi.Quantity.ToString() + " / " + Math.Round((SdlDB.DBServer.GetProductBalanceInStorageArea(((lProd.IsSmallProduct)?lProd.MasterProductID:lSi.ProductID),lSi.StorageAreaID)/((lProd.SalesQuantity > 0) ? lProd.SalesQuantity : 1)),2).ToString()));
                        // The Tag carries ProductID, StorageAreaID, Quantity and ReservationID,
                        // which is the key buttonProcess and buttonWriteOff use to find the summed
                        // transactions again.
                        lItem.Tag = lSi;
						StockListView.Items.Add(lItem);
					}
					//
				}
				else if (radioButtonReversed.Checked)
				{
					// Reversed mode lists single transactions, not sums, so TransactionID is set
					// and each row maps to one record.
					StockListView.Columns.Add("Product", 125);
					StockListView.Columns.Add("Storage Area", 125);
					StockListView.Columns.Add("QTY",80);
					StockListView.Columns.Add("Folio",90);
					StockListView.Columns.Add("Reason",110);
					//
					string lSql = "SELECT TransactionID,ProductID,StorageAreaID,Quantity,ReservationID,ChangeReason FROM SdTransactions WHERE" + this.getUnProcessedSQL(true,true) + " AND (Cancel_TransactionID IS NOT NULL) AND (DateEffective<=DateChanged)";
					DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lSql));
					//
					foreach (DataRow dr in dt.Rows)
					{
						StockItem lSi = new StockItem();
						lSi.TransactionID	= SdlDB.SQLGetId(dr[0]);
						lSi.ProductID		= SdlDB.SQLGetId(dr[1]);
						lSi.StorageAreaID	= SdlDB.SQLGetId(dr[2]);
						// Quantity is converted directly here because this column is not an
						// aggregate; ReservationID is shown but not stored in the Tag.
						lSi.Quantity		= Convert.ToInt16(dr[3]);

						//			
						ListViewItem lItem = new ListViewItem(SdlCache.GetProductName(lSi.ProductID));
                        lItem.SubItems.Add(SdlCache.GetStorageAreaName(lSi.StorageAreaID));
						lItem.SubItems.Add(lSi.Quantity.ToString());
						int lReservationId = SdlDB.SQLGetId(dr[4]);
						lItem.SubItems.Add((lReservationId > 0)?lReservationId.ToString():"");
						lItem.SubItems.Add(SdlDB.SQLGetString(dr[5]));
                        lItem.Tag = lSi;
						StockListView.Items.Add(lItem);
					}
				}
                else if (this.radioButtonStorageArea.Checked)
                {
                    // HEADINGS
                    StockListView.Columns.Add("Product", 250);
                    // Storage-area mode lists one row per product among unposted sales with no
                    // area, so only ProductID is set in the Tag.
                    StockListView.Columns.Add("Category", 250);
                     //
					string lSql = "SELECT ProductID FROM SdTransactions WHERE" + this.getUnProcessedSQL(false,false) + " AND (SdTransactions.Cancel_TransactionID IS NULL) AND (SdTransactions.DateEffective<=GETDATE()) GROUP BY ProductID";
                    DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lSql));
                    //
					foreach (DataRow dr in dt.Rows)
					{
						StockItem lSi = new StockItem();
						lSi.ProductID		= SdlDB.SQLGetId(dr[0]);
                        //
						ListViewItem lItem = new ListViewItem(SdlCache.GetProductName(lSi.ProductID));
						lItem.SubItems.Add(SdlCache.GetProductTypeNameFromProductID(lSi.ProductID));
                        lItem.Tag = lSi;
						StockListView.Items.Add(lItem);
					}
                }
				//
				StockListView.EndUpdate();
				//
				this.doEnable();
			}
			catch (Exception lEx)
			{
				// The caller sees "Could not load details" and must read the inner exception for
				// the cause.
				throw new Exception("Could not load details",lEx);
			}
		}

        /// <summary>
        /// Shared by all three mode radios; it fires for the radio losing its check as well as the
        /// one gaining it, so only the checked sender reloads, giving one load per mode change.
        /// </summary>
        private void radioButtonReversed_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton lRadio = (RadioButton)sender;

            if (lRadio.Checked) load();
        }

        /// <summary>
        /// Posts the checked unprocessed rows to stock: checks each product's balance, asks before
        /// letting stock go negative, reduces stock on hand, marks the matching transactions as
        /// StockUpdated, then logs and reloads.
        /// </summary>
        private void buttonProcess_Click(object sender, EventArgs e)
        {
            try
            {
                // Only works in unprocessed mode, since it relies on the Tag keys and SubItem
                // positions of that layout.
                if (!radioButtonUnprocessed.Checked) return;
                if (StockListView.CheckedItems.Count <= 0) return;
                //
				List<int> lNotifiedList = new List<int>();
                // Products the user declined at a prompt; later checked rows for the same product
                // are skipped without asking again.
                List<int> lMapIgnoreProductId = new List<int>();
                StockItem lItem;
                //
                foreach (ListViewItem lItem2 in StockListView.CheckedItems)
                {
                    // lNotifiedList makes sure each product is checked and prompted at most once;
                    // after a Yes, further rows for that product are posted without another check.
                    lItem = (StockItem)lItem2.Tag;
                    SemperWCF.SdhProduct lProduct = SdlCache.GetProduct(lItem.ProductID);
                    //
                    if (lMapIgnoreProductId.Contains(lProduct.ProductID)) continue;
                    //
                    if ((lProduct.IsSmallProduct) && (lProduct.MasterProductID > 0))
                    {
                        // A small product is checked against its master's balance in sale units.
                        // Example: master balance 30, SalesQuantity 6 gives 5 on hand; an item
                        // quantity of 8 triggers the prompt.
                        decimal lParentQtyOnHand = SdlDB.DBServer.GetProductBalanceInStorageArea(lProduct.MasterProductID, lItem.StorageAreaID) / lProduct.SalesQuantity;
                        //
                        if ((lParentQtyOnHand < lItem.Quantity) && (!lNotifiedList.Contains(lProduct.ProductID)))
                        {
                            // Added before the prompt so that a No and a Yes both stop later
                            // prompts for this product.
                            lNotifiedList.Add(lProduct.ProductID);
                            //
							DialogResult lResult = MessageBox.Show(this, "Not enough stock available for (" + lItem2.SubItems[2].Text + ") in (" + lItem2.SubItems[3].Text + ").\n\nDo you want to continue ?\n\nThis will result in a negative stock value.", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
							//
							if (lResult == DialogResult.No)
							{
								// Declining skips posting and the StockUpdated flag, so the row
								// stays listed after the reload.
								lMapIgnoreProductId.Add(lProduct.ProductID);
								continue;
							}
                        }
                    }
                    else if (lProduct.IsRecipe && !lNotifiedList.Contains(lProduct.ProductID))
                    {
                        // Each recipe component is checked against the balance needed for this
                        // row; these messages only inform, and the recipe is always posted.
                        List<int> lProdList = SdlDB.DBServer.GetRecipeProducts(lProduct.ProductID, DateTime.Now);
                        lNotifiedList.Add(lProduct.ProductID);
                        //                        
                        foreach (int lProdId in lProdList)
                        {
                            SemperWCF.SdhProduct lRecProd = SdlCache.GetProduct(lProdId);
                            decimal lRecProdQuantity = SdlDB.DBServer.GetRecipeProductQuantity(lProduct.ProductID, lRecProd.ProductID, DateTime.Now);
                            decimal lRecProdQtyOnHand = SdlDB.DBServer.GetProductBalanceInStorageArea(((lRecProd.IsSmallProduct && lRecProd.MasterProductID > 0) ? lRecProd.MasterProductID : lRecProd.ProductID), lItem.StorageAreaID);

                            // The need is the component's recipe quantity times the row quantity;
                            // small components are checked against their master's balance.
                            if (lRecProdQtyOnHand < (lRecProdQuantity * lItem.Quantity))
                                MessageBox.Show(this, "Not enough stock available for recipe (" + lItem2.SubItems[2].Text + ") and product (" + lRecProd.Name + ") in (" + lItem2.SubItems[3].Text + ").\n\nThis will result in a negative stock value.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                        }                        
                    }
                    else if ((SdlDB.DBServer.GetProductBalanceInStorageArea(lItem.ProductID, lItem.StorageAreaID) < lItem.Quantity) && (!lNotifiedList.Contains(lProduct.ProductID)))
                    {
                        // Plain products compare their own balance with the quantity, and the
                        // prompt appears only when stock would go negative.
                        lNotifiedList.Add(lProduct.ProductID);
                        //
                        DialogResult lResult = MessageBox.Show(this, "Not enough stock available for (" + lItem2.SubItems[2].Text + ") in (" + lItem2.SubItems[3].Text + ").\n\nDo you want to continue ?\n\nThis will result in a negative stock value.", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        //
						if (lResult == DialogResult.No)
						{
							lMapIgnoreProductId.Add(lProduct.ProductID);
							continue;
						}
                    }

                    // Stock is reduced by the summed quantity before the source rows are flagged;
                    // if the UPDATE below fails, the reduction has already been made.
                    SdlDB.DBServer.UpdateStockOnHand(lItem.ProductID, lItem.StorageAreaID, (lItem.Quantity * -1), false, SdlCache.ActiveUserID, 0, "");
                    //
                    string lSql = "UPDATE SdTransactions SET StockUpdated=" + SdlDB.SQLBoolean(true) + " WHERE" + this.getUnProcessedSQL(false, true) + " AND (SdTransactions.Cancel_TransactionID IS NULL) AND (SdTransactions.DateEffective<=GETDATE()) AND ProductID=" + lItem.ProductID.ToString() + " AND StorageAreaID=" + lItem.StorageAreaID.ToString() + " AND ReservationID" + ((lItem.ReservationID > 0) ? "=" + SdlDB.SQLSetIdStr(lItem.ReservationID) : " IS NULL");
                    // The UPDATE reuses the load filter plus the product, area and reservation
                    // key, so it flags exactly the transactions summed into this row; a missing
                    // reservation matches IS NULL.
                    SdlDB.DBServer.SetDataSet1(lSql);
                }
                //
                SdlDB.DBServer.AddActivity("User Processed outstanding stock", SemperWCFEnums.ActivityCategory.Warning, -1, SdlCache.ActiveUserID);
                //
                this.load();
            }
            catch (Exception lEx)
            {
                throw new Exception("Could not update stock", lEx);
            }
        }

		/// <summary>
		/// Puts checked reversed sales back into stock: adds the quantity to stock on hand, returns
		/// it to goods-received lines or creates new ones, then excludes the transactions and
		/// reloads.
		/// </summary>
		private void buttonReEnter_Click(object sender, EventArgs e)
        {
            try
            {
                if (!radioButtonReversed.Checked)return;
                if (StockListView.CheckedItems.Count <= 0) return;
                //
                StockItem lItem;
                // Carries the quantity still to place across the goods-received steps; it is
                // shared by all rows and recipe components and reset in each branch.
                decimal lQtyEntered = 0;
                decimal lGoodsOnHand = 0;
                //
                string lIDs = "";
                foreach (ListViewItem lItem2 in StockListView.CheckedItems)
                {
                    // Each TransactionID is collected for the final exclusion UPDATE, even when
                    // later steps add no goods-received detail.
                    lItem = (StockItem)lItem2.Tag;
                    //
                    lIDs += "," + lItem.TransactionID.ToString();
                    //
                    // re-enter stock on hand
                    //
                    SdlDB.DBServer.UpdateStockOnHand(lItem.ProductID, lItem.StorageAreaID, lItem.Quantity, false, SdlCache.ActiveUserID, 0, "");
                    //
                    List<SemperWCFStructs.DetailsStruct> lPrdList = new List<SemperWCFStructs.DetailsStruct>();
                    //
                    SemperWCFStructs.DetailsStruct lDetail = new SemperWCFStructs.DetailsStruct();
                    //
                    SemperWCF.SdhProduct lProduct = SdlCache.GetProduct(lItem.ProductID);
                    //
                    SemperWCF.SdhProduct lParentProduct = null;
                    //
                    if (lProduct.IsSmallProduct && lProduct.MasterProductID > 0) lParentProduct = SdlCache.GetProduct(lProduct.MasterProductID);
                    //
                    SemperWCF.SdhTransaction lTrans = new SemperWCF.SdhTransaction();
                    // The original transaction supplies the cost price and tax percentage used for
                    // the new goods-received detail.
                    SdlDB.DBServer.LoadTransaction1(ref lTrans, lItem.TransactionID);
                    //
                    if (!lProduct.IsRecipe)
                    {
                        // A small product's cost is scaled to the master unit. A bulk master
                        // multiplies by 1000 or 1000000 over SalesQuantity for measurement types 1
                        // and 2, e.g. cost 2 with SalesQuantity 250 and type 1 gives 8. Otherwise
                        // it multiplies by master SalesQuantity over small SalesQuantity, e.g.
                        // 750/25 = 30 times.
                        if (lProduct.IsSmallProduct && lParentProduct != null && lProduct.SalesQuantity > 0)
                        {
                            if (lParentProduct.IsBulkProduct)
                            {
                                if (lParentProduct.MeasurementTypeID == 1)
                                    lTrans.CostPrice = (1000 / lProduct.SalesQuantity) * lTrans.CostPrice;
                                else if (lParentProduct.MeasurementTypeID == 2)
                                    lTrans.CostPrice = (1000000 / lProduct.SalesQuantity) * lTrans.CostPrice;
                            }
                            else if (lParentProduct.SalesQuantity > 0)
                                lTrans.CostPrice = (lParentProduct.SalesQuantity / lProduct.SalesQuantity) * lTrans.CostPrice;
                        }

                        // Looks for goods-received lines of the product, or of its master for
                        // small products, that still have room (TotUnitsReceived above
                        // GoodsOnHand); when a cost price is known it also must match UnitPrice.
                        bool lDetailsExists = SdlDB.DBServer.CountRows("SdlGoodsReceivedDetail", "WHERE ProductID=" + SdlDB.SQLSetIdStr((lProduct.IsSmallProduct && lProduct.MasterProductID > 0) ? lProduct.MasterProductID : lProduct.ProductID) + " AND TotUnitsReceived > GoodsOnHand" + ((lTrans.CostPrice > 0) ? " AND UnitPrice=" + lTrans.CostPrice.ToString() : "")) > 0;

                        //
                        if (lProduct.IsBulkProduct)
                        {
                            // The quantity is turned into base units: bulk types 1 and 2 multiply
                            // by 1000 and 1000000, e.g. 3 becomes 3000; measured or small products
                            // multiply by SalesQuantity, e.g. 3 with 6 becomes 18; others keep the
                            // quantity.
                            if (lProduct.MeasurementTypeID == 1)
                                lQtyEntered = (lItem.Quantity * 1000);
                            else if (lProduct.MeasurementTypeID == 2)
                                lQtyEntered = (lItem.Quantity * 1000000);
                        }
                        else if ((lProduct.MeasurementTypeID == 1) || (lProduct.MeasurementTypeID == 2) || lProduct.IsSmallProduct)
                            lQtyEntered = lItem.Quantity * ((lProduct.SalesQuantity > 0) ? lProduct.SalesQuantity : 1);
                        else
                            lQtyEntered = lItem.Quantity;

                        // Spare room is filled newest line first. Example: 10 units and gaps of 6
                        // then 8: the first line is filled and 4 remain, then the second gets 4
                        // and 0 remain.
                        if (lDetailsExists)
                        {
                            // Rows are read once in GoodsID descending order; each UPDATE then
                            // re-selects the newest line still with room, which keeps step with
                            // this order as lines fill up.
                            string lSql = "SELECT (TotUnitsReceived - GoodsOnHand) FROM SdlGoodsReceivedDetail WHERE ProductID=" + SdlDB.SQLSetIdStr((lProduct.IsSmallProduct && lProduct.MasterProductID > 0) ? lProduct.MasterProductID : lProduct.ProductID) + " AND TotUnitsReceived > GoodsOnHand" + ((lTrans.CostPrice > 0) ? " AND UnitPrice=" + lTrans.CostPrice.ToString() : "") + " ORDER BY GoodsID DESC";
                            DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lSql));
                            //
                            foreach (DataRow dr in dt.Rows)
                            {
                                // The value read is the line's free room, not its stock.
                                lGoodsOnHand = SdlDB.SQLGetDecimal(dr[0]);

                                // Check if the total can be added to the GooodsReceived table
                                if (lQtyEntered >= lGoodsOnHand)
                                {
                                    // The quantity covers the whole gap, so the line is topped up
                                    // to TotUnitsReceived and the rest moves to the next line.
                                    lSql = "UPDATE SdlGoodsReceivedDetail SET GoodsOnHand=TotUnitsReceived WHERE ProductID=" + SdlDB.SQLSetIdStr((lProduct.IsSmallProduct && lProduct.MasterProductID > 0) ? lProduct.MasterProductID : lProduct.ProductID) + " AND TotUnitsReceived > GoodsOnHand" + ((lTrans.CostPrice > 0) ? " AND UnitPrice=" + lTrans.CostPrice.ToString() : "") + " AND GoodsID = (SELECT TOP 1 GoodsID FROM SdlGoodsReceivedDetail WHERE ProductID=" + SdlDB.SQLSetIdStr((lProduct.IsSmallProduct && lProduct.MasterProductID > 0) ? lProduct.MasterProductID : lProduct.ProductID) + ((lTrans.CostPrice > 0) ? " AND UnitPrice=" + lTrans.CostPrice.ToString() : "") + " AND TotUnitsReceived > GoodsOnHand ORDER BY GoodsID DESC)";
                                    SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lSql));
                                    lQtyEntered = lQtyEntered - lGoodsOnHand;
                                }
                                //
                                else if (lGoodsOnHand > lQtyEntered && lQtyEntered > 0)
                                {
                                    // Only part of the gap can be filled, so the rest of the
                                    // quantity is added and nothing remains.
                                    lSql = "UPDATE SdlGoodsReceivedDetail SET GoodsOnHand=(GoodsOnHand + " + lQtyEntered.ToString() + ") WHERE ProductID=" + SdlDB.SQLSetIdStr((lProduct.IsSmallProduct && lProduct.MasterProductID > 0) ? lProduct.MasterProductID : lProduct.ProductID) + " AND TotUnitsReceived > GoodsOnHand" + ((lTrans.CostPrice > 0) ? " AND UnitPrice=" + lTrans.CostPrice.ToString() : "") + " AND GoodsID = (SELECT TOP 1 GoodsID FROM SdlGoodsReceivedDetail WHERE ProductID=" + SdlDB.SQLSetIdStr((lProduct.IsSmallProduct && lProduct.MasterProductID > 0) ? lProduct.MasterProductID : lProduct.ProductID) + ((lTrans.CostPrice > 0) ? " AND UnitPrice=" + lTrans.CostPrice.ToString() : "") + " AND TotUnitsReceived > GoodsOnHand ORDER BY GoodsID DESC)";
                                    SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lSql));
                                    lQtyEntered = 0;
                                }
                            }
                        }

                        //
                        if (!(lDetailsExists) || lQtyEntered > 0)
                        {
                            //
                            lDetail.ProductID = lProduct.ProductID;
                            // A new detail is written when no line had room, or when units remain
                            // after all lines were filled.
                            lDetail.TaxPercentage = lTrans.Tax1Perc;
                            lDetail.TotalGoodsOnHand = lQtyEntered;
                            lDetail.UnitPrice = lTrans.CostPrice;
                            lDetail.TotalUnits = Convert.ToInt32(lQtyEntered);
                            //
                            lDetail.UnitsReceived = (lProduct.SalesQuantity > 0) ? (lQtyEntered / lProduct.SalesQuantity) : lQtyEntered;

                            // The MeasurementID is the weight (mg) or volume (ml) entry whose
                            // amount equals SalesQuantity; without a match the field keeps its
                            // earlier value.
                            if (lProduct.MeasurementTypeID == 2)
                            {
                                foreach (SemperWCF.ProductWeight lWeight in SdlCache.ProductWeights)
                                {
                                    if ((decimal)lWeight.AmountInMG == lProduct.SalesQuantity) lDetail.MeasurementID = lWeight.WeightID;
                                }
                            }
                            else if (lProduct.MeasurementTypeID == 1)
                            {
                                foreach (SemperWCF.ProductVolume lVolume in SdlCache.ProductVolumes)
                                {
                                    if ((decimal)lVolume.AmountInML == lProduct.SalesQuantity) lDetail.MeasurementID = lVolume.VolumeID;
                                }
                            }
                            else if (lProduct.MeasurementTypeID == 0) lDetail.MeasurementID = 0;
                            //
                            lPrdList.Add(lDetail);
                            //
                            SdlDB.DBServer.SaveGoodsReceivedDetails(lPrdList);
                        }
                    }
                    else
                    {
                        // For a recipe, each component is returned by its recipe quantity times
                        // the row quantity, going to the master product for small components; all
                        // new details are gathered and saved together after the loop.
                        List<int> lProdList = SdlDB.DBServer.GetRecipeProducts(lProduct.ProductID, DateTime.Now);
                        decimal lUnitPrice = 0;
                        string lSql2 = "";
                        SemperWCF.SdhProduct lParentProduct2 = null;
                        foreach (int lProd in lProdList)
                        {
                            int lProdId = lProd;
                            SemperWCF.SdhProduct lProd2 = SdlCache.GetProduct(lProdId);
                            lParentProduct2 = null;
                            // Computed from the component's own ID, before lProdId may be switched
                            // to the master product.
                            lQtyEntered = lItem.Quantity * SdlDB.DBServer.GetRecipeProductQuantity(lProduct.ProductID, lProdId, DateTime.Now);

                            if (lProd2 != null)
                            {
                                // When a small component has a known master, lProdId switches to
                                // the master so goods-received lines are looked up and written
                                // under the master.
                                if (lProd2.IsSmallProduct && lProd2.MasterProductID > 0)
                                {
                                    lParentProduct2 = SdlCache.GetProduct(lProd2.MasterProductID);
                                    if (lParentProduct2 != null) lProdId = lParentProduct2.ProductID;
                                }
                            }

                            // Unlike the non-recipe path, the recipe path has no UnitPrice
                            // condition, so any line with room for the product is used.
                            bool lDetailsExists = SdlDB.DBServer.CountRows("SdlGoodsReceivedDetail", "WHERE ProductID=" + SdlDB.SQLSetIdStr(lProdId) + " AND TotUnitsReceived > GoodsOnHand") > 0;

                            if (lDetailsExists)
                            {
                                string lSql = "SELECT (TotUnitsReceived - GoodsOnHand) FROM SdlGoodsReceivedDetail WHERE ProductID=" + SdlDB.SQLSetIdStr(lProdId) + " AND TotUnitsReceived > GoodsOnHand ORDER BY GoodsID DESC";
                                DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lSql));
                                //
                                foreach (DataRow dr in dt.Rows)
                                {
                                    lGoodsOnHand = SdlDB.SQLGetDecimal(dr[0]);

                                    // Check if the total can be added to the GooodsReceived table
                                    if (lQtyEntered >= lGoodsOnHand)
                                    {
                                        // Same newest-first filling as for plain products, keyed
                                        // only by product.
                                        lSql = "UPDATE SdlGoodsReceivedDetail SET GoodsOnHand=TotUnitsReceived WHERE ProductID=" + SdlDB.SQLSetIdStr(lProdId) + " AND TotUnitsReceived > GoodsOnHand AND GoodsID = (SELECT TOP 1 GoodsID FROM SdlGoodsReceivedDetail WHERE ProductID=" + SdlDB.SQLSetIdStr(lProdId) + " AND TotUnitsReceived > GoodsOnHand ORDER BY GoodsID DESC)";
                                        SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lSql));
                                        lQtyEntered = lQtyEntered - lGoodsOnHand;
                                    }
                                    //
                                    else if (lGoodsOnHand > lQtyEntered && lQtyEntered > 0)
                                    {
                                        lSql = "UPDATE SdlGoodsReceivedDetail SET GoodsOnHand=(GoodsOnHand + " + lQtyEntered.ToString() + ") WHERE ProductID=" + SdlDB.SQLSetIdStr(lProdId) + " AND TotUnitsReceived > GoodsOnHand AND GoodsID = (SELECT TOP 1 GoodsID FROM SdlGoodsReceivedDetail WHERE ProductID=" + SdlDB.SQLSetIdStr(lProdId) + " AND TotUnitsReceived > GoodsOnHand ORDER BY GoodsID DESC)";
                                        SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lSql));
                                        lQtyEntered = 0;
                                    }
                                }
                            }

                            //
                            if (!(lDetailsExists) || lQtyEntered > 0)
                            {
                                //
                                lDetail.ProductID = lProdId;
								lDetail.TaxPercentage = lTrans.Tax1Perc;
								lDetail.TotalGoodsOnHand = lQtyEntered;
                                // The unit price comes from the newest goods-received line of that
                                // product; if none exists, the value from the previous component
                                // stays in lUnitPrice.
                                lSql2 = "SELECT TOP 1 UnitPrice FROM SdlGoodsReceivedDetail WHERE ProductID= " + SdlDB.SQLSetIdStr(lProdId) + " ORDER BY GoodsID DESC";
                                DataTable dt2 = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lSql2));
                                //                            
                                foreach (DataRow dr in dt2.Rows)
                                    lUnitPrice = SdlDB.SQLGetDecimal(dr[0]);
                                //
                                if (lParentProduct2 != null)
                                {
                                    // Scales the master's price down to the component unit, e.g.
                                    // master price 8, bulk type 1 and SalesQuantity 250 gives
                                    // 250/1000 × 8 = 2.
                                    if (lParentProduct2.IsBulkProduct && lParentProduct2.MeasurementTypeID == 1)
                                        lUnitPrice = (lProd2.SalesQuantity / 1000) * lUnitPrice;
                                    else if (lParentProduct2.IsBulkProduct && lParentProduct2.MeasurementTypeID == 2)
                                        lUnitPrice = (lProd2.SalesQuantity / 1000000) * lUnitPrice;
                                    else if (lParentProduct2.SalesQuantity > 0)
                                        lUnitPrice = (lProd2.SalesQuantity / lParentProduct2.SalesQuantity) * lUnitPrice;
                                }

                                lDetail.UnitPrice = lUnitPrice;
                                lDetail.TotalUnits = Convert.ToInt32(lQtyEntered);
                                //
                                lDetail.UnitsReceived = (lProd2.SalesQuantity > 0) ? (lQtyEntered / lProd2.SalesQuantity) : lQtyEntered;

                                // This loop stops at the first matching weight or volume.
                                if (lProd2.MeasurementTypeID == 2)
                                {
                                    foreach (SemperWCF.ProductWeight lWeight in SdlCache.ProductWeights)
                                    {
                                        if ((decimal)lWeight.AmountInMG == lProd2.SalesQuantity)
                                        {
                                            lDetail.MeasurementID = lWeight.WeightID;
                                            break;
                                        }
                                    }
                                }
                                else if (lProd2.MeasurementTypeID == 1)
                                {
                                    foreach (SemperWCF.ProductVolume lVolume in SdlCache.ProductVolumes)
                                    {
                                        if ((decimal)lVolume.AmountInML == lProd2.SalesQuantity)
                                        {
                                            lDetail.MeasurementID = lVolume.VolumeID;
                                            break;
                                        }
                                    }
                                }
                                else if (lProd2.MeasurementTypeID == 0) lDetail.MeasurementID = 0;
                                //
                                lPrdList.Add(lDetail);
                            }
                        }
                        //
                        SdlDB.DBServer.SaveGoodsReceivedDetails(lPrdList);
                    }
                }

                // update sdtransactions table
                lIDs = lIDs.Substring(1);
                // lIDs was built with a leading comma that Substring(1) removes; at least one row
                // is checked here, so it is never empty. Excluding the transactions keeps them out
                // of the reversed list on reload.
                string lSql3 = "UPDATE SdTransactions SET StockExcluded=" + SdlDB.SQLBoolean(true) + " WHERE TransactionID IN (" + lIDs + ")";
                SdlDB.DBServer.SetDataSet1(lSql3);

                //
                SdlDB.DBServer.AddActivity("User Re-entered reversed sales into stock", SemperWCFEnums.ActivityCategory.Warning, -1, SdlCache.ActiveUserID);
                //
                this.load();
            }
            catch (Exception lEx)
            {
                throw new Exception("Could not update stock", lEx);
            }
        }
        
        /// <summary>
        /// Writes off or excludes the checked rows, depending on the mode, so they no longer
        /// appear; stock on hand is not changed here.
        /// </summary>
        private void buttonWriteOff_Click(object sender, EventArgs e)
		{
            StockItem lItem = new StockItem();
            try
            {
                if (StockListView.CheckedItems.Count <= 0) return;
                //
                if (radioButtonUnprocessed.Checked)
                {
                    // Clears the key fields; each one is overwritten from the row Tag inside the
                    // loop.
                    lItem.ProductID			= lItem.StorageAreaID = lItem.ReservationID = 0;
                    //
                    foreach (ListViewItem lItem2 in StockListView.CheckedItems)
                    {
                        lItem = (StockItem)lItem2.Tag;
                        // Excludes every transaction summed into the row, using the same filter
                        // and key as load and buttonProcess; a reservation ID of 0 or less matches
                        // IS NULL.
                        string lSql = "UPDATE SdTransactions SET StockExcluded=" + SdlDB.SQLBoolean(true) + " WHERE TransactionID IN (SELECT TransactionID FROM SdTransactions WHERE" + this.getUnProcessedSQL(false, true) + " AND (SdTransactions.Cancel_TransactionID IS NULL) AND (SdTransactions.DateEffective<=GETDATE()) AND ReservationID " + ((lItem.ReservationID <= 0) ? " IS NULL" : " = " + lItem.ReservationID.ToString()) + " AND StorageAreaID = " + lItem.StorageAreaID.ToString() + " AND ProductID = " + lItem.ProductID.ToString() + ")";
                        SdlDB.DBServer.SetDataSet1(lSql);
                    }
                    //
                    SdlDB.DBServer.AddActivity("User Wrote off stock", SemperWCFEnums.ActivityCategory.Warning, -1, SdlCache.ActiveUserID);
                    this.load();
                }
                else
                {
                    //
                    StockItem lSi;
                    // Comma-prefixed TransactionID list, cut to size after the loop; it holds one
                    // entry per checked row.
                    string lList = "";
                    //
                    foreach (ListViewItem lItem2 in StockListView.CheckedItems)
                    {
                        lSi = (StockItem)lItem2.Tag;
                        //
                        lList += "," + lSi.TransactionID.ToString();

                        // Reversed rows are recorded as a stock loss with the reason "Write Off";
                        // storage-area rows exclude every unposted area-less transaction of that
                        // product.
                        if (radioButtonReversed.Checked)
                            SdlDB.DBServer.SaveStockLoss(lSi.TransactionID, lSi.ProductID, lSi.StorageAreaID, -1, -1, lSi.Quantity, "Write Off");
                        else if (radioButtonStorageArea.Checked)
                            SdlDB.DBServer.SetDataSet1("UPDATE SdTransactions SET StockExcluded=" + SdlDB.SQLBoolean(true) + " WHERE" + this.getUnProcessedSQL(false, false) + " AND (SdTransactions.Cancel_TransactionID IS NULL) AND (SdTransactions.DateEffective<=GETDATE()) AND ProductID=" + lSi.ProductID.ToString());
                    }
                    // Removes the leading comma; CheckedItems is not empty here, so the string is
                    // never empty.
                    lList = lList.Substring(1);
                    //
                    string lSqlWriteOff = "UPDATE SdTransactions SET StockExcluded=" + SdlDB.SQLBoolean(true) + " WHERE TransactionID IN (" + lList + ")";
                    SdlDB.DBServer.SetDataSet1(lSqlWriteOff);
                    //
                    SdlDB.DBServer.AddActivity("User Wrote off stock", SemperWCFEnums.ActivityCategory.Warning, -1, SdlCache.ActiveUserID);
                    this.load();
                }
            }
            catch (Exception lEx)
            {
                throw new Exception("Could not update stock", lEx);
            }
        }
		
		#endregion

		/// <summary>
		/// Fires for every check change, including each row set by Select All or Deselect All.
		/// </summary>
		private void StockListView_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			this.doEnable();
		}

		/// <summary>
		/// Recomputes button state from the mode and the checked count; it starts with the three
		/// mode buttons off so only the current mode's button can be enabled.
		/// </summary>
		private void doEnable()
		{
			buttonProcess.Enabled = buttonReEnter.Enabled = buttonStorageArea.Enabled = false;
            // Select All is available only when rows exist and not all are checked.
            SelectAllButton.Enabled = ((StockListView.CheckedItems.Count != StockListView.Items.Count) && StockListView.Items.Count > 0);
		    DeselectAllButton.Enabled = buttonWriteOff.Enabled = (StockListView.CheckedItems.Count > 0);
			// The write-off button is renamed per mode, reading "Exclude" in storage-area mode,
			// where that handler only sets StockExcluded.
			StorageAreaComboBox.Enabled = radioButtonStorageArea.Checked && StockListView.CheckedItems.Count > 0;
			//
			if (radioButtonUnprocessed.Checked)
			{
				buttonWriteOff.Text = "Write Off";
				buttonProcess.Enabled = StockListView.CheckedItems.Count > 0;
			}
			//
			if (radioButtonReversed.Checked)
			{
				buttonWriteOff.Text = "Write Off";
				buttonReEnter.Enabled = StockListView.CheckedItems.Count > 0;
			}
			//
			if (radioButtonStorageArea.Checked)
			{
				buttonWriteOff.Text = "Exclude";
				buttonStorageArea.Enabled = StockListView.CheckedItems.Count > 0;
			}
		}

        /// <summary>
        /// Runs after the constructor has already loaded data; without the StockOnHand permission
        /// the form closes.
        /// </summary>
        private void SulStockStatus_Load(object sender, EventArgs e)
        {
            if (!SdlCache.ActiveUserMayExecute((int)Enums.Actions.StockOnHand, this))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Checking each row raises ItemChecked, so doEnable runs once per row.
        /// </summary>
        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            if (StockListView.Items.Count <= 0) return;
            
            foreach (ListViewItem lItem in StockListView.Items)
            {
                lItem.Checked = true;
            }
        }

        /// <summary>
        /// Clearing each check also raises ItemChecked, which disables the action buttons once
        /// nothing is checked.
        /// </summary>
        private void DeselectAllButton_Click(object sender, EventArgs e)
        {
            if (StockListView.Items.Count <= 0) return;
            
            foreach (ListViewItem lItem in StockListView.Items)
            {
                lItem.Checked = false;
            }
        }
    }
}
