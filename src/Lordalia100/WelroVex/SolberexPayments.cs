/*
 * Lists a given array of transactions for one account in a details view and shows the account name
 * above it. Selecting a row enables a button that opens the expense dialog for the account loaded
 * at construction; the selected row itself is not passed to that dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using SdlBase;
using LordaliaWCF = SdlBase.SemperWCF;

namespace WelroVex 
{
	/// <summary>
	/// Summary description for SolberexPayments.
	/// </summary>
	
	public class SolberexPayments : SdlBase.FormTemplate
	{
		private ListView PayListView;
		private Label DescriptLabel;
		private Button CloseButton;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private Button ExpenseButton;

		private LordaliaWCF.SdhTransaction[] mTranArray=null;
		private LordaliaWCF.SdlAccount mAcc = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The list is filled before the account is loaded, so a null array just leaves the list
		/// empty while the label and mAcc are still set.
		/// </summary>
		public SolberexPayments(int accountID, LordaliaWCF.SdhTransaction[] tranArray )
		{
			InitializeComponent();
			mTranArray = tranArray;

			if (mTranArray!=null)loadTrans (mTranArray);
			mAcc=SdlDB.DBServer.LoadAccount(accountID);
			DescriptLabel.Text = SdlDB.DBServer.GetAccountName(accountID);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexPayments));
			this.PayListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.DescriptLabel = new System.Windows.Forms.Label();
			this.CloseButton = new System.Windows.Forms.Button();
			this.ExpenseButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// PayListView
			// 
			resources.ApplyResources(this.PayListView, "PayListView");
			this.PayListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader1,
																						  this.columnHeader2,
																						  this.columnHeader3,
																						  this.columnHeader4});
			this.PayListView.FullRowSelect = true;
			this.PayListView.GridLines = true;
			this.PayListView.Name = "PayListView";
			this.PayListView.UseCompatibleStateImageBehavior = false;
			this.PayListView.View = System.Windows.Forms.View.Details;
			this.PayListView.SelectedIndexChanged += new System.EventHandler(this.PayListView_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// columnHeader4
			// 
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			// 
			// DescriptLabel
			// 
			resources.ApplyResources(this.DescriptLabel, "DescriptLabel");
			this.DescriptLabel.Name = "DescriptLabel";
			// 
			// CloseButton
			// 
			resources.ApplyResources(this.CloseButton, "CloseButton");
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// ExpenseButton
			// 
			resources.ApplyResources(this.ExpenseButton, "ExpenseButton");
			this.ExpenseButton.Name = "ExpenseButton";
			this.ExpenseButton.Click += new System.EventHandler(this.ExpenseButton_Click);
			// 
			// SolberexPayments
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.ExpenseButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.DescriptLabel);
			this.Controls.Add(this.PayListView);
			this.Name = "SolberexPayments";
			this.ResumeLayout(false);

		}
		#endregion

		private void loadTrans(LordaliaWCF.SdhTransaction[] tranArray)
		{
			if (tranArray != null)
			{
				PayListView.BeginUpdate();
				PayListView.Items.Clear();
		
				foreach (LordaliaWCF.SdhTransaction iTrans in tranArray ) 
				{
					// Each row shows effective date, creation date, comments and the amount with
					// two decimals (12.5 becomes 12.50); the second argument sets the item's image
					// index to its row position.
					ListViewItem l=new ListViewItem(iTrans.DateEffective.ToString("dd MMMM yy"), PayListView.Items.Count);
					l.SubItems.Add(iTrans.DateCreated.ToString("dd MMMM yy"));
					l.SubItems.Add(iTrans.Comments);	
					l.SubItems.Add(iTrans.Amount.ToString("0.00"));
					// The transaction ID is kept in Tag so a row can be mapped back to its record.
					l.Tag=iTrans.TransactionID;
					PayListView.Items.Add(l);
				} // endfor
		
				PayListView.EndUpdate();
			} // endif
		}

		#region Button Events
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void PayListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(PayListView.SelectedItems.Count > 0)
			{
				ExpenseButton.Enabled=true;
			}
			else
			{
				ExpenseButton.Enabled=false;
			}
		}
		private void ExpenseButton_Click(object sender, EventArgs e)
		{
			// mAcc is null when LoadAccount returned nothing, and then the button does nothing.
			if(mAcc != null)
			{
				SolberexExpense expg= new SolberexExpense(mAcc.accountID);
				expg.ShowDialog(this);
			}
		}
		#endregion
	}
}
