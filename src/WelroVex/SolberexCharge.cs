/*
 * Lets a user add charges to an account. Double-clicking a product or package in the rate tree
 * prices it through the database server and appends the resulting charge transactions as rows of
 * an in-memory table shown in a grid. The user can edit date, description, quantity and amount,
 * and can copy one cell's value down to the rows below. Save & Close writes each row that has a
 * positive quantity and an amount as a new transaction, with tax taken from the first tax entry
 * when it is active, and collects the saved transactions in TranArray. Row building, grid styles
 * and saving all address the table's columns by position, so they share one column order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SdlBase;
using static SdlBase.SdlDB;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace WelroVex
{
	public class SolberexCharge : FormTemplate
	{
		/// <summary>
		/// Holds every pending charge row; saveTrans reads its columns by index 1 to 17, so the
		/// order set in createGridColumns must not change.
		/// </summary>
		private DataTable mDataTable = new DataTable();
		/// <summary>
		/// Created in addStyles and bound to the grid; CopyRatesValuesDown and getRowVal read rows
		/// through it, in the order the grid shows.
		/// </summary>
		private DataView mDataView = null;
		private DataGridTableStyle mTableStyle = new DataGridTableStyle();
		private DataGrid dataGrid;
		private Label DateLabel;
		private DateTimePicker EffectiveDatePicker;
		private Button CloseButton;
		private Button SaveButton;
		private SdlAccount mAcc = null;
		/// <summary>
		/// Pricing workspace loaded for the active terminal; each DBServer price call fills its
		/// mChargeTransactions, which generateTransactions then turns into grid rows.
		/// </summary>
		private SdhTransactionGenerate mGenTrans;
		/// <summary>
		/// Stays -1 when no account is given; otherwise written into each row's AccountID column
		/// and passed to SaveNewTransaction.
		/// </summary>
		private int mAccountID = -1;
		private List<SdhTransaction> mTranArray = null;
		/// <summary>
		/// Null after Close or before Save; after Save it holds the transactions added by
		/// SdlCache.AddTranToTranArray.
		/// </summary>
		public List<SdhTransaction> TranArray { get { return mTranArray; } }
		private SolberexTreeDisplay ChargeTreeView;
		private CheckBox RepeatCheckBox;
		private Button buttonCopyDown;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// With a null account the form still builds, but no columns, tree or pricing workspace are
		/// set up, so Save has no rows to write.
		/// </summary>
		public SolberexCharge(SdlAccount account)
		{
			InitializeComponent();

			if (account != null)
			{
				mGenTrans = DBServer.LoadTransactionGenerate(SdlCache.ActiveTerminal.TerminalNo);
				mAcc = account;
				mAccountID = mAcc.accountID;

				createGridColumns();

				ChargeTreeView.mSulRateNames.LoadAllRates(false);
				// The tree must be initialised and given the double-click handler before
				// LoadTreeview fills it with the venue's default rate name.
				ChargeTreeView.Initialise(false, true, true, -1);
                ChargeTreeView.mDoubleClickFunc1 += new SolberexTreeDisplay.treeDoubleClickFunc1(treeView_DoubleClick);
				ChargeTreeView.mSulRateNames.SetActiveRateNameID(SdlCache.ActiveVenueDefaultRateNameID);
				ChargeTreeView.LoadTreeview(SdlCache.ActiveVenueDefaultRateNameID);

				EffectiveDatePicker.Value = DateTime.Now;
				// Kept disabled; no code in this form reads the checkbox.
				RepeatCheckBox.Enabled = false;
			}

		}

		/// <summary>
		/// Builds the table schema once. The guard makes repeat calls harmless, and addStyles runs
		/// only alongside the first build, so grid styles are never added twice.
		/// </summary>
		private void createGridColumns()
		{
			if (mDataTable.Columns.Count > 0 || mAcc == null)
				return;

			mTableStyle.MappingName = dataGrid.DataMember;

			// Column positions are 0 TranID, 1 ResID, 2 ProductID, 3 PackageID, 4 AccountID, 5
			// LevyID, 6 ExpenseTypeID, 7 Effective Date, 8 Description, 9 Quantity, 10 Amount, 11
			// to 14 pax counts, 15 RateNameID, 16 StorageAreaID, 17 CategoryID.
			mDataTable.Columns.Add(new DataColumn("TranID", typeof(int)));
			mDataTable.Columns.Add(new DataColumn("ResID", typeof(int)));
			mDataTable.Columns.Add(new DataColumn("ProductID", typeof(int)));
			mDataTable.Columns.Add(new DataColumn("PackageID", typeof(int)));
			mDataTable.Columns.Add(new DataColumn("AccountID", typeof(int)));
			mDataTable.Columns.Add(new DataColumn("LevyID", typeof(int)));
			mDataTable.Columns.Add(new DataColumn("ExpenseTypeID", typeof(int)));
			mDataTable.Columns.Add(new DataColumn("Effective Date", typeof(DateTime)));
			mDataTable.Columns.Add(new DataColumn("Description", typeof(string)));
			mDataTable.Columns.Add(new DataColumn("Quantity", typeof(int)));
			mDataTable.Columns.Add(new DataColumn("Amount", typeof(decimal)));
            mDataTable.Columns.Add(new DataColumn("Adults", typeof(short)));
            mDataTable.Columns.Add(new DataColumn("Child1", typeof(short)));
            mDataTable.Columns.Add(new DataColumn("Child2", typeof(short)));
            mDataTable.Columns.Add(new DataColumn("Child3", typeof(short)));
			mDataTable.Columns.Add(new DataColumn("RateNameID", typeof(int)));
			mDataTable.Columns.Add(new DataColumn("StorageAreaID", typeof(int)));
            mDataTable.Columns.Add(new DataColumn("CategoryID", typeof(int)));
			addStyles();
		}

		/// <summary>
		/// Adds a style per column in the same order as the table, except CategoryID, which gets
		/// none. Zero-width read-only styles keep ID and pax columns out of sight while still
		/// present in each row.
		/// </summary>
		private void addStyles()
		{
			DataGridTextBoxColumn TranIDCol = new DataGridTextBoxColumn();
			TranIDCol.MappingName = "TranID";
			TranIDCol.Width = 0;
			TranIDCol.ReadOnly = true;
			mTableStyle.GridColumnStyles.Add(TranIDCol);

			DataGridTextBoxColumn ResIDCol = new DataGridTextBoxColumn();
			ResIDCol.MappingName = "ResID";
			ResIDCol.Width = 0;
			ResIDCol.ReadOnly = true;
			mTableStyle.GridColumnStyles.Add(ResIDCol);

			DataGridTextBoxColumn ProductIDCol = new DataGridTextBoxColumn();
			ProductIDCol.MappingName = "ProductID";
			ProductIDCol.Width = 0;
			ProductIDCol.ReadOnly = true;
			mTableStyle.GridColumnStyles.Add(ProductIDCol);

			DataGridTextBoxColumn PackageIDCol = new DataGridTextBoxColumn();
			PackageIDCol.MappingName = "PackageID";
			PackageIDCol.Width = 0;
			PackageIDCol.ReadOnly = true;
			mTableStyle.GridColumnStyles.Add(PackageIDCol);

			DataGridTextBoxColumn AccIDCol = new DataGridTextBoxColumn();
			AccIDCol.MappingName = "AccountID";
			AccIDCol.Width = 0;
			AccIDCol.ReadOnly = true;
			mTableStyle.GridColumnStyles.Add(AccIDCol);

			DataGridTextBoxColumn LevyIDCol = new DataGridTextBoxColumn();
			LevyIDCol.MappingName = "LevyID";
			LevyIDCol.Width = 0;
			LevyIDCol.ReadOnly = true;
			mTableStyle.GridColumnStyles.Add(LevyIDCol);

			DataGridTextBoxColumn ExpenseTypeIDIDCol = new DataGridTextBoxColumn();
			ExpenseTypeIDIDCol.MappingName = "ExpenseTypeID";
			ExpenseTypeIDIDCol.Width = 0;
			ExpenseTypeIDIDCol.ReadOnly = true;
			mTableStyle.GridColumnStyles.Add(ExpenseTypeIDIDCol);

			// Only date, description, quantity and amount are visible and editable.
			SulDataGridDatePickerColumn DateCol = new SulDataGridDatePickerColumn();
			DateCol.MappingName = "Effective Date";
			DateCol.HeaderText = "Effective Date";
			DateCol.Width = 90;
			mTableStyle.GridColumnStyles.Add(DateCol);

			DataGridTextBoxColumn DescCol = new DataGridTextBoxColumn();
			DescCol.MappingName = "Description";
			DescCol.Width = 150;
			DescCol.HeaderText = "Description";
			DescCol.Alignment = HorizontalAlignment.Left;
			DescCol.ReadOnly = false;
			mTableStyle.GridColumnStyles.Add(DescCol);

			DataGridTextBoxColumn QtyCol = new DataGridTextBoxColumn();
			QtyCol.MappingName = "Quantity";
			QtyCol.Width = 50;
			QtyCol.HeaderText = "Quantity";
			QtyCol.Alignment = HorizontalAlignment.Center;
			QtyCol.ReadOnly = false;
			mTableStyle.GridColumnStyles.Add(QtyCol);

			DataGridTextBoxColumn AmtCol = new DataGridTextBoxColumn();
			AmtCol.MappingName = "Amount";
			AmtCol.Width = 90;
			AmtCol.HeaderText = "Amount";
			AmtCol.Alignment = HorizontalAlignment.Center;
			AmtCol.ReadOnly = false;
			mTableStyle.GridColumnStyles.Add(AmtCol);

            DataGridTextBoxColumn AdultCol = new DataGridTextBoxColumn();
            AdultCol.MappingName = "Adults";
            AdultCol.Width = 0;
            AdultCol.ReadOnly = true;
            mTableStyle.GridColumnStyles.Add(AdultCol);

            DataGridTextBoxColumn Child1Col = new DataGridTextBoxColumn();
            Child1Col.MappingName = "Child1";
            Child1Col.Width = 0;
            Child1Col.ReadOnly = true;
            mTableStyle.GridColumnStyles.Add(Child1Col);

            DataGridTextBoxColumn Child2Col = new DataGridTextBoxColumn();
            Child2Col.MappingName = "Child2";
            Child2Col.Width = 0;
            Child2Col.ReadOnly = true;
            mTableStyle.GridColumnStyles.Add(Child2Col);

            DataGridTextBoxColumn Child3Col = new DataGridTextBoxColumn();
            Child3Col.MappingName = "Child3";
            Child3Col.Width = 0;
            Child3Col.ReadOnly = true;
            mTableStyle.GridColumnStyles.Add(Child3Col);

			DataGridTextBoxColumn RateNameIDCol = new DataGridTextBoxColumn();
			RateNameIDCol.MappingName = "RateNameID";
			RateNameIDCol.Width = 0;
			RateNameIDCol.ReadOnly = true;
			mTableStyle.GridColumnStyles.Add(RateNameIDCol);

			DataGridTextBoxColumn StorageAreaIDCol = new DataGridTextBoxColumn();
			StorageAreaIDCol.MappingName = "StorageAreaID";
			StorageAreaIDCol.Width = 0;
			StorageAreaIDCol.ReadOnly = true;
			mTableStyle.GridColumnStyles.Add(StorageAreaIDCol);

			dataGrid.TableStyles.Add(mTableStyle);

			mDataView = new DataView(mDataTable);
			// Rows can be deleted in the grid but not added there; new rows come only from tree
			// double-clicks through fillGrid.
			mDataView.AllowDelete = true;
			mDataView.AllowNew = false;
		}

		/// <summary>
		/// Appends one charge as a row and rebinds the grid to the view. TranID and ResID are
		/// always -1 here, so saved transactions carry no reservation.
		/// </summary>
		private void fillGrid(SdhTransaction tran)
		{
			dataGrid.DataSource = null;
			// Amount is supplied as text, for example 12.5 becomes "12.50", which the decimal
			// column converts on insert; a zero amount becomes "0.00".
			if (tran != null)
				mDataTable.Rows.Add( new object[] {
									-1,
									-1,
									tran.ProductID,
									tran.PackageID,
									mAccountID,
									tran.LevyID,
									tran.ExpenseTypeID,
									tran.DateEffective,
									tran.Comments,
									tran.Quantity,
									tran.Amount != 0.00M ? tran.Amount.ToString("0.00") : "0.00",
									tran.Adults,
									tran.Child1,
									tran.Child2,
									tran.Child3,
									tran.RateNameID,
									tran.StorageAreaID,
                                    tran.CategoryID
												   });

			dataGrid.DataSource = mDataTable;
			dataGrid.SetDataBinding(mDataView, "");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region component designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexCharge));
			this.dataGrid = new System.Windows.Forms.DataGrid();
			this.EffectiveDatePicker = new System.Windows.Forms.DateTimePicker();
			this.DateLabel = new System.Windows.Forms.Label();
			this.CloseButton = new System.Windows.Forms.Button();
			this.SaveButton = new System.Windows.Forms.Button();
			this.ChargeTreeView = new WelroVex.SolberexTreeDisplay();
			this.RepeatCheckBox = new System.Windows.Forms.CheckBox();
			this.buttonCopyDown = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid
			// 
			this.dataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid.DataMember = "";
			this.dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid.Location = new System.Drawing.Point(322, 40);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.Size = new System.Drawing.Size(430, 419);
			this.dataGrid.TabIndex = 3;
			this.dataGrid.MouseLeave += new System.EventHandler(this.dataGrid_MouseLeave);
			// 
			// EffectiveDatePicker
			// 
			this.EffectiveDatePicker.CustomFormat = "dd MMMM yy";
			this.EffectiveDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.EffectiveDatePicker.Location = new System.Drawing.Point(95, 10);
			this.EffectiveDatePicker.Name = "EffectiveDatePicker";
			this.EffectiveDatePicker.Size = new System.Drawing.Size(200, 20);
			this.EffectiveDatePicker.TabIndex = 0;
			// 
			// DateLabel
			// 
			this.DateLabel.Location = new System.Drawing.Point(5, 10);
			this.DateLabel.Name = "DateLabel";
			this.DateLabel.Size = new System.Drawing.Size(85, 20);
			this.DateLabel.TabIndex = 36;
			this.DateLabel.Text = "Effective Date";
			this.DateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.CloseButton.Location = new System.Drawing.Point(672, 464);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(80, 25);
			this.CloseButton.TabIndex = 6;
			this.CloseButton.Text = "Close";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// SaveButton
			// 
			this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.SaveButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SaveButton.Location = new System.Drawing.Point(567, 464);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(100, 25);
			this.SaveButton.TabIndex = 5;
			this.SaveButton.Text = "Save & Close";
			this.SaveButton.UseMnemonic = false;
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// ChargeTreeView
			// 
			this.ChargeTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ChargeTreeView.Location = new System.Drawing.Point(5, 40);
			this.ChargeTreeView.Name = "ChargeTreeView";
			this.ChargeTreeView.Size = new System.Drawing.Size(312, 424);
			this.ChargeTreeView.TabIndex = 2;
			// 
			// RepeatCheckBox
			// 
			this.RepeatCheckBox.Enabled = false;
			this.RepeatCheckBox.Location = new System.Drawing.Point(300, 10);
			this.RepeatCheckBox.Name = "RepeatCheckBox";
			this.RepeatCheckBox.Size = new System.Drawing.Size(320, 20);
			this.RepeatCheckBox.TabIndex = 1;
			this.RepeatCheckBox.Text = "Repeat the charges below for every day of this reservation.";
            // 
            // buttonCopyDown
            // 
            this.buttonCopyDown.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom);
            this.buttonCopyDown.Location = new System.Drawing.Point(310, 464);
            this.buttonCopyDown.Name = "buttonCopyDown";
            this.buttonCopyDown.Size = new System.Drawing.Size(110, 23);
            this.buttonCopyDown.TabIndex = 4;
            this.buttonCopyDown.Text = "Copy down";
            this.buttonCopyDown.UseVisualStyleBackColor = true;
            this.buttonCopyDown.Click += new System.EventHandler(this.buttonCopyDown_Click);
			// 
			// SolberexCharge
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(754, 502);
            this.Controls.Add(this.buttonCopyDown);
			this.Controls.Add(this.RepeatCheckBox);
			this.Controls.Add(this.ChargeTreeView);
			this.Controls.Add(this.SaveButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.DateLabel);
			this.Controls.Add(this.EffectiveDatePicker);
			this.Controls.Add(this.dataGrid);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(730, 500);
			this.Name = "SolberexCharge";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Charges";
			this.Load += new System.EventHandler(this.SolberexCharge_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Ignores nodes with neither a product nor a package rate name. A package's own rate name
        /// takes priority over the tree's active rate name.
        /// </summary>
        void treeView_DoubleClick(SdhTreeNodes.NodeInfo nde)
        {
				int rateNameID = -1;
				if (nde.ProductID > 0 || nde.PackageRateNameID > 0)
				{
					if (nde.PackageRateNameID > 0)
						rateNameID = nde.PackageRateNameID;
					else
						rateNameID = ChargeTreeView.GetActiveRateNameID();

					// The node's ProductTypeID is passed in the category slot and ends up in each
					// row's CategoryID.
					generateTransactions(nde.ProductID, rateNameID, EffectiveDatePicker.Value, nde.StorageAreaID, nde.ProductTypeID);
				}
        }
		/// <summary>
		/// Prices a product under a rate name as of effectiveDate and adds one grid row per charge
		/// produced. Returns without adding anything when the rate name is not positive, is a
		/// package, when the product is accommodation, or when the rate type is not per unit, per
		/// person or sliding.
		/// </summary>
		private void generateTransactions(int productID, int rateNameID, DateTime effectiveDate, int pStorageAreaID, int pCategoryID)
		{
			if (rateNameID > 0)
			{
				if (DBServer.IsPackage(rateNameID) || SdlCache.IsAccommodation(productID))
					return;

				RateTypeConsts rateType = DBServer.GetRateType(productID, rateNameID, effectiveDate);
				if (rateType == RateTypeConsts.PER_UNIT)
                    DBServer.GetPerUnitPrice(ref mGenTrans, rateNameID, productID, effectiveDate, -1, -1);
				else if (rateType == RateTypeConsts.PER_PERSON)
				{
					// Per-person pricing needs pax counts, so a modal dialog asks for them with
					// all four counts starting at zero.
					SulAskPaxPrice ask = new SulAskPaxPrice(productID, rateNameID, 0, 0, 0, 0);
					ask.ShowDialog(this);
					DBServer.GetPerPersonPrice(ref mGenTrans, rateNameID, productID, effectiveDate, ask.Adults, ask.Child1, ask.Child2, ask.Child3, -1, -1, false);
				}
				else if (rateType == RateTypeConsts.SLIDING)
					DBServer.GetSlidingPrice(ref mGenTrans, rateNameID, productID, effectiveDate, 1,0,0,0,0, -1, -1);
				else
					return;

				if (mGenTrans.mChargeTransactions != null)
				{
					for (int x = 0; x < mGenTrans.mChargeTransactions.Count; x++)
					{
						// Every charge from this call gets the node's storage area and category
						// before it is shown.
						mGenTrans.mChargeTransactions[x].StorageAreaID = pStorageAreaID;
						mGenTrans.mChargeTransactions[x].CategoryID = pCategoryID;
						fillGrid(mGenTrans.mChargeTransactions[x]);
					}
				}
			}
		}

		/// <summary>
		/// Discards pending rows; a null TranArray tells the caller nothing was saved.
		/// </summary>
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			mTranArray = null;
			this.Close();
		}

		/// <summary>
		/// The wait cursor covers the database writes, and the previous cursor is restored after
		/// the form closes.
		/// </summary>
		private void SaveButton_Click(object sender, System.EventArgs e)
		{
			Cursor cur = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			saveTrans();
			this.Close();
			Cursor.Current = cur;
		}


		/// <summary>
		/// Turns each table row into a new regular transaction and saves it. Null IDs become -1, a
		/// null date becomes now, and a null description becomes empty. Rows with a null quantity
		/// or amount, or with a quantity of zero or less, are skipped without notice.
		/// </summary>
		private void saveTrans()
		{
			// Shared across rows; CalculateTax updates it by ref and each taxed row copies it into
			// IsLongStay.
			bool longStay = false;

			if (mDataTable != null)
			{
				if (mDataTable.Rows.Count > 0)
				{
					foreach (DataRow row in mDataTable.Rows)
					{
						SdhTransaction tran = DBServer.LoadTransaction(TransactionTypes.REGULAR);
						int qty = 0;
						decimal amt = 0.00M;
                        List<TaxInfo> ti;

						if (row.ItemArray[1] != DBNull.Value) tran.ReservationID = Convert.ToInt32(row.ItemArray[1]);
						else tran.ReservationID = -1;
						if (row.ItemArray[2] != DBNull.Value) tran.ProductID = Convert.ToInt32(row.ItemArray[2]);
						else tran.ProductID = -1;
						if (row.ItemArray[3] != DBNull.Value) tran.PackageID = Convert.ToInt32(row.ItemArray[3]);
						else tran.PackageID = -1;
						if (row.ItemArray[4] != DBNull.Value) tran.AccountID = Convert.ToInt32(row.ItemArray[4]);
						else tran.AccountID = -1;
						if (row.ItemArray[5] != DBNull.Value) tran.LevyID = Convert.ToInt32(row.ItemArray[5]);
						else tran.LevyID = -1;
						if (row.ItemArray[6] != DBNull.Value) tran.ExpenseTypeID = Convert.ToInt32(row.ItemArray[6]);
						else tran.ExpenseTypeID = -1;
						if (row.ItemArray[7] != DBNull.Value) tran.DateEffective = Convert.ToDateTime(row.ItemArray[7]);
						else tran.DateEffective = DateTime.Now;
						if (row.ItemArray[8] != DBNull.Value) tran.Comments = Convert.ToString(row.ItemArray[8]);
						else tran.Comments = string.Empty;
						tran.Adults = 0;
						tran.Child1 = 0;
						tran.Child2 = 0;
						tran.Child3 = 0;

						// Only the first positive count in the order Adults, Child1, Child2,
						// Child3 is carried over, and those after it stay 0. For example, Adults 0
						// and Child1 2 gives Child1 2 with Child2 and Child3 left at 0.
						if (row.ItemArray[11] != DBNull.Value) tran.Adults = Convert.ToInt16(row.ItemArray[11]);
                        if (tran.Adults <= 0)
                        {
						    if (row.ItemArray[12] != DBNull.Value) tran.Child1 = Convert.ToInt16(row.ItemArray[12]);
                            if (tran.Child1 <= 0)
                            {
                                if (row.ItemArray[13] != DBNull.Value) tran.Child2 = Convert.ToInt16(row.ItemArray[13]);
                                if (tran.Child2 <= 0)
                                    if (row.ItemArray[14] != DBNull.Value) tran.Child3 = Convert.ToInt16(row.ItemArray[14]);
                            }
                        }

						if (row.ItemArray[15] != DBNull.Value) tran.RateNameID = Convert.ToInt32(row.ItemArray[15]);
						else tran.RateNameID = -1;
						if (row.ItemArray[16] != DBNull.Value) tran.StorageAreaID = Convert.ToInt32(row.ItemArray[16]);
						else tran.StorageAreaID = -1;
                        // CategoryID has no -1 fallback and keeps whatever LoadTransaction set
                        // when the cell is null.
                        if (row.ItemArray[17] != DBNull.Value) tran.CategoryID = Convert.ToInt32(row.ItemArray[17]);

						tran.Tip_UserID = -1;
						if (row.ItemArray[9] != DBNull.Value && row.ItemArray[10] != DBNull.Value)
						{
							qty = Convert.ToInt32(row.ItemArray[9]);
							amt = Convert.ToDecimal(row.ItemArray[10]);
						
							if (qty > 0)
							{
								// The grid amount is a unit price and is multiplied by quantity,
								// so 3 at 12.50 saves an amount of 37.50.
								amt = amt * qty;
								tran.Amount = amt;
                                ti = null;

                                // Product charges take tax by the row's category, or by the
                                // product's type when the category is not positive; levy charges
                                // take the levy's taxes; anything else is untaxed.
                                if (tran.ProductID > 0)
                                    ti = DBServer.GetTaxInfos(tran.CategoryID > 0 ? tran.CategoryID : SdlCache.GetProductTypeID(tran.ProductID), tran.ReservationID);
                                else if (tran.LevyID > 0)
                                    ti = DBServer.GetLevyTaxInfos(tran.LevyID);

                                if (ti != null)
                                    if (ti.Count > 0)
                                    {
                                        // Only the first tax entry is applied, and only when it is
                                        // active; any later entries are ignored.
                                        if (ti[0].mIsActive)
                                        {
                                            tran.Tax1ID = ti[0].mTaxID;
                                            string tll = tran.TaxLabel;
                                            tran.Tax1 = SdlCache.CalculateTax(ref longStay, tran.Amount, ti[0].mTaxID, tran.ProductID, tran.DateEffective, tran.RateNameID, ref tll, tran.Quantity, -1, false);
                                            tran.Tax1Perc = ti[0].mPercentage;
                                            tran.IsLongStay = longStay;
                                            tran.TaxLabel = tll;
                                        }
                                    }

								tran.Quantity = (short)qty;
								tran.POSTerminalID = SdlCache.ActiveTerminal.TerminalNo;

								// An activity entry is logged only when the save succeeds, but the
								// transaction is added to TranArray either way.
								if (DBServer.SaveNewTransaction(ref tran, mAccountID, -1, tran.ProductID, -1, false, SdlCache.ActiveUserID))
									DBServer.AddActivity("User added charge(s) to reservation", ActivityCategory.RESERVATIONS, tran.TransactionID, SdlCache.ActiveUserID);

								SdlCache.AddTranToTranArray(tran, ref mTranArray);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Commits any in-progress cell edit when the pointer leaves the grid, so typed values
		/// reach the table before Save reads it.
		/// </summary>
		private void dataGrid_MouseLeave(object sender, System.EventArgs e)
		{
			if (dataGrid.TableStyles.Count == 0)
				return;
			foreach (DataGridColumnStyle col in dataGrid.TableStyles[0].GridColumnStyles)
				dataGrid.EndEdit(col, dataGrid.CurrentRowIndex, false);
		}

    private void SolberexCharge_Load(object sender, EventArgs e)
    {
      // Closes the form at once when the active user may not run this function; otherwise it
      // expands the tree's first node.
      if (!SdlCache.ActiveUserMayExecute(800, this))
      {
        this.Close();
      }
      else if (ChargeTreeView.mTreeView != null)
        if (ChargeTreeView.mTreeView.Nodes.Count > 0)
          ChargeTreeView.mTreeView.Nodes[0].Expand();

    }


        /// <summary>
        /// Copies the value of the current cell into the same column of the current row and every
        /// row below it in view order. The grid's column number is used directly as the table
        /// column index. For example, with the current cell on view row 2 and Quantity showing 4,
        /// rows 2 onward get Quantity 4 and rows 0 and 1 keep their values.
        /// </summary>
        private void CopyRatesValuesDown()
        {
            int row = 0;
            int col = 0;

            row = dataGrid.CurrentCell.RowNumber;
            col = dataGrid.CurrentCell.ColumnNumber;

            object cellValue = getRowVal(col, row);

            if (mDataTable != null)
            {
                if (mDataTable.Rows.Count > 0)
                {
                    // The view's rows are captured before any write, so the loop follows the order
                    // the user saw even if writing a row changes the view.
                    DataRow[] viewRows = new DataRow[mDataView.Count];
                    for (int v = 0; v < mDataView.Count; v++)
                        viewRows[v] = mDataView[v].Row;
                    for (int i = 0; i < viewRows.Length; i++)
                    {
                        if (i >= row)
                        {
                            object[] fldValues = new object[mDataTable.Columns.Count - 0];        // The new row fields...
                            for (int j = 0; j < mDataTable.Columns.Count; j++)
                            {
                                if (j == col)
                                    fldValues[col] = cellValue;
                                else
                                    fldValues[j] = viewRows[i].ItemArray[j];
                            }
                            viewRows[i].ItemArray = fldValues;         // Set the (same) values back in to the row...
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the value at view position row and column col, or null when the table is empty
        /// or row is past the table's row count.
        /// </summary>
        object getRowVal(int col, int row)
        {
            object retVal = null;

            if (mDataTable != null)
            {
                if (mDataTable.Rows.Count > 0)
                {
                    for (int i = 0; i < mDataTable.Rows.Count; i++)
                    {
                        if (i == row)
                        {
                            // Reads through the view rather than the table, so row matches the
                            // grid's displayed order.
                            retVal = mDataView[row].Row.ItemArray[col];
                        }
                    }
                }
            }

            return retVal;
        }

        private void buttonCopyDown_Click(object sender, EventArgs e)
        {
            CopyRatesValuesDown();
        }
	}
}
