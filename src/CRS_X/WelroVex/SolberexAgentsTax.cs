/*
 * Lists the active accounts of four account types in a grid with an editable tax checkbox, and
 * writes each account's Taxed flag back to the shared SdAccounts table. The constructor builds the
 * columns and the DataView once, loads rows from the database into mDataTable, then binds the grid
 * to the view. Clicking a checkbox cell flips that row's value through the CurrentCellChanged
 * handler. The All and None buttons set every row at once. Saving writes every row, logs an
 * activity for each successful update, reports the outcome and closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Net.Mail;

using SdlBase;
using SharedUtils;


namespace WelroVex
{
	/// <summary>
	/// Miscellaneous getup
	/// </summary>
	public class SolberexAgentsTax : FormTemplate
	{
		private System.Windows.Forms.DataGrid AccountDataGrid;
		private System.Windows.Forms.Button AllButton;
		private System.Windows.Forms.Button NoneButton;
		private System.Windows.Forms.Button SaveButton;
		private System.Windows.Forms.Button CloseButton;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Backing table whose column order, Taxed then Account then AccountID, is relied on by
		/// index throughout: 0 is the checkbox, 1 the name and 2 the hidden ID.
		/// </summary>
		private System.Data.DataTable	    mDataTable = new System.Data.DataTable();
		/// <summary>
		/// Created in CreateGridColumns; the grid binds to this view, so grid row numbers index the
		/// view rather than the table.
		/// </summary>
		private System.Data.DataView	    mDataView = null;
		private System.Windows.Forms.DataGridTableStyle mTableStyle = new System.Windows.Forms.DataGridTableStyle();
 
		public SolberexAgentsTax()
		{
			InitializeComponent();
			
			// Without an active database the form is left with no columns, no rows and no cell
			// handler.
			if (!SdlDB.Active)
				return;
 
			// Create Grid Columns
			CreateGridColumns();

            AccountDataGrid.CurrentCellChanged += new System.EventHandler(AccountDataGrid_CurrentCellChanged);
 
			// The grid is unbound while rows are cleared and reloaded, then rebound; the final
			// SetDataBinding leaves the view, not the raw table, as the grid's source.
			AccountDataGrid.DataSource = null;
			mDataTable.Rows.Clear();
	
			fillTable();
			AccountDataGrid.DataSource = mDataTable;
			AccountDataGrid.SetDataBinding(mDataView, "");
			ActiveControl = AccountDataGrid;

			// Replaces the resource-supplied caption, because the click handler saves and then
			// closes the form.
			SaveButton.Text = "Save & Close";
		}



		/// <summary>
		/// Looks at hard-coded account types for those that might need the tax switch turned on/off
		/// </summary>
		private void fillTable()
		{
			try
			{
				// Selects active accounts whose AccountTypeID equals the hash code of any of the
				// four enum members. Result columns are read by position below, so the order must
				// stay AccountID, Name, Taxed.
				string lookup = "SELECT AccountID,Name,Taxed FROM "+ SdlBase.SdlCache.GetSharedTableName("SdAccounts")+" WHERE (AccountTypeID="+AccountType.SolberexAgent.GetHashCode()+" OR AccountTypeID="+AccountType.SolberexContractor.GetHashCode()+" OR AccountTypeID="+AccountType.SolberexContractorGross.GetHashCode()+" OR AccountTypeID="+AccountType.SolberexAgentMerc.GetHashCode()+") AND IsActive="+ SdlDB.SQLBoolean(true);
				DataTable pSourceDT = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lookup));
                bool isSelected;
				string accountName;
                int accountID;

				foreach(DataRow dr in pSourceDT.Rows)
				{
					accountID = SdlDB.SQLGetId(dr[0]);
					accountName = SdlDB.SQLGetString(dr[1]).Trim();
					
                    //note, because the value could be DBNull - can't directly cast into a bool.
                    isSelected = (dr[2] != DBNull.Value) && Convert.ToBoolean(dr[2]);
					fillGrid(isSelected, accountName, accountID);
				}
			}
			catch(Exception e)
			{
                // Any failure in the query or in row conversion is rethrown with the original as
                // the inner exception, so it propagates out of the constructor.
                throw new Exception("Could not load accounts", e);
			}
		}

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
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexAgentsTax));
            this.AccountDataGrid = new System.Windows.Forms.DataGrid();
            this.AllButton = new System.Windows.Forms.Button();
            this.NoneButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.AccountDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // AccountDataGrid
            // 
            resources.ApplyResources(this.AccountDataGrid, "AccountDataGrid");
            this.AccountDataGrid.CaptionVisible = false;
            this.AccountDataGrid.DataMember = "";
            this.AccountDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.AccountDataGrid.Name = "AccountDataGrid";
            // 
            // AllButton
            // 
            resources.ApplyResources(this.AllButton, "AllButton");
            this.AllButton.Name = "AllButton";
            this.AllButton.Click += new System.EventHandler(this.AllButton_Click);
            // 
            // NoneButton
            // 
            resources.ApplyResources(this.NoneButton, "NoneButton");
            this.NoneButton.Name = "NoneButton";
            this.NoneButton.Click += new System.EventHandler(this.NoneButton_Click);
            // 
            // SaveButton
            // 
            resources.ApplyResources(this.SaveButton, "SaveButton");
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SolberexAgentsTax
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.NoneButton);
            this.Controls.Add(this.AllButton);
            this.Controls.Add(this.AccountDataGrid);
            this.Controls.Add(this.CloseButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexAgentsTax";
            ((System.ComponentModel.ISupportInitialize)(this.AccountDataGrid)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
 

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Initialise column layout
		/// </summary>
		private void CreateGridColumns() 
		{	
			// Guards against adding the columns and table style twice if this is called again.
			if(mDataTable.Columns.Count > 0)
				return;
			
			// The style's MappingName matches the empty DataMember, so this style applies to the
			// bound table; having no column styles of its own, it is filled with default ones when
			// the data source is set below.
			mTableStyle.MappingName = AccountDataGrid.DataMember;
			AccountDataGrid.TableStyles.Add(mTableStyle);
			mDataTable.Columns.Add(new DataColumn("Taxed", typeof(Boolean)));
			mDataTable.Columns.Add(new DataColumn("Account", typeof(string)));
			mDataTable.Columns.Add(new DataColumn("AccountID", typeof(int)));
			
			// Binding here creates the three GridColumnStyles indexed next; the Boolean column
			// yields a DataGridBoolColumn, which the cast below depends on.
			AccountDataGrid.DataSource = mDataTable;
			

			AccountDataGrid.TableStyles[0].GridColumnStyles[0].Width  = 60;
			AccountDataGrid.TableStyles[0].GridColumnStyles[1].Width  = 230;
			// Width 0 hides the AccountID column while keeping its value in each row for saving.
			AccountDataGrid.TableStyles[0].GridColumnStyles[2].Width  = 0;

			// Only the checkbox is editable, and it cannot take a null state, so saved values are
			// true or false.
			AccountDataGrid.TableStyles[0].GridColumnStyles[0].ReadOnly = false;
			((DataGridBoolColumn)AccountDataGrid.TableStyles[0].GridColumnStyles[0]).AllowNull = false;
			AccountDataGrid.TableStyles[0].GridColumnStyles[1].ReadOnly = true;
			AccountDataGrid.TableStyles[0].GridColumnStyles[2].ReadOnly = true;

			AccountDataGrid.TableStyles[0].GridColumnStyles[0].Alignment = HorizontalAlignment.Center;
			AccountDataGrid.TableStyles[0].GridColumnStyles[1].Alignment = HorizontalAlignment.Left;
			AccountDataGrid.TableStyles[0].GridColumnStyles[2].Alignment = HorizontalAlignment.Left;

			// The view forbids adding and deleting rows, so the grid shows exactly the loaded
			// accounts.
			mDataView = new DataView(mDataTable);
			mDataView.AllowDelete = false;
			mDataView.AllowNew = false;
		}

		/// <summary>
		/// Fill table 
		/// </summary>
		/// <param name="isSelected"></param>
		/// <param name="accountName"></param>
		/// <param name="accountID"></param>
		private void fillGrid(bool isSelected, string accountName, int accountID)
		{
			// Values go in the table's column order: Taxed, Account, AccountID.
			mDataTable.Rows.Add(new object[]{isSelected, accountName.Trim(),accountID});
		}

		private void AllButton_Click(object sender, System.EventArgs e)
		{
			doSelected(true);
		}
		
		private void NoneButton_Click(object sender, System.EventArgs e)
		{
			doSelected(false);
		}

		/// <summary>
		/// Selects/Deselects all accounts
		/// </summary>
		/// <param name="pIsSelected"></param>
		private void doSelected(bool pIsSelected) 
		{
			Object[] values = null;

			// Just loop thru all rows
			if (mDataTable == null)
				return;
        
			// An empty table has nothing to change.
			if (!(mDataTable.Rows.Count > 0))
				return;
        
			foreach (DataRow dr in mDataTable.Rows) 
			{
				// ItemArray returns a copy of the row values, so the copy is changed and then
				// assigned back to write the new Taxed value.
				values =  dr.ItemArray;
				values[0] = pIsSelected;
                dr.ItemArray = values;
			}
		}

        /// <summary>
        /// Whenever a row cell is clicked
        /// Assumes the account name is never editable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AccountDataGrid_CurrentCellChanged(object sender, System.EventArgs e)
        {
            // Fires when the current cell moves, and landing on the checkbox column toggles that
            // row. The view row is mapped back to its table index because grid row numbers follow
            // the view.
            Object[] values = new Object[3];
			
            // DataGrid
            DataGrid grid = (DataGrid)sender;

            // Row Number
            int rownum = mDataTable.Rows.IndexOf(mDataView[grid.CurrentCell.RowNumber].Row);
            // Moving onto the name or hidden ID column changes nothing.
            int colnum = grid.CurrentCell.ColumnNumber;


            // Only respond to changes on the checkbox
            if(colnum != 0)
                return;

            //[if] no value: tax unticked
            if (mDataTable.Rows[rownum].ItemArray[0] == DBNull.Value)
                values[0] = false;  
            //[if] had been ticked, if no info originally would get an error
            else
                if ((Boolean)mDataTable.Rows[rownum].ItemArray[0] == true)
                    values[0] = false;  
                //[if] not ticked
                else                
                    if ((Boolean)mDataTable.Rows[rownum].ItemArray[0] == false)
                        values[0] = true;
                    else
                        values[0] = mDataTable.Rows[rownum].ItemArray[0];  
 
            //[then] the name and reference remain the same. 
            values[1] = mDataTable.Rows[rownum].ItemArray[1];  
            values[2] = mDataTable.Rows[rownum].ItemArray[2];

            // For example, a row holding true is stored as false, false becomes true and DBNull
            // becomes false; the name and ID are copied back unchanged.
            mDataTable.Rows[rownum].ItemArray = values;

        }

        /// <summary>
        /// Loop through selected list of accounts and turn on/off tax
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void SaveButton_Click(object sender, System.EventArgs e)
		{
			bool         success = false;
			// The current cursor is kept so it can be restored after the wait cursor.
			Cursor	     oldCursor = System.Windows.Forms.Cursor.Current;
			
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			// Every row is written, whether or not its checkbox changed; the casts rely on column
			// 2 holding an int and column 0 a non-null bool.
			foreach(DataRow dr in mDataTable.Rows)
			{
				//3. save
				success = save((int)dr.ItemArray[2], (bool)dr.ItemArray[0]);
			}
			
            // Shows a success or failure message from the resource strings, then restores the
            // cursor and closes the form either way.
            if(success)
                MessageBox.Show(this, SdlResources.getValue("strAccUpdateSucc"), SdlResources.getValue("strSave"),MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			else
                MessageBox.Show(this, SdlResources.getValue("strCouldntUpdate"), SdlResources.getValue("strSave"),MessageBoxButtons.OK, MessageBoxIcon.Hand);

			System.Windows.Forms.Cursor.Current = oldCursor;
			this.Close();
		}

		/// <summary>
		/// Turn on/off the tax switch for this account
		/// </summary>
		/// <param name="accountID"></param>
		/// <param name="taxed"></param>
		private bool save(int accountID, bool taxed)
		{
			bool success = false;
			try
			{
                // Sets Taxed for one account, matched by AccountID, using SdlDB's boolean literal.
                string sql = "UPDATE "+ SdlBase.SdlCache.GetSharedTableName("SdAccounts")+" SET Taxed=" + SdlDB.SQLBoolean(taxed) + " WHERE AccountID ="+accountID.ToString(); 
				
				
				int retVal = SdlDB.DBServer.SetDataSet1(sql);

				// A positive result from SetDataSet1 counts as success; zero or less returns
				// false.
				if (retVal > 0)
					success = true;
				else
					success = false;

                // Only after a successful update, an ADMIN activity entry naming the account is
                // recorded for the active user.
                if (success) SdlDB.DBServer.AddActivity("User updated account tax details for: " + SdlDB.DBServer.GetAccountName(accountID), SdlBase.SemperWCF.Enums.ActivityCategory.ADMIN, -1, SdlCache.ActiveUserID);
			}
			catch(Exception e)
			{
                // Exceptions from the update or the activity log are rethrown wrapped, so
                // SaveButton_Click stops before its message, cursor restore and close.
                throw new Exception("Could not load accounts", e);
			}
			
			return success;
        }


    }
}
