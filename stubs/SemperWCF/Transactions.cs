// Part of the Semper server stand-in: the transactions of reservations (SdTransactions) as far as the
// reservation forms make and read them: the charges of a stay at its rates, night by night (a rate
// name's amounts of the room type in SdlRates, or the reservation's custom rate), payments and
// expenses, reversals (a reversing transaction and the one reversed point at each other through
// Cancel_TransactionID), balances, and the invoices (SdInvoices, SxInvoiceTransaction) that settle them.
// Charges are positive, payments and refunds negative.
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
		#region New transactions

		public SdhTransaction LoadTransaction(TransactionTypes pType)
		{
			return new SdhTransaction { VenueID = SdlCache.ActiveVenueID, UserID = SdlCache.ActiveUserID };
		}

		public SdhTransactionGenerate LoadTransactionGenerate(string pTerminalNo)
		{
			SdhTerminal terminal = SdlCache.Terminals.FirstOrDefault(t => t.TermNo.Trim() == (pTerminalNo ?? "").Trim());
			return new SdhTransactionGenerate { TerminalNo = pTerminalNo ?? "", POSTerminalID = terminal == null ? -1 : terminal.PosTerminalID };
		}

		public SdhInvoice LoadInvoice()
		{
			return new SdhInvoice { VenueID = SdlCache.ActiveVenueID, UserID = SdlCache.ActiveUserID };
		}

		// Saves the transaction (a payment, expense or charge) of a reservation or account.
		public bool SaveReservationTransaction(ref SdhTransaction pTran, int pUserID)
		{
			if (pTran.ReservationID <= 0 && pTran.AccountID <= 0)
				return false;
			pTran.UserID = pUserID;
			if (pTran.VenueID <= 0)
				pTran.VenueID = SdlCache.ActiveVenueID;
			store("SdTransactions", "TransactionID", ref pTran);
			nullUnsetIDs("SdTransactions", "TransactionID", pTran.TransactionID, "ProductID", "PaymentTypeID", "ExpenseTypeID", "LevyID", "ReservationID", "ContactID", "AccountID",
				"OriginalReservationID", "LevySource_TransactionID", "PackageID", "Cancel_TransactionID");
			return true;
		}

		#endregion

		#region The charges of a stay

		// The nights of the reservation with the rate, custom rate and guests of each (its rates by night where it has them).
		private IEnumerable<ReservationRates> nights(SdhReservation pRes)
		{
			for (DateTime night = pRes.DateArrival.Date; night < pRes.DateDeparture.Date; night = night.AddDays(1))
			{
				ReservationRates rate = pRes.ReservationRates == null ? null : pRes.ReservationRates.FirstOrDefault(r => r.Date.Date == night);
				yield return rate ?? new ReservationRates { Date = night, RateNameID = pRes.RateNameID, CustomRateID = pRes.CustomRateID,
					Adults = pRes.Adults, Child1 = pRes.Child1, Child2 = pRes.Child2, Child3 = pRes.Child3 };
			}
		}

		// The amount of a night: by the unit (0), per person (1), or sliding by the number of adults (2).
		private static decimal amount(int pRateType, Func<string, decimal> pValue, ReservationRates pNight)
		{
			switch (pRateType)
			{
				case 0:
					return pValue("Unit");
				case 1:
					return pValue("Adultpp") * pNight.Adults + pValue("Child1pp") * pNight.Child1 + pValue("Child2pp") * pNight.Child2 + pValue("Child3pp") * pNight.Child3;
				default:
					decimal adults = pNight.Adults <= 0 ? 0 : pNight.Adults < 9 ? pValue("Adult" + pNight.Adults) : pValue("Adult8") + pValue("Adult9p") * (pNight.Adults - 8);
					return adults + pValue("Child1") * pNight.Child1 + pValue("Child2") * pNight.Child2 + pValue("Child3") * pNight.Child3;
			}
		}

		// The charges of the stay's nights at their rates (and the extra products of a custom rate package),
		// taxed at the room type's first tax, included; none is saved.
		private List<SdhTransaction> stayCharges(SdhReservation pRes, int pReservationID, int pUserID)
		{
			List<SdhTransaction> charges = new List<SdhTransaction>();
			int productTypeID = SdlCache.GetProductTypeID(pRes.ProductID);
			List<TaxInfo> taxes = GetTaxInfos(productTypeID, pRes.ReservationID);
			double taxPercentage = taxes == null ? 0 : taxes[0].mPercentage;
			Dictionary<string, SdhMonthRates> months = new Dictionary<string, SdhMonthRates>();
			foreach (ReservationRates night in nights(pRes))
			{
				decimal total = 0;
				List<ExtraProduct> extras = new List<ExtraProduct>();
				if (night.CustomRateID > 0 && (night.RateNameID == (int)RateNameIDConsts.CustomRate || night.RateNameID <= 0))
				{
					SdhCustomRate custom = LoadCustomRates(night.CustomRateID);
					total = amount(custom.RateType, c => Convert.ToDecimal(typeof(SdhCustomRate).GetProperty(c).GetValue(custom)), night);
					extras = custom.ExtraProducts;
				}
				else
				{
					string key = night.RateNameID + "/" + night.Date.ToString("yyyyMM");
					if (!months.ContainsKey(key))
						months[key] = LoadAllMonthRates1(night.Date.Month, night.Date.Year, night.RateNameID);
					SdhMonthRates.kRateVals? rates = months[key].mRateVals == null ? (SdhMonthRates.kRateVals?)null : months[key].mRateVals.Where(r => r.mProductTypeID == productTypeID).Cast<SdhMonthRates.kRateVals?>().FirstOrDefault();
					if (rates != null)
						total = amount(rates.Value.mRateType, c => ((List<decimal>)typeof(SdhMonthRates.kRateVals).GetProperty("m" + c).GetValue(rates.Value))[night.Date.Day - 1], night);
				}
				charges.Add(charge(pRes, pReservationID, pRes.ProductID, total, taxPercentage, night.Date, SdlCache.GetProductDescription(pRes.ProductID), pUserID));
				foreach (ExtraProduct extra in extras)
					charges.Add(charge(pRes, pReservationID, extra.ProductID, extra.Unit, taxPercentage, night.Date, SdlCache.GetProductDescription(extra.ProductID), pUserID));
			}
			return charges;
		}

		private static SdhTransaction charge(SdhReservation pRes, int pReservationID, int pProductID, decimal pAmount, double pTaxPercentage, DateTime pDate, string pComments, int pUserID)
		{
			return new SdhTransaction
			{
				VenueID = SdlCache.ActiveVenueID, ProductID = pProductID, Amount = pAmount, Tax1 = decimal.Round(pAmount * (decimal)pTaxPercentage / (100 + (decimal)pTaxPercentage), 2), Tax1Perc = pTaxPercentage,
				ReservationID = pReservationID, OriginalReservationID = pRes.ReservationID, PackageID = pProductID != pRes.ProductID ? pRes.RateNameID : -1,
				ContactID = pRes.AgentID > 0 ? -1 : pRes.ContactID, AccountID = pRes.AgentID, DateEffective = pDate, DateCreated = DateTime.Now, UserID = pUserID, Comments = pComments,
			};
		}

		// The charges of the reservation's stay (for an invoice or a quote): made, not saved.
		public List<SdhTransaction> ChargeReservationForInvoice(ref SdhTransactionGenerate pGenerate, SdhReservation pRes, BillAccount pAccount, int pUserID, DateTime pDate)
		{
			List<SdhTransaction> charges = stayCharges(pRes, pRes.ReservationID, pUserID);
			if (pAccount.AccountID > 0)
				charges.ForEach(t => { t.AccountID = pAccount.AccountID; t.ContactID = -1; });
			foreach (SdhTransaction tran in charges)
				tran.POSTerminalIDs = pGenerate.TerminalNo;
			return charges;
		}

		public decimal GetReservationRateAmount(ref SdhTransactionGenerate pGenerate, SdhReservation pRes)
		{
			return ChargeReservationForInvoice(ref pGenerate, pRes, new BillAccount(), SdlCache.ActiveUserID, pRes.DateArrival).Sum(t => t.Amount);
		}

		public bool ChangeRateTotal(int pReservationID, decimal pAmount)
		{
			return 1 == SetDataSet2("UPDATE SdReservations SET AccomodationTotal = @Amount WHERE ReservationID = " + pReservationID, new List<DBParam> { param("@Amount", pAmount) });
		}

		// Charges the nights of the stay that are not charged yet, on the reservation pReservationID (its group's master where it pays); the charges made.
		private List<SdhTransaction> chargeStay(ref SdhTransactionGenerate pGenerate, SdhReservation pRes, int pReservationID, int pUserID)
		{
			List<SdhTransaction> made = new List<SdhTransaction>();
			if (pRes.ProductID <= 0 || !SdlCache.IsAccommodation(pRes.ProductID))
				return made;
			HashSet<DateTime> charged = new HashSet<DateTime>(GetDataSet1("SELECT DateEffective FROM SdTransactions WHERE (ReservationID = " + pRes.ReservationID + " OR OriginalReservationID = "
				+ pRes.ReservationID + ") AND ProductID = " + pRes.ProductID + " AND Cancel_TransactionID IS NULL").Tables[0].Rows.Cast<DataRow>().Select(r => SdlDB.SQLGetDateTime(r[0]).Date));
			foreach (SdhTransaction tran in stayCharges(pRes, pReservationID, pUserID).Where(t => !charged.Contains(t.DateEffective.Date)))
			{
				SdhTransaction saved = tran;
				saved.POSTerminalIDs = pGenerate.TerminalNo;
				SaveReservationTransaction(ref saved, pUserID);
				made.Add(saved);
			}
			return made;
		}

		// Charges the nights of the reservation's stay that are not charged yet (on its group's master where it pays); the charges made.
		public List<SdhTransaction> ChargeReservation(ref SdhTransactionGenerate pGenerate, SdhReservation pRes, int pUserID)
		{
			return chargeStay(ref pGenerate, pRes, pRes.ChargeMaster && pRes.GroupReservationFolio > 0 ? pRes.GroupReservationFolio : pRes.ReservationID, pUserID);
		}

		// Charges the stays of the group's reservations that are not charged yet, on the group's master where it
		// pays for all (pChargeMaster); the charges made, null where none was.
		public List<SdhTransaction> ChargeGroupReservations(ref SdhTransactionGenerate pGenerate, int pGroupReservationID, bool pChargeMaster, int pUserID, DateTime pDate)
		{
			List<SdhTransaction> made = new List<SdhTransaction>();
			foreach (SdhReservation res in GetGroupReservations(pGroupReservationID) ?? new List<SdhReservation>())
				made.AddRange(chargeStay(ref pGenerate, res, pChargeMaster ? pGroupReservationID : res.ReservationID, pUserID));
			return made.Count > 0 ? made : null;
		}

		// Whether the stay of the reservation has charges (from the date on) that are not reversed.
		public bool AccommodationChargeExist2(int pReservationID, DateTime pFromDate, bool pActiveOnly)
		{
			return GetDataSet1("SELECT ProductID FROM SdTransactions WHERE (ReservationID = " + pReservationID + " OR OriginalReservationID = " + pReservationID + ") AND ProductID IS NOT NULL"
				+ (pActiveOnly ? " AND Cancel_TransactionID IS NULL" : "") + " AND date(DateEffective) >= '" + pFromDate.ToString("yyyy-MM-dd") + "'").Tables[0].Rows
				.Cast<DataRow>().Any(r => SdlCache.IsAccommodation(SdlDB.SQLGetId(r[0])));
		}

		// The transactions of an invoice of the reservation: those given, or its own; its stay's charges made at its rates
		// (pFromRates) where none is made yet.
		public List<SdhTransaction> GetProFormaTransactions1(ref bool pFromRates, int pInvoiceID, SdhReservation pRes, List<SdhTransaction> pTrans, BillAccount pAccount, int pUserID, DateTime pDate)
		{
			List<SdhTransaction> trans = pTrans ?? GetReservationGroupTransactions(LoadTransaction(TransactionTypes.Invoice), pRes.ReservationID, false);
			pFromRates = !trans.Any(t => t.ProductID > 0 && SdlCache.IsAccommodation(t.ProductID));
			if (pFromRates)
			{
				SdhTransactionGenerate generate = LoadTransactionGenerate(SdlCache.ActiveTerminal.TerminalNo);
				trans = trans.Concat(ChargeReservationForInvoice(ref generate, pRes, pAccount, pUserID, pDate)).ToList();
			}
			return trans;
		}

		#endregion

		#region Reading transactions

		// The transactions of the reservation (of all the group's reservations where pIsGroup) that are not reversed.
		public List<SdhTransaction> GetReservationGroupTransactions(SdhTransaction pTran, int pReservationID, bool pIsGroup = false)
		{
			string reservations = pIsGroup ? "SELECT ReservationID FROM SdReservations WHERE Group_ReservationID = " + pReservationID : pReservationID.ToString();
			return select<SdhTransaction>("SdTransactions", "WHERE ReservationID IN (" + reservations + ") AND Cancel_TransactionID IS NULL ORDER BY DateEffective, TransactionID");
		}

		// The transactions of a conference and of what is booked for it.
		public List<SdhTransaction> GetConferenceTransactions(int pConferenceID)
		{
			return select<SdhTransaction>("SdTransactions", "WHERE ReservationID IN (SELECT ReservationID FROM SdReservations WHERE ReservationID = " + pConferenceID + " OR Conf_ReservationID = "
				+ pConferenceID + ") AND Cancel_TransactionID IS NULL ORDER BY DateEffective, TransactionID");
		}

		public decimal CalculateReservationBalance(int pReservationID)
		{
			return SdlDB.SQLGetDecimal(GetDataSet1("SELECT SUM(Amount) FROM SdTransactions WHERE ReservationID = " + pReservationID + " AND Cancel_TransactionID IS NULL").Tables[0].Rows[0][0]);
		}

		public decimal CalculateBalanceOnGroup(int pGroupReservationID)
		{
			return SdlDB.SQLGetDecimal(GetDataSet1("SELECT SUM(Amount) FROM SdTransactions WHERE ReservationID IN (SELECT ReservationID FROM SdReservations WHERE Group_ReservationID = "
				+ pGroupReservationID + ") AND Cancel_TransactionID IS NULL").Tables[0].Rows[0][0]);
		}

		// Those of the reservation's transactions that are not invoiced yet and are the guest's (pIsGuest: his
		// own, on no account) or the account's; null where none is.
		public void FilterTransactionArray(List<SdhTransaction> pTrans, ref List<SdhTransaction> pFiltered, SdhReservation pRes, bool pIsGuest, int pContactID, int pAccountID)
		{
			List<SdhTransaction> filtered = (pTrans ?? new List<SdhTransaction>()).Where(t => (pIsGuest ? t.AccountID <= 0 && t.ContactID == pContactID : t.AccountID > 0 && t.AccountID == pAccountID)
				&& !IsInvoiced(t.TransactionID)).ToList();
			pFiltered = filtered.Count > 0 ? filtered : null;
		}

		public void FilterTransactionArray1(List<SdhTransaction> pTrans, ref List<SdhTransaction> pFiltered, SdhReservation pRes, InvoiceType pType, int pContactID, int pAccountID)
		{
			FilterTransactionArray(pTrans, ref pFiltered, pRes, pType == InvoiceType.Guest || pType == InvoiceType.GuestProForma, pContactID, pAccountID);
		}

		// Whether a refund was made on the reservation (one of the expense types shown as refunds, not reversed).
		public bool CheckRefund(int pReservationID)
		{
			return CountRows("SdTransactions", "WHERE ReservationID = " + pReservationID + " AND Cancel_TransactionID IS NULL AND ExpenseTypeID IN (SELECT ExpenseTypeID FROM SdlExpenseTypes WHERE ShowAsRefund = 1)") > 0;
		}

		#endregion

		#region Moving and reversing transactions

		public bool UpdateID(SdhTransaction.UpdateType pType, int pTransactionID, int pValue, int pOriginalReservationID)
		{
			string column = pType == SdhTransaction.UpdateType.ProductID ? "ProductID" : "ReservationID";
			return 1 == SetDataSet1("UPDATE SdTransactions SET " + column + " = " + SdlDB.SQLSetIdStr(pValue)
				+ (pOriginalReservationID > 0 ? ", OriginalReservationID = " + pOriginalReservationID : "") + " WHERE TransactionID = " + pTransactionID);
		}

		// The transaction is moved to the reservation (the guest's, where pContactID is given); the one it was made for is kept.
		public bool UpdateReservationID(ref SdhTransaction pTran, int pReservationID, int pContactID, int pUserID)
		{
			if (pTran.OriginalReservationID <= 0)
				pTran.OriginalReservationID = pTran.ReservationID;
			pTran.ReservationID = pReservationID;
			if (pContactID > 0)
				pTran.ContactID = pContactID;
			SetDataSet1("UPDATE SdTransactions SET ReservationID = " + pReservationID + ", OriginalReservationID = " + pTran.OriginalReservationID
				+ (pContactID > 0 ? ", ContactID = " + pContactID : "") + " WHERE TransactionID = " + pTran.TransactionID);
			return AddActivity("User moved transaction #" + pTran.TransactionID + " to reservation #" + pReservationID, ActivityCategory.Transaction, pTran.TransactionID, pUserID);
		}

		// The transaction goes back to the reservation it was made for.
		public bool TransferTransactions(int pTransactionID, int pReservationID, int pUserID)
		{
			SetDataSet1("UPDATE SdTransactions SET ReservationID = " + pReservationID + " WHERE TransactionID = " + pTransactionID);
			return AddActivity("User transferred transaction #" + pTransactionID + " to reservation #" + pReservationID, ActivityCategory.Transaction, pTransactionID, pUserID);
		}

		// Reverses the transaction: a transaction of the opposite amount, the two pointing at each other.
		private void reverse(SdhTransaction pTran, string pReason, int pUserID)
		{
			SdhTransaction reversal = (SdhTransaction)pTran.GetType().GetMethod("MemberwiseClone", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(pTran, null);
			reversal.TransactionID = -1;
			reversal.Amount = -pTran.Amount;
			reversal.Tax1 = -pTran.Tax1;
			reversal.Cancel_TransactionID = pTran.TransactionID;
			reversal.Comments = pReason;
			reversal.DateCreated = DateTime.Now;
			SaveReservationTransaction(ref reversal, pUserID);
			SetDataSet1("UPDATE SdTransactions SET Cancel_TransactionID = " + reversal.TransactionID + " WHERE TransactionID = " + pTran.TransactionID);
			AddActivity("User reversed transaction #" + pTran.TransactionID + ": " + pReason, ActivityCategory.Transaction, pTran.TransactionID, pUserID);
		}

		// The stay's charges of the reservation (where they went to the group's master, too) that are not invoiced.
		private List<SdhTransaction> stayCharges(SdhReservation pRes)
		{
			return select<SdhTransaction>("SdTransactions", "WHERE (ReservationID = " + pRes.ReservationID + " OR OriginalReservationID = " + pRes.ReservationID + ") AND ProductID IS NOT NULL AND Cancel_TransactionID IS NULL")
				.Where(t => SdlCache.IsAccommodation(t.ProductID) && !IsInvoiced(t.TransactionID)).ToList();
		}

		public bool ReverseAccommodation(SdhReservation pRes, string pReason, int pUserID)
		{
			List<string> messages = null;
			return ReverseAccommodation1(ref messages, pRes, pReason, pUserID);
		}

		// Reverses the stay's charges that are not invoiced; what was reversed is told in pMessages.
		public bool ReverseAccommodation1(ref List<string> pMessages, SdhReservation pRes, string pReason, int pUserID)
		{
			foreach (SdhTransaction tran in stayCharges(pRes))
			{
				reverse(tran, pReason, pUserID);
				(pMessages = pMessages ?? new List<string>()).Add("Reversed " + tran.DateEffective.ToString("dd MMMM yyyy") + " - " + SdlCache.GetProductName(tran.ProductID) + " " + tran.Amount.ToString("0.00"));
			}
			return true;
		}

		// Reverses the stay's charges dated before the reservation's arrival or from its departure on.
		public bool CheckTransactionDates(ref List<string> pMessages, SdhReservation pRes, int pUserID, DateTime pDate)
		{
			foreach (SdhTransaction tran in stayCharges(pRes).Where(t => t.DateEffective.Date < pRes.DateArrival.Date || t.DateEffective.Date >= pRes.DateDeparture.Date))
			{
				reverse(tran, "Outside the dates of the stay", pUserID);
				(pMessages = pMessages ?? new List<string>()).Add("Reversed " + tran.DateEffective.ToString("dd MMMM yyyy") + " - " + SdlCache.GetProductName(tran.ProductID) + " " + tran.Amount.ToString("0.00")
					+ " of reservation #" + pRes.ReservationID);
			}
			return true;
		}

		#endregion

		#region Invoices

		public bool IsInvoiced(int pTransactionID)
		{
			return CountRows("SxInvoiceTransaction", "WHERE TransactionID = " + pTransactionID + " AND IsCancelled = 0") > 0;
		}

		public bool IsReservationTransactionInvoiced(SdhReservation pRes)
		{
			return CountRows("SxInvoiceTransaction", "WHERE IsCancelled = 0 AND TransactionID IN (SELECT TransactionID FROM SdTransactions WHERE ReservationID = " + pRes.ReservationID
				+ " OR OriginalReservationID = " + pRes.ReservationID + ")") > 0;
		}

		// An invoice of the reservation (a cancelled one too where pIncludeCancelled); -1 where it has none.
		public int GetInvoiceIDOnReservation(int pReservationID, bool pIncludeCancelled)
		{
			DataTable table = GetDataSet1("SELECT InvoiceID FROM SdInvoices WHERE ReservationID = " + pReservationID + (pIncludeCancelled ? "" : " AND IsCancelled = 0") + " ORDER BY InvoiceID").Tables[0];
			return table.Rows.Count == 0 ? -1 : SdlDB.SQLGetId(table.Rows[0][0]);
		}

		// Whether the reservation's transactions billed to the account (or, without one, to the guest) are invoiced.
		public bool TransactionInvoicedOnBillAccount(int pReservationID, int pAccountID, int pContactID)
		{
			string who = pAccountID > 0 ? "AccountID = " + pAccountID : "AccountID IS NULL AND ContactID = " + pContactID;
			return CountRows("SxInvoiceTransaction", "WHERE IsCancelled = 0 AND TransactionID IN (SELECT TransactionID FROM SdTransactions WHERE ReservationID = " + pReservationID + " AND " + who + ")") > 0;
		}

		// Saves the invoice with its transactions, none of them invoiced already.
		public bool SaveInvoice(ref SdhInvoice pInvoice, ref string pError, int pUserID)
		{
			if (pInvoice.Transactions == null || pInvoice.Transactions.Count == 0)
			{
				pError = "There are no transactions to invoice !";
				return false;
			}
			if (pInvoice.Transactions.Any(t => IsInvoiced(t.TransactionID)))
			{
				pError = "Some of the transactions are invoiced already !";
				return false;
			}
			pInvoice.UserID = pUserID;
			pInvoice.DateCreated = DateTime.Now;
			pInvoice.Amount = pInvoice.Transactions.Where(t => t.PaymentTypeID <= 0).Sum(t => t.Amount);
			store("SdInvoices", "InvoiceID", ref pInvoice);
			nullUnsetIDs("SdInvoices", "InvoiceID", pInvoice.InvoiceID, "ReservationID", "ContactID", "AccountID");
			foreach (SdhTransaction tran in pInvoice.Transactions)
				SetDataSet2("INSERT INTO SxInvoiceTransaction (InvoiceID, TransactionID, Amount, IsPayment, IsAllocated) VALUES (" + pInvoice.InvoiceID + ", " + tran.TransactionID + ", @Amount, "
					+ SdlDB.SQLBoolean(tran.PaymentTypeID > 0) + ", 0)", new List<DBParam> { param("@Amount", tran.Amount) });
			AddActivity("User made invoice #" + pInvoice.InvoiceID + " of reservation #" + pInvoice.ReservationID, ActivityCategory.Invoice, pInvoice.InvoiceID, pUserID);
			return true;
		}

		// Cancels the invoices of the reservation: their transactions may be invoiced again.
		public bool CancelReservationInvoice(SdhInvoice pInvoice, int pReservationID, int pUserID)
		{
			SetDataSet1("UPDATE SxInvoiceTransaction SET IsCancelled = 1 WHERE InvoiceID IN (SELECT InvoiceID FROM SdInvoices WHERE ReservationID = " + pReservationID + " AND IsCancelled = 0)");
			SetDataSet1("UPDATE SdInvoices SET IsCancelled = 1 WHERE ReservationID = " + pReservationID);
			return AddActivity("User cancelled the invoices of reservation #" + pReservationID, ActivityCategory.Invoice, pReservationID, pUserID);
		}

		// Whether the reservation's invoiced stay charges all fall within the new dates; where not, the message says so.
		public bool CheckInvoiceDates(ref string pMessage, ref string pTitle, int pReservationID, DateTime pArrival, DateTime pDeparture)
		{
			int outside = CountRows("SdTransactions", "WHERE ReservationID = " + pReservationID + " AND Cancel_TransactionID IS NULL AND (date(DateEffective) < '" + pArrival.ToString("yyyy-MM-dd")
				+ "' OR date(DateEffective) >= '" + pDeparture.ToString("yyyy-MM-dd") + "') AND TransactionID IN (SELECT TransactionID FROM SxInvoiceTransaction WHERE IsCancelled = 0)");
			if (outside == 0)
				return true;
			pMessage = outside + " invoiced transaction(s) fall outside the new dates and stay as they are. Continue ?";
			pTitle = "Invoiced transactions";
			return false;
		}

		#endregion
	}
}
