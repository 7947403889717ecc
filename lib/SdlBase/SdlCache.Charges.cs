// The maker's base library SdlBase: the cache of the charges and payments area: the tax of a charge.
using System;
using System.Linq;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;

namespace SdlBase
{
	public static partial class SdlCache
	{
		// The condition that a payment of the table (a transaction of a reservation) is a deposit: made on
		// or before the day its reservation arrives.
		public static string GetIsDepositString(string pTable)
		{
			return "date(" + pTable + ".DateEffective) <= (SELECT date(D.DateArrival) FROM SdReservations D WHERE D.ReservationID = " + pTable + ".ReservationID)";
		}

		// The tax included in the amount at the tax's rate (pLongStay: the long-stay rate applied, never for a
		// charge of no stay); pTaxLabel is given the tax's name.
		public static decimal CalculateTax(ref bool pLongStay, decimal pAmount, int pTaxID, int pProductID, DateTime pDate, int pRateNameID, ref string pTaxLabel, decimal pQuantity, int pReservationID, bool pIsConference)
		{
			TaxInfo tax = Taxes.FirstOrDefault(t => t.mTaxID == pTaxID);
			pLongStay = false;
			if (tax.mTaxID != pTaxID || pTaxID <= 0)
				return 0;
			pTaxLabel = tax.mName;
			return decimal.Round(pAmount * (decimal)tax.mPercentage / (100 + (decimal)tax.mPercentage), 2);
		}
	}
}
