/*
 * Runs a card transaction through a bank switch by calling a fixed sequence of SdlDB.DBServer
 * steps on the shared mSwitch. Each step's ReturnMessage is stored in Response and its message
 * appended to the status box. The Process button starts a standard transaction. The Manual button
 * first shows SolberexSwitchManual and, if it returns OK, sends a manual one with PanNum, ExpDate
 * and CVV. Nothing is sent unless the constructor received a positive transaction type, and
 * callers read Success, which starts true and ends as the switch's SuccessfulTran.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	public class SolberexBankSwitch : FormTemplate
	{
		public enum TenderTypeConsts{	Manual=30,
										CCard=81};

		/// <summary>
		/// Result of the most recent switch step, read by doWriteStatus.
		/// </summary>
		ReturnMessage Response;

		int mTransactionType;
		decimal mAmount;

		public bool Success
		{
			get{return mSuccess;}
		}

		/// <summary>
		/// Loaded by both constructors and passed by ref through every step, so each call can
		/// update the state the next one uses.
		/// </summary>
		SdhBankSwitch mSwitch;

		string mPanNum;
		public string PanNum
		{
			get{return mPanNum;}
			set{mPanNum=value;}
		}
		string mExpDate;
		public string ExpDate
		{
			get{return mExpDate;}
			set{mExpDate=value;}
		}
		string mCVV;
		public string CVV
		{
			get{return mCVV;}
			set{mCVV=value;}
		}

		private bool mSuccess=true;

		private WelroVex.SolberexSwitchManual mManualTran;

		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.TextBox StatusTextBox;
		private System.Windows.Forms.Button ProcessButton;
		private System.Windows.Forms.Button ManualButton;

		private System.ComponentModel.Container components = null;

		public SolberexBankSwitch()
		{
			InitializeComponent();

			if (!SdlDB.Active)
				return;

			mSwitch= SdlDB.DBServer.LoadBankSwitch();
		}

		public SolberexBankSwitch(int transactionType, decimal Amount)
		{
			InitializeComponent();

			if (!SdlDB.Active)
				return;

			mTransactionType=transactionType;
			mAmount=Amount;

			mSwitch= SdlDB.DBServer.LoadBankSwitch();
		}
		
		private void initialise(bool manual)
		{
			// The parameterless constructor leaves mTransactionType at 0, so that form sends
			// nothing.
			if (mTransactionType<=0)
				return;

			//connect to Switch and Read Response
			Response = SdlDB.DBServer.InitialiseBankSwitch(ref mSwitch);
			if (Response.mSuccessfull)
			{
				writeStatus(manual,Response.mMessage);
			}
			else
			{
				// If the switch cannot be initialised, Close is enabled and the message shown; no
				// transaction is attempted.
				CloseButton.Enabled=true;
                MessageBox.Show(this, Response.mMessage, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexBankSwitch));
            this.CloseButton = new System.Windows.Forms.Button();
            this.StatusTextBox = new System.Windows.Forms.TextBox();
            this.ProcessButton = new System.Windows.Forms.Button();
            this.ManualButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // StatusTextBox
            // 
            resources.ApplyResources(this.StatusTextBox, "StatusTextBox");
            this.StatusTextBox.Name = "StatusTextBox";
            this.StatusTextBox.ReadOnly = true;
            this.StatusTextBox.TabStop = false;
            // 
            // ProcessButton
            // 
            resources.ApplyResources(this.ProcessButton, "ProcessButton");
            this.ProcessButton.Name = "ProcessButton";
            this.ProcessButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // ManualButton
            // 
            resources.ApplyResources(this.ManualButton, "ManualButton");
            this.ManualButton.Name = "ManualButton";
            this.ManualButton.Click += new System.EventHandler(this.ManualButton_Click);
            // 
            // SolberexBankSwitch
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.ManualButton);
            this.Controls.Add(this.ProcessButton);
            this.Controls.Add(this.StatusTextBox);
            this.Controls.Add(this.CloseButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexBankSwitch";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		private bool doWriteStatus()
		{
			// Both branches append the step's message; a failure also clears mSuccess, which the
			// final SuccessfulTran value then replaces.
			bool success = Response.mSuccessfull;
			if(success)
			{
				StatusTextBox.Text+=Response.mMessage;
				StatusTextBox.Refresh();
			}
			else
			{
				mSuccess=success;
				StatusTextBox.Text+=Response.mMessage;
				StatusTextBox.Refresh();
			}
			return success;
		}

		private void writeStatus(bool manualTransaction, string initMsg)
		{
			// Replaces any earlier status text with the initialisation message, so a retry starts
			// a fresh log.
			StatusTextBox.Text=initMsg;
			StatusTextBox.Refresh();

			//if switch exists then try to connect;
			// first: Try to connect
			Response = SdlDB.DBServer.LoadMerchantDetails(ref mSwitch);
			// Every step runs even if an earlier one failed; a failed step only adds a separator
			// line after its message.
			if (!doWriteStatus())
				StatusTextBox.Text+="*************************\r\n\r\n";

			Response = SdlDB.DBServer.ConnectToMerchant(ref mSwitch);
			if (!doWriteStatus())
				StatusTextBox.Text+="*************************\r\n\r\n";

			if (manualTransaction)
			{
				//ManualTransaction
                Response = SdlDB.DBServer.SendManualTransaction(ref mSwitch, mTransactionType, mAmount, mPanNum, mExpDate, mCVV);
				if (!doWriteStatus())
					StatusTextBox.Text+="*************************\r\n\r\n";
			}
			else
			{
				//StandardTransaction
				Response = SdlDB.DBServer.SendTransaction(ref mSwitch, mTransactionType, mAmount);
				if (!doWriteStatus())
					StatusTextBox.Text+="*************************\r\n\r\n";
			}

			//second: Get Response
			Response = SdlDB.DBServer.TransactionResponse(ref mSwitch);
			if (!doWriteStatus())
				StatusTextBox.Text+="*************************\r\n\r\n";

			//third: send confirmation
			Response = SdlDB.DBServer.SendConfirmation(ref mSwitch);
			if (!doWriteStatus())
				StatusTextBox.Text+="*************************\r\n\r\n";

			//fourth: get confirmation
			Response = SdlDB.DBServer.ConfirmationResponse(ref mSwitch);
			if (!doWriteStatus())
				StatusTextBox.Text+="*************************\r\n\r\n";

			//Fifth: Sign Off
			Response = SdlDB.DBServer.SignOff(ref mSwitch, false);
			if (!doWriteStatus())
				StatusTextBox.Text+="*************************\r\n\r\n";
			Response = SdlDB.DBServer.SignOff(ref mSwitch, true);
			if (!doWriteStatus())
				StatusTextBox.Text+="*************************\r\n\r\n";

			//Sixth: disconnect
			Response = SdlDB.DBServer.Disconnect(ref mSwitch);
			if (!doWriteStatus())
				StatusTextBox.Text+="*************************\r\n\r\n";

			mSuccess=mSwitch.SuccessfulTran;
			// Process and Manual stay enabled only when the transaction did not succeed, allowing
			// a retry.
			ProcessButton.Enabled=ManualButton.Enabled=!mSuccess;

			CloseButton.Enabled=true;
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			initialise(false);
		}

		private void ManualButton_Click(object sender, System.EventArgs e)
		{
			// The manual-entry dialog receives this form; any result other than OK sends nothing.
			mManualTran = new SolberexSwitchManual(this);
			if (mManualTran.ShowDialog() != DialogResult.OK)
				return;

			initialise(true);
		}
	}
}
