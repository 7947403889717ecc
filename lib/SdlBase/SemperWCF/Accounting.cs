// Data types of the Semper server (SdlBase.SemperWCF): the general-ledger codes that sales,
// purchases, levies, payments and expenses are posted to.
using System;

namespace SdlBase.SemperWCF
{
	public class SdlGLCode
	{
		public enum GLType
		{
			ACCOMMODATION = 1,
			OTHER_SALES = 2,
			PURCHASE = 3,
			PAYMENT = 4,
			EXPENSE = 5,
		}

		public int GLCodeID { get; set; }
		public int VenueID { get; set; }
		public int ProductID { get; set; } = -1;
		public int Purchase_ProductID { get; set; } = -1;
		public int LevyID { get; set; } = -1;
		public int PaymentTypeID { get; set; } = -1;
		public int ExpenseTypeID { get; set; } = -1;
		public string GLAccount { get; set; } = "";
		public string GLAccountDescription { get; set; } = "";
		public string AccountingSystem { get; set; } = "";
		public string DefaultAccount { get; set; } = "";
		public bool GenerateReversal { get; set; }
		public string ReverseAccount { get; set; } = "";
		public int GLPastelID { get; set; } = -1;
		public Guid InternalGUID { get; set; }
	}
}
