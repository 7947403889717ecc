/*
 * Finds commission transactions that have no account and links each one to an account. For each
 * transaction, the account is suggested from the reservation's other account or chosen by the
 * user. The list's account ID column (sub-item 2) carries state between the steps: loading fills
 * it from the reservation or with "-1", and Assign fills "-1" rows from the picker. Link then
 * writes every positive ID to its transaction and closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	public class SolberexCommissionFix : FormTemplate
	{
		/// <summary>
		/// mRes is reused for each row's reservation during loading. mTran is a single transaction
		/// object that Link reloads for each row before updating it.
		/// </summary>
		SdhReservation mRes = null;
		SdhTransaction mTran = null;
		private System.Windows.Forms.ListView TransListView;
		private System.Windows.Forms.ColumnHeader ResIDHeader;
		private System.Windows.Forms.ColumnHeader AmountHeader;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Button LinkButton;
		private System.Windows.Forms.ColumnHeader AccountNameHeader;
		private System.Windows.Forms.ColumnHeader AccountIDHeader;
		private SharedUtils.SulAccounts SulAccounts;
		private System.Windows.Forms.Button AssignButton;

		private System.ComponentModel.Container components = null;

		public SolberexCommissionFix()
		{
			Cursor current = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			InitializeComponent();

            // With no active connection the list stays empty, and Link has nothing to write.
            if (!(SdlDB.Active)) return;
			
			mRes = SdlBase.SdlDB.DBServer.LoadReservation();
			mTran = SdlBase.SdlDB.DBServer.LoadTransaction(TransactionTypes.Reservation);
			SulAccounts.initialise(-1, false, false, false, false, true, false);
			
			loadTransactions();

			Cursor.Current = current;
		}

		#region Dispose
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
		#endregion

		#region Windows.dll Designer-generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexCommissionFix));
			this.TransListView = new System.Windows.Forms.ListView();
			this.ResIDHeader = new System.Windows.Forms.ColumnHeader();
			this.AccountNameHeader = new System.Windows.Forms.ColumnHeader();
			this.AccountIDHeader = new System.Windows.Forms.ColumnHeader();
			this.AmountHeader = new System.Windows.Forms.ColumnHeader();
			this.CloseButton = new System.Windows.Forms.Button();
			this.LinkButton = new System.Windows.Forms.Button();
			this.SulAccounts = new SharedUtils.SulAccounts();
			this.AssignButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// TransListView
			// 
			resources.ApplyResources(this.TransListView, "TransListView");
			this.TransListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ResIDHeader,
            this.AccountNameHeader,
            this.AccountIDHeader,
            this.AmountHeader});
			this.TransListView.FullRowSelect = true;
			this.TransListView.GridLines = true;
			this.TransListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.TransListView.HideSelection = false;
			this.TransListView.Name = "TransListView";
			this.TransListView.UseCompatibleStateImageBehavior = false;
			this.TransListView.View = System.Windows.Forms.View.Details;
			// 
			// ResIDHeader
			// 
			resources.ApplyResources(this.ResIDHeader, "ResIDHeader");
			// 
			// AccountNameHeader
			// 
			resources.ApplyResources(this.AccountNameHeader, "AccountNameHeader");
			// 
			// AccountIDHeader
			// 
			resources.ApplyResources(this.AccountIDHeader, "AccountIDHeader");
			// 
			// AmountHeader
			// 
			resources.ApplyResources(this.AmountHeader, "AmountHeader");
			// 
			// CloseButton
			// 
			resources.ApplyResources(this.CloseButton, "CloseButton");
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// LinkButton
			// 
			resources.ApplyResources(this.LinkButton, "LinkButton");
			this.LinkButton.Name = "LinkButton";
			this.LinkButton.Click += new System.EventHandler(this.LinkButton_Click);
			// 
			// SulAccounts
			// 
			this.SulAccounts.AccountEnabled = true;
			this.SulAccounts.AllowEvent = false;
			resources.ApplyResources(this.SulAccounts, "SulAccounts");
			this.SulAccounts.Name = "SulAccounts";
			this.SulAccounts.NewAdded = false;
			// 
			// AssignButton
			// 
			resources.ApplyResources(this.AssignButton, "AssignButton");
			this.AssignButton.Name = "AssignButton";
			this.AssignButton.Click += new System.EventHandler(this.AssignButton_Click);
			// 
			// SolberexCommissionFix
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.SulAccounts);
			this.Controls.Add(this.AssignButton);
			this.Controls.Add(this.LinkButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.TransListView);
			this.Name = "SolberexCommissionFix";
			this.ResumeLayout(false);

		}
		#endregion

		#region private void loadTransactions()
		private void loadTransactions()
		{
            if (!(SdlDB.Active)) return;
			int Count = 0;
			int ReservationID = -1;
			try
			{
				// Only commission-type transactions whose AccountID is NULL are listed, ordered by
				// ReservationID.
				string sql = "SELECT ReservationID,Amount,TransactionID FROM SdTransactions WHERE " +
					"ExpenseTypeID=" + ((int)ExpenseTypes.Commission) + " AND AccountID IS NULL ORDER BY ReservationID";
				
				TransListView.BeginUpdate();
				TransListView.Items.Clear();

				DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sql));
				foreach (DataRow myRow in dt.Rows)
				{
					ReservationID = SdlDB.SQLGetId(myRow[0]);
					ListViewItem tmp = new ListViewItem(ReservationID.ToString(), Count);

					mRes = SdlDB.DBServer.LoadReservation1(ReservationID);
					if(mRes != null)
					{
						// A positive OtherAccID supplies both the name and the ID. Otherwise the
						// ID column gets "-1", which Link skips and Assign may overwrite.
						if(mRes.OtherAccID > 0)
						{
							tmp.SubItems.Add(SdlDB.DBServer.GetAccountName(mRes.OtherAccID));
							tmp.SubItems.Add(mRes.OtherAccID.ToString());
						}
						else
						{
							tmp.SubItems.Add("");
							tmp.SubItems.Add("-1");
						}
					}
					else
					{
						tmp.SubItems.Add("");
						tmp.SubItems.Add("-1");
					}
					
					// The amount is shown with two decimals, so 12.5 appears as "12.50".
					tmp.SubItems.Add(SdlDB.SQLGetDecimal(myRow[1]).ToString("0.00"));

					// Tag holds the TransactionID, which Link uses to load the transaction it
					// updates.
					tmp.Tag = SdlDB.SQLGetId(myRow[2]);
					TransListView.Items.Add(tmp);
					Count++;
				}
				TransListView.EndUpdate();
			}
			catch(Exception e)
			{
				throw new Exception("Could not load commission transactions", e);
			}
		}
		#endregion

		#region private void LinkButton_Click
		private void LinkButton_Click(object sender, System.EventArgs e)
		{
			Cursor current = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// Link walks all rows, not just the selected ones, and updates only those whose ID
			// column parses to a positive account ID.
			for(int i = 0; i < TransListView.Items.Count; i++)
			{
				if(Convert.ToInt32(TransListView.Items[i].SubItems[2].Text) > 0)
				{
					// The transaction is reloaded only when mTran does not already hold this
					// TransactionID.
					if(mTran.TransactionID != (int)(TransListView.Items[i].Tag))
						SdlDB.DBServer.LoadTransaction1(ref mTran, (int)(TransListView.Items[i].Tag));
					(SdlDB.DBServer).UpdateAccountID(ref mTran, Convert.ToInt32(TransListView.Items[i].SubItems[2].Text), SdlCache.ActiveUserID);
				}
			}

			Cursor.Current = current;
			this.Close();
		}
		#endregion
		
		#region private void CloseButton_Click
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion

		private void AssignButton_Click(object sender, System.EventArgs e)
		{
			Cursor current = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// Nothing changes unless the picker has a positive account. Rows that already carry an
			// account are kept: a "-1" row takes the picker's ID, while a "57" row is left as it
			// is.
			if(SulAccounts.AccountID > 0)
			{
				for(int i = 0; i < TransListView.SelectedItems.Count; i++)
				{
					if(Convert.ToInt32(TransListView.SelectedItems[i].SubItems[2].Text) <= 0)
					{
						TransListView.SelectedItems[i].SubItems[1].Text = SulAccounts.AccountName;
						TransListView.SelectedItems[i].SubItems[2].Text = SulAccounts.AccountID.ToString();
					}
				}
			}
			

			Cursor.Current = current;
		}
	}
}
