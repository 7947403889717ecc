/*
 * Asks for a positive amount, capped at what is still open on an invoice. The constructor takes
 * the absolute value of the passed amount and subtracts the sum of earlier non-cancelled
 * write-offs for that invoice. The result becomes both the default text and the upper limit. The
 * caller reads Amount after the dialog closes: Add stores the parsed, clamped value and Cancel
 * sets it to zero.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SdlBase;

namespace WelroVex
{
	public class SulGetAmount : FormTemplate
    {
        public decimal Amount { get { return mAmount; } }

        private System.Windows.Forms.Label AmountLabel;
		private System.Windows.Forms.TextBox AmountTextBox;
        private System.Windows.Forms.Button CloseTranButton;
		private System.Windows.Forms.Button AddTranButton;

        private int mInvID = -1;
        private decimal mAmount = 0m;
        private decimal mMaxAmount = 0m;

        private System.ComponentModel.Container components = null;

		public SulGetAmount(int pInvID, decimal pAmount)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // With no active database the defaults stay, so mMaxAmount remains 0 and Add clamps
            // any entry to 0.
            if (!SdlDB.Active)
                return;

            mInvID = pInvID;
            mAmount = pAmount;
            mMaxAmount = pAmount;

            // The sign is dropped so that negative and positive amounts are handled alike, e.g.
            // -150 becomes 150.
            if (mAmount < 0) mAmount *= -1;
            if (mMaxAmount < 0) mMaxAmount *= -1;


            getPrevWriteOffAmount();

			AmountTextBox.Text = mAmount.ToString("0.00");
            SulValidateText.initialise(AmountTextBox, 10, "0-9,.", false);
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AmountLabel = new System.Windows.Forms.Label();
			this.AmountTextBox = new System.Windows.Forms.TextBox();
			this.CloseTranButton = new System.Windows.Forms.Button();
			this.AddTranButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// AmountLabel
			// 
            this.AmountLabel.AutoSize = true;
            this.AmountLabel.Location = new System.Drawing.Point(12, 15);
			this.AmountLabel.Name = "AmountLabel";
            this.AmountLabel.Size = new System.Drawing.Size(49, 13);
			this.AmountLabel.TabIndex = 1;
			this.AmountLabel.Text = "Amount :";
			this.AmountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// AmountTextBox
			// 
			this.AmountTextBox.Location = new System.Drawing.Point(91, 12);
			this.AmountTextBox.Name = "AmountTextBox";
			this.AmountTextBox.Size = new System.Drawing.Size(100, 20);
			this.AmountTextBox.TabIndex = 0;
			this.AmountTextBox.Text = "0.00";
			this.AmountTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// CloseTranButton
			// 
			this.CloseTranButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CloseTranButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.CloseTranButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.CloseTranButton.Location = new System.Drawing.Point(111, 46);
			this.CloseTranButton.Name = "CloseTranButton";
			this.CloseTranButton.Size = new System.Drawing.Size(80, 25);
			this.CloseTranButton.TabIndex = 5;
			this.CloseTranButton.Text = "Cancel";
			this.CloseTranButton.Click += new System.EventHandler(this.CloseTranButton_Click);
			// 
			// AddTranButton
			// 
            this.AddTranButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.AddTranButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.AddTranButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.AddTranButton.Location = new System.Drawing.Point(12, 46);
			this.AddTranButton.Name = "AddTranButton";
			this.AddTranButton.Size = new System.Drawing.Size(80, 25);
			this.AddTranButton.TabIndex = 4;
			this.AddTranButton.Text = "Add";
			this.AddTranButton.Click += new System.EventHandler(this.AddTranButton_Click);
			// 
			// SulGetAmount
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(203, 83);
			this.ControlBox = false;
			this.Controls.Add(this.CloseTranButton);
			this.Controls.Add(this.AddTranButton);
			this.Controls.Add(this.AmountTextBox);
			this.Controls.Add(this.AmountLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SulGetAmount";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Please enter the amount";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        private void getPrevWriteOffAmount()
        {
            // Only a positive invoice ID is queried for earlier write-offs; otherwise the passed
            // amount alone is the limit.
            if (!(mInvID > 0)) return;

            string lSql = "SELECT SUM(Amount) FROM SdTransactions " +
                "WHERE WriteOff_InvoiceID=" + mInvID.ToString() + " AND Cancel_TransactionID IS NULL";
            
            decimal lPrevWriteoff;
            DataTable lTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lSql));

            // SUM yields NULL when no rows match, which is mapped to 0 here.
            lPrevWriteoff = Convert.ToDecimal((lTable.Rows[0].ItemArray[0] != DBNull.Value) ?
                lTable.Rows[0].ItemArray[0] : 0);

            if (lPrevWriteoff < 0) lPrevWriteoff *= -1;

            // Example: pAmount -150 and earlier write-offs summing to -40 give 150 - 40 = 110 as
            // both the default and the cap.
            mAmount = mMaxAmount = mAmount - lPrevWriteoff;
        }

		private void CloseTranButton_Click(object sender, System.EventArgs e)
		{
			// A zero amount tells the caller that nothing was entered.
			mAmount = 0;
			this.Close();
		}
        
        private void AddTranButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                mAmount = Convert.ToDecimal(AmountTextBox.Text);
                // Negative entries are made positive, the same way as the constructor's input.
                if (mAmount < 0) mAmount *= -1;

                // With a cap of 110, an entry of 200 or -200 yields 110.
                if (mAmount > mMaxAmount) mAmount = mMaxAmount;
                this.Close();
            }
            catch
            {
                // Convert.ToDecimal throws on text it cannot parse, which lands here; the box is
                // reset to 0.00 and selected for another try.
                MessageBox.Show(this, "Please enter a valid amount.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                mAmount = 0;
                AmountTextBox.Text = "0.00";
                AmountTextBox.Focus();
                AmountTextBox.SelectAll();
            }
        }
    }
}
