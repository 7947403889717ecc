// Part of the Semper server stand-in: the look-ups (reservation types and reasons, expense and
// payment types, cash denominations, taxes and levies).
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
		public SdlReservationType LoadReservationType()
		{
			return new SdlReservationType();
		}

		public List<SdlReservationType> LoadAllResTypes()
		{
			return select<SdlReservationType>("SdlReservationTypes", "");
		}

		public bool SaveReservationType(ref SdlReservationType pType)
		{
			return store("SdlReservationTypes", "ReservationTypeID", ref pType);
		}

		public SdlReservationReason LoadReservationReason()
		{
			return new SdlReservationReason();
		}

		public SdlReservationReasons LoadAllReservationReasons()
		{
			SdlReservationReasons reasons = new SdlReservationReasons();
			reasons.AddRange(select<SdlReservationReason>("SdlReservationReasons", ""));
			return reasons;
		}

		public bool SaveReservationReason(ref SdlReservationReason pReason)
		{
			return store("SdlReservationReasons", "ReservationReasonID", ref pReason);
		}

		public SdlExpenseType LoadExpenseType()
		{
			return new SdlExpenseType();
		}

		public List<SdlExpenseType> LoadAllExpenseTypes()
		{
			return select<SdlExpenseType>("(SELECT *, EXISTS(SELECT 1 FROM SdTransactions T WHERE T.ExpenseTypeID = E.ExpenseTypeID) AS TransExist FROM SdlExpenseTypes E)", "");
		}

		public bool SaveExpenseType(ref SdlExpenseType pType)
		{
			return store("SdlExpenseTypes", "ExpenseTypeID", ref pType);
		}

		public SdlPaymentType LoadPaymentType()
		{
			return new SdlPaymentType();
		}

		public List<SdlPaymentType> LoadAllPaymentTypes()
		{
			return select<SdlPaymentType>("(SELECT *, EXISTS(SELECT 1 FROM SdTransactions T WHERE T.PaymentTypeID = P.PaymentTypeID) AS TransExist FROM SdlPaymentTypes P)", "");
		}

		public bool SavePaymentType(ref SdlPaymentType pType)
		{
			return store("SdlPaymentTypes", "PaymentTypeID", ref pType);
		}

		// The denomination of that number, or a new one where there is none.
		public SdlCashDenominations LoadCashDemonination(int pDenominationID)
		{
			return select<SdlCashDenominations>("SdlCashDenominations", "WHERE CashDenominationID = " + pDenominationID).FirstOrDefault() ?? new SdlCashDenominations();
		}

		public bool SaveCashDemonination(ref SdlCashDenominations pDenomination, int pUserID)
		{
			return store("SdlCashDenominations", "CashDenominationID", ref pDenomination)
				&& AddActivity("User saved the cash denomination " + pDenomination.Value.ToString("0.00"), ActivityCategory.SystemNote, pDenomination.CashDenominationID, pUserID);
		}

		public List<TaxInfo> LoadAllTaxes()
		{
			return select<TaxInfo>("SdlTaxes", "");
		}

		public List<LevyInfo> LoadAllLevies()
		{
			return select<LevyInfo>("(SELECT *, EXISTS(SELECT 1 FROM SdTransactions T WHERE T.LevyID = L.LevyID) AS TransExist FROM SdlLevies L)", "");
		}

		public bool SaveLevies(ref LevyInfo pLevy)
		{
			return store("SdlLevies", "LevyID", ref pLevy);
		}

		public List<int> GetLevyTaxIDs(int pLevyID)
		{
			return GetDataSet1("SELECT TaxID FROM SxLevyTax WHERE LevyID = " + pLevyID).Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["TaxID"])).ToList();
		}

		public List<TaxInfo> GetLevyTaxInfos(int pLevyID)
		{
			return select<TaxInfo>("SdlTaxes", "WHERE TaxID IN (SELECT TaxID FROM SxLevyTax WHERE LevyID = " + pLevyID + ")");
		}

		// The taxes included in the levy's amount: the list replaces those it had.
		public bool PutLeviesTaxes(int pLevyID, List<int> pTaxIDs)
		{
			SetDataSet1("DELETE FROM SxLevyTax WHERE LevyID = " + pLevyID);
			foreach (int taxID in pTaxIDs)
				SetDataSet1("INSERT INTO SxLevyTax (LevyID, TaxID) VALUES (" + pLevyID + ", " + taxID + ")");
			return true;
		}
	}
}
