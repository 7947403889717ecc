// The maker's base library SdlBase: what the invoice forms read of the cache: whether an amount is
// nil (to the cent) and the active venue's invoice settings.
using System.Collections.Generic;
using System.Linq;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;

namespace SdlBase
{
	public static partial class SdlCache
	{
		// The invoice layout of the venue as the layout form works on it.
		public class InvoiceLayoutCache
		{
			public List<InvoiceLayoutInfo> InvoiceLayouts { get; set; }
		}

		public static InvoiceLayoutCache InvoiceLayout = new InvoiceLayoutCache();

		public static string GetProductTypeDescription(int pProductTypeID)
		{
			SdhProductType type = GetProductType(pProductTypeID);
			return type == null ? "" : type.Description;
		}

		public static bool IsZero(decimal pAmount)
		{
			return decimal.Round(pAmount, 2) == decimal.Zero;
		}

		public static string GetPaymentTypeDescription(int pPaymentTypeID)
		{
			SdlPaymentType type = Payments.FirstOrDefault(p => p.PaymentTypeID == pPaymentTypeID);
			return type == null ? "" : type.Description;
		}

		public static string GetPaymentTypeName(int pPaymentTypeID)
		{
			SdlPaymentType type = Payments.FirstOrDefault(p => p.PaymentTypeID == pPaymentTypeID);
			return type == null ? "" : type.Name;
		}

		public static string GetExpenseTypeName(int pExpenseTypeID)
		{
			SdlExpenseType type = GetExpenseType(pExpenseTypeID);
			return type == null ? "" : type.Name;
		}

		public static string GetExpenseTypeDescription(int pExpenseTypeID)
		{
			SdlExpenseType type = GetExpenseType(pExpenseTypeID);
			return type == null ? "" : type.Description;
		}

		public static string GetLevyDescription(int pLevyID)
		{
			return Levies.Where(l => l.mLevyID == pLevyID).Select(l => l.mDescription).FirstOrDefault() ?? "";
		}

		public static bool ActiveVenuePromptReason { get { return SdlDB.DBServer.GetActiveVenue().PromptReason; } }
	}
}
