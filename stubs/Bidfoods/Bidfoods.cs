// Stand-in for Bidfoods, the online supplier whose deliveries the maker's ShInterface fetches for the
// goods received of a supplier account that has a venue reference with it: a remote service that can't
// be had here. What Bidfoods holds of the deliveries waiting for a venue's reference is kept in its own
// table BidfoodsGRVs of the same database (put in by Bidfoods, or by a test's own call), a row a line,
// and handed back to the account with that reference. No network address is called.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;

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

		// The deliveries waiting for the venue's reference (mAccount.VenueReference), each of its invoice number's lines;
		// those whose invoice number stands as a received order's number are received already.
		public List<GRV> GRVs
		{
			get
			{
				List<GRV> grvs = new List<GRV>();
				foreach (DataRow row in SdlDB.DBServer.GetDataSet2("SELECT * FROM BidfoodsGRVs WHERE VenueReference = @VenueReference"
					+ " AND InvoiceNumber NOT IN (SELECT OrderNumber FROM SdlGoodsReceivedHeader) ORDER BY GRVLineID",
					new List<DBParam> { new DBParam { Name = "@VenueReference", Value = mAccount.VenueReference } }).Tables[0].Rows)
				{
					GRV grv = grvs.FirstOrDefault(g => g.InvoiceNumber == (string)row["InvoiceNumber"]);
					if (grv == null)
						grvs.Add(grv = new GRV { InvoiceNumber = (string)row["InvoiceNumber"] });
					grv.LineItems.Add(new GRVLine
					{
						ProductName = (string)row["ProductName"],
						UOM = (string)row["UOM"],
						Qty = Convert.ToDecimal(row["Qty"]),
						UnitpriceExcl = Convert.ToDecimal(row["UnitpriceExcl"]),
						UnitpriceIncl = Convert.ToDecimal(row["UnitpriceIncl"]),
						VatAmount = Convert.ToDecimal(row["VatAmount"]),
						ExtendedCostExcl = Convert.ToDecimal(row["ExtendedCostExcl"]),
						ExtendedCostIncl = Convert.ToDecimal(row["ExtendedCostIncl"])
					});
				}
				return grvs;
			}
		}
	}
}
