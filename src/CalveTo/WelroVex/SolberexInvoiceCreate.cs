/*
 * Lets the user tick uninvoiced transactions for one bill-to party on a reservation and save them
 * as an invoice. A constructor fixes the reservation, the starting transaction list and the bill
 * account. initialise then builds the grid's seven columns once, and fillGrid loads the rows that
 * match the account and contact and are not yet invoiced. Clicking into the tick column flips a
 * row's flag. The generate button reloads the ticked transactions from the server, aligns them
 * with the invoice, saves it and reproduces it. The list is then reloaded and the grid refilled,
 * and the form closes when no rows remain.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Data.SqlClient;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;

using SharedUtils;

using SdlBase;
using SdlBase.SemperWCF.Enums;
using static SdlBase.SdlDB;

namespace WelroVex
{
public class SolberexInvoiceCreate : SdlBase.FormTemplate
{
     /// <summary>
     /// Bill-to party for this form: its AccountID and ContactID filter the grid rows, its
     /// DisplayText heads the tick column, and its IDs go on the saved invoice. The fields are set
     /// directly without construction, so it is held as a value.
     /// </summary>
     SdlBase.SemperWCF.Structs.BillAccount mBillAccount;
     private System.Windows.Forms.DataGrid dataGrid;
     private System.Windows.Forms.Button CloseButton;
     /// <summary>
     /// Backing rows for the grid. Column 0 holds the transaction ID, column 1 the tick flag, and
     /// columns 2 to 6 hold display values; the tick handler and invoiceTranArr read the columns by
     /// index.
     /// </summary>
     private System.Data.DataTable mDataTable = new System.Data.DataTable();
     /// <summary>
     /// View over mDataTable that fillGrid and SelectAllButton_Click bind to the grid; deleting and
     /// adding rows through it is turned off.
     /// </summary>
     private DataView mDataView = null;
     private System.Windows.Forms.DataGridTableStyle mTableStyle = new DataGridTableStyle();
     private SdlBase.SemperWCF.SdhReservation mRes = null;
     private SdlBase.SemperWCF.SdhTransaction mTran = SdlBase.SdlDB.DBServer.LoadTransaction(SdlBase.SemperWCF.Enums.TransactionTypes.Unknown);
     /// <summary>
     /// Candidate transactions for the grid. The caller supplies them first; later they are
     /// replaced by loadResTrans or loadGroupTrans, which leave the list null when nothing
     /// uninvoiced is found.
     /// </summary>
     private List<SdlBase.SemperWCF.SdhTransaction> mTranArr = null;
     private System.Windows.Forms.Button SelectAllButton;
     private System.Windows.Forms.CheckBox GroupCheckBox;
     private System.Windows.Forms.Label DescriptionLabel;
     private System.Windows.Forms.CheckBox checkBoxUseGroupPax;

     private System.ComponentModel.Container components = null;
     private SulEmailDisplayButton SulInvoiceEmailDisplayButton;

     /// <summary>
     /// pAccount chooses the bill-to party. When it is true the reservation's agent account is
     /// used; otherwise the reservation's contact and guest name are used.
     /// </summary>
     public SolberexInvoiceCreate(SdlBase.SemperWCF.SdhReservation pRes, List<SdlBase.SemperWCF.SdhTransaction> pTranArray, bool pAccount)
     {
          InitializeComponent();

          // With a null reservation or list the form is left with no columns, no cell handler and
          // an empty grid.
          if (pRes == null)
               return;

          if (pTranArray == null)
               return;

          mRes = pRes;
          mTranArr = pTranArray;

          // The unused ID stays -1, so fillGrid only shows transactions that also carry -1 there.
          // For example, in account mode with AgentID 42, a transaction with AccountID 42 and
          // ContactID 7 is skipped.
          mBillAccount.AccountID = -1;
          mBillAccount.ContactID = -1;
          mBillAccount.DisplayText = "";
          if (pAccount)
          {
               mBillAccount.AccountID = pRes.AgentID;
               mBillAccount.DisplayText = SdlBase.SdlDB.DBServer.GetAccountName(pRes.AgentID);
          }
          else
          {
               mBillAccount.ContactID = pRes.ContactID;
               mBillAccount.DisplayText = SdlBase.SdlDB.DBServer.GetGuestName(pRes.ReservationID);
          }

          initialise();
     }

     public SolberexInvoiceCreate(SdlBase.SemperWCF.SdhReservation pRes, List<SdlBase.SemperWCF.SdhTransaction> pTranArray, BillAccount pBillAccount)
     {
          InitializeComponent();

          if (pRes == null)
               return;

          if (pTranArray == null)
               return;

          mRes = pRes;
          mTranArr = pTranArray;
          mBillAccount = pBillAccount;

          initialise();
     }

     private void initialise()
     {
          // This label text is also written to the invoice's Comments when it is generated.
          DescriptionLabel.Text = "Folio : " + mRes.ReservationID + " - " + mBillAccount.DisplayText; 

          createGridColumns();

	     // The handler is attached only after the columns exist, because it indexes the table's
	     // rows and columns.
	     dataGrid.CurrentCellChanged += new System.EventHandler(this.dataGrid_CurrentCellChanged);

          if (mRes.GroupReservationFolio > 0)
          {
               // The group-pax option shows only when the group folio number equals this
               // reservation's own ID; the group option shows for any reservation in a group.
               checkBoxUseGroupPax.Visible = (mRes.GroupReservationFolio == mRes.ReservationID);
               GroupCheckBox.Visible = true;
          }   
          else
               checkBoxUseGroupPax.Visible = GroupCheckBox.Visible = false;

          fillGrid(mTranArr);
     }

     protected override void Dispose( bool disposing )
     {
          if( disposing )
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
     /// checkBoxUseGroupPax starts ticked, so invoices carry UseGroupPax as true unless the user
     /// unticks it.
     /// </summary>
     private void InitializeComponent()
     {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexInvoiceCreate));
          this.dataGrid = new System.Windows.Forms.DataGrid();
          this.CloseButton = new System.Windows.Forms.Button();
          this.SelectAllButton = new System.Windows.Forms.Button();
          this.GroupCheckBox = new System.Windows.Forms.CheckBox();
          this.DescriptionLabel = new System.Windows.Forms.Label();
          this.checkBoxUseGroupPax = new System.Windows.Forms.CheckBox();
          this.SulInvoiceEmailDisplayButton = new SulEmailDisplayButton();
          ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
          this.SuspendLayout();
          // 
          // dataGrid
          // 
          resources.ApplyResources(this.dataGrid, "dataGrid");
          this.dataGrid.DataMember = "";
          this.dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
          this.dataGrid.Name = "dataGrid";
          // 
          // CloseButton
          // 
          resources.ApplyResources(this.CloseButton, "CloseButton");
          this.CloseButton.Name = "CloseButton";
          this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
          // 
          // SelectAllButton
          // 
          resources.ApplyResources(this.SelectAllButton, "SelectAllButton");
          this.SelectAllButton.Name = "SelectAllButton";
          this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
          // 
          // GroupCheckBox
          // 
          resources.ApplyResources(this.GroupCheckBox, "GroupCheckBox");
          this.GroupCheckBox.Name = "GroupCheckBox";
          this.GroupCheckBox.CheckedChanged += new System.EventHandler(this.GroupCheckBox_CheckedChanged);
          // 
          // DescriptionLabel
          // 
          resources.ApplyResources(this.DescriptionLabel, "DescriptionLabel");
          this.DescriptionLabel.Name = "DescriptionLabel";
          // 
          // checkBoxUseGroupPax
          // 
          this.checkBoxUseGroupPax.Checked = true;
          this.checkBoxUseGroupPax.CheckState = System.Windows.Forms.CheckState.Checked;
          resources.ApplyResources(this.checkBoxUseGroupPax, "checkBoxUseGroupPax");
          this.checkBoxUseGroupPax.Name = "checkBoxUseGroupPax";
          // 
          // SulInvoiceEmailDisplayButton
          // 
          resources.ApplyResources(this.SulInvoiceEmailDisplayButton, "SulInvoiceEmailDisplayButton");
          this.SulInvoiceEmailDisplayButton.BackColor = System.Drawing.SystemColors.Control;
          this.SulInvoiceEmailDisplayButton.ButtonEnabled = true;
          this.SulInvoiceEmailDisplayButton.ButtonText = "Generate Invoice";
          this.SulInvoiceEmailDisplayButton.ForeColor = System.Drawing.Color.Black;
          this.SulInvoiceEmailDisplayButton.Name = "SulInvoiceEmailDisplayButton";
          this.SulInvoiceEmailDisplayButton.RadioButton1Text = "Email";
          this.SulInvoiceEmailDisplayButton.RadioButton2Text = "Display";
          this.SulInvoiceEmailDisplayButton.evButtonClick += new SulEmailDisplayButton.delButtonClick(SulInvoiceEmailDisplayButton_evButtonClick);
          // 
          // SolberexInvoiceCreate
          // 
          resources.ApplyResources(this, "$this");
          this.Controls.Add(this.SulInvoiceEmailDisplayButton);
          this.Controls.Add(this.checkBoxUseGroupPax);
          this.Controls.Add(this.DescriptionLabel);
          this.Controls.Add(this.GroupCheckBox);
          this.Controls.Add(this.SelectAllButton);
          this.Controls.Add(this.CloseButton);
          this.Controls.Add(this.dataGrid);
          this.Name = "SolberexInvoiceCreate";
          ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
          this.ResumeLayout(false);

     }
     #endregion

     private void createGridColumns()
     {
          // Builds the columns only once; later calls leave the existing table and style alone.
          if (mDataTable.Columns.Count > 0)
               return;

          if (mRes == null)
               return;

          // The style's column styles are filled from the table when DataSource is bound, so the
          // indexed settings below must follow that binding.
          mTableStyle.MappingName = dataGrid.DataMember;
          dataGrid.TableStyles.Add(mTableStyle);

          mDataTable.Columns.Add(new DataColumn("TranID", typeof(int)));      
          // The tick column is named after the bill-to party, so its header shows that name.
          mDataTable.Columns.Add(new DataColumn(mBillAccount.DisplayText, typeof(bool)));
          mDataTable.Columns.Add(new DataColumn("Folio", typeof(int)));
          mDataTable.Columns.Add(new DataColumn("Room", typeof(string)));
          mDataTable.Columns.Add(new DataColumn("Effective Date", typeof(DateTime)));
          mDataTable.Columns.Add(new DataColumn("Description", typeof(string)));
          mDataTable.Columns.Add(new DataColumn("Amount", typeof(decimal)));

          dataGrid.DataSource = mDataTable;
          // TranID stays in the table so invoiceTranArr can reload each ticked transaction, but
          // its column gets zero width.
          dataGrid.TableStyles[0].GridColumnStyles[0].Width = 0;
          dataGrid.TableStyles[0].GridColumnStyles[1].Width = 100;
          dataGrid.TableStyles[0].GridColumnStyles[2].Width = 60;
          dataGrid.TableStyles[0].GridColumnStyles[3].Width = 100;
          dataGrid.TableStyles[0].GridColumnStyles[4].Width = 90;
          dataGrid.TableStyles[0].GridColumnStyles[5].Width = 150;
          dataGrid.TableStyles[0].GridColumnStyles[6].Width = 90;

          dataGrid.TableStyles[0].GridColumnStyles[0].ReadOnly = true;
          // Only the tick column is left editable; dataGrid_CurrentCellChanged toggles it.
          dataGrid.TableStyles[0].GridColumnStyles[1].ReadOnly = false;
          dataGrid.TableStyles[0].GridColumnStyles[2].ReadOnly = true;
          dataGrid.TableStyles[0].GridColumnStyles[3].ReadOnly = true;
          dataGrid.TableStyles[0].GridColumnStyles[4].ReadOnly = true;
          dataGrid.TableStyles[0].GridColumnStyles[5].ReadOnly = true;
          dataGrid.TableStyles[0].GridColumnStyles[6].ReadOnly = true;

          dataGrid.TableStyles[0].GridColumnStyles[0].Alignment = HorizontalAlignment.Left;
          dataGrid.TableStyles[0].GridColumnStyles[1].Alignment = HorizontalAlignment.Center;
          dataGrid.TableStyles[0].GridColumnStyles[2].Alignment = HorizontalAlignment.Center;
          dataGrid.TableStyles[0].GridColumnStyles[3].Alignment = HorizontalAlignment.Left;
          dataGrid.TableStyles[0].GridColumnStyles[4].Alignment = HorizontalAlignment.Left;
          dataGrid.TableStyles[0].GridColumnStyles[5].Alignment = HorizontalAlignment.Left;
          dataGrid.TableStyles[0].GridColumnStyles[6].Alignment = HorizontalAlignment.Center;

          dataGrid.TableStyles[0].AllowSorting = false;

          mDataView = new DataView(mDataTable);
          mDataView.AllowDelete = false;
          mDataView.AllowNew = false;
     }   

     private void fillGrid(List<SdhTransaction> tranArray)
     {
		// The grid is detached while rows are rebuilt. If tranArray is null it stays unbound with
		// an empty table.
		dataGrid.DataSource = null;
          mDataTable.Rows.Clear();

          if (tranArray != null)
          {
			foreach (SdhTransaction i in tranArray)
			{
				// Both IDs must match the bill account, so a transaction billed to another party
				// never appears here.
				if ((i.AccountID != mBillAccount.AccountID) || (i.ContactID != mBillAccount.ContactID))
					continue;
				// Each remaining transaction costs one IsInvoiced server call.
				if (!SdlBase.SdlDB.DBServer.IsInvoiced(i.TransactionID))
				{
					if ((!GroupCheckBox.Checked) && (i.ReservationID != mRes.ReservationID))// show all transactions if grouped, else only current reservation
                         continue;
				    // The values follow the column order from createGridColumns. The amount goes
				    // in as text such as "12.50" and the decimal column converts it.
				    mDataTable.Rows.Add(new object []{i.TransactionID, false, i.ReservationID, SdlBase.SdlCache.GetProductName(i.ProductID),
         					          i.DateEffective, i.Comments, i.Amount.ToString("0.00")});
				}
			}
			dataGrid.DataSource = mDataTable;
			// Binding to mDataView rather than the table keeps the view's no-add and no-delete
			// rules on the grid.
			dataGrid.SetDataBinding(mDataView, "");// Refresh the view
          }
     }

     /// <summary>
     /// Runs whenever focus lands on a cell. Landing on the tick column flips that row's stored
     /// flag, so each click into it toggles the tick, and a null tick becomes false.
     /// </summary>
     private void dataGrid_CurrentCellChanged(object sender, System.EventArgs e)
     {
		 DataGrid lGrid = (DataGrid)sender;
		 object[] lValues = new object[7];
		 int lRowIdx = lGrid.CurrentCell.RowNumber;

		 if (lGrid.CurrentCell.ColumnNumber == 1) // only 1 column is editable
		 {
			// invert selection before moving on: revert to old value
			 if (mDataTable.Rows[lRowIdx].ItemArray[1] == DBNull.Value)
				 lValues[1] = false;
			 else if ((bool)mDataTable.Rows[lRowIdx].ItemArray[1] == true)
				 lValues[1] = false;
			 else if ((bool)mDataTable.Rows[lRowIdx].ItemArray[1] == false)
				 lValues[1] = true;
			 else
				 lValues[1] = mDataTable.Rows[lRowIdx].ItemArray[1];

			// ItemArray hands back a copy, so the whole row is rebuilt into lValues and assigned
			// back in one step; writing single elements would not change the row.
			lValues[0] = mDataTable.Rows[lRowIdx].ItemArray[0];
		    lValues[2] = mDataTable.Rows[lRowIdx].ItemArray[2];
		    lValues[3] = mDataTable.Rows[lRowIdx].ItemArray[3];
		    lValues[4] = mDataTable.Rows[lRowIdx].ItemArray[4];
		    lValues[5] = mDataTable.Rows[lRowIdx].ItemArray[5];
		    lValues[6] = mDataTable.Rows[lRowIdx].ItemArray[6];

			mDataTable.Rows[lRowIdx].ItemArray = lValues;
		 }
     }

     /// <summary>
     /// Rebuilds mTranArr from the reservation's own transaction IDs. A null ID list leaves
     /// mTranArr null, so fillGrid leaves the grid unbound.
     /// </summary>
     private void loadResTrans()
     {
          mTranArr = null;
          List<int> lTranIDs = SdlBase.SdlDB.DBServer.GetReservationTransactions(mRes.ReservationID);
          if (lTranIDs != null)
               getTransactions(lTranIDs);
     }

     /// <summary>
     /// Rebuilds mTranArr from the group's transactions. Outside a group it leaves mTranArr
     /// unchanged.
     /// </summary>
     private void loadGroupTrans()
     {
          if (mRes.GroupReservationFolio > 0) 
          {
               mTranArr = null;
               List<int> lTranIDs = SdlBase.SdlDB.DBServer.GetGroupTransactionIDs(mRes.GroupReservationFolio);
               if (lTranIDs != null)
                    getTransactions(lTranIDs);
          }
     }

     /// <summary>
     /// Loads each ID into a fresh blank transaction and keeps only the uninvoiced ones. When none
     /// are kept, mTranArr stays null because addTransaction only creates the list on the first
     /// add.
     /// </summary>
     private void getTransactions(List<int> tranIDs)
     {
          if (mTranArr != null)
               mTranArr = null;

          if (tranIDs != null)
          {
               SdlBase.SemperWCF.SdhTransaction lTran;
               
               for (int i = 0; i < tranIDs.Count; i++)
               {
                    lTran = SdlBase.SdlDB.DBServer.LoadTransaction(SdlBase.SemperWCF.Enums.TransactionTypes.Unknown);
                    SdlBase.SdlDB.DBServer.LoadTransaction(ref lTran, tranIDs[i]);
                    if (!SdlBase.SdlDB.DBServer.IsInvoiced(lTran.TransactionID))
                         addTransaction(lTran, ref mTranArr);
               }
          }
     }

     /// <summary>
     /// Creates the list on its first add; through ref, the caller's field or local receives the
     /// new list.
     /// </summary>
     private void addTransaction(SdlBase.SemperWCF.SdhTransaction newTran, ref List<SdlBase.SemperWCF.SdhTransaction> tranArr)
     {
          if (tranArr == null)
               tranArr = new List<SdlBase.SemperWCF.SdhTransaction>();

          tranArr.Add(newTran);
     }

     private void CloseButton_Click(object sender, System.EventArgs e)
     {
          Close();
     }

     /// <summary>
     /// Collects the ticked rows and reloads each one from the server by the ID in column 0, so the
     /// grid's display values are not used. With no ticks it returns an empty list, not null.
     /// </summary>
     private List<SdlBase.SemperWCF.SdhTransaction> invoiceTranArr()
     {
          SdlBase.SemperWCF.SdhTransaction lTran = null;
          List<SdlBase.SemperWCF.SdhTransaction> lTranArr = new List<SdlBase.SemperWCF.SdhTransaction>();

          foreach (DataRow lrow in mDataTable.Rows)
          {
               if (lrow.ItemArray[1] != DBNull.Value)
               {
                    if ((bool)lrow.ItemArray[1])
                    {
                         lTran = SdlBase.SdlDB.DBServer.LoadTransaction(SdlBase.SemperWCF.Enums.TransactionTypes.Unknown);
                         SdlBase.SdlDB.DBServer.LoadTransaction(ref lTran, (int)lrow.ItemArray[0]);
                         addTransaction(lTran, ref lTranArr);
                    }
               }
          }
          return lTranArr;
     }
     
     /// <summary>
     /// Sets the tick on every row without checking it first, so rows already ticked stay ticked.
     /// The grid is detached during the rewrite and rebound to the view afterwards.
     /// </summary>
     private void SelectAllButton_Click(object sender, System.EventArgs e)
     {
		dataGrid.DataSource = null;
          if (mDataTable != null)
          {
               object[] lValues = new object[7];
               for (int i=0; i<mDataTable.Rows.Count; i++) 
               {
                    lValues[0] = mDataTable.Rows[i].ItemArray[0];
                    lValues[1] = true;
                    lValues[2] = mDataTable.Rows[i].ItemArray[2];
                    lValues[3] = mDataTable.Rows[i].ItemArray[3];
                    lValues[4] = mDataTable.Rows[i].ItemArray[4];
                    lValues[5] = mDataTable.Rows[i].ItemArray[5];
                    lValues[6] = mDataTable.Rows[i].ItemArray[6];
                    mDataTable.Rows[i].ItemArray = lValues;
               }
          }
		dataGrid.DataSource = mDataTable;
		dataGrid.SetDataBinding(mDataView, "");// Refresh the view
     }

     /// <summary>
     /// Swaps the candidate list between the reservation's own transactions and the group's, then
     /// refills the grid. fillGrid's filter reads this box too. Outside a group nothing happens.
     /// </summary>
     private void GroupCheckBox_CheckedChanged(object sender, System.EventArgs e)
     {
          Cursor lcursor = Cursor.Current;
          Cursor.Current = Cursors.WaitCursor;

          if (mRes.GroupReservationFolio > 0)
          {
               if (GroupCheckBox.Checked)
                    loadGroupTrans();
               else
                    loadResTrans();

               fillGrid(mTranArr);
          }

          Cursor.Current = lcursor;
     }

     /// <summary>
     /// email is the flag the button passes in; it is handed to ReproduceInvoice after a successful
     /// save.
     /// </summary>
     private void SulInvoiceEmailDisplayButton_evButtonClick(bool email)
     {
          string lMessage = "";
          SdlBase.SemperWCF.SdhInvoice lInvoice = SdlBase.SdlDB.DBServer.LoadInvoice();
          
          lInvoice.ReservationID = mRes.ReservationID;
          lInvoice.AccountID = -1;
          lInvoice.ContactID = -1;

          // AccountID wins when both are set. When neither is above 0, both invoice IDs stay -1.
          if (mBillAccount.AccountID > 0)
               lInvoice.AccountID = mBillAccount.AccountID;
          else if (mBillAccount.ContactID > 0)
               lInvoice.ContactID = mBillAccount.ContactID;

          lInvoice.UseGroupPax = checkBoxUseGroupPax.Checked;
          lInvoice.Comments = DescriptionLabel.Text;
          // A tick changed last on Mono stays in the grid's edit until the grid commits it: it is committed before the ticks are read.
          dataGrid.EndEdit(dataGrid.TableStyles[0].GridColumnStyles[dataGrid.CurrentCell.ColumnNumber], dataGrid.CurrentCell.RowNumber, false);
          lInvoice.Transactions = invoiceTranArr();

          if (lInvoice.Transactions != null)
          {
               for (int i=0; i < lInvoice.Transactions.Count; i++)
               {
                    // Moves a transaction that came from another reservation in the group onto the
                    // invoice's reservation and contact. The update call may replace lTran through
                    // ref, so the result is stored back at index i.
                    if (lInvoice.Transactions[i].ReservationID != lInvoice.ReservationID)
                    {
                         SdlBase.SemperWCF.SdhTransaction lTran = lInvoice.Transactions[i];
                         SdlBase.SdlDB.DBServer.UpdateReservationID(ref lTran, lInvoice.ReservationID, lInvoice.ContactID, SdlBase.SdlCache.ActiveUserID);
                         lInvoice.Transactions[i] = lTran;
                    }
                    // These checks run in order on the already updated entry, so a transaction
                    // moved by the first check is compared again with its new values.
                    if (lInvoice.Transactions[i].AccountID != lInvoice.AccountID)
                    {
                         SdlBase.SemperWCF.SdhTransaction lTran = lInvoice.Transactions[i];
                         SdlBase.SdlDB.DBServer.UpdateAccountID(ref lTran, lInvoice.AccountID, SdlBase.SdlCache.ActiveUserID);
                         lInvoice.Transactions[i] = lTran;
                    }
                    if (lInvoice.Transactions[i].ContactID != lInvoice.ContactID)
                    {
                         SdlBase.SemperWCF.SdhTransaction lTran = lInvoice.Transactions[i];
                         SdlBase.SdlDB.DBServer.UpdateReservationID(ref lTran, lInvoice.ReservationID, lInvoice.ContactID, SdlBase.SdlCache.ActiveUserID);
                         lInvoice.Transactions[i] = lTran;
                    }
               }

               // The first transaction with ProductID 1 raises the prompt once. Any answer but Yes
               // clears the list, so the save below is skipped.
               foreach (SdlBase.SemperWCF.SdhTransaction lTran in lInvoice.Transactions)
               {
                    if (lTran.ProductID == 1)
                    {
                         if (MessageBox.Show("There are transactions that are unallocated.\n\nWould you like to continue ?", "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                         {
                              lInvoice.Transactions = null;
                         }
                         break;
                    }
               }
               if (lInvoice.Transactions != null)
               {
                    // A failed save shows the server message and returns at once, so the grid is
                    // not reloaded.
                    if (!SdlBase.SdlDB.DBServer.SaveInvoice(ref lInvoice, ref lMessage, SdlBase.SdlCache.ActiveUserID))
                    {
                         MessageBox.Show(lMessage, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                         return;
                    }
                    else
                         SolberexInvoices.ReproduceInvoice(email, lInvoice.InvoiceID);
               }
          }

          // A group reservation reloads the group's transactions whatever the group box shows;
          // fillGrid then still limits rows to this reservation when the box is unticked.
          if (mRes.GroupReservationFolio > 0)
               loadGroupTrans();
          else
               loadResTrans();

          fillGrid(mTranArr);

          // The invoice list opens modally and receives whether ReservationStatusID is at most 2.
          SolberexInvoices lInvoices = new SolberexInvoices((mRes.ReservationStatusID <= 2));
          lInvoices.initialiseRes(mRes.ReservationID);
          lInvoices.ShowDialog(this);

          // The form closes once every transaction for this party has been invoiced and the grid
          // is empty.
          if (mDataTable.Rows.Count == 0)
               Close();
     }
}

}
