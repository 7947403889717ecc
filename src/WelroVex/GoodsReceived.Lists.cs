// GoodsReceived: the lists of the goods received and returned, and the reports of the list (the first
// commit calls them but does not hold them): written from the list's columns and the form's filters.
using System;
using System.Data;
using System.Windows.Forms;
using SdlBase;

namespace WelroVex
{
	public partial class GoodsReceived
	{
		// The dates and the supplier chosen, as SQL.
		private string filterSQL(string pDateColumn)
		{
			int supplierID = SuppliersComboBox.SelectedItem == null ? -1 : ((SdlCache.ComboStruct)SuppliersComboBox.SelectedItem).mID;
			return " WHERE " + pDateColumn + " BETWEEN '" + FromDateTimePicker.Value.ToString("yyyy-MM-dd HH:mm:ss") + "' AND '" + ToDateTimePicker.Value.ToString("yyyy-MM-dd HH:mm:ss") + "'"
				+ (supplierID > 0 ? " AND H.SupplierID = " + supplierID : "");
		}

		// The goods received between the dates (of the supplier chosen), the newest first; entries that
		// were never saved in full are cleared first.
		private void loadGRVs()
		{
			deleteZeroGRVs();
			DataTable table = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT H.OrderNumber, H.DateTimeReceived, H.SupplierID, H.InternalOrderNumber, H.InvoiceAmount, H.UserID FROM SdlGoodsReceivedHeader H"
				+ filterSQL("H.DateTimeReceived") + " ORDER BY H.DateTimeReceived DESC, H.OrderNumber"));
			fillList(table);
			viewButton.Enabled = CopyButton.Enabled = ReturnButton.Enabled = priceComparisonBtn.Enabled = DeleteButton.Enabled = false;
		}

		// The goods returned between the dates (of the supplier chosen): a return a row, with what it was worth.
		private void loadGoodsReturned()
		{
			DataTable table = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT R.OrderNumber, R.DateReturned, H.SupplierID, H.InternalOrderNumber, SUM(R.UnitsReturned * R.UnitPrice * (1 + R.TaxPerc / 100)), R.UserID"
				+ " FROM SdlGoodsReturnedDetail R JOIN SdlGoodsReceivedHeader H ON H.OrderNumber = R.OrderNumber" + filterSQL("R.DateReturned")
				+ " GROUP BY R.OrderNumber, R.DateReturned, H.SupplierID, H.InternalOrderNumber, R.UserID ORDER BY R.DateReturned DESC"));
			fillList(table);
			viewButton.Enabled = CopyButton.Enabled = ReturnButton.Enabled = priceComparisonBtn.Enabled = DeleteButton.Enabled = false;
		}

		private void fillList(DataTable pTable)
		{
			GoodsReceivedListView.BeginUpdate();
			GoodsReceivedListView.Items.Clear();
			foreach (DataRow row in pTable.Rows)
			{
				ListViewItem item = new ListViewItem(SdlDB.SQLGetString(row[0])) { Tag = SdlDB.SQLGetString(row[0]) };
				// In the user's own format: the price comparison reads it back (Convert.ToDateTime).
				item.SubItems.Add(SdlDB.SQLGetDateTime(row[1]).ToString("g"));
				item.SubItems.Add(SdlCache.GetAccountName(SdlDB.SQLGetId(row[2])));
				item.SubItems.Add(SdlDB.SQLGetString(row[3]));
				item.SubItems.Add(SdlDB.SQLGetDecimal(row[4]).ToString(SdlCache.ActiveVenueCurrencySymbol + " 0.00"));
				item.SubItems.Add(SdlCache.DisplayName(SdlDB.SQLGetId(row[5])));
				GoodsReceivedListView.Items.Add(item);
			}
			GoodsReceivedListView.EndUpdate();
		}

		// The report chosen, of the dates and supplier chosen.
		private void GenerateReportBtn_Click(object sender, EventArgs e)
		{
			if (ReportsComboBox.SelectedItem == null) return;
			int supplierID = SuppliersComboBox.SelectedItem == null ? -1 : ((SdlCache.ComboStruct)SuppliersComboBox.SelectedItem).mID;
			SuReports.StockReports.GoodsReceived(((SdlCache.ComboStruct)ReportsComboBox.SelectedItem).mID, FromDateTimePicker.Value, ToDateTimePicker.Value, supplierID);
		}
	}
}
