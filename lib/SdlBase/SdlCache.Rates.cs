// The maker's base library SdlBase: the cache of the rates and trees area: the terminal that the
// program runs as, the venue's names of its children's ages, and look-ups of products by number.
using System.Configuration;
using System.Linq;
using SdlBase.SemperWCF;

namespace SdlBase
{
	public static partial class SdlCache
	{
		// A terminal as the forms name it when it is the active one.
		public struct TerminalInfo
		{
			public int POSTerminalID;
			public string TerminalNo;
		}

		// The terminal of the setting "TerminalNo" (where it is empty, the venue's first active terminal);
		// none (-1) while the venue has no terminal.
		public static TerminalInfo ActiveTerminal
		{
			get
			{
				string terminalNo = ConfigurationManager.AppSettings["TerminalNo"];
				SdhTerminal terminal = Terminals.Where(t => t.IsActive).FirstOrDefault(t => string.IsNullOrEmpty(terminalNo) || t.TermNo.Trim() == terminalNo.Trim());
				return terminal == null ? new TerminalInfo { POSTerminalID = -1, TerminalNo = "" } : new TerminalInfo { POSTerminalID = terminal.PosTerminalID, TerminalNo = terminal.TermNo };
			}
		}

		// A reservation booked through the CRS may not be changed here while the venue keeps in step with the CRS.
		public static bool IsLockedByCRS(SdhReservation pRes)
		{
			return Interfaces.CRSSync && pRes.CRSFolio > 0;
		}

		public static string GetProductDescription(int pProductID)
		{
			SdhProduct product = GetProduct(pProductID);
			return product == null ? "" : product.Description;
		}

		public static int GetProductTypeID(int pProductID)
		{
			SdhProduct product = GetProduct(pProductID);
			return product == null ? -1 : product.ProductTypeID;
		}

		// The product type of the product.
		public static SdhProductType GetProductType2(int pProductID)
		{
			return GetProductType(GetProductTypeID(pProductID));
		}
	}
}
