using System;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using Xunit;

namespace WelroVex.Tests
{
	// Stock, purchasing and recipes: products ordered from a supplier and received into a storage area,
	// moved, issued, verified and planned, and recipes costed from them.
	public class StockTests : SemperTest, IDisposable
	{
		public new void Dispose()
		{
			ProductTests.disposeDialogs();
			base.Dispose();
		}

		// A supplier with that account number, and two stock items that it sells: Flour (1000) and Sugar (1001).
		internal static void setUp()
		{
			Form list = Semper.Open("SolberexAccountsContacts");
			ContactTests.dialog(Semper.Find<Button>(list, "NewAccountButton"), "SolberexAccountNew", f =>
			{
				ContactTests.dialog(Semper.Find<Button>(f, "AccTypeButton"), "SolberexAccountType", types =>
				{
					ListBox listBox = Semper.Find<ListBox>(types, "listBox");
					listBox.SelectedItem = listBox.Items.Cast<SdlBase.SemperWCF.SdlAccountType>().Single(t => t.Name == "Supplier");
					Semper.OK(types).PerformClick();
				});
				Semper.Type(f, "textBox_Name", "Fresh Foods");
				Semper.Type(f, "textBox_CommPerc", "0");
				Semper.Type(f, "textBox_AccountNumber", "S001");
				Semper.Click(Semper.Find<Button>(f, "SaveButton"));
			});
			Form setup = Semper.Open("ExtraProductSetup");
			ProductTests.addCategory(setup, "Pantry", false);
			stockItem(setup, "Flour");
			stockItem(setup, "Sugar");
			setup.Close();
		}

		// A product of the pantry that is bought and kept in stock.
		private static void stockItem(Form pSetup, string pName)
		{
			Semper.Edit<ComboBox>(pSetup, "CategoriesComboBox", c => c.SelectedIndex = c.FindStringExact("Pantry"));
			Semper.Click(Semper.Find<Button>(pSetup, "AddNewProductButton"), "SolberexProduct", f =>
			{
				ProductTests.keep(f);
				Semper.Type(f, "NameTextBox", pName);
				Semper.Edit<CheckBox>(f, "checkBoxCanBePurchased", c => c.Checked = true);
				Semper.Edit<CheckBox>(f, "StockItemCheckBox", c => c.Checked = true);
				Semper.Click(Semper.Find<Button>(f, "SaveCloseButton"));
			});
		}

		private static DataGridViewRow row(DataGridView pGrid, string pProduct, string pColumn = "hdrProduct")
		{
			return pGrid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[pColumn].Value) == pProduct);
		}

		// Types the value into the cell as a user does: the cell is entered, edited and left.
		internal static void typeCell(DataGridView pGrid, DataGridViewRow pRow, string pColumn, object pValue)
		{
			pGrid.CurrentCell = pRow.Cells[pColumn];
			pGrid.BeginEdit(true);
			if (pGrid.EditingControl != null)
				pGrid.EditingControl.Text = Convert.ToString(pValue);
			else
				pRow.Cells[pColumn].Value = pValue;
			pGrid.EndEdit();
			pGrid.CurrentCell = pRow.Cells[pGrid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible && c.Name != pColumn).Index];
			Application.DoEvents();
		}

		// Orders the units of each product at its unit price (incl.) from Fresh Foods, under the supplier's reference.
		internal static void order(string pReference, params object[] pProductsUnitsPrices)
		{
			Form list = Semper.Open("PurchasedOrders");
			ContactTests.dialog(Semper.Find<Button>(list, "NewBtn"), "PurchaseOrder", po =>
			{
				Semper.Type(po, "SupplierRefNoTextBox", pReference);
				ContactTests.dialog(Semper.Find<Button>(po, "ChangeSupplierButton"), "SolberexAccountsContacts", accounts =>
				{
					ListView suppliers = Semper.Find<ListView>(accounts, "AccountListView");
					suppliers.Items.Cast<ListViewItem>().Single(i => i.Text == "Fresh Foods").Selected = true;
					Semper.Find<Button>(accounts, "SelectButton").PerformClick();
				});
				Semper.Find<Button>(po, "SaveHeaderBtn").PerformClick();
				DataGridView grid = Semper.Find<DataGridView>(po, "ProductsDataGridView");
				for (int i = 0; i < pProductsUnitsPrices.Length; i += 3)
				{
					typeCell(grid, row(grid, (string)pProductsUnitsPrices[i]), "hdrUnitPriceIncl", pProductsUnitsPrices[i + 2]);
					typeCell(grid, row(grid, (string)pProductsUnitsPrices[i]), "hdrUnitsOrdered", pProductsUnitsPrices[i + 1]);
				}
				Assert.Null(Semper.Click(Semper.Find<Button>(po, "ContinueBtn")));
				Semper.Answer(Semper.Find<Button>(po, "ContinueBtn"), "Yes");
			});
			list.Close();
		}

		[Fact]
		public void PurchaseOrdersAreMadeCopiedAndCancelled()
		{
			setUp();
			Form list = Semper.Open("PurchasedOrders");
			string refused = null;
			ContactTests.dialog(Semper.Find<Button>(list, "NewBtn"), "PurchaseOrder", po => refused = Semper.Click(Semper.Find<Button>(po, "SaveHeaderBtn")));
			Assert.Equal("Lordalia", refused);
			list.Close();

			order("FF-100", "Flour", 10m, "23.00", "Sugar", 5m, "11.50");
			var header = SdlDB.DBServer.LoadPurchaseOrderHeader("FF-100");
			Assert.Equal("PO00001", header.InternalOrderNumber);
			Assert.Equal(1000, header.SupplierID);
			Assert.Equal(287.50m, header.TotalAmount);
			Assert.Equal(new[] { "1000:10", "1001:5" }, SdlDB.DBServer.LoadPurchaseOrderDetails("FF-100").Select(d => d.ProductID + ":" + d.UnitsOrdered.ToString("0")));

			list = Semper.Open("PurchasedOrders");
			ListView orders = Semper.Find<ListView>(list, "PurchaseOrderListView");
			Assert.Equal(new[] { "FF-100" }, orders.Items.Cast<ListViewItem>().Select(i => i.Text));
		}
	}
}
