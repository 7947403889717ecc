/*
 * Dialog that shows a product's name and description and asks for a non-negative amount; after it
 * closes, the caller reads OK and Amount. The OK button runs OKClicked, which keeps the dialog
 * open until the text parses, while Cancel clears OK and closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using SdlBase;

namespace WelroVex
{
	/// <summary>
	/// Summary description for SolberexAskPrice.
	/// 
	/// This seems to be used for adding a product that takes a price and to update price on dc
	/// </summary>
	public class SolberexAskPrice : FormTemplate
	{
		private System.Windows.Forms.Label DescLabel;
		private System.Windows.Forms.TextBox ProductNameTextBox;
		private System.Windows.Forms.TextBox ProductDescTextBox;
		private System.Windows.Forms.TextBox	amountTextBox;
		private SulOkCancel SulOkCancel;

		/// <summary>
		/// Stays 0 unless OKClicked accepts an entry.
		/// </summary>
		private decimal	mAmount = 0.00M;
		/// <summary>
		/// True only after a valid amount is accepted; Cancel sets it false.
		/// </summary>
		private bool	mOK = false;

		public decimal Amount
		{
			get{return mAmount;}
		}
		public bool OK	
		{
			get{return mOK;}
		}
		
		#region Standard
		private System.ComponentModel.Container components = null;
		public SolberexAskPrice(int productID)
		{
			InitializeComponent();
			
			if (!SdlDB.Active)
				return;

            // A productID of zero or less leaves the name and description boxes empty.
            if (productID > 0)
            {
                //Set product name etc.
                ProductNameTextBox.Text = SdlCache.GetProductName(productID);
                ProductDescTextBox.Text = SdlCache.GetProductDescription(productID);
            }

            // Allow OK/Cancel status assessment
            this.SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(OKClicked);
            this.SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(exitDialog);
            this.SulOkCancel.Changed = false;

			// Limits input to the configured length of the SdTransactions Amount column and to
			// digits, commas and points.
			SulValidateText.initialise(amountTextBox, SdlCache.UIColumnLength("SdTransactions","Amount"), "0-9,.", true);
			amountTextBox.BackColor = SulValidateText.BackcolorEnforced;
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
		#endregion
		#region Component Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexAskPrice));
            this.DescLabel = new System.Windows.Forms.Label();
            this.ProductNameTextBox = new System.Windows.Forms.TextBox();
            this.ProductDescTextBox = new System.Windows.Forms.TextBox();
            this.amountTextBox = new System.Windows.Forms.TextBox();
            this.SulOkCancel = new SulOkCancel();
            this.SuspendLayout();
            // 
            // DescLabel
            // 
            resources.ApplyResources(this.DescLabel, "DescLabel");
            this.DescLabel.Name = "DescLabel";
            // 
            // ProductNameTextBox
            // 
            resources.ApplyResources(this.ProductNameTextBox, "ProductNameTextBox");
            this.ProductNameTextBox.Name = "ProductNameTextBox";
            // 
            // ProductDescTextBox
            // 
            resources.ApplyResources(this.ProductDescTextBox, "ProductDescTextBox");
            this.ProductDescTextBox.Name = "ProductDescTextBox";
            // 
            // amountTextBox
            // 
            resources.ApplyResources(this.amountTextBox, "amountTextBox");
            this.amountTextBox.Name = "amountTextBox";
            // 
            // SulOkCancel
            // 
            resources.ApplyResources(this.SulOkCancel, "SulOkCancel");
            this.SulOkCancel.Changed = false;
            this.SulOkCancel.Name = "SulOkCancel";
            // 
            // SolberexAskPrice
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.SulOkCancel);
            this.Controls.Add(this.amountTextBox);
            this.Controls.Add(this.ProductDescTextBox);
            this.Controls.Add(this.ProductNameTextBox);
            this.Controls.Add(this.DescLabel);
            this.Name = "SolberexAskPrice";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Quiting cleanup
        /// </summary>
        private void exitDialog()
        {
            mOK = false;
            this.Close();
        }

        /// <summary>
        /// Validate and close
        /// </summary>
        private void OKClicked()
        {
			decimal parsedAmount;
			// Empty text, and text that fails to parse or is negative, both show the same warning
			// and return focus to the box without closing. For example, 12.50 is accepted, and 0
			// is allowed.
			if (amountTextBox.Text != "")
				if (decimal.TryParse(amountTextBox.Text, out parsedAmount) && parsedAmount >= 0.00M)
				{
					mOK = true;
					mAmount = parsedAmount;
				}
				else
				{
                    MessageBox.Show(this, SdlResources.getValue("strEnterAmtFree"), SdlResources.getValue("strHEnterPrice"), MessageBoxButtons.OK, MessageBoxIcon.Warning); 

					amountTextBox.Focus();
					return;
				}
			else
			{
                MessageBox.Show(this, SdlResources.getValue("strEnterAmtFree"), SdlResources.getValue("strHEnterPrice"), MessageBoxButtons.OK, MessageBoxIcon.Warning); 
				amountTextBox.Focus();
				return;
			}

            // Reached only after a valid amount has set mOK and mAmount.
            this.Close();
		}
		
	}
}
