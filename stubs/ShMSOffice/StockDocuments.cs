// Stand-in for Microsoft Word and Excel as the maker's ShMSOffice library drives them for purchasing:
// a purchase order is written as a text document in the folder Documents beside the exe (e-mailed
// through the mail client's stand-in, SdlMapiEmail, which puts it in Outbox), and the stock planner's
// grid as a sheet (ClosedXML). Their paths are shown.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;

namespace ShMSOffice
{
	public class PurchaseOrderWordClass
	{
		public string DocumentPath { get; private set; }

		// Writes the order's document; e-mails it to the supplier (its contact on the order, else the
		// account) where pEmail, else shows it (pOpenOnly: to be looked at, not printed: no printer is here).
		public PurchaseOrderWordClass(string pOrderNumber, bool pEmail, bool pOpenOnly)
		{
			DataTable header = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT InternalOrderNumber, SupplierID, SupplierContactID, DeliveryDateTime, TotalAmount, TotalTax FROM SdlPurchaseOrderHeader WHERE OrderNumber = " + SdlDB.SQLString(pOrderNumber)));
			if (header.Rows.Count == 0)
				return;
			DataRow order = header.Rows[0];
			int supplierID = SdlDB.SQLGetId(order["SupplierID"]), contactID = SdlDB.SQLGetId(order["SupplierContactID"]);
			List<string> lines = new List<string>
			{
				SdlCache.ActiveVenueName,
				"Purchase Order " + SdlDB.SQLGetString(order["InternalOrderNumber"]) + " - Supplier Ref : " + pOrderNumber,
				"Supplier : " + SdlCache.GetAccountName(supplierID),
				"Delivery : " + SdlDB.SQLGetDateTime(order["DeliveryDateTime"]).ToString("dd/MM/yyyy HH:mm"),
				"",
			};
			foreach (DataRow line in SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT ProductID, UnitsOrdered, UnitPriceIncl, PriceIncl, Remarks FROM SdlPurchaseOrderDetail WHERE OrderNumber = "
				+ SdlDB.SQLString(pOrderNumber) + " ORDER BY PurchaseOrderDetailID")).Rows)
				lines.Add(SdlCache.GetProductName(SdlDB.SQLGetId(line[0])) + "\t" + SdlDB.SQLGetDecimal(line[1]).ToString("0.####") + " x " + SdlDB.SQLGetDecimal(line[2]).ToString("0.00")
					+ "\t" + SdlDB.SQLGetDecimal(line[3]).ToString("0.00") + "\t" + SdlDB.SQLGetString(line[4]));
			lines.Add("");
			lines.Add("Total (Incl.) : " + SdlDB.SQLGetDecimal(order["TotalAmount"]).ToString("0.00") + "   Tax : " + SdlDB.SQLGetDecimal(order["TotalTax"]).ToString("0.00"));
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Documents");
			Directory.CreateDirectory(folder);
			DocumentPath = Path.Combine(folder, "Purchase Order " + string.Concat(pOrderNumber.Split(Path.GetInvalidFileNameChars())) + " " + DateTime.Now.ToString("yyyyMMdd HHmmss") + ".txt");
			File.WriteAllLines(DocumentPath, lines);
			if (!pEmail)
			{
				MessageBox.Show("The purchase order was saved as " + DocumentPath, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			string address = contactID > 0 ? SdlCache.GetContact(contactID).EmailAddress : SdlDB.DBServer.LoadAccount(supplierID).emailAddress;
			new SdlMapiEmail().sendClient("Please find attached our purchase order " + pOrderNumber + ".", new[] { address ?? "" }, null, null, new[] { DocumentPath });
			MessageBox.Show("The purchase order was put in the outbox to " + address, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}

	// The stock planner's products as a sheet: the rows the grid shows, its columns' headers first.
	public class StockPlannerReport
	{
		private readonly DataGridView mGrid;

		public StockPlannerReport(DataGridView pGrid)
		{
			mGrid = pGrid;
		}

		public void GenerateReport()
		{
			ClosedXML sheet = new ClosedXML("Stock Planner");
			List<DataGridViewColumn> columns = mGrid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && !(c is DataGridViewButtonColumn)).OrderBy(c => c.DisplayIndex).ToList();
			for (int c = 0; c < columns.Count; c++)
				sheet.setCellValue(1, c + 1, columns[c].HeaderText);
			sheet.setRowFontBold(1);
			int row = 2;
			foreach (DataGridViewRow gridRow in mGrid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible))
			{
				for (int c = 0; c < columns.Count; c++)
					sheet.setCellValue(row, c + 1, gridRow.Cells[columns[c].Index].Value);
				row++;
			}
			sheet.showExcel();
		}
	}
}
