// Part of the Semper server stand-in: charges, payments and their allocation. A product is charged at
// its price of the month on a rate (SdlRates: by the unit, per person or sliding), taxed at its product
// type's first tax, included. Payments (negative) are allocated to invoices and charges in SxPaymentAllocation.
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
		#region Charging products

		public bool IsPackage(int pRateNameID)
		{
			return CountRows("SdlRateNames", "WHERE RateNameID = " + pRateNameID + " AND IsPackage = 1") > 0;
		}

		// The product's price of the month on the rate, with how it is priced; null where it has none.
		private DataRow monthRate(int pProductID, int pRateNameID, DateTime pDate)
		{
			DataTable table = GetDataSet1("SELECT Price, RateType FROM SdlRates WHERE RateNameID = " + pRateNameID + " AND ProductID = " + pProductID
				+ " AND RateMonth = '" + pDate.ToString("yyyy-MM-01") + "'").Tables[0];
			return table.Rows.Count > 0 ? table.Rows[0] : null;
		}

		public RateTypeConsts GetRateType(int pProductID, int pRateNameID, DateTime pDate)
		{
			DataRow rate = monthRate(pProductID, pRateNameID, pDate);
			return rate == null ? RateTypeConsts.PER_UNIT : (RateTypeConsts)Convert.ToInt32(rate["RateType"]);
		}

		// The charge of the product on the rate for the guests (a unit, or a sliding price, is for one), handed
		// back in pGenerate.mChargeTransactions; not saved.
		private void chargeAt(ref SdhTransactionGenerate pGenerate, int pRateNameID, int pProductID, DateTime pDate, short pAdults, short pChild1, short pChild2, short pChild3, int pReservationID, int pAccountID, decimal pPersons)
		{
			DataRow rate = monthRate(pProductID, pRateNameID, pDate);
			decimal price = rate == null ? 0 : SdlDB.SQLGetDecimal(rate["Price"]);
			pGenerate.mChargeTransactions = new List<SdhTransaction>
			{
				new SdhTransaction
				{
					VenueID = SdlCache.ActiveVenueID, ProductID = pProductID, RateNameID = pRateNameID, Amount = price * pPersons, DateEffective = pDate,
					Comments = SdlCache.GetProductDescription(pProductID), ReservationID = pReservationID, AccountID = pAccountID,
					Adults = pAdults, Child1 = pChild1, Child2 = pChild2, Child3 = pChild3, POSTerminalID = pGenerate.TerminalNo,
				}
			};
		}

		public void GetPerUnitPrice(ref SdhTransactionGenerate pGenerate, int pRateNameID, int pProductID, DateTime pDate, int pReservationID, int pAccountID)
		{
			chargeAt(ref pGenerate, pRateNameID, pProductID, pDate, 0, 0, 0, 0, pReservationID, pAccountID, 1);
		}

		// A price per person: for each of the guests.
		public void GetPerPersonPrice(ref SdhTransactionGenerate pGenerate, int pRateNameID, int pProductID, DateTime pDate, int pAdults, int pChild1, int pChild2, int pChild3,
			int pReservationID, int pAccountID, bool pIsConference)
		{
			chargeAt(ref pGenerate, pRateNameID, pProductID, pDate, (short)pAdults, (short)pChild1, (short)pChild2, (short)pChild3, pReservationID, pAccountID, pAdults + pChild1 + pChild2 + pChild3);
		}

		public void GetSlidingPrice(ref SdhTransactionGenerate pGenerate, int pRateNameID, int pProductID, DateTime pDate, short pAdults, short pChild1, short pChild2, short pChild3,
			short pChild4, int pReservationID, int pAccountID)
		{
			chargeAt(ref pGenerate, pRateNameID, pProductID, pDate, pAdults, pChild1, pChild2, pChild3, pReservationID, pAccountID, 1);
		}

		// Saves a new charge of the account (or of the reservation, billed to the account where one is given).
		public bool SaveNewTransaction(ref SdhTransaction pTran, int pAccountID, int pReservationID, int pProductID, int pContactID, bool pIsLongStay, int pUserID)
		{
			if (pAccountID > 0)
				pTran.AccountID = pAccountID;
			if (pReservationID > 0)
				pTran.ReservationID = pReservationID;
			if (pContactID > 0)
				pTran.ContactID = pContactID;
			pTran.ProductID = pProductID;
			if (pTran.POSTerminalIDs == "")
				pTran.POSTerminalIDs = pTran.POSTerminalID ?? "";
			pTran.DateCreated = DateTime.Now;
			return SaveReservationTransaction(ref pTran, pUserID);
		}

		#endregion

		// Reverses the transaction (a transaction of the opposite amount), for the reason given.
		public bool CancelTransaction(SdhTransaction pTran, string pReason, int pUserID)
		{
			if (pTran.TransactionID <= 0 || pTran.Cancel_TransactionID > 0)
				return false;
			reverse(pTran, pReason, pUserID);
			return true;
		}

		// The tax that the charge of the product carries now: its product type's first tax, included, at the
		// tax's percentage in the database (pPercentage; 0 where it carries none).
		private decimal taxNow(SdhTransaction pTran, List<TaxInfo> pTaxes, out double pPercentage)
		{
			DataTable taxIDs = GetDataSet1("SELECT TaxID FROM SxProductTypeTax WHERE ProductTypeID = " + SdlCache.GetProductTypeID(pTran.ProductID) + " ORDER BY TaxID").Tables[0];
			TaxInfo tax = taxIDs.Rows.Count == 0 ? new TaxInfo() : pTaxes.FirstOrDefault(t => t.mTaxID == SdlDB.SQLGetId(taxIDs.Rows[0][0]));
			pPercentage = !tax.mIsActive ? 0 : tax.mPercentage;
			return !tax.mIsActive ? 0 : decimal.Round(pTran.Amount * (decimal)tax.mPercentage / (100 + (decimal)tax.mPercentage), 2);
		}

		// The charges of products, not reversed nor invoiced, whose tax is not what their product's tax gives now.
		public List<SdhTransaction> GetTransactionTax()
		{
			List<TaxInfo> taxes = LoadAllTaxes();
			return select<SdhTransaction>("SdTransactions", "WHERE ProductID IS NOT NULL AND Cancel_TransactionID IS NULL AND TransactionID NOT IN (SELECT TransactionID FROM SxInvoiceTransaction WHERE IsCancelled = 0) ORDER BY TransactionID")
				.Where(t => t.Tax1 != taxNow(t, taxes, out _)).ToList();
		}

		// Gives the charges the tax (and its percentage) that their product's tax gives now.
		public bool FixTransactionTax(ref List<SdhTransaction> pTrans, int pUserID)
		{
			List<TaxInfo> taxes = LoadAllTaxes();
			foreach (SdhTransaction tran in pTrans)
			{
				tran.Tax1 = taxNow(tran, taxes, out double percentage);
				tran.Tax1Perc = percentage;
				SetDataSet2("UPDATE SdTransactions SET Tax1 = @Tax1, Tax1Perc = @Tax1Perc WHERE TransactionID = " + tran.TransactionID, new List<DBParam> { param("@Tax1", tran.Tax1), param("@Tax1Perc", tran.Tax1Perc) });
			}
			return true;
		}

		#region Commissions

		public SdhCommission LoadCommission()
		{
			return new SdhCommission();
		}

		// The tax that a commission to the account carries: where the account is taxed, the commission expense
		// type's tax, included, at its percentage in the database; else none.
		private decimal commissionTax(decimal pAmount, int pAccountID, List<TaxInfo> pTaxes)
		{
			SdlExpenseType type = select<SdlExpenseType>("SdlExpenseTypes", "WHERE ExpenseTypeID = " + (int)ExpenseTypes.COMMISSION).FirstOrDefault();
			TaxInfo tax = type == null || !type.IsTaxable ? new TaxInfo() : pTaxes.FirstOrDefault(t => t.mTaxID == type.TaxID);
			if (!tax.mIsActive || CountRows("SdAccounts", "WHERE AccountID = " + pAccountID + " AND Taxed = 1") == 0)
				return 0;
			return decimal.Round(pAmount * (decimal)tax.mPercentage / (100 + (decimal)tax.mPercentage), 2);
		}

		// The commissions to accounts, not reversed nor invoiced, whose tax is not what their account gives them.
		public List<CommFixTax> GetCommissionTransactions()
		{
			List<TaxInfo> taxes = LoadAllTaxes();
			return select<SdhTransaction>("SdTransactions", "WHERE ExpenseTypeID = " + (int)ExpenseTypes.COMMISSION + " AND AccountID IS NOT NULL AND Cancel_TransactionID IS NULL"
				+ " AND TransactionID NOT IN (SELECT TransactionID FROM SxInvoiceTransaction WHERE IsCancelled = 0) ORDER BY TransactionID")
				.Where(t => t.Tax1 != commissionTax(t.Amount, t.AccountID, taxes))
				.Select(t => new CommFixTax { mTransactionID = t.TransactionID, mAccountID = t.AccountID, mAmount = t.Amount, mTax1 = t.Tax1, mComments = t.Comments }).ToList();
		}

		// Gives the commission the tax that its account gives it; what was done, a line.
		public string FixCommissionTax(CommFixTax pComm, int pUserID)
		{
			decimal tax = commissionTax(pComm.mAmount, pComm.mAccountID, LoadAllTaxes());
			SetDataSet2("UPDATE SdTransactions SET Tax1 = @Tax1 WHERE TransactionID = " + pComm.mTransactionID, new List<DBParam> { param("@Tax1", tax) });
			return "Commission #" + pComm.mTransactionID + " of " + GetAccountName(pComm.mAccountID) + ": tax " + pComm.mTax1.ToString("0.00") + " to " + tax.ToString("0.00") + "\n";
		}

		#endregion

		#region POS tables

		// The POS's tabs (tables) that are closed, or open, with what each owes: the sum of its transactions.
		public List<SdhPosTab> GetPosTablesWeb(bool pClosed)
		{
			return select<SdhPosTab>("(SELECT P.POSTabID AS PosTabID, P.Name, P.Covers, P.Closed, COALESCE((SELECT SUM(T.Amount) FROM SdTransactions T"
				+ " WHERE T.POSTabID = P.POSTabID AND T.Cancel_TransactionID IS NULL), 0) AS Total FROM SdPOSTabs P)", "WHERE Closed = " + (pClosed ? 1 : 0) + " ORDER BY Name");
		}

		// Moves the transactions (payments) from their account and reservation onto the POS's tab: they pay it.
		public bool TransferTransactionToPOS(List<int> pTransactionIDs, int pPosTabID, int pUserID)
		{
			return SetDataSet1("UPDATE SdTransactions SET POSTabID = " + pPosTabID + ", AccountID = NULL, ReservationID = NULL WHERE TransactionID IN (" + string.Join(",", pTransactionIDs) + ")") > 0;
		}

		#endregion

		#region Payments

		// The payments made by the account (on its reservations or itself) that are not reversed.
		public List<SdhTransaction> GetAccountPayments(int pAccountID)
		{
			return select<SdhTransaction>("SdTransactions", "WHERE AccountID = " + pAccountID + " AND PaymentTypeID IS NOT NULL AND Cancel_TransactionID IS NULL ORDER BY DateEffective, TransactionID");
		}

		#endregion

		#region What debtors owe and paid

		// The invoices, payments and expenses (not reversed, and not lines of an invoice) of the transactions
		// and invoices that the conditions take, and what of the payments and expenses is allocated to invoices.
		private SdhDebtor debtor(string pTransactions, string pInvoices)
		{
			string lines = "SELECT TransactionID FROM SxInvoiceTransaction WHERE IsAllocated = 0 AND IsCancelled = 0";
			SdhDebtor debtor = new SdhDebtor();
			List<SdhTransaction> trans = select<SdhTransaction>("SdTransactions", "WHERE " + pTransactions + " AND Cancel_TransactionID IS NULL AND (PaymentTypeID IS NOT NULL OR ExpenseTypeID IS NOT NULL)"
				+ " AND TransactionID NOT IN (" + lines + ") ORDER BY DateEffective, TransactionID");
			Func<SdhTransaction, DebtorTransaction> item = t => new DebtorTransaction
			{
				mTransactionID = t.TransactionID, mReservationID = t.ReservationID, mExpenseTypeID = t.ExpenseTypeID, mDate = t.DateEffective, mAmount = t.Amount,
				mDescription = (t.PaymentTypeID > 0 ? SdlCache.GetPaymentTypeName(t.PaymentTypeID) : SdlCache.GetExpenseTypeName(t.ExpenseTypeID)) + (t.Comments == "" ? "" : " - " + t.Comments),
			};
			debtor.DebtorPayments = trans.Where(t => t.PaymentTypeID > 0).Select(item).ToList();
			debtor.DebtorExpenses = trans.Where(t => t.PaymentTypeID <= 0).Select(item).ToList();
			debtor.PaymentAllocations = GetDataSet1("SELECT A.TransactionID, A.InvoiceID, A.Amount FROM SxInvoiceTransaction A INNER JOIN SdTransactions T ON T.TransactionID = A.TransactionID"
				+ " WHERE A.IsAllocated = 1 AND A.IsCancelled = 0 AND " + pTransactions.Replace("AccountID", "T.AccountID").Replace("ReservationID", "T.ReservationID").Replace("ContactID", "T.ContactID"))
				.Tables[0].Rows.Cast<DataRow>().Select(r => new PaymentAllocation { mTransactionID = SdlDB.SQLGetId(r[0]), mInvoiceID = SdlDB.SQLGetId(r[1]), mAmount = SdlDB.SQLGetDecimal(r[2]), mType = TransType.Invoice }).ToList();
			debtor.DebtorInvoices = GetDataSet1("SELECT I.InvoiceID, I.ReservationID, I.DateCreated, I.Comments,"
				+ " (SELECT SUM(L.Amount) FROM SxInvoiceTransaction L INNER JOIN SdTransactions T ON T.TransactionID = L.TransactionID WHERE L.InvoiceID = I.InvoiceID AND L.IsAllocated = 0 AND L.IsCancelled = 0 AND T.PaymentTypeID IS NULL AND T.ExpenseTypeID IS NULL),"
				+ " (SELECT SUM(L.Amount) FROM SxInvoiceTransaction L INNER JOIN SdTransactions T ON T.TransactionID = L.TransactionID WHERE L.InvoiceID = I.InvoiceID AND L.IsAllocated = 0 AND L.IsCancelled = 0 AND T.ExpenseTypeID IS NOT NULL),"
				+ " (SELECT SUM(L.Amount) FROM SxInvoiceTransaction L WHERE L.InvoiceID = I.InvoiceID AND L.IsCancelled = 0)"
				+ " FROM SdInvoices I WHERE I.IsCancelled = 0 AND " + pInvoices + " ORDER BY I.InvoiceID").Tables[0].Rows.Cast<DataRow>().Select(r => new DebtorInvoice
				{
					mInvoiceID = SdlDB.SQLGetId(r[0]), mReservationID = SdlDB.SQLGetId(r[1]), mDate = SdlDB.SQLGetDateTime(r[2]), mDescription = SdlDB.SQLGetString(r[3]),
					mCharges = SdlDB.SQLGetDecimal(r[4]), mExpenses = SdlDB.SQLGetDecimal(r[5]), mTotal = SdlDB.SQLGetDecimal(r[4]) + SdlDB.SQLGetDecimal(r[5]), balance = SdlDB.SQLGetDecimal(r[6]),
				}).ToList();
			return debtor;
		}

		// What the account owes on its invoices and paid, up to the date.
		public SdhDebtor LoadAllDebtors(int pAccountID, DateTime pMaxDate)
		{
			SdhDebtor account = debtor("AccountID = " + pAccountID, "I.AccountID = " + pAccountID + " AND I.DateCreated <= '" + pMaxDate.ToString("yyyy-MM-dd HH:mm:ss") + "'");
			account.AccountID = pAccountID;
			return account;
		}

		// What the guest (or, where one is given, the account) owes on the reservation's invoices and paid on it.
		public void LoadGuestDebtorDetailsForReservation(int pReservationID, int pContactID, int pAccountID, ref ReservationAllocateDetails pDetails)
		{
			string who = pAccountID > 0 ? "AccountID = " + pAccountID : "AccountID IS NULL AND ContactID = " + pContactID;
			SdhDebtor guest = debtor("ReservationID = " + pReservationID + " AND " + who, "I.ReservationID = " + pReservationID + " AND " + who.Replace("AccountID", "I.AccountID").Replace("ContactID", "I.ContactID"));
			pDetails.DebtorPayments = guest.DebtorPayments;
			pDetails.DebtorExpenses = guest.DebtorExpenses;
			pDetails.DebtorInvoices = guest.DebtorInvoices;
			pDetails.PaymentAllocations = guest.PaymentAllocations;
		}

		// Whether the transaction is a payment or credit (a negative amount).
		public bool IsNegativeAmount(int pTransactionID)
		{
			return CountRows("SdTransactions", "WHERE TransactionID = " + pTransactionID + " AND Amount < 0") > 0;
		}

		#endregion
	}
}
