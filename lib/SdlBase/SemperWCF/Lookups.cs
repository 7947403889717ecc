// Data types of the Semper server (SdlBase.SemperWCF): the look-up records. The forms data-bind
// to their properties; the server loads and saves them by property name = column name.
using System.Collections.Generic;

namespace SdlBase.SemperWCF
{
	public class SdlReservationType
	{
		public int ReservationTypeID { get; set; }
		public string Code { get; set; } = "";
		public string Description { get; set; } = "";
		public bool IsActive { get; set; } = true;
		public bool IsComplimentary { get; set; }
	}

	public class SdlReservationReason
	{
		public int ReservationReasonID { get; set; }
		public string Description { get; set; } = "";
		public bool IsActive { get; set; } = true;
	}

	public class SdlReservationReasons : List<SdlReservationReason>
	{
	}

	public class SdlExpenseType
	{
		// The system's own expense types.
		public enum ExpenseTypeEnum
		{
			COMMISSION = 2,
			GRATUITY = 7,
			GRATUITY_1 = 8,
			GRATUITY_2 = 9,
			REVERSAL = 24,
		}

		public int ExpenseTypeID { get; set; }
		public string Name { get; set; } = "";
		public string Description { get; set; } = "";
		public bool IsCredit { get; set; }
		public bool IsActive { get; set; } = true;
		public bool RepByEffDate { get; set; }
		public bool ShowAsRefund { get; set; }
		public bool IsTaxable { get; set; }
		public int TaxID { get; set; } = -1;
		public bool TransExist { get; set; }
	}

	public class SdlPaymentType
	{
		// The system's own payment types.
		public enum PaymentTypeEnum
		{
			CASHOUT = 5,
		}

		public int PaymentTypeID { get; set; }
		public string Name { get; set; } = "";
		public string Description { get; set; } = "";
		public bool IsActive { get; set; } = true;
		public bool DispSelection { get; set; } = true;
		public bool PosSelectable { get; set; } = true;
		public bool TransExist { get; set; }
	}

	public class SdlCashDenominations
	{
		public int CashDenominationID { get; set; }
		public int CashDenominationType { get; set; }
		public decimal Value { get; set; }
		public bool IsActive { get; set; } = true;
	}
}
