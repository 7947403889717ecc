// Part of the Semper server stand-in: invoices (SdInvoices) as the invoice forms work on them: loaded with
// their transactions, re-dated, voided; what is allocated to them (SxInvoiceTransaction rows with
// IsAllocated = 1: payments, write-offs, credit notes) beside their lines (IsAllocated = 0); their totals;
// the month ends closed in the accounting system (SdlMonthEnds), before which no invoice may be dated.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		#region Transactions

		public bool LoadTransaction(ref SdhTransaction pTran, int pTransactionID)
		{
			return LoadTransaction1(ref pTran, pTransactionID);
		}

		// The transaction of that number into pTran.
		public bool LoadTransaction1(ref SdhTransaction pTran, int pTransactionID)
		{
			pTran = select<SdhTransaction>("SdTransactions", "WHERE TransactionID = " + pTransactionID).FirstOrDefault() ?? new SdhTransaction();
			return pTran.TransactionID > 0;
		}

		// The numbers of the reservation's transactions that are not reversed; null where it has none.
		public List<int> GetReservationTransactions(int pReservationID)
		{
			return transactionIDs("WHERE ReservationID = " + pReservationID);
		}

		// The numbers of the transactions of the group's reservations that are not reversed; null where they have none.
		public List<int> GetGroupTransactionIDs(int pGroupReservationID)
		{
			return transactionIDs("WHERE ReservationID IN (SELECT ReservationID FROM SdReservations WHERE Group_ReservationID = " + pGroupReservationID + ")");
		}

		private List<int> transactionIDs(string pWhere)
		{
			List<int> ids = GetDataSet1("SELECT TransactionID FROM SdTransactions " + pWhere + " AND Cancel_TransactionID IS NULL ORDER BY DateEffective, TransactionID").Tables[0].Rows
				.Cast<DataRow>().Select(r => SdlDB.SQLGetId(r[0])).ToList();
			return ids.Count > 0 ? ids : null;
		}

		// The transaction is billed to the account (to the guest, where pAccountID is none).
		public bool UpdateAccountID(ref SdhTransaction pTran, int pAccountID, int pUserID)
		{
			pTran.AccountID = pAccountID;
			SetDataSet1("UPDATE SdTransactions SET AccountID = " + SdlDB.SQLSetIdStr(pAccountID) + " WHERE TransactionID = " + pTran.TransactionID);
			return AddActivity("User moved transaction #" + pTran.TransactionID + (pAccountID > 0 ? " to account #" + pAccountID : " to the guest"), ActivityCategory.Transaction, pTran.TransactionID, pUserID);
		}

		// The reservation's balance is what its transactions sum to: nothing is kept apart to bring up to date.
		public bool UpdateBalances(int pReservationID)
		{
			return CountRows("SdReservations", "WHERE ReservationID = " + pReservationID) > 0;
		}

		// The group's master reservation where the reservation is of a group; -1 where not.
		public int IsGroupBooking(int pReservationID)
		{
			DataTable table = GetDataSet1("SELECT Group_ReservationID FROM SdReservations WHERE Group_ReservationID IS NOT NULL AND Group_ReservationID > 0 AND ReservationID = " + pReservationID).Tables[0];
			return table.Rows.Count == 0 ? -1 : SdlDB.SQLGetId(table.Rows[0][0]);
		}

		// The name of a conference: its group name.
		public string GetConferenceName(int pConferenceID)
		{
			DataTable table = GetDataSet1("SELECT GroupName FROM SdReservations WHERE ReservationID = " + pConferenceID).Tables[0];
			return table.Rows.Count == 0 ? "" : SdlDB.SQLGetString(table.Rows[0][0]);
		}

		// Who pays the reservation: its agent's account where it has one, else its guest.
		public string GetPaymentResponsibilityName(int pReservationID)
		{
			SdhReservation res = LoadReservation1(pReservationID);
			return res != null && res.AgentID > 0 ? GetAccountName(res.AgentID) : GetGuestName(pReservationID);
		}

		#endregion

		#region Invoices

		// The invoice of that number into pInvoice, with its lines (its transactions).
		public bool LoadInvoice1(ref SdhInvoice pInvoice, int pInvoiceID)
		{
			SdhInvoice invoice = select<SdhInvoice>("SdInvoices", "WHERE InvoiceID = " + pInvoiceID).FirstOrDefault();
			if (invoice == null)
				return false;
			invoice.Transactions = select<SdhTransaction>("SdTransactions", "WHERE TransactionID IN (SELECT TransactionID FROM SxInvoiceTransaction WHERE InvoiceID = " + pInvoiceID
				+ " AND IsAllocated = 0) ORDER BY DateEffective, TransactionID");
			pInvoice = invoice;
			return true;
		}

		// The transactions of those numbers (not reversed) become the invoice's lines.
		public bool AddInvoiceTransactions(ref SdhInvoice pInvoice, List<int> pTransactionIDs)
		{
			List<SdhTransaction> trans = select<SdhTransaction>("SdTransactions", "WHERE Cancel_TransactionID IS NULL AND TransactionID IN (" + string.Join(", ", pTransactionIDs) + ") ORDER BY DateEffective, TransactionID");
			pInvoice.Transactions = trans.Count > 0 ? trans : null;
			return pInvoice.Transactions != null;
		}

		public string GetAccountNumber(int pAccountID)
		{
			DataTable table = GetDataSet1("SELECT AccountNumber FROM " + shared("SdAccounts") + " WHERE AccountID = " + pAccountID).Tables[0];
			return table.Rows.Count == 0 ? "" : SdlDB.SQLGetString(table.Rows[0][0]);
		}

		// The reservations checked out (active out too, where pActiveOut; in house, where pInHouse) since the date whose transactions are
		// not all invoiced: a row for the guest's (where pGuest) and for each account's, with what they come to.
		public List<UnInvoicedCheckedOutReservations> GetUnInvoicedCheckedOutResers(DateTime pFromDate, bool pActiveOut, bool pInHouse, bool pGuest)
		{
			string statuses = (int)ReservationStatus.CheckedOut + (pActiveOut ? ", " + (int)ReservationStatus.ActiveOut : "") + (pInHouse ? ", " + (int)ReservationStatus.CheckedIn : "");
			List<UnInvoicedCheckedOutReservations> list = new List<UnInvoicedCheckedOutReservations>();
			foreach (DataRow row in GetDataSet1("SELECT R.ReservationID, R.ProductID, R.GroupName, R.DateArrival, R.DateDepart, R.ReservationStatusID, IFNULL(T.AccountID, -1), SUM(T.Amount)"
				+ " FROM SdReservations R INNER JOIN SdTransactions T ON T.ReservationID = R.ReservationID WHERE R.VenueID = " + SdlCache.ActiveVenueID + " AND R.ReservationStatusID IN (" + statuses + ")"
				+ " AND R.DateDepart >= '" + pFromDate.ToString("yyyy-MM-dd") + "' AND T.Cancel_TransactionID IS NULL AND T.TransactionID NOT IN (SELECT TransactionID FROM SxInvoiceTransaction WHERE IsCancelled = 0)"
				+ (pGuest ? "" : " AND T.AccountID IS NOT NULL") + " GROUP BY R.ReservationID, IFNULL(T.AccountID, -1) ORDER BY R.ReservationID").Tables[0].Rows)
				list.Add(new UnInvoicedCheckedOutReservations
				{
					Folio = SdlDB.SQLGetId(row[0]), Room = SdlCache.GetProductName(SdlDB.SQLGetId(row[1])), GuestName = GetGuestName(SdlDB.SQLGetId(row[0])), GroupName = SdlDB.SQLGetString(row[2]),
					ArrivalDate = SdlDB.SQLGetDateTime(row[3]), DepartureDate = SdlDB.SQLGetDateTime(row[4]), ReservationStatusID = SdlDB.SQLGetId(row[5]), AgentAccountID = SdlDB.SQLGetId(row[6]),
					Amount = SdlDB.SQLGetDecimal(row[7]),
				});
			return list;
		}

		// The invoices of the reservation (not cancelled) to its guest, and to an account.
		public int CountGuestInvoicesOnReservation(int pReservationID)
		{
			return CountRows("SdInvoices", "WHERE IsCancelled = 0 AND AccountID IS NULL AND ReservationID = " + pReservationID);
		}

		public int CountAccountInvoicesOnReservation(int pReservationID)
		{
			return CountRows("SdInvoices", "WHERE IsCancelled = 0 AND AccountID IS NOT NULL AND ReservationID = " + pReservationID);
		}

		// Saves the invoice's date and comments.
		public bool UpdateInvoice(ref SdhInvoice pInvoice)
		{
			return 1 == SetDataSet2("UPDATE SdInvoices SET IssueDate = @IssueDate, Comments = @Comments WHERE InvoiceID = " + pInvoice.InvoiceID,
				new List<DBParam> { param("@IssueDate", pInvoice.IssueDate), param("@Comments", pInvoice.Comments) });
		}

		// Voids the invoice: it is marked cancelled with the reason, and its lines and allocations are let go
		// (pFreeTransactions), so that its transactions may be invoiced again.
		public bool VoidInvoice(SdhInvoice pInvoice, int pInvoiceID, string pReason, int pUserID, bool pFreeTransactions)
		{
			if (1 != SetDataSet2("UPDATE SdInvoices SET IsCancelled = 1, CancelReason = @Reason WHERE IsCancelled = 0 AND InvoiceID = " + pInvoiceID, new List<DBParam> { param("@Reason", pReason ?? "") }))
				return false;
			if (pFreeTransactions)
				SetDataSet1("UPDATE SxInvoiceTransaction SET IsCancelled = 1 WHERE InvoiceID = " + pInvoiceID);
			return AddActivity("User voided invoice #" + pInvoiceID + (string.IsNullOrEmpty(pReason) ? "" : ": " + pReason), ActivityCategory.Invoice, pInvoiceID, pUserID);
		}

		// Whether the invoice may be voided: none of what is allocated to it is fixed on a month end.
		public bool AllowInvoiceCancel(int pInvoiceID)
		{
			return CountRows("SdTransactions", "WHERE MonthEndID IS NOT NULL AND TransactionID IN (SELECT TransactionID FROM SxInvoiceTransaction WHERE IsCancelled = 0 AND IsAllocated = 1 AND InvoiceID = "
				+ pInvoiceID + ")") == 0;
		}

		// The total of the invoice's lines that are not reversed (payments among them left out where pChargesOnly), and its tax in pTax.
		public decimal GetInvoiceAmount(ref decimal pTax, int pInvoiceID, bool pChargesOnly)
		{
			DataRow row = GetDataSet1("SELECT SUM(T.Amount), SUM(T.Tax1) FROM SdTransactions T INNER JOIN SxInvoiceTransaction X ON X.TransactionID = T.TransactionID WHERE X.InvoiceID = " + pInvoiceID
				+ " AND X.IsAllocated = 0 AND X.IsCancelled = 0 AND T.Cancel_TransactionID IS NULL" + (pChargesOnly ? " AND T.PaymentTypeID IS NULL" : "")).Tables[0].Rows[0];
			pTax = SdlDB.SQLGetDecimal(row[1]);
			return SdlDB.SQLGetDecimal(row[0]);
		}

		// The totals of the invoices of the reservation (of the account, where pAccountID is given; of all where neither is),
		// the cancelled ones too where pIncludeCancelled.
		public bool LoadInvoiceDetailsForGuestOrAcc(int pReservationID, int pAccountID, bool pIsAccount, ref List<InvoiceDetailsStruct> pDetails, bool pIncludeCancelled, bool pUnpaidOnly)
		{
			string where = "WHERE 1 = 1" + (pReservationID > 0 ? " AND I.ReservationID = " + pReservationID : "") + (pAccountID > 0 ? " AND I.AccountID = " + pAccountID : "")
				+ (pIncludeCancelled ? "" : " AND I.IsCancelled = 0");
			string allocated = "SELECT SUM(X.Amount) FROM SxInvoiceTransaction X INNER JOIN SdTransactions T ON T.TransactionID = X.TransactionID WHERE X.InvoiceID = I.InvoiceID AND X.IsAllocated = 1 AND X.IsCancelled = 0 AND T.Cancel_TransactionID IS NULL";
			pDetails = new List<InvoiceDetailsStruct>();
			foreach (DataRow row in GetDataSet1("SELECT I.InvoiceID, (SELECT SUM(T.Amount) FROM SdTransactions T INNER JOIN SxInvoiceTransaction X ON X.TransactionID = T.TransactionID WHERE X.InvoiceID = I.InvoiceID"
				+ " AND X.IsAllocated = 0 AND X.IsCancelled = 0 AND T.Cancel_TransactionID IS NULL), (" + allocated + " AND T.PaymentTypeID IS NOT NULL), (" + allocated + " AND T.ExpenseTypeID IS NOT NULL AND T.ExpenseTypeID <> "
				+ (int)ExpenseTypes.WriteOff + ") FROM SdInvoices I " + where + " ORDER BY I.InvoiceID").Tables[0].Rows)
			{
				InvoiceDetailsStruct details = new InvoiceDetailsStruct { InvoiceID = SdlDB.SQLGetId(row[0]), Total = SdlDB.SQLGetDecimal(row[1]), Payments = SdlDB.SQLGetDecimal(row[2]), Expenses = SdlDB.SQLGetDecimal(row[3]) };
				if (!pUnpaidOnly || !SdlCache.IsZero(details.Total + details.Payments + details.Expenses))
					pDetails.Add(details);
			}
			return pDetails.Count > 0;
		}

		public Criteria InitialiseCriteria()
		{
			return new Criteria { mFirstName = "", mLastName = "", mAccountID = -1, mReservationID = -1, mInvoiceID = -1, mFromDate = DateTime.Today, mToDate = DateTime.Today };
		}

		// The invoices that meet the criteria (the guest is the invoice's, or its reservation's); null where none does.
		public List<SdhInvoice> SearchInvoices(Criteria pCriteria)
		{
			string contacts = SdlCache.GetSharedTableName("SdContacts");
			string where = "WHERE VenueID = " + SdlCache.ActiveVenueID;
			if (pCriteria.mInvoiceID > 0)
				where += " AND InvoiceID = " + pCriteria.mInvoiceID;
			if (pCriteria.mReservationID > 0)
				where += " AND ReservationID = " + pCriteria.mReservationID;
			if (pCriteria.mAccountID > 0)
				where += " AND AccountID = " + pCriteria.mAccountID;
			foreach (KeyValuePair<string, string> name in new Dictionary<string, string> { { "Firstname", pCriteria.mFirstName }, { "Lastname", pCriteria.mLastName } })
				if (!string.IsNullOrEmpty(name.Value))
					where += " AND IFNULL(ContactID, (SELECT ContactID FROM SdReservations R WHERE R.ReservationID = SdInvoices.ReservationID)) IN (SELECT ContactID FROM " + contacts
						+ " WHERE " + name.Key + " LIKE " + SdlDB.SQLString(name.Value + "%") + ")";
			if (pCriteria.mOnDate)
				where += onDates(pCriteria.mFromDate, pCriteria.mToDate);
			List<SdhInvoice> invoices = select<SdhInvoice>("SdInvoices", where + " ORDER BY InvoiceID");
			return invoices.Count > 0 ? invoices : null;
		}

		// The invoices of casual sales (of no reservation or account) issued over the dates; null where none was.
		public List<SdhInvoice> SearchCasualInvoices(DateTime pFromDate, DateTime pToDate)
		{
			List<SdhInvoice> invoices = select<SdhInvoice>("SdInvoices", "WHERE VenueID = " + SdlCache.ActiveVenueID + " AND ReservationID IS NULL AND AccountID IS NULL"
				+ onDates(pFromDate, pToDate) + " ORDER BY InvoiceID");
			return invoices.Count > 0 ? invoices : null;
		}

		private static string onDates(DateTime pFromDate, DateTime pToDate)
		{
			return " AND IssueDate >= '" + pFromDate.ToString("yyyy-MM-dd HH:mm:ss") + "' AND IssueDate <= '" + pToDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";
		}

		#endregion

		#region Allocations

		// Allocates the transaction (a payment, write-off or credit note) to the invoice, dated pDate.
		public bool SavePaymentAllocation(int pTransactionID, int pInvoiceID, decimal pAmount, DateTime pDate)
		{
			if (pTransactionID <= 0 || CountRows("SdInvoices", "WHERE IsCancelled = 0 AND InvoiceID = " + pInvoiceID) == 0)
				return false;
			return 1 == SetDataSet2("INSERT INTO SxInvoiceTransaction (InvoiceID, TransactionID, Amount, IsPayment, IsAllocated, IsCancelled, DateCreated) VALUES (" + pInvoiceID + ", " + pTransactionID
				+ ", @Amount, (SELECT PaymentTypeID IS NOT NULL FROM SdTransactions WHERE TransactionID = " + pTransactionID + "), 1, 0, @Date)",
				new List<DBParam> { param("@Amount", pAmount), param("@Date", pDate) });
		}

		// Takes the transaction's allocation to the invoice off.
		public bool ReversePaymentAllocation(int pTransactionID, int pInvoiceID)
		{
			return SetDataSet1("UPDATE SxInvoiceTransaction SET IsCancelled = 1 WHERE IsAllocated = 1 AND IsCancelled = 0 AND TransactionID = " + pTransactionID + " AND InvoiceID = " + pInvoiceID) > 0;
		}

		#endregion

		#region Credit notes

		public SdhCreditNote LoadCreditNote()
		{
			return new SdhCreditNote { VenueID = SdlCache.ActiveVenueID, UserID = SdlCache.ActiveUserID };
		}

		// Credits the invoice's lines (pTransactions, not credited yet): the credit note is saved, and with it a credit
		// (an expense of the type CreditNote, of their amount) that is allocated to the invoice; the lines are marked credited.
		public bool SaveAllCreditNotes(ref SdhCreditNote pCreditNote, int pCreditNoteID, int pInvoiceID, DateTime pDate, int pIssuedByUserID, int pVenueID, string pComments, List<int> pTransactions, int pUserID)
		{
			SdhInvoice invoice = LoadInvoice();
			if (pTransactions == null || pTransactions.Count == 0 || !LoadInvoice1(ref invoice, pInvoiceID) || invoice.IsCancelled)
				return false;
			List<SdhTransaction> lines = invoice.Transactions.Where(t => pTransactions.Contains(t.TransactionID) && t.CreditNoteID <= 0).ToList();
			if (lines.Count == 0)
				return false;
			pCreditNote.CreditNoteID = pCreditNoteID;
			pCreditNote.InvoiceID = pInvoiceID;
			pCreditNote.VenueID = pVenueID;
			pCreditNote.UserID = pIssuedByUserID;
			pCreditNote.DateCreated = pDate;
			pCreditNote.Comments = pComments;
			pCreditNote.Amount = lines.Sum(t => t.Amount);
			pCreditNote.Tax1 = lines.Sum(t => t.Tax1);
			store("SdCreditNotes", "CreditNoteID", ref pCreditNote);
			SdhTransaction credit = new SdhTransaction
			{
				VenueID = pVenueID, ExpenseTypeID = (int)ExpenseTypes.CreditNote, Amount = -pCreditNote.Amount, Tax1 = -pCreditNote.Tax1, ReservationID = invoice.ReservationID,
				AccountID = invoice.AccountID, ContactID = invoice.AccountID > 0 ? -1 : invoice.ContactID, CreditNote_InvoiceID = pInvoiceID, CreditNoteID = pCreditNote.CreditNoteID,
				Comments = "Credit Note (" + pInvoiceID + ") " + pComments, DateEffective = pDate, DateCreated = pDate,
			};
			if (!SaveReservationTransaction(ref credit, pUserID))
				return false;
			SetDataSet1("UPDATE SdTransactions SET CreditNoteID = " + pCreditNote.CreditNoteID + " WHERE TransactionID IN (" + string.Join(", ", lines.Select(t => t.TransactionID)) + ")");
			return SavePaymentAllocation(credit.TransactionID, pInvoiceID, credit.Amount, pDate);
		}

		#endregion

		#region The invoice layout

		// The products and product types of the venue's invoice layout as they are being changed; null: as saved.
		private List<InvoiceLayoutInfo> mInvoiceLayouts;

		public List<InvoiceLayoutInfo> LoadAllInvoiceLayouts()
		{
			if (mInvoiceLayouts == null)
				mInvoiceLayouts = select<InvoiceLayoutInfo>("SdInvoiceLayouts", "WHERE VenueID = " + SdlCache.ActiveVenueID + " ORDER BY InvoiceLayoutID");
			return mInvoiceLayouts.ToList();
		}

		public void AddNewProductID(int pProductID)
		{
			if (!LoadAllInvoiceLayouts().Any(l => l.mProductID == pProductID))
				mInvoiceLayouts.Add(new InvoiceLayoutInfo { mVenueID = SdlCache.ActiveVenueID, mProductID = pProductID, mProductTypeID = -1 });
		}

		public void AddNewProductTypeID(int pProductTypeID)
		{
			if (!LoadAllInvoiceLayouts().Any(l => l.mProductTypeID == pProductTypeID))
				mInvoiceLayouts.Add(new InvoiceLayoutInfo { mVenueID = SdlCache.ActiveVenueID, mProductID = -1, mProductTypeID = pProductTypeID });
		}

		public void RemoveProductID(int pProductID)
		{
			LoadAllInvoiceLayouts();
			mInvoiceLayouts.RemoveAll(l => l.mProductID == pProductID);
		}

		public void RemoveProductTypeID(int pProductTypeID)
		{
			LoadAllInvoiceLayouts();
			mInvoiceLayouts.RemoveAll(l => l.mProductTypeID == pProductTypeID);
		}

		// The layout as changed is saved.
		public void SaveInvoiceLayout()
		{
			List<InvoiceLayoutInfo> layouts = LoadAllInvoiceLayouts();
			SetDataSet1("DELETE FROM SdInvoiceLayouts WHERE VenueID = " + SdlCache.ActiveVenueID);
			foreach (InvoiceLayoutInfo layout in layouts)
			{
				InvoiceLayoutInfo saved = layout;
				saved.mInvoiceLayoutID = -1;
				store("SdInvoiceLayouts", "InvoiceLayoutID", ref saved);
			}
			nullUnsetIDs("SdInvoiceLayouts", "VenueID", SdlCache.ActiveVenueID, "ProductID", "ProductTypeID");
			mInvoiceLayouts = null;
		}

		// The changes are let go: the layout is read again as saved.
		public void ReloadInvoiceLayout()
		{
			mInvoiceLayouts = null;
		}

		#endregion

		#region The accounting close

		// The date of the last month end closed; none (DateTime.MinValue) where none is.
		public DateTime GetLastClosedAccountingDate()
		{
			object last = GetDataSet1("SELECT MAX(MonthEndDate) FROM SdlMonthEnds").Tables[0].Rows[0][0];
			return last == DBNull.Value ? DateTime.MinValue : SdlDB.SQLGetDateTime(last);
		}

		// Whether an invoice may be dated so: after the last month end closed.
		public bool IsValidInvoiceDate(DateTime pDate)
		{
			return pDate.Date > GetLastClosedAccountingDate().Date;
		}

		#endregion
	}
}
