/*
 * Records a payment against a reservation, charged to its guest or to a paying account. The amount
 * box is filled with the amount passed in, or, when that is zero or less, with the balance owed()
 * adds up from the reservation's transactions. Pay checks the entries, saves the payment as a
 * negative receipt transaction and logs an activity, closing with DialogResult OK only when the
 * save succeeds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	/// <summary>
	/// Takes a payment on a reservation: of its guest, or of the account that pays for it. The amount
	/// offered is what the guest (or the account) owes on it.
	/// </summary>
	public class SolberexPay : FormTemplate
	{
		private struct PaymentTypeStruct
		{
			public int mPaymentTypeID;
			public string mName;
			public override string ToString()
			{
				return mName;
			}
		}

		private SdhReservation mRes = null;
		private int mAccountID = -1;

		private Label PaidByLabel;
		private ComboBox PaymentTypeComboBox;
		private TextBox AmountTextBox;
		private TextBox ReferenceTextBox;
		private Button PayButton;
		private Button CloseButton;

		/// <summary>
		/// With no account (-1) and no amount, the guest's own balance is offered.
		/// </summary>
		public SolberexPay(SdhReservation pRes) : this(pRes, -1, 0.0m)
		{
		}

		public SolberexPay(SdhReservation pRes, int pAccountID, decimal pAmount)
		{
			InitializeComponent();

			mRes = pRes;
			mAccountID = pAccountID;
			PaidByLabel.Text = "Payment on reservation #" + mRes.ReservationID + " by " + (mAccountID > 0 ? SdlDB.DBServer.GetAccountName(mAccountID) : SdlDB.DBServer.GetContactNameSurname(mRes.ContactID));
			// Only payment types that are active and have DispSelection set are offered.
			foreach (SdlPaymentType paymentType in SdlCache.Payments)
				if (paymentType.IsActive && paymentType.DispSelection)
					PaymentTypeComboBox.Items.Add(new PaymentTypeStruct { mPaymentTypeID = paymentType.PaymentTypeID, mName = paymentType.Name });
			AmountTextBox.Text = (pAmount > 0 ? pAmount : owed()).ToString("0.00");
		}

		private void InitializeComponent()
		{
			PaidByLabel = new Label { Name = "PaidByLabel", Location = new Point(10, 10), Size = new Size(360, 20) };
			Label typeLabel = new Label { Text = "Payment type :", Location = new Point(10, 40), Size = new Size(100, 20) };
			PaymentTypeComboBox = new ComboBox { Name = "PaymentTypeComboBox", Location = new Point(115, 37), Size = new Size(255, 21), DropDownStyle = ComboBoxStyle.DropDownList };
			Label amountLabel = new Label { Text = "Amount :", Location = new Point(10, 67), Size = new Size(100, 20) };
			AmountTextBox = new TextBox { Name = "AmountTextBox", Location = new Point(115, 64), Size = new Size(100, 20), TextAlign = HorizontalAlignment.Right };
			Label referenceLabel = new Label { Text = "Reference :", Location = new Point(10, 94), Size = new Size(100, 20) };
			ReferenceTextBox = new TextBox { Name = "ReferenceTextBox", Location = new Point(115, 91), Size = new Size(255, 20) };
			PayButton = new Button { Name = "PayButton", Text = "Pay", Location = new Point(204, 125), Size = new Size(80, 25) };
			CloseButton = new Button { Name = "CloseButton", Text = "Close", Location = new Point(290, 125), Size = new Size(80, 25) };
			SulValidateText.initialise(AmountTextBox, SdlCache.UIColumnLength("SdTransactions", "Amount"), "0-9,.", true);
			SulValidateText.initialise(ReferenceTextBox, SdlCache.UIColumnLength("SdTransactions", "Comments"), SulValidateText.ValidStringCharacterSet, true);
			PayButton.Click += new EventHandler(PayButton_Click);
			CloseButton.Click += new EventHandler(CloseButton_Click);
			Controls.AddRange(new Control[] { PaidByLabel, typeLabel, PaymentTypeComboBox, amountLabel, AmountTextBox, referenceLabel, ReferenceTextBox, PayButton, CloseButton });
			ClientSize = new Size(380, 160);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Payment";
		}

		// What the guest (or the account) owes on the reservation.
		private decimal owed()
		{
			decimal balance = 0;
			// Sums the reservation's transactions of the account given, or, when none is given,
			// those with no account. Example: a charge of 100 and a payment of -30 give 70; with a
			// payment of -120 the balance is -20, and 0 is returned.
			foreach (SdhTransaction tran in SdlDB.DBServer.GetReservationGroupTransactions(SdlDB.DBServer.LoadTransaction(TransactionTypes.RECEIPT), mRes.ReservationID, false))
				if (mAccountID > 0 ? tran.AccountID == mAccountID : tran.AccountID <= 0)
					balance += tran.Amount;
			return balance > 0 ? balance : 0;
		}

		private void PayButton_Click(object sender, EventArgs e)
		{
			decimal amount;
			if (PaymentTypeComboBox.SelectedItem == null)
			{
				MessageBox.Show(this, SdlResources.getValue("strSelPayType"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (!decimal.TryParse(AmountTextBox.Text, out amount) || amount <= 0)
			{
				MessageBox.Show(this, SdlResources.getValue("strValidAmt"), SdlResources.getValue("strAmt"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				AmountTextBox.Focus();
				return;
			}
			SdhTransaction tran = SdlDB.DBServer.LoadTransaction(TransactionTypes.RECEIPT);
			tran.ReservationID = mRes.ReservationID;
			tran.PaymentTypeID = ((PaymentTypeStruct)PaymentTypeComboBox.SelectedItem).mPaymentTypeID;
			// Payments are stored negative, so they lower the balance owed() sums: paying 70 on a
			// balance of 70 leaves 0.
			tran.Amount = -amount;
			tran.Comments = ReferenceTextBox.Text.Trim();
			tran.DateEffective = DateTime.Today;
			if (mAccountID > 0)
				tran.AccountID = mAccountID;
			else
				tran.ContactID = mRes.ContactID;
			if (SdlDB.DBServer.SaveReservationTransaction(ref tran, SdlCache.ActiveUserID))
			{
				SdlDB.DBServer.AddActivity("User took a payment of " + amount.ToString("0.00") + " on reservation #" + mRes.ReservationID, ActivityCategory.Transaction, mRes.ReservationID, SdlCache.ActiveUserID);
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
