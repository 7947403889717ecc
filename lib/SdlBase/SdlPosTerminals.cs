// The maker's base library SdlBase: the POS revenue centres that a terminal's sales are grouped under.
using System.Collections.Generic;
using System.Data;

namespace SdlBase
{
	public static class SdlPosTerminals
	{
		public struct POSItem
		{
			public int ID;
			public string name;

			public override string ToString()
			{
				return name;
			}
		}

		// The active revenue centres.
		public static List<POSItem> LoadPOSRevenues()
		{
			List<POSItem> items = new List<POSItem>();
			foreach (DataRow row in SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT POSRevenueID, Name FROM SdlPOSRevenueCentres WHERE IsActive = 1 ORDER BY Name")).Rows)
				items.Add(new POSItem { ID = SdlDB.SQLGetId(row[0]), name = SdlDB.SQLGetString(row[1]) });
			return items;
		}
	}
}
