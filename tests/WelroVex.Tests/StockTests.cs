/*
 * Each test drives the program's forms through the shared helpers to buy, receive, move, issue,
 * verify and plan stock, and to cost recipes, then checks the results in the server's tables, the
 * forms' lists and exported workbooks. Most tests build on each other's helpers: setUp makes the
 * supplier and the two products, order and receive run a purchase order through the forms, and
 * stocked combines them into ten Flour and five Sugar in the Main Store. Products and rows are
 * found by their text, so the names typed in setUp must match the names later passed to row, pick
 * and node. Some tests write rows straight into the database to stand for sales or deliveries made
 * elsewhere, then read the effects back through the forms.
 */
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
		/// <summary>
		/// Because the class lists IDisposable again, this public method, not the base's, is the
		/// one called through the interface when a test ends. It hides the base method and must
		/// call it.
		/// </summary>
		public new void Dispose()
		{
			// The dialogs are disposed first. The base then disposes the forms still open and lets
			// the finalizer thread, held during the test, run again.
			ProductTests.disposeDialogs();
			base.Dispose();
		}

		// A supplier with that account number, and two stock items that it sells: Flour (1000) and Sugar (1001).
		internal static void setUp()
		{
			// The supplier is made through the accounts list: a new account, its type chosen in a
			// nested dialog, then its details typed and saved. Any message box that saving shows
			// is closed unread.
			Form list = Semper.Open("SolberexAccountsContacts");
			ContactTests.dialog(Semper.Find<Button>(list, "NewAccountButton"), "SolberexAccountNew", f =>
			{
				ContactTests.dialog(Semper.Find<Button>(f, "AccTypeButton"), "SolberexAccountType", types =>
				{
					ListBox listBox = Semper.Find<ListBox>(types, "listBox");
					// Single throws unless exactly one account type is named Supplier, so the test
					// fails early if the types are missing.
					listBox.SelectedItem = listBox.Items.Cast<SdlBase.SemperWCF.SdlAccountType>().Single(t => t.Name == "Supplier");
					Semper.OK(types).PerformClick();
				});
				Semper.Type(f, "textBox_Name", "Fresh Foods");
				Semper.Type(f, "textBox_CommPerc", "0");
				Semper.Type(f, "textBox_AccountNumber", "S001");
				Semper.Click(Semper.Find<Button>(f, "SaveButton"));
			});
			// The category must exist before stockItem runs, because each product is placed in the
			// category chosen in the combo box.
			Form setup = Semper.Open("ExtraProductSetup");
			ProductTests.addCategory(setup, "Pantry", false);
			stockItem(setup, "Flour");
			stockItem(setup, "Sugar");
			setup.Close();
		}

		// A product of the pantry that is bought and kept in stock.
		private static void stockItem(Form pSetup, string pName)
		{
			// The category is chosen before the product dialog opens, so the new product is added
			// under Pantry.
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

		/// <summary>
		/// Finds the one row whose cell in that column shows the text. Single throws when no row or
		/// more than one row matches, and a null cell compares as an empty string.
		/// </summary>
		private static DataGridViewRow row(DataGridView pGrid, string pProduct, string pColumn = "hdrProduct")
		{
			return pGrid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[pColumn].Value) == pProduct);
		}

		// Types the value into the cell as a user does: the cell is entered, edited and left.
		internal static void typeCell(DataGridView pGrid, DataGridViewRow pRow, string pColumn, object pValue)
		{
			// The edit is made through the editing control where the cell has one. Leaving the
			// cell and raising the validated event make the grid handle the value as it would
			// after a user's entry.
			pGrid.CurrentCell = pRow.Cells[pColumn];
			pGrid.BeginEdit(true);
			// Some cells show no editing control on BeginEdit, for example a check box cell. Their
			// value is then set directly.
			if (pGrid.EditingControl != null)
				pGrid.EditingControl.Text = Convert.ToString(pValue);
			else
				pRow.Cells[pColumn].Value = pValue;
			pGrid.EndEdit();
			// Moving to the first other visible column leaves the edited cell. First throws if the
			// edited column is the only visible one.
			pGrid.CurrentCell = pRow.Cells[pGrid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible && c.Name != pColumn).Index];
			// Mono's grid validates a cell left by a click, not one left in code: as the click would.
			typeof(DataGridView).GetMethod("OnCellValidated", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(pGrid, new object[] { new DataGridViewCellEventArgs(pGrid.Columns[pColumn].Index, pRow.Index) });
			Application.DoEvents();
		}

		// Edits the cell through the grid's editing control and ends the edit, which Mono's grid validates before it sets the value.
		private static void editCell(DataGridView pGrid, DataGridViewCell pCell, string pText)
		{
			// Unlike typeCell, this does not leave the cell or raise the validated event.
			// EditingControl must exist, so it suits only text and combo box cells.
			pGrid.CurrentCell = pCell;
			pGrid.BeginEdit(true);
			pGrid.EditingControl.Text = pText;
			pGrid.EndEdit();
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
				// The arguments come in threes of product, units and price: ("Flour", 10m,
				// "23.00") orders 10 Flour at 23.00, and ("Sugar", 5m, "11.50") adds the next row.
				for (int i = 0; i < pProductsUnitsPrices.Length; i += 3)
				{
					// The price is typed before the units on each row, and each row is looked up
					// again because the grid may have been refreshed by the edit before.
					typeCell(grid, row(grid, (string)pProductsUnitsPrices[i]), "hdrUnitPriceIncl", pProductsUnitsPrices[i + 2]);
					typeCell(grid, row(grid, (string)pProductsUnitsPrices[i]), "hdrUnitsOrdered", pProductsUnitsPrices[i + 1]);
				}
				// The first press of Continue shows no message box. The second asks a question,
				// which is answered Yes.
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
			ContactTests.dialog(Semper.Find<Button>(list, "NewBtn"), "PurchaseOrder", po =>
			{
				Assert.True(Semper.Reachable(Semper.Find<Button>(po, "SaveHeaderBtn")));
				// Saving the header before a supplier is chosen is refused, and the message box
				// caption is kept for the assertion after the dialog closes.
				refused = Semper.Click(Semper.Find<Button>(po, "SaveHeaderBtn"));
			});
			Assert.Equal("Lordalia", refused);
			list.Close();

			order("FF-100", "Flour", 10m, "23.00", "Sugar", 5m, "11.50");
			var header = SdlDB.DBServer.LoadPurchaseOrderHeader("FF-100");
			Assert.Equal("PO00001", header.InternalOrderNumber);
			Assert.Equal(1000, header.SupplierID);
			// 10 Flour at 23.00 plus 5 Sugar at 11.50: 230.00 + 57.50 = 287.50.
			Assert.Equal(287.50m, header.TotalAmount);
			Assert.Equal(new[] { "1000:10", "1001:5" }, SdlDB.DBServer.LoadPurchaseOrderDetails("FF-100").Select(d => d.ProductID + ":" + d.UnitsOrdered.ToString("0")));

			// Copied under the supplier's next reference, then cancelled: it is listed with the cancelled orders.
			list = Semper.Open("PurchasedOrders");
			// The copy keeps the lines of FF-100 and only needs a new supplier reference before
			// its header is saved.
			ContactTests.dialog(pick(list, "FF-100", "CopyBtn"), "PurchaseOrder", po =>
			{
				Semper.Type(po, "SupplierRefNoTextBox", "FF-101");
				Assert.Null(Semper.Click(Semper.Find<Button>(po, "SaveHeaderBtn")));
				Semper.Answer(Semper.Find<Button>(po, "ContinueBtn"), "Yes");
			});
			Assert.Equal(new[] { "1000:10", "1001:5" }, SdlDB.DBServer.LoadPurchaseOrderDetails("FF-101").Select(d => d.ProductID + ":" + d.UnitsOrdered.ToString("0")));
			// Internal numbers are given in sequence: the copy follows PO00001.
			Assert.Equal("PO00002", SdlDB.DBServer.LoadPurchaseOrderHeader("FF-101").InternalOrderNumber);
			Semper.Answer(pick(list, "FF-101", "CancelOrderBtn"), "Yes");
			ListView orders = Semper.Find<ListView>(list, "PurchaseOrderListView");
			Assert.Equal(new[] { "FF-100" }, orders.Items.Cast<ListViewItem>().Select(i => i.Text));
			// Checking the radio button refills the same ListView, so orders shows the cancelled
			// orders without being found again.
			Semper.Find<RadioButton>(list, "CancelledRadioBtn").Checked = true;
			Assert.Equal(new[] { "FF-101" }, orders.Items.Cast<ListViewItem>().Select(i => i.Text));
		}

		[Fact]
		public void ASupplierIsMadeFromThePurchaseOrder()
		{
			// No setUp here: the supplier does not exist yet and is made from the chooser the
			// purchase order opens.
			Form list = Semper.Open("PurchasedOrders");
			string refused = "";
			ContactTests.dialog(Semper.Find<Button>(list, "NewBtn"), "PurchaseOrder", po =>
			{
				ContactTests.dialog(Semper.Find<Button>(po, "ChangeSupplierButton"), "SolberexAccountsContacts", accounts =>
					ContactTests.dialog(Semper.Find<Button>(accounts, "NewAccountButton"), "SolberexAccountNew", f =>
					{
						Semper.Type(f, "textBox_Name", "Fresh Foods");
						Semper.Type(f, "textBox_AccountNumber", "S001");
						refused = Semper.Click(Semper.Find<Button>(f, "SaveButton"));
					}));
				// Once the new account is saved and the chooser closes, its name appears in the
				// order's supplier box.
				Assert.Equal("Fresh Foods", Semper.Find<TextBox>(po, "SupplierNameTextBox").Text);
			});
			Assert.Null(refused);
			list.Close();
		}

		// The order's item in the list, chosen, and the button of the list to press.
		private static Button pick(Form pList, string pOrder, string pButton)
		{
			ListView orders = Semper.Find<ListView>(pList, "PurchaseOrderListView");
			ListViewItem item = orders.Items.Cast<ListViewItem>().Single(i => i.Text == pOrder);
			// Selected, Focused and FocusedItem are all set, and events are pumped, so the list's
			// selection handlers have run before the button is used.
			item.Selected = item.Focused = true;
			orders.FocusedItem = item;
			Application.DoEvents();
			return Semper.Find<Button>(pList, pButton);
		}

		// Receives the units of each product of the order into the order's storage area (Main Store).
		internal static void receive(string pReference, params object[] pProductsUnits)
		{
			// The arguments come in pairs of product and units received, such as ("Flour", "10").
			Form list = Semper.Open("PurchasedOrders");
			ContactTests.dialog(pick(list, pReference, "RecievedBtn"), "PurchaseOrder", po =>
			{
				DataGridView grid = Semper.Find<DataGridView>(po, "ProductsDataGridView");
				for (int i = 0; i < pProductsUnits.Length; i += 2)
					typeCell(grid, row(grid, (string)pProductsUnits[i]), "hdrUnitsRecieved", pProductsUnits[i + 1]);
				// Answering Yes to the receive question opens the goods received entry. Its save
				// button must lie inside the window while it is open.
				ContactTests.whileOpen("GoodsReceive", g => Assert.True(Semper.Reachable(Semper.Find<Button>(g, "SaveHeaderButton"))), () => Semper.Answer(Semper.Find<Button>(po, "RecieveBtn"), "Yes"));
			});
			list.Close();
		}

		// The stock of the product in the storage area (1 Main Store, 2 Bar Store), as the server keeps it.
		internal static decimal onHand(int pProductID, int pStorageAreaID)
		{
			// Sums BalanceAvail over every row of the product in that area, so stock held in
			// several rows is counted once.
			return SdlDB.SQLGetDecimal(SdlDB.DBServer.GetDataSet1("SELECT SUM(BalanceAvail) FROM SdlGoodsOnHand WHERE ProductID = " + pProductID + " AND StorageAreaID = " + pStorageAreaID).Tables[0].Rows[0][0]);
		}

		[Fact]
		public void OrdersAreReceivedIntoStock()
		{
			setUp();
			order("FF-100", "Flour", 10m, "23.00", "Sugar", 5m, "11.50");
			// More than ordered is taken as all that was ordered.
			receive("FF-100", "Flour", "12", "Sugar", "4");
			var details = SdlDB.DBServer.LoadPurchaseOrderDetails("FF-100");
			// Flour typed as 12 is stored as the 10 ordered; Sugar keeps the 4 typed of the 5
			// ordered.
			Assert.Equal(new[] { "1000:10", "1001:4" }, details.Select(d => d.ProductID + ":" + d.UnitsReceived.ToString("0")));
			// The order is marked completed although one Sugar was not received.
			Assert.Equal(1, SdlDB.DBServer.LoadPurchaseOrderHeader("FF-100").CompletedIndicator);
			Assert.Equal(10m, onHand(1000, 1));
			Assert.Equal(4m, onHand(1001, 1));
		}

		// Flour and Sugar ordered and received into the Main Store in full.
		internal static void stocked()
		{
			setUp();
			order("FF-100", "Flour", 10m, "23.00", "Sugar", 5m, "11.50");
			receive("FF-100", "Flour", "10", "Sugar", "5");
		}

		[Fact]
		public void StockIsMovedBetweenStorageAreas()
		{
			stocked();
			Form transfer = Semper.Open("StockTransfer");
			Semper.Edit<ComboBox>(transfer, "StorageAreaComboBox", c => c.SelectedIndex = c.FindStringExact("Main Store"));
			DataGridView grid = Semper.Find<DataGridView>(transfer, "ProductsDataGrid");
			// More than there is is refused.
			string refused = null;
			// 12 exceeds the 10 Flour in the Main Store, so the cell's validation shows a message
			// box, whose caption is kept.
			Semper.While("MessageBoxForm", f => refused = f.Text, () => typeCell(grid, row(grid, "Flour"), "hdrMasterUnitsToTransfer", "12"));
			Assert.Equal("Lordalia", refused);
			typeCell(grid, row(grid, "Flour"), "hdrMasterUnitsToTransfer", "3");
			TreeView to = Semper.Find<TreeView>(transfer, "ToTreeView");
			to.SelectedNode = to.Nodes.Cast<TreeNode>().Single(n => n.Text == "Bar Store");
			Semper.Answer(Semper.Find<Button>(transfer, "TransferButton"), "Yes");
			// The Main Store keeps 10 - 3 = 7 Flour; Sugar is untouched.
			Assert.Equal(new[] { "Bar Store: Flour 3 x Units", "Main Store: Flour 7 x Units", "Main Store: Sugar 5 x Units" }, stockOnHand());
		}

		// The products' tree holds the products under their categories.
		private static TreeNode node(TreeNodeCollection pNodes, string pText)
		{
			// A depth-first search in which each node is tried before its children, matching by
			// prefix so that a recipe shown as "Bread (Cost: ...)" is found by "Bread". The first
			// match is returned, and null when none matches.
			foreach (TreeNode tNode in pNodes)
			{
				if (tNode.Text.StartsWith(pText))
					return tNode;
				TreeNode found = node(tNode.Nodes, pText);
				if (found != null)
					return found;
			}
			return null;
		}

		// Adds the quantity of the product to the recipe chosen, at the product's last cost price.
		private static string addToRecipe(Form pRecipes, string pProduct, string pQuantity)
		{
			// The product is chosen in the tree before the quantity is typed, and the caption of
			// any message box that Add shows is returned.
			TreeView products = Semper.Find<TreeView>(pRecipes, "ProductsTreeView");
			products.SelectedNode = node(products.Nodes, pProduct);
			Semper.Type(pRecipes, "QtyTextBox", pQuantity);
			return Semper.Click(Semper.Find<Button>(pRecipes, "AddButton"));
		}

		[Fact]
		public void RecipesAreCostedFromTheirProducts()
		{
			stocked();
			Form recipes = Semper.Open("ManageRecipes");
			// The product dialog opens while the Add Recipe click is running, and is filled in and
			// saved there.
			ContactTests.whileOpen("SolberexProduct", f =>
			{
				Semper.Type(f, "NameTextBox", "Bread");
				Semper.Click(Semper.Find<Button>(f, "ChangeButton"), "SulAddToGrid", g =>
				{
					Semper.Edit<ComboBox>(g, "AddComboBox", c => c.SelectedItem = "Pantry");
					Semper.Find<Button>(g, "AddButton").PerformClick();
				});
				Semper.Find<Button>(f, "SaveCloseButton").PerformClick();
			}, () => Semper.Click(Semper.Find<Button>(recipes, "AddRecipeButton")));
			TreeView tree = Semper.Find<TreeView>(recipes, "RecipeTreeView");
			tree.SelectedNode = node(tree.Nodes, "Bread");
			// An empty quantity is refused with a message box.
			Assert.Equal("Semper", addToRecipe(recipes, "Flour", ""));
			Assert.Null(addToRecipe(recipes, "Flour", "2"));
			Assert.Null(addToRecipe(recipes, "Sugar", "1"));
			Assert.Null(Semper.Click(Semper.Find<Button>(recipes, "SaveCloseButton")));
			// Saving closes the form and disposes it, so it is opened again to read what was
			// stored.
			Assert.True(recipes.IsDisposed);

			// Flour at 20.00 and Sugar at 10.00 a unit (tax excluded): 2 x 20.00 + 10.00.
			recipes = Semper.Open("ManageRecipes");
			tree = Semper.Find<TreeView>(recipes, "RecipeTreeView");
			Assert.StartsWith("Bread (Cost: ", node(tree.Nodes, "Bread").Text);
			// The tax-excluded prices come from the order: 23.00 / 1.15 = 20.00 for Flour and
			// 11.50 / 1.15 = 10.00 for Sugar.
			Assert.Contains("50.00)", node(tree.Nodes, "Bread").Text);
			Assert.Equal(2, node(tree.Nodes, "Bread").Nodes.Count);
			ContactTests.dialog(Semper.Find<Button>(recipes, "RecipeCostingButton"), "SolberexRecipesCosting", f =>
			{
				DataGridView grid = Semper.Find<DataGridView>(f, "RecipesDataGrid");
				Assert.Equal(50m, Convert.ToDecimal(row(grid, "Bread", "hdrRecipeProduct").Cells["hdrRecipeCostPrice"].Value));
			});

			// Bread sold at 75.00 on the default rate: its price on the staff rate stays 30.00.
			int bread = SdlCache.Products.Single(p => p.Name == "Bread").ProductID;
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdlRateNames (RateNameID, Name, IsActive) VALUES (1000, 'Staff', 1)");
			// The staff price is written for the first day of the current month, the month the
			// costing form is expected to read.
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdlRates (RateNameID, ProductID, RateMonth, Price) VALUES (1000, " + bread + ", '" + DateTime.Today.ToString("yyyy-MM-01") + "', 30)");
			ContactTests.dialog(Semper.Find<Button>(recipes, "RecipeCostingButton"), "SolberexRecipesCosting", f =>
			{
				DataGridView grid = Semper.Find<DataGridView>(f, "RecipesDataGrid");
				row(grid, "Bread", "hdrRecipeProduct").Cells["hdrSellingPrice"].Value = "75.00";
				// Updating the rate table shows a message box, whose caption is checked.
				Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(f, "UpdateRateTableButton")));
			});
			// The staff rate still holds only its one row at 30.
			Assert.Equal(1, SdlDB.DBServer.CountRows("SdlRates", "WHERE RateNameID = 1000 AND Price = 30"));
			// Six rows of the default rate for Bread hold the new price of 75.
			Assert.Equal(6, SdlDB.DBServer.CountRows("SdlRates", "WHERE RateNameID = " + SdlCache.ActiveVenueDefaultRateNameID + " AND ProductID = " + bread + " AND Price = 75"));

			// Sugar kept by volume with no sales quantity: added by the millilitre, a unit each.
			SdlDB.DBServer.SetDataSet1("UPDATE SdlProducts SET MeasurementTypeID = 1 WHERE Name = 'Sugar'");
			// The cache is loaded again so that the forms see Sugar's new measurement type instead
			// of the one cached before the update.
			SdlCache.Products = SdlDB.DBServer.LoadAllProducts();
			recipes = Semper.Open("ManageRecipes");
			tree = Semper.Find<TreeView>(recipes, "RecipeTreeView");
			tree.SelectedNode = node(tree.Nodes, "Bread");
			Assert.Null(addToRecipe(recipes, "Sugar", "1"));
			// The Sugar added now brings one more unit at 10.00: 50.00 + 10.00 = 60.00.
			Assert.Contains("60.00)", node(tree.Nodes, "Bread").Text);
		}

		// The stock list: "area: product units" of each line.
		private static string[] stockOnHand()
		{
			Form form = Semper.Open("StockOnHand");
			// Each line is the area, the product and the units, taken from the first and third
			// sub-items and sorted, so the order of the list does not matter.
			string[] lines = Semper.Find<ListView>(form, "StockListView").Items.Cast<ListViewItem>().Select(i => i.Text + ": " + i.SubItems[1].Text + " " + i.SubItems[3].Text).OrderBy(l => l).ToArray();
			form.Close();
			return lines;
		}

		[Fact]
		public void StockIsIssuedToAUser()
		{
			stocked();
			Form issue = Semper.Open("StockIssueProductsControl");
			Button issueButton = Semper.Find<Button>(issue, "IssueButton");
			// Issuing with no units entered is refused with a message box.
			Assert.Equal("Semper", Semper.Click(issueButton));
			DataGridView grid = Semper.Find<DataGridView>(issue, "StockGridView");
			// The issue column must be visible inside the window for a user to type in it.
			Assert.True(Semper.Reachable(grid, grid.GetColumnDisplayRectangle(grid.Columns["hdrUnitsIssue"].Index, false)));
			typeCell(grid, row(grid, "Flour"), "hdrUnitsIssue", "2");
			// The reasons dialog opens while the issue question is being answered.
			ContactTests.whileOpen("IssueReasons", r =>
			{
				Semper.Type(r, "ReasonTextBox", "Kitchen");
				Semper.Find<Button>(r, "OKButton").PerformClick();
			}, () => Semper.Answer(issueButton, "Yes"));
			// 10 Flour less the 2 issued.
			Assert.Equal(8m, onHand(1000, 1));
			Assert.Equal(new[] { "Main Store: Flour 8 x Units", "Main Store: Sugar 5 x Units" }, stockOnHand());
		}

		[Fact]
		public void GoodsReceivedAreListedAndTheirPricesCompared()
		{
			stocked();
			// The second delivery of Flour costs 25.30, or 22.00 without tax, where the first cost
			// 20.00.
			order("FF-200", "Flour", 10m, "25.30");
			receive("FF-200", "Flour", "10");
			Form list = Semper.Open("GoodsReceived");
			ListView received = Semper.Find<ListView>(list, "GoodsReceivedListView");
			Assert.Equal(new[] { "FF-100", "FF-200" }, received.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
			// Selection handlers run only when events are pumped, so DoEvents follows the
			// selection.
			received.Items.Cast<ListViewItem>().Single(i => i.Text == "FF-200").Selected = true;
			Application.DoEvents();
			// The comparison is written to a workbook and a message box is shown. Sheet then reads
			// the newest file with that title.
			Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(list, "priceComparisonBtn")));
			// Flour at 22.00 a unit (tax excluded), 2.00 more than at the last delivery.
			string[] lines = Semper.Lines(Semper.Sheet("GRV Price Comparison FF-200"));
			Assert.Equal(new[] { "Product,Units,UnitPrice,PreviousPrice,Difference", "Flour,10,22,20,2" }, lines);
		}

		// A sale of the product at the POS (another program): its stock taken from no storage area yet, or taken (pStockUpdated).
		private static void posSale(int pProductID, int pQuantity, bool pStockUpdated)
		{
			// The sale is dated a minute ago. With pStockUpdated it gets StockUpdated 1 and
			// storage area 1; without, StockUpdated 0 and no storage area. IsPOSPrinted is 1 in
			// both cases.
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdTransactions (ProductID, Quantity, StockUpdated, StorageAreaID, IsPOSPrinted, DateEffective, DateChanged, VenueID) VALUES ("
				+ pProductID + ", " + pQuantity + ", " + (pStockUpdated ? "1, 1" : "0, NULL") + ", 1, datetime('now', 'localtime', '-1 minute'), datetime('now', 'localtime', '-1 minute'), " + SdlCache.ActiveVenueID + ")");
		}

		private static void check(Form pForm, string pProduct)
		{
			// Ticks the one item that has a sub-item showing the product. Single throws if none or
			// several do.
			Semper.Find<ListView>(pForm, "StockListView").Items.Cast<ListViewItem>().Single(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(s => s.Text == pProduct)).Checked = true;
		}

		[Fact]
		public void SalesWithoutAStorageAreaAreGivenOneAndTheirStockTaken()
		{
			stocked();
			posSale(1000, 3, false);
			Form status = Semper.Open("SulStockStatus", 3);
			// The sale is ticked, given the Main Store and assigned, after which it leaves the
			// list.
			check(status, "Flour");
			Semper.Edit<ComboBox>(status, "StorageAreaComboBox", c => c.SelectedIndex = c.FindStringExact("Main Store"));
			Semper.Find<Button>(status, "buttonStorageArea").PerformClick();
			Assert.Empty(Semper.Find<ListView>(status, "StockListView").Items);
			// Sales given an area but not yet processed are listed under this option and must be
			// ticked again.
			Semper.Find<RadioButton>(status, "radioButtonUnprocessed").Checked = true;
			check(status, "Flour");
			Assert.Null(Semper.Click(Semper.Find<Button>(status, "buttonProcess")));
			Assert.Empty(Semper.Find<ListView>(status, "StockListView").Items);
			// Processing the sale takes its 3 Flour: 10 - 3 = 7.
			Assert.Equal(7m, onHand(1000, 1));
		}

		[Fact]
		public void StockIsVerifiedAndCorrected()
		{
			stocked();
			// Sugar is also the small unit of Flour: its books agree, so neither is listed.
			SdlDB.DBServer.SetDataSet1("UPDATE SdlProducts SET SmallUnitsProductID = 1001 WHERE ProductID = 1000");
			Form verify = Semper.Open("SolberexVerifyStock");
			Assert.Empty(Semper.Find<ListView>(verify, "ProductsListView").Items);
			verify.Close();
			// 3 Flour sold, but their stock was never taken: the 10 counted are 3 more than the books hold.
			posSale(1000, 3, true);
			verify = Semper.Open("SolberexVerifyStock");
			ListViewItem flour = Semper.Find<ListView>(verify, "ProductsListView").Items.Cast<ListViewItem>().Single();
			// The fifth and twelfth sub-items show the 10 counted and the difference of 3.
			Assert.Equal(new[] { "Flour", "10", "3" }, new[] { flour.Text, flour.SubItems[5].Text, flour.SubItems[12].Text });
			// Correcting shows a message box captioned Verify Stock, after which Flour is no
			// longer listed and its stock stays 10.
			Assert.Equal("Verify Stock", Semper.Click(Semper.Find<Button>(verify, "CorrectButton")));
			Assert.Empty(Semper.Find<ListView>(verify, "ProductsListView").Items);
			Assert.Equal(10m, onHand(1000, 1));
		}

		[Fact]
		public void StockVariancesWithoutACostAreGivenTheLastCostPrice()
		{
			stocked();
			// 2.5 Flour found over at a stock take of the main program, recorded without a cost.
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdTransactions (Stock_ProductID, Quantity, Amount, Comments, AccountID, VenueID) VALUES (1000, 2.5, 0, 'Stock Variance', "
				+ SdlCache.ActiveVenueAccountID + ", " + SdlCache.ActiveVenueID + ")");
			Form verify = Semper.Open("SolberexVerifyStock");
			// Fix lists the variances without a cost, each shown with the product's last cost
			// price: 23.00 / 1.15 = 20.00 for Flour.
			Semper.Find<Button>(verify, "FixButton").PerformClick();
			ListView fix = Semper.Find<ListView>(verify, "FixListView");
			Assert.Equal(new[] { "Flour", "20.00", "2.5" }, new[] { fix.Items[0].Text, fix.Items[0].SubItems[3].Text, fix.Items[0].SubItems[5].Text });
			// The first update is refused with a message box, and copying the cost prices in lets
			// the second succeed.
			Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(verify, "UpdateCostButton")));
			Semper.Find<Button>(verify, "CopyCostPriceButton").PerformClick();
			Assert.Equal("Verify Stock", Semper.Click(Semper.Find<Button>(verify, "UpdateCostButton")));
			Assert.Empty(fix.Items);
			// The variance now carries the cost of 20.00, and a goods received line records the
			// 2.5 units found.
			Assert.Equal(20m, SdlDB.SQLGetDecimal(SdlDB.DBServer.GetDataSet1("SELECT CostPrice FROM SdTransactions WHERE Comments = 'Stock Variance'").Tables[0].Rows[0][0]));
			Assert.Equal(2.5m, SdlDB.SQLGetDecimal(SdlDB.DBServer.GetDataSet1("SELECT NumUnitsReceived FROM SdlGoodsReceivedDetail WHERE OrderNumber LIKE 'SEMPER VERIFY STOCK%'").Tables[0].Rows[0][0]));
		}

		[Fact]
		public void StockIsPlannedMovedAndOrdered()
		{
			stocked();
			Form planner = Semper.Open("StockPlanner");
			DataGridView grid = Semper.Find<DataGridView>(planner, "ProductsDataGridView");
			// A grid's button cell has no button to click, so the Flour row's transfer cell is
			// clicked by raising the grid's content click event, which opens the transfer dialog.
			ContactTests.whileOpen("StockPlannerTransfer", t =>
			{
				DataGridView areas = Semper.Find<DataGridView>(t, "ProductsDataGridView");
				DataGridViewRow main = row(areas, "Main Store", "hdrFromStorageArea");
				string refused = null;
				Semper.While("MessageBoxForm", f => refused = f.Text, () =>
				{
					editCell(areas, main.Cells["hdrToStorageAreaCombo"], "Bar Store");
					// Neither edit should bring up a message box.
					editCell(areas, main.Cells["hdrTransferQty"], "4");
				});
				Assert.Null(refused);
				Semper.Answer(Semper.Find<Button>(t, "TransferBtn"), "OK");
			}, () => typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["hdrTransferBtn"].Index, row(grid, "Flour", "hdrProductCode").Index) }));
			Assert.Equal(6m, onHand(1000, 1));
			// 4 of the 10 Flour moved: 6 stay in the Main Store.
			Assert.Equal(4m, onHand(1000, 2));

			// The order quantity typed on the Sugar row is carried into the new purchase order.
			typeCell(grid, grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["hdrProductCode"].Value) == "Sugar"), "hdrOrderQty", "20");
			ContactTests.dialog(Semper.Find<Button>(planner, "OrderBtn"), "PurchaseOrder", po =>
			{
				Semper.Type(po, "SupplierRefNoTextBox", "FF-300");
				ContactTests.dialog(Semper.Find<Button>(po, "ChangeSupplierButton"), "SolberexAccountsContacts", accounts =>
				{
					Semper.Find<ListView>(accounts, "AccountListView").Items.Cast<ListViewItem>().Single(i => i.Text == "Fresh Foods").Selected = true;
					Semper.Find<Button>(accounts, "SelectButton").PerformClick();
				});
				Assert.Null(Semper.Click(Semper.Find<Button>(po, "SaveHeaderBtn")));
				Semper.Answer(Semper.Find<Button>(po, "ContinueBtn"), "Yes");
			});
			// The order holds only the Sugar line, at the 20 typed in the planner.
			Assert.Equal(new[] { "1001:20" }, SdlDB.DBServer.LoadPurchaseOrderDetails("FF-300").Select(d => d.ProductID + ":" + d.UnitsOrdered.ToString("0")));

			Semper.Click(Semper.Find<Button>(planner, "ExportBtn"));
			string[] lines = Semper.Lines(Semper.Sheet("Stock Planner"));
			// The header row is skipped. Flour is shown in both areas and Sugar in the Main Store
			// alone.
			Assert.Equal(new[] { "Pantry,Flour,Flour,Main Store, Bar Store,10,0,0", "Pantry,Sugar,Sugar,Main Store,5,0,0" }, lines.Skip(1));
		}

		[Fact]
		public void GoodsAreReturnedFromTheStorageAreasThatHoldThem()
		{
			stocked();
			Form transfer = Semper.Open("StockTransfer");
			DataGridView grid = Semper.Find<DataGridView>(transfer, "ProductsDataGrid");
			typeCell(grid, row(grid, "Flour"), "hdrMasterUnitsToTransfer", "3");
			TreeView to = Semper.Find<TreeView>(transfer, "ToTreeView");
			to.SelectedNode = to.Nodes.Cast<TreeNode>().Single(n => n.Text == "Bar Store");
			// 3 of the 10 Flour are moved to the Bar Store, leaving 7 in the Main Store.
			Semper.Answer(Semper.Find<Button>(transfer, "TransferButton"), "Yes");
			transfer.Close();

			// 9 Flour sent back: more than the 7 left in the Main Store, so they are taken from both areas.
			Form list = Semper.Open("GoodsReceived");
			Semper.Find<ListView>(list, "GoodsReceivedListView").Items.Cast<ListViewItem>().Single(i => i.Text == "FF-100").Selected = true;
			Application.DoEvents();
			ContactTests.dialog(Semper.Find<Button>(list, "ReturnButton"), "GoodsReceive", g =>
			{
				DataGridView lines = Semper.Find<DataGridView>(g, "OrderDataGrid");
				// The split by storage area is asked for while saving; the 9 are split as 7 + 2.
				typeCell(lines, row(lines, "Flour"), "hdrUnitsToReturn", "9");
				ContactTests.whileOpen("GoodsReturnByStorageArea", r =>
				{
					DataGridView areas = Semper.Find<DataGridView>(r, "ProductsDataGridView");
					typeCell(areas, row(areas, "Main Store", "hdrStorageArea"), "hdrUnitsToReturn", "7");
					typeCell(areas, row(areas, "Bar Store", "hdrStorageArea"), "hdrUnitsToReturn", "2");
					Semper.Find<Button>(r, "SaveCloseBtn").PerformClick();
				}, () => Semper.Answer(Semper.Find<Button>(g, "SaveCloseButton"), "Yes"));
			});
			// The Main Store had 7 and gave all of them; the Bar Store had 3 and gave 2.
			Assert.Equal(0m, onHand(1000, 1));
			Assert.Equal(1m, onHand(1000, 2));
			Assert.Equal(9m, SdlDB.SQLGetDecimal(SdlDB.DBServer.GetDataSet1("SELECT NumUnitsReturned FROM SdlGoodsReceivedDetail WHERE ProductID = 1000").Tables[0].Rows[0][0]));
		}

		[Fact]
		public void GoodsAreReceivedWithoutAnOrder()
		{
			setUp();
			Form list = Semper.Open("GoodsReceived");
			// The new entry opens beside the list.
			Semper.Find<Button>(list, "NewButton").PerformClick();
			// The entry is not shown as a dialog, so it is found among the open forms. Single
			// throws if more than one entry is open.
			Form g = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "GoodsReceive");
			// Saving before a supplier is chosen is refused with a message box.
			Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(g, "SaveHeaderButton")));
			ContactTests.dialog(Semper.Find<Button>(g, "ChangeSupplierButton"), "SolberexAccountsContacts", accounts =>
			{
				Semper.Find<ListView>(accounts, "AccountListView").Items.Cast<ListViewItem>().Single(i => i.Text == "Fresh Foods").Selected = true;
				Semper.Find<Button>(accounts, "SelectButton").PerformClick();
			});
			Semper.Type(g, "RefNoTextBox", "INV-1");
			// A delivery of 10.00, tax not included.
			Semper.Type(g, "DeliveryTextBox", "10.00");
			Semper.Edit<CheckBox>(g, "DeliveryIncludeTaxCheckBox", c => c.Checked = false);
			// The products are chosen as the lines open: 6 Flour at 11.50 a unit (tax included), 1.25 off the line.
			ContactTests.whileOpen("GoodsRecieveProductSelect", p =>
			{
				DataGridView products = Semper.Find<DataGridView>(p, "ProductsDataGridView");
				typeCell(products, row(products, "Flour"), "hdrNumUnits", "6");
				string refused = null;
				Semper.While("MessageBoxForm", f => refused = f.Text, () =>
				{
					typeCell(products, row(products, "Flour"), "hdrUnitPriceIncl", "11.50");
					typeCell(products, row(products, "Flour"), "hdrLineItemDiscountIncl", "1.25");
				});
				Assert.Null(refused);
				// Only rows whose Selected box is ticked are added to the entry.
				row(products, "Flour").Cells["Selected"].Value = true;
				Semper.Find<Button>(p, "AddButton").PerformClick();
			}, () => Semper.Find<Button>(g, "SaveHeaderButton").PerformClick());
			// 69.00 less 1.25, and the delivery with its 15 % tax; the tax of the lines less the discount's, and the delivery's.
			Assert.Equal("R 79.25", Semper.Find<TextBox>(g, "InvoiceTotalTextBox").Text);
			Assert.Equal("R 10.34", Semper.Find<TextBox>(g, "InvoiceTaxTextBox").Text);
			Semper.Answer(Semper.Find<Button>(g, "SaveCloseButton"), "Yes");
			Assert.True(g.IsDisposed);
			Assert.Equal(6m, onHand(1000, 1));
			// A unit at 10.00 (tax excluded), less its share of the discount (1.25 less tax over 6).
			Assert.Equal(9.82m, Math.Round(SdlDB.DBServer.GetProductLastPrice(1000), 2));
			// The list beside the entry is refreshed and shows the new delivery under its
			// reference.
			Assert.Equal(new[] { "INV-1" }, Semper.Find<ListView>(list, "GoodsReceivedListView").Items.Cast<ListViewItem>().Select(i => i.Text));
		}

		[Fact]
		public void DeliveryOfAnOnlineSupplierIsFilledInAndReceived()
		{
			setUp();
			// Fresh Foods delivers through Bidfoods, which holds a delivery of 5 Sugar for the venue's reference (and one for another's).
			AccountTests.openCard("Fresh Foods", card =>
			{
				// The delivery rows are matched to the supplier by this venue reference.
				Semper.Type(card, "textBoxVenueRef", "VEN-7");
				Semper.Find<Button>(card, "SaveButton").PerformClick();
			});
			// Two stored deliveries: BF-1 for VEN-7 and BF-2 for another venue's reference, which
			// must not appear.
			SdlDB.DBServer.SetDataSet1("INSERT INTO BidfoodsGRVs (VenueReference, InvoiceNumber, ProductName, UOM, Qty, UnitpriceExcl, UnitpriceIncl, VatAmount, ExtendedCostExcl, ExtendedCostIncl) VALUES " +
				"('VEN-7', 'BF-1', 'Sugar', 'kg', 5, 10, 11.5, 7.5, 50, 57.5), ('VEN-9', 'BF-2', 'Flour', 'kg', 9, 1, 1.15, 1.35, 9, 10.35)");
			Form list = Semper.Open("GoodsReceived");
			// A new entry of Fresh Foods under the reference, its lines filled in.
			Func<string, DataGridView> delivery = pReference =>
			{
				Semper.Find<Button>(list, "NewButton").PerformClick();
				Form entry = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "GoodsReceive");
				ContactTests.dialog(Semper.Find<Button>(entry, "ChangeSupplierButton"), "SolberexAccountsContacts", accounts =>
				{
					Semper.Find<ListView>(accounts, "AccountListView").Items.Cast<ListViewItem>().Single(i => i.Text == "Fresh Foods").Selected = true;
					Semper.Find<Button>(accounts, "SelectButton").PerformClick();
				});
				Semper.Type(entry, "RefNoTextBox", pReference);
				Semper.Find<Button>(entry, "SaveHeaderButton").PerformClick();
				return Semper.Find<DataGridView>(entry, "OrderDataGrid");
			};
			DataGridView lines = delivery("BF-1");
			// The held row for BF-1 fills the grid's product, units and totals without and with
			// tax.
			Assert.Equal(new[] { "Sugar 5 50 57.5" }, lines.Rows.Cast<DataGridViewRow>()
				.Select(r => string.Join(" ", new[] { "hdrProduct", "hdrNumUnits", "hdrTotalExcl", "hdrTotal" }.Select(c => r.Cells[c].Value))));
			Semper.Answer(Semper.Find<Button>(lines.FindForm(), "SaveCloseButton"), "Yes");
			Assert.Equal(5m, onHand(1001, 1));
			// The last price is the tax-excluded unit price of the delivery: 50 / 5 = 10.
			Assert.Equal(10m, SdlDB.DBServer.GetProductLastPrice(1001));
			// Received, the delivery is not offered again.
			lines = delivery("BF-3");
			// BF-3 matches no held delivery, so the grid holds only its empty new row.
			Assert.Equal(0, lines.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
			lines.FindForm().Dispose();
		}
	}
}
