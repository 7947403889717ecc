/*
 * Shows a list of transactions fetched from the server, lets the user send them back to be
 * corrected, and logs the run. The constructor loads one commission transaction, then calls
 * initialise. That transaction's ID is used only for the activity record. initialise fills
 * mTranArr, writes a summary into the text box and enables Run only when there is something to
 * fix. RunButton_Click passes the list to FixTransactionTax, records the activity and calls
 * initialise again, so the display shows whatever is still left.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using static SdlSharedBasFuncs.Sm;
using SdlBase.SemperWCF;
using SdlSharedBasFuncs;
using SdlBase;

namespace WelroVex
{
	public class SolberexTransactionTax : SdlBase.FormTemplate
    {
        /// <summary>
        /// Only its TransactionID is used, as the subject of the activity record written after each
        /// run.
        /// </summary>
        private SdhTransaction mTran = null;
        /// <summary>
        /// Transactions awaiting correction, filled by initialise and passed by reference to
        /// FixTransactionTax, so that call may replace the list.
        /// </summary>
        private List<SdhTransaction> mTranArr = null;
        private System.Windows.Forms.RichTextBox richTextBox;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button RunButton;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region "CLASS METHODS AND PROPERTIES"

		public SolberexTransactionTax()
        {
            InitializeComponent();

            mTran=SdlDB.DBServer.LoadTransaction(SdlBase.SemperWCF.Enums.TransactionTypes.GetCommissionTransactions);
            // initialise writes to richTextBox and RunButton, so it must run after
            // InitializeComponent has created them.
            initialise();
        }

        #endregion
		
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelroVex.SolberexTransactionTax));
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.CloseButton = new System.Windows.Forms.Button();
            this.RunButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // richTextBox
            // 
            resources.ApplyResources(this.richTextBox, "richTextBox");
            this.richTextBox.Name = "richTextBox";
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
            // SolberexTransactionTax
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.richTextBox);
            this.Controls.Add(this.RunButton);
            this.Controls.Add(this.CloseButton);
            this.Name = "SolberexTransactionTax";
            this.ResumeLayout(false);

		}
        #endregion

        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void initialise()
        {
            // A null list and an empty list both show the "no transactions" text with Run
            // disabled; only a non-empty list enables Run.
            this.mTranArr = SdlDB.DBServer.GetTransactionTax(); 
            if(this.mTranArr != null)
            {
                if(this.mTranArr.Count > 0)
                {
                    this.richTextBox.Text = displayStatus(this.mTranArr);
                    this.RunButton.Enabled = true;
                }
                else
                {
                    this.richTextBox.Text = displayNoTrans();
                    this.RunButton.Enabled = false;
                }
            }
            else
            {
                this.richTextBox.Text = displayNoTrans();
                this.RunButton.Enabled = false;
            }
        }


        private string displayNoTrans()
        {
            string temp = "";
            temp = "There are no transactions to correct.";
            return temp;
        }

        private string displayStatus(List<SdhTransaction> tranArr)
        {
            // A header with the count, then one line per transaction: comments, amount to two
            // decimals (12.5 becomes "12.50"), product name and product description, separated by
            // double tabs.
            string temp = "There are " + tranArr.Count.ToString() + " transactions to correct.\n\n";
            if(tranArr != null)
            {
                foreach(SdhTransaction t in tranArr)
                {
                    temp = temp + t.Comments + "\t\t";
                    temp = temp + t.Amount.ToString("0.00") + "\t\t";
                    temp = temp + SdlCache.GetProductName(t.ProductID) + "\t\t";
                    temp = temp + SdlCache.GetProductDescription(t.ProductID) + "\n";
                }
            }
            return temp;
        }

        private void RunButton_Click(object sender, System.EventArgs e)
        {
            // Run is disabled for the length of the server call; the initialise call at the end
            // enables it again only if transactions remain.
            this.RunButton.Enabled = false;
            // The current cursor is kept so it can be put back once the run finishes.
            Cursor mouse = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            if(mTranArr != null)
            {
                SdlDB.DBServer.FixTransactionTax(ref mTranArr, SdlCache.ActiveUserID);
                this.richTextBox.Text += "Fixing Transactions... Please wait \n\n";
            }
            else
            {
                this.richTextBox.Text = "There are no commission Transactions to update";
            }
            this.richTextBox.Text += "All Transactions Fixed!\n";

            SdlDB.DBServer.AddActivity("User fixed commission transactions", SdlBase.SemperWCF.Enums.ActivityCategory.Transactions, mTran.TransactionID, SdlCache.ActiveUserID);

            // initialise assigns richTextBox.Text outright, so the progress lines appended above
            // are replaced by the fresh status.
            initialise();

            Cursor.Current = mouse;
        }
    }
}
