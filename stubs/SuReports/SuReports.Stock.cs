// Stand-in for the maker's report renderer SuReports, for the stock and purchasing reports: a report's
// rows are written as a sheet (ClosedXML) in the folder Documents beside the exe, and its path is
// shown; the stock control viewer lists the rows of its report in a window as well.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SdlBase;

namespace SuReports
{
	public static class StockReports
	{
		// Writes the rows (the table's columns as headings) and returns the file's path.
		public static string write(string pTitle, DataTable pTable)
		{
			ShMSOffice.ClosedXML sheet = new ShMSOffice.ClosedXML(pTitle);
			for (int c = 0; c < pTable.Columns.Count; c++)
				sheet.setCellValue(1, c + 1, pTable.Columns[c].ColumnName);
			for (int r = 0; r < pTable.Rows.Count; r++)
				for (int c = 0; c < pTable.Columns.Count; c++)
					sheet.setCellValue(r + 2, c + 1, format(pTable.Rows[r][c]));
			return sheet.save();
		}

		public static void show(string pTitle, DataTable pTable)
		{
			MessageBox.Show("The report '" + pTitle + "' was saved as " + write(pTitle, pTable), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		// The rows that the list view shows, its columns as headings.
		public static void show(string pTitle, ListView pList)
		{
			DataTable table = new DataTable();
			foreach (ColumnHeader column in pList.Columns)
				table.Columns.Add(column.Text);
			foreach (ListViewItem item in pList.Items)
				table.Rows.Add(item.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(table.Columns.Count).Select(s => (object)s.Text).ToArray());
			show(pTitle, table);
		}

		private static string format(object pValue)
		{
			if (pValue is DateTime)
				return ((DateTime)pValue).ToString("dd/MM/yyyy HH:mm");
			if (pValue is double || pValue is decimal)
				return Convert.ToDecimal(pValue).ToString("0.00##");
			return Convert.ToString(pValue);
		}

		// The goods received (7), by category (9), by supplier (8) or returned (24) between the dates (of the supplier, where one is given).
		public static void GoodsReceived(int pReportID, DateTime pFrom, DateTime pTo, int pSupplierID)
		{
			string supplier = pSupplierID > 0 ? " AND H.SupplierID = " + pSupplierID : "";
			string dates = " BETWEEN '" + pFrom.ToString("yyyy-MM-dd HH:mm:ss") + "' AND '" + pTo.ToString("yyyy-MM-dd HH:mm:ss") + "'";
			string lines = "FROM SdlGoodsReceivedDetail D JOIN SdlGoodsReceivedHeader H ON H.OrderNumber = D.OrderNumber JOIN SdlProducts P ON P.ProductID = D.ProductID"
				+ " LEFT JOIN SdAccounts A ON A.AccountID = H.SupplierID LEFT JOIN SdlProductTypes T ON T.ProductTypeID = P.ProductTypeID WHERE H.DateTimeReceived" + dates + supplier;
			string sql, title;
			switch (pReportID)
			{
				case 9:
					title = "Goods Received Per Category";
					sql = "SELECT T.Name AS Category, P.Name AS Product, SUM(D.NumUnitsReceived) AS Units, SUM(D.NumUnitsReceived * D.UnitPrice) AS TotalExcl " + lines + " GROUP BY T.Name, P.Name ORDER BY T.Name, P.Name";
					break;
				case 8:
					title = "Goods Received Per Supplier";
					sql = "SELECT A.Name AS Supplier, H.OrderNumber AS SupplierRef, H.DateTimeReceived AS Received, SUM(D.NumUnitsReceived * D.UnitPrice) AS TotalExcl, H.InvoiceAmount AS InvoiceAmount " + lines
						+ " GROUP BY A.Name, H.OrderNumber ORDER BY A.Name, H.DateTimeReceived";
					break;
				case 24:
					title = "Goods Returned";
					sql = "SELECT R.OrderNumber AS SupplierRef, R.DateReturned AS Returned, A.Name AS Supplier, P.Name AS Product, R.UnitsReturned AS Units, R.UnitPrice AS UnitPrice FROM SdlGoodsReturnedDetail R"
						+ " JOIN SdlGoodsReceivedHeader H ON H.OrderNumber = R.OrderNumber JOIN SdlProducts P ON P.ProductID = R.ProductID LEFT JOIN SdAccounts A ON A.AccountID = H.SupplierID WHERE R.DateReturned" + dates + supplier
						+ " ORDER BY R.DateReturned";
					break;
				default:
					title = "Goods Received";
					sql = "SELECT H.OrderNumber AS SupplierRef, H.DateTimeReceived AS Received, A.Name AS Supplier, P.Name AS Product, D.NumUnitsReceived AS Units, D.UnitPrice AS UnitPrice, D.TaxPerc AS TaxPerc " + lines
						+ " ORDER BY H.DateTimeReceived, H.OrderNumber";
					break;
			}
			show(title, SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sql)));
		}
	}

	// The prices of a delivery's products against the price each was last bought at before it.
	public class GRVPriceComparison
	{
		public GRVPriceComparison(string pOrderNumber, DateTime pDate, string pAccountName)
		{
			DataTable table = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT P.Name AS Product, D.NumUnitsReceived AS Units, D.UnitPrice AS UnitPrice,"
				+ " (SELECT D2.UnitPrice FROM SdlGoodsReceivedDetail D2 JOIN SdlGoodsReceivedHeader H2 ON H2.OrderNumber = D2.OrderNumber WHERE D2.ProductID = D.ProductID AND D2.OrderNumber <> D.OrderNumber"
				+ " AND H2.DateTimeReceived <= H.DateTimeReceived ORDER BY H2.DateTimeReceived DESC, D2.GoodsID DESC LIMIT 1) AS PreviousPrice"
				+ " FROM SdlGoodsReceivedDetail D JOIN SdlGoodsReceivedHeader H ON H.OrderNumber = D.OrderNumber JOIN SdlProducts P ON P.ProductID = D.ProductID"
				+ " WHERE D.OrderNumber = " + SdlDB.SQLString(pOrderNumber) + " ORDER BY P.Name"));
			table.Columns.Add("Difference", typeof(decimal));
			foreach (DataRow row in table.Rows)
				row["Difference"] = row["PreviousPrice"] == DBNull.Value ? 0 : SdlDB.SQLGetDecimal(row["UnitPrice"]) - SdlDB.SQLGetDecimal(row["PreviousPrice"]);
			StockReports.show("GRV Price Comparison " + pOrderNumber + " " + pAccountName + " " + pDate.ToString("yyyy-MM-dd"), table);
		}
	}

	// The stock control viewer: the rows of its report in a list, written as a sheet as it opens.
	public class StockControl : Form
	{
		public enum reportType
		{
			StockTransferHistory = 0,
		}

		private readonly ListView ReportListView;

		// pFilter: a product's name to report on (empty: all); pPrintOnly: written, not shown.
		public StockControl(reportType pReport, string pFilter, bool pPrintOnly)
		{
			Text = "Stock Transfer History";
			ClientSize = new Size(700, 400);
			StartPosition = FormStartPosition.CenterParent;
			ReportListView = new ListView { Name = "ReportListView", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
			Controls.Add(ReportListView);
			DataTable table = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT T.TransferDate AS Transferred, P.Name AS Product, F.Name AS FromStorageArea, A.Name AS ToStorageArea, T.Units AS Units,"
				+ " U.Firstname || ' ' || U.Lastname AS TransferredBy FROM SdlStockTransfer T JOIN SdlProducts P ON P.ProductID = T.ProductID JOIN SdlStorageAreas F ON F.StorageAreaID = T.FromStorageAreaID"
				+ " JOIN SdlStorageAreas A ON A.StorageAreaID = T.ToStorageAreaID LEFT JOIN SdUsers U ON U.UserID = T.UserID"
				+ (string.IsNullOrEmpty(pFilter) ? "" : " WHERE P.Name = " + SdlDB.SQLString(pFilter)) + " ORDER BY T.TransferDate DESC, T.StockTransferID DESC"));
			foreach (DataColumn column in table.Columns)
				ReportListView.Columns.Add(column.ColumnName, 110);
			foreach (DataRow row in table.Rows)
				ReportListView.Items.Add(new ListViewItem(row.ItemArray.Select(v => v is DateTime ? ((DateTime)v).ToString("dd/MM/yyyy HH:mm") : Convert.ToString(v)).ToArray()));
			string path = StockReports.write(Text, table);
			Text += " - " + path;
			if (pPrintOnly)
				Load += (s, e) => Close();
		}
	}
}
