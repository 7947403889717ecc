/*
 * Records one expense transaction against a guest or an account, optionally tied to a reservation,
 * from a type, an amount and a comment. The constructor fills the type list from the active cached
 * expense types. Save checks the entries, builds a receipt transaction, saves it through the
 * server and logs an activity, closing with DialogResult OK only when the save succeeds.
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
	/// Posts an expense (a refund, a discount, a credit...) on a reservation: of its guest, or of the
	/// account that pays for it. An expense type that is a credit lowers what is owed, any other raises it.
	/// </summary>
	public class SolberexExpense : FormTemplate
	{
		/// <summary>
		/// One entry of the type list; ToString gives the name shown, and mIsCredit decides the
		/// sign of the amount saved.
		/// </summary>
		private struct ExpenseTypeStruct
		{
			public int mExpenseTypeID;
			public string mName;
			public bool mIsCredit;
			public override string ToString()
			{
				return mName;
			}
		}

		private SdhReservation mRes = null;
		private int mAccountID = -1;

		private Label ExpenseOfLabel;
		private ComboBox ExpenseTypeComboBox;
		private TextBox AmountTextBox;
		private TextBox CommentsTextBox;
		private Button SaveButton;
		private Button CloseButton;

		// An expense of the account, on no reservation.
		public SolberexExpense(int pAccountID) : this(null, pAccountID)
		{
		}

		public SolberexExpense(SdhReservation pRes, int pAccountID)
		{
			InitializeComponent();

			mRes = pRes;
			mAccountID = pAccountID;
			// Example: reservation 12 and account -1 give 'Expense on reservation #12 of '
			// followed by the guest's name; any account ID above zero names the account instead.
			ExpenseOfLabel.Text = (mRes == null ? "Expense" : "Expense on reservation #" + mRes.ReservationID) + " of " + (mAccountID > 0 ? SdlDB.DBServer.GetAccountName(mAccountID) : SdlDB.DBServer.GetContactNameSurname(mRes.ContactID));
			foreach (SdlExpenseType expenseType in SdlCache.ExpenseTypes)
				if (expenseType.IsActive)
					ExpenseTypeComboBox.Items.Add(new ExpenseTypeStruct { mExpenseTypeID = expenseType.ExpenseTypeID, mName = expenseType.Name, mIsCredit = expenseType.IsCredit });
		}

		private void InitializeComponent()
		{
			ExpenseOfLabel = new Label { Name = "ExpenseOfLabel", Location = new Point(10, 10), Size = new Size(360, 20) };
			Label typeLabel = new Label { Text = "Expense type :", Location = new Point(10, 40), Size = new Size(100, 20) };
			ExpenseTypeComboBox = new ComboBox { Name = "ExpenseTypeComboBox", Location = new Point(115, 37), Size = new Size(255, 21), DropDownStyle = ComboBoxStyle.DropDownList };
			Label amountLabel = new Label { Text = "Amount :", Location = new Point(10, 67), Size = new Size(100, 20) };
			AmountTextBox = new TextBox { Name = "AmountTextBox", Location = new Point(115, 64), Size = new Size(100, 20), TextAlign = HorizontalAlignment.Right };
			Label commentsLabel = new Label { Text = "Comments :", Location = new Point(10, 94), Size = new Size(100, 20) };
			CommentsTextBox = new TextBox { Name = "CommentsTextBox", Location = new Point(115, 91), Size = new Size(255, 20) };
			SaveButton = new Button { Name = "SaveButton", Text = "Save", Location = new Point(204, 125), Size = new Size(80, 25) };
			CloseButton = new Button { Name = "CloseButton", Text = "Close", Location = new Point(290, 125), Size = new Size(80, 25) };
			SulValidateText.initialise(AmountTextBox, SdlCache.UIColumnLength("SdTransactions", "Amount"), "0-9,.", true);
			SulValidateText.initialise(CommentsTextBox, SdlCache.UIColumnLength("SdTransactions", "Comments"), SulValidateText.ValidStringCharacterSet, true);
			SaveButton.Click += new EventHandler(SaveButton_Click);
			CloseButton.Click += new EventHandler(CloseButton_Click);
			Controls.AddRange(new Control[] { ExpenseOfLabel, typeLabel, ExpenseTypeComboBox, amountLabel, AmountTextBox, commentsLabel, CommentsTextBox, SaveButton, CloseButton });
			ClientSize = new Size(380, 160);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Expense";
		}

		private void SaveButton_Click(object sender, EventArgs e)
		{
			decimal amount;
			if (ExpenseTypeComboBox.SelectedItem == null)
			{
				MessageBox.Show(this, SdlResources.getValue("strSelExpType"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// Only positive amounts pass, so the sign saved comes from the expense type alone.
			if (!decimal.TryParse(AmountTextBox.Text, out amount) || amount <= 0)
			{
				MessageBox.Show(this, SdlResources.getValue("strValidAmt"), SdlResources.getValue("strAmt"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				AmountTextBox.Focus();
				return;
			}
			ExpenseTypeStruct expenseType = (ExpenseTypeStruct)ExpenseTypeComboBox.SelectedItem;
			SdhTransaction tran = SdlDB.DBServer.LoadTransaction(TransactionTypes.RECEIPT);
			if (mRes != null)
				tran.ReservationID = mRes.ReservationID;
			tran.ExpenseTypeID = expenseType.mExpenseTypeID;
			// Example: 25 typed on a credit type is saved as -25, and on any other type as 25.
			tran.Amount = expenseType.mIsCredit ? -amount : amount;
			tran.Comments = CommentsTextBox.Text.Trim();
			tran.DateEffective = DateTime.Today;
			if (mAccountID > 0)
				tran.AccountID = mAccountID;
			else
				tran.ContactID = mRes.ContactID;
			// On a failed save the form stays open with the entries kept, so Save can be tried
			// again.
			if (SdlDB.DBServer.SaveReservationTransaction(ref tran, SdlCache.ActiveUserID))
			{
				SdlDB.DBServer.AddActivity("User posted an expense of " + amount.ToString("0.00") + (mRes == null ? " on account #" + mAccountID : " on reservation #" + mRes.ReservationID), ActivityCategory.Transaction, mRes == null ? mAccountID : mRes.ReservationID, SdlCache.ActiveUserID);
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
