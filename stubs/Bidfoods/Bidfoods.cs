// Stand-in for Bidfoods, the online supplier whose deliveries the maker's ShInterface fetches for the
// goods received of a supplier account that has a venue reference with it: a remote service that
// can't be reached here, so it hands back no deliveries (GRVs is null). No network address is called.
using System.Collections.Generic;
using SdlBase.SemperWCF;

namespace ShInterface
{
	public class Bidfoods
	{
		// A delivery of the supplier and its lines.
		public class GRV
		{
			public string InvoiceNumber { get; set; } = "";
			public List<GRVLine> LineItems { get; set; } = new List<GRVLine>();
		}

		public class GRVLine
		{
			public string ProductName { get; set; } = "";
			public string UOM { get; set; } = "";
			public decimal Qty { get; set; }
			public decimal UnitpriceExcl { get; set; }
			public decimal UnitpriceIncl { get; set; }
			public decimal VatAmount { get; set; }
			public decimal ExtendedCostExcl { get; set; }
			public decimal ExtendedCostIncl { get; set; }
		}

		private readonly SdlAccount mAccount;

		public Bidfoods(SdlAccount pAccount)
		{
			mAccount = pAccount;
		}

		// The deliveries waiting for the venue's reference (mAccount.VenueReference): the service can't be reached.
		public List<GRV> GRVs
		{
			get { return null; }
		}
	}
}
