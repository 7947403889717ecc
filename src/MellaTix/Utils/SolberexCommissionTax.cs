/*
 * Fetches from the server the commission transactions whose tax needs correcting, and lists their
 * count, comments, amount and account name. Run sends each fetched transaction to
 * FixCommissionTax, appends the text each call returns, then logs one activity entry. Refresh
 * repeats the fetch and re-decides whether Run is enabled. mCommArr carries the fetched list from
 * initialise to Run. Agent opens the agents tax dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	public class SolberexCommissionTax : FormTemplate
	{
		private SdhCommission mComm;
		/// <summary>
		/// When a fetch returns null this field keeps the previous list. When a fetch returns an
		/// empty list, it is set to that empty list.
		/// </summary>
		List<CommFixTax> mCommArr = null;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Button RunButton;
		private System.Windows.Forms.RichTextBox richTextBox;
		private System.Windows.Forms.Button RefreshButton;
		private System.Windows.Forms.Button AgentButton;

		private System.ComponentModel.Container components = null;

		public SolberexCommissionTax()
		{
			InitializeComponent();
			mComm = SdlBase.SdlDB.DBServer.LoadCommission();
			
			initialise();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexCommissionTax));
			this.CloseButton = new System.Windows.Forms.Button();
			this.RunButton = new System.Windows.Forms.Button();
			this.richTextBox = new System.Windows.Forms.RichTextBox();
			this.RefreshButton = new System.Windows.Forms.Button();
			this.AgentButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// CloseButton
			// 
			resources.ApplyResources(this.CloseButton, "CloseButton");
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// RunButton
			// 
			resources.ApplyResources(this.RunButton, "RunButton");
			this.RunButton.Name = "RunButton";
			this.RunButton.Click += new System.EventHandler(this.RunButton_Click);
			// 
			// richTextBox
			// 
			resources.ApplyResources(this.richTextBox, "richTextBox");
			this.richTextBox.Name = "richTextBox";
			// 
			// RefreshButton
			// 
			resources.ApplyResources(this.RefreshButton, "RefreshButton");
			this.RefreshButton.Name = "RefreshButton";
			this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
			// 
			// AgentButton
			// 
			resources.ApplyResources(this.AgentButton, "AgentButton");
			this.AgentButton.Name = "AgentButton";
			this.AgentButton.Click += new System.EventHandler(this.AgentButton_Click);
			// 
			// SolberexCommissionTax
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.AgentButton);
			this.Controls.Add(this.RefreshButton);
			this.Controls.Add(this.richTextBox);
			this.Controls.Add(this.RunButton);
			this.Controls.Add(this.CloseButton);
			this.Name = "SolberexCommissionTax";
			this.ResumeLayout(false);

		}
		#endregion

		#region private void initialise
		private void initialise()
		{
			List<CommFixTax> commArr = SdlDB.DBServer.GetCommissionTransactions();
			if(commArr != null)
			{
				mCommArr = commArr;
				if(commArr.Count > 0)
				{
					// Run is enabled only when the fetched list has at least one entry.
					richTextBox.Text = displayStatus(commArr);
					RunButton.Enabled = true;
				}
				else
				{
					richTextBox.Text = displayNoTrans();
					RunButton.Enabled = false;
				}
			}
			else
			{
				richTextBox.Text = displayNoTrans();
				RunButton.Enabled = false;
			}
		}
		#endregion

		#region private string displayNoTrans()
		private string displayNoTrans()
		{
			string message = "";
			message = "There are no commission transactions to correct.";
			return message;
		}
		#endregion
	
		#region private string displayStatus()
		/// <summary>
		/// Builds a count line and then one tab-separated line per transaction. Each line asks the
		/// server for the account name. For example, two transactions give "There are 2 commission
		/// transactions to correct." followed by two detail lines.
		/// </summary>
		private string displayStatus(List<CommFixTax> commArr)
		{
			string message = "There are " + commArr.Count.ToString() + " commission transactions to correct.\n\n";
			
			foreach(CommFixTax comm in commArr)
			{
				message = message + comm.mComments + "\t\t";
				message = message + comm.mAmount.ToString("0.00") + "\t\t";
				message = message + SdlDB.DBServer.GetAccountName(comm.mAccountID) + "\n";
			}
			return message;
		}
		#endregion

		#region private void RefreshButton_Click()
		private void RefreshButton_Click(object sender, System.EventArgs e)
		{
			Cursor current = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			initialise();

			Cursor.Current = current;
		}
		#endregion

		#region private void CloseButton_Click()
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region private void RunButton_Click()
		private void RunButton_Click(object sender, System.EventArgs e)
		{
			// Run disables itself on entry and is enabled again only by a Refresh that finds
			// transactions, so one click processes the list once.
			RunButton.Enabled = false;
			Cursor current = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			if(mCommArr != null)
			{
				for(int i = 0; i < mCommArr.Count; i++)
				{
					// Each call's returned text is appended after the status already shown,
					// building a running log of results.
					richTextBox.Text += SdlDB.DBServer.FixCommissionTax(mCommArr[i], SdlCache.ActiveUserID);
				}
				// One activity entry is recorded for the whole run, after all transactions have
				// been processed.
				SdlDB.DBServer.AddActivity("User fixed tax on commissions", ActivityCategory.Transaction, -1, SdlCache.ActiveUserID);
			}
			else
			{
				richTextBox.Text = "There are no commission Transactions to update";
			}

			Cursor.Current = current;
		}
		#endregion

		private void AgentButton_Click(object sender, System.EventArgs e)
		{
			SolberexAgentsTax tax = new SolberexAgentsTax();
			tax.ShowDialog(this);
		}
	}
}
