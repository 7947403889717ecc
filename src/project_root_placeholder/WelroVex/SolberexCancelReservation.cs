/*
 * Runs a fixed dialog for cancelling a reservation. It lists the payments, refunds and credits
 * made either by the agent account or by the primary contact. The user enters a cancellation fee,
 * either as an amount or as a percentage of those payments, and the dialog works out the refund
 * and offers refund expense types. The fee box and the percentage box update each other through
 * their TextChanged handlers, and the mIgnorePerc and mIgnorePercAmnt flags stop each from writing
 * back. The caller reads MayCancel, PayNow, CanFeeAmount, RefundAmount and RefundTypeID after the
 * form closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	/// <summary>
	/// Lets the user apply payments to a cancelled reservation.
	/// </summary>
	public class SolberexCancelReservation : SdlBase.FormTemplate
	{
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListView TranListView;
		private System.Windows.Forms.ColumnHeader EffDatecolumnHeader;
		private System.Windows.Forms.ColumnHeader ResponsibleColumnHeader;
		private System.Windows.Forms.ColumnHeader TaxcolumnHeader;
		private System.Windows.Forms.ColumnHeader AmntcolumnHeader;
		private System.Windows.Forms.Button CancelResButton;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox PayTotalTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox TotalTextBox;
		private System.Windows.Forms.TextBox CancelTextBox;
		private System.Windows.Forms.TextBox RefundTextBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox CancelPercTextBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton PayLaterRadioButton;
		private System.Windows.Forms.RadioButton PayNowRadioButton;
		private System.Windows.Forms.ComboBox RefundTypeComboBox;
		private System.Windows.Forms.Button buttonAllocateLater;
		/// <summary>
		/// Item stored in RefundTypeComboBox; ToString supplies the text shown in the list, and
		/// getExpenseType casts the selected item back to read mExpenseTypeID.
		/// </summary>
		private struct ExpenseTypeStruct
		{
			public string mName;
			public string mDescription;
			public int mExpenseTypeID;
			public override string ToString()
			{
				return mName;
			}
		}
		public bool MayCancel
		{
			get {return mMayCancel;}
		}
		public bool PayNow
		{
			get {return PayNowRadioButton.Checked;}
		}
		public Decimal CanFeeAmount
		{
			get {return mCanFeeAmount;}
		}
		public Decimal RefundAmount
		{
			get {return mRefundAmount;}
		}
		public int RefundTypeID
		{
			// Returns -1 when no refund type is selected.
			get {return getExpenseType();}

		}
		private bool		mIsAccount = false;	// Are the payments on the account or the primary contact
		/// <summary>
		/// Set while the percentage handler writes the fee amount, so doTotals does not recompute
		/// the percentage it came from.
		/// </summary>
		private bool		mIgnorePerc = false;
		/// <summary>
		/// Set while the fee amount drives doTotals, so the percentage handler ignores the
		/// percentage text that doTotals writes.
		/// </summary>
		private bool		mIgnorePercAmnt = false;
		private bool		mMayCancel = false;
		private Decimal		mCanFeeAmount = 0;
		private Decimal		mRefundAmount = 0;
		private SdhReservation		mRes = null;
		private bool		mUsingSemperBPay = false;
		/// <summary>
		/// True only when the venue does not use Semper BPay and at least one listed payment was
		/// made by BPAY; loadRefunds uses it to decide whether to offer the BPay refund type.
		/// </summary>
		private bool		mAllowBPayRefund = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SolberexCancelReservation(SdhReservation pRes, bool pIsAccount)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// With no database the form keeps its designer defaults: mRes stays null and nothing
			// is loaded.
			if (!SdlDB.Active)
				return;

			//set up the text boxes for validation
			SulValidateText.initialise(this.CancelTextBox, SdlCache.UIColumnLength("SdTransactions", "Amount"), "0-9,.", true);
			// The percentage box takes at most three digits, so the int.Parse in its handler
			// cannot exceed 999.
			SulValidateText.initialise(this.CancelPercTextBox, 3, "0-9", true);

			mRes = pRes;
			mIsAccount = pIsAccount;
			if (pIsAccount)
			{
				label1.Text = "Payments made by " + SdlCache.GetAccountName(mRes.AgentID) + " :";
			}
			else
			{
				label1.Text = "Payments made by " + SdlDB.DBServer.GetContactTitleSurname(mRes.ContactID) + " :";
			}
            mUsingSemperBPay = SdlDB.DBServer.IsSemperBpayClient(SdlCache.ActiveVenueID);

			//load the payments
			loadPayments();
			// Must follow loadPayments, because loadPayments sets mAllowBPayRefund, which this
			// filter reads.
			loadRefunds();
			//set the focus
			this.CancelTextBox.Focus();
			this.CancelTextBox.SelectAll();
			// Keeps the percentage box from recomputing the fee while the first totals are
			// written.
			mIgnorePercAmnt = true;
			doTotals();
			mIgnorePercAmnt = false;
		}

		#region Windows Form Designer generated code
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
		#endregion

		#region WindowsFormDesigner Stuff

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexCancelReservation));
			this.CloseButton = new System.Windows.Forms.Button();
			this.CancelResButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.TranListView = new System.Windows.Forms.ListView();
			this.EffDatecolumnHeader = new System.Windows.Forms.ColumnHeader();
			this.ResponsibleColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.TaxcolumnHeader = new System.Windows.Forms.ColumnHeader();
			this.AmntcolumnHeader = new System.Windows.Forms.ColumnHeader();
			this.label3 = new System.Windows.Forms.Label();
			this.PayTotalTextBox = new System.Windows.Forms.TextBox();
			this.TotalTextBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.CancelTextBox = new System.Windows.Forms.TextBox();
			this.RefundTextBox = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.CancelPercTextBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.RefundTypeComboBox = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.PayLaterRadioButton = new System.Windows.Forms.RadioButton();
			this.PayNowRadioButton = new System.Windows.Forms.RadioButton();
			this.buttonAllocateLater = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// CloseButton
			// 
			resources.ApplyResources(this.CloseButton, "CloseButton");
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// CancelResButton
			// 
			resources.ApplyResources(this.CancelResButton, "CancelResButton");
			this.CancelResButton.Name = "CancelResButton";
			this.CancelResButton.Click += new System.EventHandler(this.CancelResButton_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// TranListView
			// 
			this.TranListView.AllowColumnReorder = true;
			this.TranListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.EffDatecolumnHeader,
            this.ResponsibleColumnHeader,
            this.TaxcolumnHeader,
            this.AmntcolumnHeader});
			resources.ApplyResources(this.TranListView, "TranListView");
			this.TranListView.FullRowSelect = true;
			this.TranListView.GridLines = true;
			this.TranListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.TranListView.HideSelection = false;
			this.TranListView.Name = "TranListView";
			this.TranListView.UseCompatibleStateImageBehavior = false;
			this.TranListView.View = System.Windows.Forms.View.Details;
			// 
			// EffDatecolumnHeader
			// 
			resources.ApplyResources(this.EffDatecolumnHeader, "EffDatecolumnHeader");
			// 
			// ResponsibleColumnHeader
			// 
			resources.ApplyResources(this.ResponsibleColumnHeader, "ResponsibleColumnHeader");
			// 
			// TaxcolumnHeader
			// 
			resources.ApplyResources(this.TaxcolumnHeader, "TaxcolumnHeader");
			// 
			// AmntcolumnHeader
			// 
			resources.ApplyResources(this.AmntcolumnHeader, "AmntcolumnHeader");
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// PayTotalTextBox
			// 
			resources.ApplyResources(this.PayTotalTextBox, "PayTotalTextBox");
			this.PayTotalTextBox.Name = "PayTotalTextBox";
			this.PayTotalTextBox.ReadOnly = true;
			this.PayTotalTextBox.TabStop = false;
			this.PayTotalTextBox.TextChanged += new System.EventHandler(this.PayTotalTextBox_TextChanged);
			// 
			// TotalTextBox
			// 
			resources.ApplyResources(this.TotalTextBox, "TotalTextBox");
			this.TotalTextBox.Name = "TotalTextBox";
			this.TotalTextBox.ReadOnly = true;
			this.TotalTextBox.TabStop = false;
			this.TotalTextBox.TextChanged += new System.EventHandler(this.PayTotalTextBox_TextChanged);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// CancelTextBox
			// 
			resources.ApplyResources(this.CancelTextBox, "CancelTextBox");
			this.CancelTextBox.Name = "CancelTextBox";
			this.CancelTextBox.TextChanged += new System.EventHandler(this.CancelTextBox_TextChanged);
			// 
			// RefundTextBox
			// 
			resources.ApplyResources(this.RefundTextBox, "RefundTextBox");
			this.RefundTextBox.Name = "RefundTextBox";
			this.RefundTextBox.ReadOnly = true;
			this.RefundTextBox.TabStop = false;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// CancelPercTextBox
			// 
			resources.ApplyResources(this.CancelPercTextBox, "CancelPercTextBox");
			this.CancelPercTextBox.Name = "CancelPercTextBox";
			this.CancelPercTextBox.TextChanged += new System.EventHandler(this.CancelPercTextBox_TextChanged);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.RefundTypeComboBox);
			this.groupBox1.Controls.Add(this.groupBox2);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// RefundTypeComboBox
			// 
			this.RefundTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.RefundTypeComboBox, "RefundTypeComboBox");
			this.RefundTypeComboBox.Name = "RefundTypeComboBox";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.PayLaterRadioButton);
			this.groupBox2.Controls.Add(this.PayNowRadioButton);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// PayLaterRadioButton
			// 
			resources.ApplyResources(this.PayLaterRadioButton, "PayLaterRadioButton");
			this.PayLaterRadioButton.Name = "PayLaterRadioButton";
			this.PayLaterRadioButton.UseVisualStyleBackColor = true;
			this.PayLaterRadioButton.CheckedChanged += new System.EventHandler(this.PayNowRadioButton_CheckedChanged);
			// 
			// PayNowRadioButton
			// 
			resources.ApplyResources(this.PayNowRadioButton, "PayNowRadioButton");
			this.PayNowRadioButton.Checked = true;
			this.PayNowRadioButton.Name = "PayNowRadioButton";
			this.PayNowRadioButton.TabStop = true;
			this.PayNowRadioButton.UseVisualStyleBackColor = true;
			this.PayNowRadioButton.CheckedChanged += new System.EventHandler(this.PayNowRadioButton_CheckedChanged);
			// 
			// buttonAllocateLater
			// 
			resources.ApplyResources(this.buttonAllocateLater, "buttonAllocateLater");
			this.buttonAllocateLater.Name = "buttonAllocateLater";
			this.buttonAllocateLater.Click += new System.EventHandler(this.buttonAllocateLater_Click);
			// 
			// SolberexCancelReservation
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.buttonAllocateLater);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.CancelPercTextBox);
			this.Controls.Add(this.RefundTextBox);
			this.Controls.Add(this.CancelTextBox);
			this.Controls.Add(this.TotalTextBox);
			this.Controls.Add(this.PayTotalTextBox);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.TranListView);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.CancelResButton);
			this.Controls.Add(this.CloseButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SolberexCancelReservation";
			this.Load += new System.EventHandler(this.SolberexCancelReservation_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region menu

        /// <summary>
        /// Fills TranListView with the reservation's or conference's transactions that match the
        /// payer chosen by mIsAccount, and sums their amounts into PayTotalTextBox. If no
        /// transactions come back, the total is 0.00 and mAllowBPayRefund stays false.
        /// </summary>
        private void loadPayments()
        {
            bool boolLoad = false;

			Decimal			amnt = 0;
			Decimal			tax = 0;
			Decimal			total = 0;
			ListViewItem	itm;
			SdhTransaction tran = SdlDB.DBServer.LoadTransaction(TransactionTypes.RECEIPT);
			System.Collections.Generic.List<SdhTransaction>			trans;
			

			//get the trans
			if (mRes.IsConference)
				trans = SdlDB.DBServer.GetConferenceTransactions(mRes.ReservationID);
			else
				trans = SdlDB.DBServer.GetReservationGroupTransactions(tran, mRes.ReservationID, false);
			//if it's an account look for the account
			TranListView.BeginUpdate();
            TranListView.Items.Clear();
			if (trans != null)
			{
                bool usedBPay = false;
				for (int i=0;i<trans.Count;i++)
                {
                    // Skips rows with no payment type unless they are a refund or a credit.
                    if (trans[i].PaymentTypeID <= 0 && !SdlCache.IsRefund(trans[i].ExpenseTypeID) && trans[i].ExpenseTypeID != (int)ExpenseTypes.CREDIT)
                        continue;

					boolLoad =false;
					// Account mode keeps rows with an AccountID; contact mode keeps rows without
					// one.
					if (mIsAccount)
					{
						if (trans[i].AccountID >0)
						{
							boolLoad = true;
						}
					}
					else
					{
						if (trans[i].AccountID <1)
						{
							boolLoad = true;
						}
					}
					if (boolLoad)
					{
						if (!usedBPay)
							usedBPay = (trans[i].PaymentTypeID == (int)PaymentTypes.BPAY);

						itm = new ListViewItem(trans[i].DateEffective.ToString("dd MMMM yyyy"));

						if (trans[i].AccountID>0)
						{
							itm.SubItems.Add(SdlDB.DBServer.GetAccountName(trans[i].AccountID));
						}
						else
						{
							itm.SubItems.Add(SdlDB.DBServer.GetContactTitleSurname(mRes.ContactID));
						}

						tax=0;
						// Only Tax1 is shown in the tax column.
						tax += trans[i].Tax1;
						amnt = trans[i].Amount;

						itm.SubItems.Add(tax.ToString("0.00"));
						itm.SubItems.Add(amnt.ToString("0.00"));
						TranListView.Items.Add(itm);
						
						total += amnt;
					}
				}

				mAllowBPayRefund = (!mUsingSemperBPay) && usedBPay;
				
			}
			TranListView.EndUpdate();
			
			PayTotalTextBox.Text = total.ToString("0.00");
		}

		private void loadRefunds()
		{
			// A single struct value is reused for every entry; each Add boxes a copy, so entries
			// already added are not changed afterwards.
			ExpenseTypeStruct		eType = initExpenseTypeStruct();

			RefundTypeComboBox.BeginUpdate();

			RefundTypeComboBox.Items.Clear();
			if (SdlCache.ExpenseTypes != null)
			{
				foreach (SdlExpenseType expenseType in SdlCache.ExpenseTypes)
				{
					if (expenseType.IsActive)
					{
						// The BPay refund type is dropped unless mAllowBPayRefund is true, and
						// SUNS is never offered.
						if ((!mAllowBPayRefund) && (expenseType.ExpenseTypeID == (int)ExpenseTypes.SEMPER_BPAY_REFUND))
							continue;

                        if (expenseType.ExpenseTypeID == (int)ExpenseTypes.SUNS)
							continue;

						if (expenseType.ShowAsRefund ||
							expenseType.ExpenseTypeID == (int)ExpenseTypes.CREDIT)
						{
							eType.mName = expenseType.Name;
							eType.mDescription = expenseType.Description;
							eType.mExpenseTypeID = expenseType.ExpenseTypeID;

							RefundTypeComboBox.Items.Add(eType);
						}
					}
				}
			}
			RefundTypeComboBox.EndUpdate();
		}

		private ExpenseTypeStruct initExpenseTypeStruct()
		{
			ExpenseTypeStruct	eTS;

			eTS.mExpenseTypeID = -1;
			eTS.mName = string.Empty;
			eTS.mDescription = string.Empty;

			return eTS;
		}
		#endregion

		#region events
		/// <summary>
		/// Closing this way reports no cancellation and zero amounts.
		/// </summary>
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			mCanFeeAmount = 0;
			mRefundAmount = 0;
			mMayCancel = false;
			this.Close();
		}

		private void PayTotalTextBox_TextChanged(object sender, System.EventArgs e)
		{
			doEnable();
		}

		private void doEnable()
		{
			// Compares the formatted "0.00" strings, so the button enables only when the derived
			// total exactly matches the payment total as text.
			CancelResButton.Enabled = (TotalTextBox.Text == PayTotalTextBox.Text);
		}

		/// <summary>
		/// Derives the refund and total from the fee and the payment total. The refund is |payments
		/// + fee| and the total is -(refund + fee). For example, with payments of -200.00 and a fee
		/// of 50: refund = |-150| = 150.00 and total = -200.00, which matches, so the cancel button
		/// enables. With a fee of 250: refund = 50.00 and total = -300.00, which does not match.
		/// </summary>
		private void doTotals()
		{
			Decimal		cancel = 0;
			Decimal		refund = 0;

			// A fee that will not parse counts as zero here; the cancel button handler is where it
			// is rejected.
			if (CancelTextBox.Text != string.Empty && CancelTextBox.Text.Length > 0)
			{
				try
				{
					cancel = Convert.ToDecimal(CancelTextBox.Text);
				}
				catch
				{
					cancel = 0;
				}
			}

			try
			{
				refund = Convert.ToDecimal(PayTotalTextBox.Text) + cancel;
				if (refund < 0)
				{
					refund *= -1;
				}
				RefundTextBox.Text = refund.ToString("0.00");
			}
			catch
			{
				RefundTextBox.Text = "0.00";
			}

			if (RefundTextBox.Text != string.Empty && RefundTextBox.Text.Length > 0)
			{
				try
				{
					refund = Convert.ToDecimal(RefundTextBox.Text);
				}
				catch{refund = 0;}
			}
			TotalTextBox.Text = ((refund + cancel) * -1).ToString("0.00");

			if (!mIgnorePerc)
			{
				try
				{
					// The fee as a percentage of the payment total, made positive. Fee 50 with
					// payments of -200 gives 25.0. If the payment total is zero, the division
					// throws and the box shows "0".
					decimal d = Convert.ToDecimal(CancelTextBox.Text) * (100 / Convert.ToDecimal(PayTotalTextBox.Text));
					if (d < 0)
					{
						d *= -1;
					}
					// The small addend lifts a value lying exactly on a half tenth, such as 12.45,
					// to 12.45001, so it formats as 12.5.
					CancelPercTextBox.Text = (d + (decimal).00001).ToString("0.0");
				}
				catch
				{
					CancelPercTextBox.Text = "0";
				}
			}
		}

		/// <summary>
		/// Checks, in this order, that the fee parses, the refund parses, the totals balance, and a
		/// refund type is chosen when paying now with a nonzero refund. After that it stores the
		/// results, logs the activity and closes. Any failed check shows a message and leaves the
		/// form open.
		/// </summary>
		private void CancelResButton_Click(object sender, System.EventArgs e)
		{
			Decimal	cancelAmnt = 0;
			Decimal	refundAmnt = 0;

			//cancel amt
			if (CancelTextBox.Text != string.Empty && CancelTextBox.Text.Length > 0)
			{
				try
				{
					cancelAmnt = Convert.ToDecimal(CancelTextBox.Text);
				}
				catch
				{
					MessageBox.Show(this, SdlResources.getValue("strValidAmt"),SdlResources.getValue("strAmt"),
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
					this.CancelTextBox.Focus();
					return;
				}
			}
			else
			{
				MessageBox.Show(this, SdlResources.getValue("strValidAmt"),SdlResources.getValue("strAmt"),
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				this.CancelTextBox.Focus();
				return;
			}
			//refund amt
			if (RefundTextBox.Text != string.Empty && RefundTextBox.Text.Length > 0)
			{
				try
				{
					refundAmnt = Convert.ToDecimal(RefundTextBox.Text);
				}
				catch
				{
					MessageBox.Show(this, SdlResources.getValue("strValidAmt"),SdlResources.getValue("strAmt"),
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
					this.RefundTextBox.Focus();
					return;
				}
			}
			else
			{
				MessageBox.Show(this, SdlResources.getValue("strValidAmt"),SdlResources.getValue("strAmt"),
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				this.RefundTextBox.Focus();
				return;
			}

			//balance = 0
			if (TotalTextBox.Text != PayTotalTextBox.Text)
			{
				MessageBox.Show(this, SdlResources.getValue("strBalanceZero"),SdlResources.getValue("strBal"),
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			//check the refund types
			if (PayNowRadioButton.Checked && refundAmnt != 0)
			{
				int		expenseType = getExpenseType();

				if (expenseType <=0)
				{
					MessageBox.Show(this, SdlResources.getValue("strRefundMeth"),SdlResources.getValue("strHRefMeth"),
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
					this.RefundTypeComboBox.Focus();
					return;
				}
				// Choosing a credit note needs an explicit Yes before the form continues.
				if (expenseType == (int)ExpenseTypes.CREDIT)
				{
					if (MessageBox.Show(SdlResources.getValue("strWarning") + "\n\n" + SdlResources.getValue("strErrCreditNoteTrans") + 
						"\n\n" + SdlResources.getValue("strContinue"),SdlResources.getValue("strCreditNote"),
						MessageBoxButtons.YesNo,MessageBoxIcon.Question) != DialogResult.Yes)
						return;
				}
			}

			mCanFeeAmount = cancelAmnt;
			mRefundAmount = refundAmnt;
			mMayCancel = true;

			SdlDB.DBServer.AddActivity("User applied payments to cancelled reservation",
				ActivityCategory.RESERVATION, mRes.ReservationID, SdlCache.ActiveUserID);

			//close the form
			this.Close();
		}

		private int getExpenseType()
		{
			if (RefundTypeComboBox == null)
				return -1;
			if (RefundTypeComboBox.SelectedItem == null)
				return -1;

			return ((ExpenseTypeStruct)RefundTypeComboBox.SelectedItem).mExpenseTypeID;
		}

		/// <summary>
		/// Raising the flag stops the percentage box, which doTotals rewrites, from recomputing
		/// this fee.
		/// </summary>
		private void CancelTextBox_TextChanged(object sender, System.EventArgs e)
		{
			mIgnorePercAmnt = true;
			doTotals();
			mIgnorePercAmnt = false;
		}

		private void CancelPercTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (mIgnorePercAmnt)
				return;

            // Writing "100" fires this handler again; the nested call sees 100 and computes the
            // fee before this call goes on to compute it too.
            if (!string.IsNullOrEmpty(CancelPercTextBox.Text) && int.Parse(CancelPercTextBox.Text) > 100)
				CancelPercTextBox.Text = "100";

			mIgnorePerc = true;
		
			try
			{
				Decimal dec =Convert.ToDecimal(CancelPercTextBox.Text);
				// Percentage of the absolute payment total. For example, 25 percent of -200.00
				// gives -50, which is made positive and shown as 50.00. That write fires
				// CancelTextBox_TextChanged, which runs doTotals while mIgnorePerc is still true.
				Decimal dec2 = Convert.ToDecimal(PayTotalTextBox.Text)/100 * dec;
				if (dec2 < 0)
				{
					dec2 *= -1;
				}
				CancelTextBox.Text = dec2.ToString("0.00");
			}
			catch
			{
				CancelTextBox.Text = "0.00";
			}		
			mIgnorePerc = false;
		}

		private void PayNowRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// The refund type is only relevant when paying now, so the combo box is disabled for
			// pay later.
			RefundTypeComboBox.Enabled = PayNowRadioButton.Checked;
		}

        private void buttonAllocateLater_Click(object sender, EventArgs e)
        {
            //we like to to close the form
            mCanFeeAmount = 0;
            mRefundAmount = 0;
            // Allows the cancellation with no fee and no refund. Checking pay later makes PayNow
            // report false to the caller.
            mMayCancel = true;
            PayLaterRadioButton.Checked = true;
            this.Close();
        }

		private void SolberexCancelReservation_Load(object sender, EventArgs e)
		{
		
		}
		#endregion

	}
}
