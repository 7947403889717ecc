/*
 * Exercises the product tree, rate and price forms by opening them by name through Semper, typing
 * into and clicking their controls, and then checking both what the controls show and what
 * SdlDB.DBServer reads back. Shared setup goes through drinks and the ProductTests helpers, which
 * build categories, products and a terminal through the setup forms. The rate-details test instead
 * writes its monthly rates with SQL and reloads SdlCache.RateNames so the forms see them. Small
 * helpers wrap a modal dialog in Semper.While, hand the shown form to the test's callback, and
 * return the dialog object once it closes so its result properties can be asserted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using Xunit;

namespace WelroVex.Tests
{
	// The trees of products and the rates: the tree forms as the start opens them, and the tree display,
	// custom rates and prices asked as their callers (not yet in the build) open them.
	public class RateTests : SemperTest, IDisposable
	{
		/// <summary>
		/// Because the class lists IDisposable itself, an interface call reaches this hiding
		/// method, so the dialog cleanup runs ahead of SemperTest's own disposal.
		/// </summary>
		public new void Dispose()
		{
			ProductTests.disposeDialogs();
			base.Dispose();
		}

		// Drinks with Cola and Coke, sold at the terminal Bar Till from the bar store.
		internal static void drinks()
		{
			Form setup = Semper.Open("ExtraProductSetup");
			ProductTests.addCategory(setup, "Drinks", false);
			ProductTests.addProduct(setup, "Drinks", "Cola", "23.00");
			ProductTests.addProduct(setup, "Drinks", "Coke", "11.50");
			Form terminal = Semper.Open("TerminalSetup");
			Semper.Type(terminal, "NameTextBox", "Bar Till");
			Semper.Type(terminal, "NumberTextBox", "T7");
			DataGridView grid = Semper.Find<DataGridView>(terminal, "LinkDataGridView");
			grid.Rows[0].Cells[0].Value = true;
			grid.Rows[0].Cells[2].Value = 2;
			Semper.Click(Semper.Find<Button>(terminal, "SaveCloseButton"));
		}

		// The tree of the products that can be charged, as SolberexCharge shows it.
		private static SolberexTreeDisplay chargeTree()
		{
			// The display is put on a shown form so it and its child controls have window handles
			// before any rates are loaded into it.
			SolberexTreeDisplay tree = new SolberexTreeDisplay();
			Form form = new Form();
			form.Controls.Add(tree);
			form.Show();
			// Rates load before Initialise, and the venue's default rate is made active before
			// LoadTreeview gets the same ID, so the combo and the tree agree; the test expects
			// that combo to read "Rack Rate".
			tree.mSulRateNames.LoadAllRates(false);
			tree.Initialise(false, true, true, -1);
			tree.mSulRateNames.SetActiveRateNameID(SdlCache.ActiveVenueDefaultRateNameID);
			tree.LoadTreeview(SdlCache.ActiveVenueDefaultRateNameID);
			return tree;
		}

		private static IEnumerable<string> texts(TreeNodeCollection pNodes)
		{
			// The Select is lazy, so node texts are read when the assertion enumerates them and
			// reflect the collection at that moment; an empty collection gives an empty sequence.
			return pNodes.Cast<TreeNode>().Select(n => n.Text);
		}

		[Fact]
		public void ChargeTreeShowsTheProductsMadeAndAddsOne()
		{
			drinks();
			SolberexTreeDisplay tree = chargeTree();
			Assert.Equal("Rack Rate", tree.mSulRateNames.mRateComboBox.Text);
			// Single fails the test unless the tree has exactly one top-level node, the category.
			TreeNode category = tree.mTreeView.Nodes.Cast<TreeNode>().Single();
			Assert.Equal("Drinks", category.Text);
			// Each product node reads as its name twice joined by " - ", in the order the products
			// were added.
			Assert.Equal(new[] { "Cola - Cola", "Coke - Coke" }, texts(category.Nodes));

			// A new product needs its category picked first.
			tree.mTreeView.SelectedNode = null;
			// With no node selected the assertion expects the click to return "Semper"; only once
			// Drinks is selected is the button expected to open SolberexProduct.
			Assert.Equal("Semper", Semper.Click((Button)tree.Controls["NewProductButton"]));
			tree.mTreeView.SelectedNode = category;
			Semper.Click((Button)tree.Controls["NewProductButton"], "SolberexProduct", f =>
			{
				ProductTests.keep(f);
				Semper.Type(f, "NameTextBox", "Lemonade");
				Semper.Type(f, "textBoxPrice", "15.00");
				Semper.Find<Button>(f, "SaveCloseButton").PerformClick();
			});
			// The tree is read again through Nodes[0] rather than the earlier category reference,
			// and Lemonade is expected last under Drinks.
			Assert.Equal(new[] { "Cola - Cola", "Coke - Coke", "Lemonade - Lemonade" }, texts(tree.mTreeView.Nodes[0].Nodes));
		}

		private static ListViewItem pick(Form pForm, string pList, string pText)
		{
			// Single fails unless exactly one item carries the text; earlier selections are not
			// cleared, so successive calls build a multi-selection, as with Cola and Coke below.
			ListViewItem item = Semper.Find<ListView>(pForm, pList).Items.Cast<ListViewItem>().Single(i => i.Text == pText);
			item.Selected = item.Focused = true;
			return item;
		}

		[Fact]
		public void TreeGetsTheTypesAndProductsPickedAndItsBranchesEdited()
		{
			drinks();
			Form types = Semper.Open("SolberexTreeViewProductTypesForm");
			pick(types, "ProductTypeListView", "Drinks");
			Semper.OK(types).PerformClick();
			Form products = Semper.Open("SolberexTreeViewProductsForm");
			pick(products, "TreeViewProductsListView", "Cola");
			pick(products, "TreeViewProductsListView", "Coke");
			Semper.OK(products).PerformClick();
			// The Accommodation entry of the types form lists no types, Drinks being the only
			// category made.
			Assert.Empty(Semper.Find<ListView>(Semper.Open("SolberexTreeViewProductTypesForm/Accommodation"), "ProductTypeListView").Items);

			// A branch with nothing typed is not kept; one named is, and seen again by its number.
			Form branch = Semper.Open("SolberexTreeViewPropertiesForm");
			// Cancelling an empty branch form adds nothing, which the count of four rows at the
			// end confirms.
			Semper.Find<SulOkCancel>(branch, "SulOkCancel").CancelButton.PerformClick();
			branch = Semper.Open("SolberexTreeViewPropertiesForm");
			Semper.Type(branch, "NameText", "Bar");
			Semper.Type(branch, "DescriptionText", "Bar drinks");
			Semper.OK(branch).PerformClick();
			// Rows come back in the order saved: the type, its two picked products, then the
			// branch, with the type and product rows carrying their IDs.
			List<SdlTreeNode> nodes = SdlDB.DBServer.LoadTreeNodes(SdlCache.ActiveVenueID);
			Assert.Equal(new[] { "Drinks", "Cola", "Coke", "Bar" }, nodes.Select(n => n.mName));
			Assert.Equal(SdlCache.ProductTypes.Single().ProductTypeID, nodes[0].mProductTypeID);
			Assert.Equal(SdlCache.Products.Single(p => p.Name == "Coke").ProductID, nodes[2].mProductID);

			// Opening with a node ID loads that branch for editing instead of starting a new one.
			branch = Semper.Open("SolberexTreeViewPropertiesForm", nodes[3].mTreeNodeID);
			Assert.Equal("Bar drinks", Semper.Find<TextBox>(branch, "DescriptionText").Text);
			Semper.Type(branch, "DescriptionText", "Cold drinks");
			// Cancelling discards the typed description; it is typed again and accepted on the
			// next opening.
			Semper.Find<SulOkCancel>(branch, "SulOkCancel").CancelButton.PerformClick();
			branch = Semper.Open("SolberexTreeViewPropertiesForm", nodes[3].mTreeNodeID);
			Semper.Type(branch, "DescriptionText", "Cold drinks");
			Semper.OK(branch).PerformClick();
			// nodes is the list loaded before the edit, so it still holds the old description
			// while a fresh load shows the new one; the row count staying at four shows the edit
			// updated the branch in place.
			Assert.Equal(new[] { "Bar drinks", "Cold drinks" }, new[] { nodes[3].mDescription, SdlDB.DBServer.LoadTreeNodes(SdlCache.ActiveVenueID)[3].mDescription });
			Assert.Equal(4, SdlDB.DBServer.CountRows("SdTreeNodes", ""));
		}

		// The custom rate of that number (-1 for a new one) as QuickBook opens it; pSeen fills it in.
		private static SolberexCustomRate customRate(int pCustomRateID, Action<Form, DataGrid> pSeen)
		{
			SolberexCustomRate rate = new SolberexCustomRate(pCustomRateID, true, false);
			// While runs ShowDialog and hands the shown form and its rates grid to pSeen; the
			// returned object still holds DialogResult and CustomRateID after the dialog closes.
			Semper.While("SolberexCustomRate", f => pSeen(f, Semper.Find<DataGrid>(f, "RatesDataGrid")), () => rate.ShowDialog());
			return rate;
		}

		[Fact]
		public void CustomRatesAreSavedAndSeenAgain()
		{
			// Breakfast and dinner may be put on custom rate packages.
			Form setup = Semper.Open("ExtraProductSetup");
			ProductTests.addCategory(setup, "Meals", false);
			foreach (string meal in new[] { "Breakfast", "Dinner" })
				Semper.Click(Semper.Find<Button>(setup, "AddNewProductButton"), "SolberexProduct", f =>
				{
					ProductTests.keep(f);
					Semper.Type(f, "NameTextBox", meal);
					Semper.Edit<CheckBox>(f, "PackageCheckBox", c => c.Checked = true);
					Semper.Find<Button>(f, "SaveCloseButton").PerformClick();
				});

			// A package needs its name; sliding amounts for one and two adults, with breakfast and dinner.
			SolberexCustomRate first = customRate(-1, (f, grid) =>
			{
				Semper.Edit<CheckBox>(f, "checkBoxPackage", c => c.Checked = true);
				// Ticking package and accepting with no package name is expected to be refused
				// with "Semper".
				Assert.Equal("Semper", Semper.Click(Semper.OK(f)));
				Semper.Type(f, "PackageNameTextBox", "Dinner, bed and breakfast");
				// Column 1 of the rates grid holds the amounts, rows 0 and 1 being one and two
				// adults; they are read back when the rate is reopened.
				grid[0, 1] = 500m;
				grid[1, 1] = 800m;
				DataGrid products = Semper.Find<DataGrid>(f, "ProductsDataGrid");
				// In the products grid column 1 holds the product text and column 2 its amount, so
				// Breakfast gets 120 and Dinner 250.
				products[0, 2] = 120m;
				products[1, 2] = 250m;
				Semper.OK(f).PerformClick();
			});
			Assert.Equal(DialogResult.OK, first.DialogResult);

			// Per person: only the per person amounts are shown.
			SolberexCustomRate second = customRate(-1, (f, grid) =>
			{
				Semper.Edit<RadioButton>(f, "PerPersonRadioButton", r => r.Checked = true);
				// After switching to per person, column 0 lists only the four per-person names.
				Assert.Equal(new[] { "Adultpp", "Child1pp", "Child2pp", "Child3pp" }, Enumerable.Range(0, 4).Select(i => grid[i, 0]));
				grid[0, 1] = 350m;
				Semper.OK(f).PerformClick();
			});
			// Each opening with -1 saves a new rate under its own ID.
			Assert.NotEqual(first.CustomRateID, second.CustomRateID);

			customRate(first.CustomRateID, (f, grid) =>
			{
				// Reopened by its ID, the first rate comes back as sliding with its amounts; the
				// third row, never typed, reads 0.
				Assert.True(Semper.Find<RadioButton>(f, "SlidingRadioButton").Checked);
				Assert.Equal(new object[] { 500m, 800m, 0m }, Enumerable.Range(0, 3).Select(i => grid[i, 1]));
				Assert.Equal("Dinner, bed and breakfast", Semper.Find<TextBox>(f, "PackageNameTextBox").Text);
				DataGrid products = Semper.Find<DataGrid>(f, "ProductsDataGrid");
				Assert.Equal(new object[] { "Breakfast - Breakfast", 120m, "Dinner - Dinner", 250m }, new[] { products[0, 1], products[0, 2], products[1, 1], products[1, 2] });
				// Cancelled, so the check leaves the saved rate unchanged.
				Semper.Find<SulOkCancel>(f, "SulOkCancel").CancelButton.PerformClick();
			});
			SdhCustomRate saved = SdlDB.DBServer.LoadCustomRates(second.CustomRateID);
			// The per-person rate is checked straight from the database: RateType 1 and 350 as its
			// per-adult amount.
			Assert.Equal(1, saved.RateType);
			Assert.Equal(350m, saved.Adultpp);
		}

		[Fact]
		public void PosRateRulesAreAppliedOnceThenRemoved()
		{
			drinks();
			Form form = Semper.Open("SulPosRateRules");
			Button add = Semper.Find<Button>(form, "AddRuleButton");
			ListView rules = Semper.Find<ListView>(form, "PosRateRulesListView");
			ListView applied = Semper.Find<ListView>(form, "ActiveRulesListView");
			// All four controls the rules use must be reachable before anything is typed.
			Assert.True(new[] { "AddRuleButton", "SelectAllButton", "ReplaceValue3TextBox", "ReplaceValue4TextBox" }.All(n => Semper.Reachable(Semper.Find<Control>(form, n))));

			// Cola sold at 20.00 all day: refused until its product is chosen, and then a second time.
			rules.Items[2].Selected = true;
			Semper.Type(form, "ReplaceValue4TextBox", "20.00");
			Semper.Edit<CheckBox>(form, "EntireDayCheckBox", c => c.Checked = true);
			Semper.Find<Button>(form, "SelectAllButton").PerformClick();
			// With no product chosen the add is expected to return an empty string, then null once
			// Cola is chosen, and "Semper" when the same rule is added again.
			Assert.Equal("", Semper.Click(add));
			Semper.Edit<ComboBox>(form, "ProductComboBox", c => c.SelectedIndex = c.FindStringExact("Cola"));
			Assert.Null(Semper.Click(add));
			Assert.Equal("Semper", Semper.Click(add));

			// 10 % off drinks on Saturdays from 10:00 to 12:00.
			rules.Items[2].Selected = false;
			// The second rule kind takes a percentage in ReplaceValue3 and a category; only the
			// time of day of the two pickers shows in its text.
			rules.Items[1].Selected = true;
			Semper.Type(form, "ReplaceValue3TextBox", "10");
			Semper.Edit<ComboBox>(form, "CategoryComboBox", c => c.SelectedIndex = c.FindStringExact("Drinks"));
			Semper.Edit<DateTimePicker>(form, "FromDateTimePicker", d => d.Value = DateTime.Today.AddHours(10));
			Semper.Edit<DateTimePicker>(form, "ToDateTimePicker", d => d.Value = DateTime.Today.AddHours(12));
			Semper.Edit<CheckBox>(form, "SatCheckBox", c => c.Checked = true);
			Assert.Null(Semper.Click(add));
			// Select all lists every day from Sunday to Saturday, while the discount names only
			// Saturday; amounts print with two decimals after the prefix R.
			Assert.Equal(new[] { "Sell Cola at R20.00 entire day applied to Sun,Mon,Tue,Wed,Thu,Fri,Sat", "Discount of 10.00% on Drinks between 10:00 and 12:00 applied to Sat" },
				applied.Items.Cast<ListViewItem>().Select(i => i.Text));

			applied.Items[0].Selected = true;
			// Removing the selected first rule leaves only the discount listed.
			Semper.Find<Button>(form, "RemoveButton").PerformClick();
			Assert.Equal(new[] { "Discount of 10.00% on Drinks between 10:00 and 12:00 applied to Sat" }, applied.Items.Cast<ListViewItem>().Select(i => i.Text));
			// Showing deleted rules lists just the removed one, and the database keeps its row
			// with IsActive 0, so removal deactivates rather than deletes.
			Semper.Edit<CheckBox>(form, "ViewDeletedCheckBox", c => c.Checked = true);
			Assert.StartsWith("Sell Cola", applied.Items.Cast<ListViewItem>().Single().Text);
			Assert.Equal(1, SdlDB.DBServer.CountRows("SxPOSRateRules", "WHERE IsActive = 0 AND ReplaceValue4 = 20"));
		}

		private static IEnumerable<string> row(ListView pList, string pType)
		{
			// Finds the one item whose text is pType and returns its remaining subitem texts, one
			// per date column, skipping the type label itself; it fails unless exactly one row has
			// that type.
			return pList.Items.Cast<ListViewItem>().Single(i => i.Text == pType).SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text);
		}

		// The days' amounts of a month as the rates keep them: a value a day from pFirst on, 1 more each day.
		private static string month(int pFirst)
		{
			// month(101) gives "101.00,102.00,...,131.00": always 31 values whatever the month's
			// length, so day d holds pFirst + d - 1.
			return string.Join(",", Enumerable.Range(pFirst, 31).Select(v => v + ".00"));
		}

		[Fact]
		public void RateDetailsShowTheRoomTypesAmountsByDay()
		{
			Form setup = Semper.Open("ExtraProductSetup");
			ProductTests.addCategory(setup, "Standard", true);
			ProductTests.addProduct(setup, "Standard", "101");
			int type = SdlCache.ProductTypes.Single().ProductTypeID, room = SdlCache.Products.Single().ProductID;

			// No amounts are kept yet: the next two weeks at 0.00.
			ListView rates = Semper.Find<ListView>(Semper.Open("SolberexRateDetails", type), "listViewRates");
			// One type column plus fourteen day columns starting today, headed dd/MM.
			Assert.Equal(15, rates.Columns.Count);
			Assert.Equal(DateTime.Today.ToString("dd/MM"), rates.Columns[1].Text);
			Assert.Equal(Enumerable.Repeat("0.00", 14), row(rates, "Adult1"));

			// The rack rate (sliding) and a rate per person, as the main program's rates keep them for January and February.
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdlRateNames (RateNameID, Name, IsActive) VALUES (1000, 'Bed and Breakfast', 1)");
			// Rate 2 gets rows for January and February with Adult1 and Adult2 from month; rate
			// 1000 gets rows with empty adult amounts, its Adultpp filled by the update below.
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdlRates (RateNameID, ProductTypeID, RateMonth, RateType, Adult1, Adult2) VALUES "
				+ "(2, " + type + ", '2027-01-01', 2, '" + month(101) + "', '" + month(151) + "'), (2, " + type + ", '2027-02-01', 2, '" + month(201) + "', '" + month(251) + "'), "
				+ "(1000, " + type + ", '2027-01-01', 1, '', ''), (1000, " + type + ", '2027-02-01', 1, '', '')");
			SdlDB.DBServer.SetDataSet1("UPDATE SdlRates SET Adultpp = '" + month(61) + "' WHERE RateNameID = 1000");
			// The cache of rate names is reloaded so the forms see the new Bed and Breakfast name.
			SdlCache.RateNames = SdlDB.DBServer.LoadAllRateNames();

			// 30 January to 2 February gives three columns, so the end date is not shown. Adult1
			// for 30 January is 101 + 29 = 130, then 131, and 1 February reads the February row,
			// 201; Adult2 likewise gives 180, 181, 251.
			rates = Semper.Find<ListView>(new SolberexRateDetails(2, type, new DateTime(2027, 1, 30), new DateTime(2027, 2, 2)), "listViewRates");
			Assert.Equal(new[] { "Type", "30/01", "31/01", "01/02" }, rates.Columns.Cast<ColumnHeader>().Select(c => c.Text));
			Assert.Equal(new[] { "130.00", "131.00", "201.00" }, row(rates, "Adult1"));
			Assert.Equal(new[] { "180.00", "181.00", "251.00" }, row(rates, "Adult2"));
			// With a single date one column shows; the per-person rate lists only the four pp
			// types, and 1 February reads the first value of month(61).
			rates = Semper.Find<ListView>(new SolberexRateDetails(1000, type, new DateTime(2027, 2, 1)), "listViewRates");
			Assert.Equal(new[] { "Adultpp", "Child1pp", "Child2pp", "Child3pp" }, rates.Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.Equal(new[] { "61.00" }, row(rates, "Adultpp"));

			// The rate names of the room's stay, as RatePerDayForm asks for them: none before January.
			SulRateNamesList list = new SulRateNamesList();
			// A stay over late January and early February finds both rate names with rows in those
			// months, 1000 before 2; December 2026 has no rate rows and finds none.
			Assert.Equal(new[] { 1000, 2 }, list.loadProductAccountRateNameIDs(room, -1, SdlBase.SemperWCF.Enums.RateConsts.Accommodation, true, new DateTime(2027, 1, 30), new DateTime(2027, 2, 2)));
			Assert.Empty(list.loadProductAccountRateNameIDs(room, -1, SdlBase.SemperWCF.Enums.RateConsts.Accommodation, true, new DateTime(2026, 12, 1), new DateTime(2026, 12, 5)));
		}

		[Fact]
		public void PriceAskedIsTakenOnlyAsAnAmount()
		{
			Form setup = Semper.Open("ExtraProductSetup");
			ProductTests.addCategory(setup, "Extras", false);
			ProductTests.addProduct(setup, "Extras", "Firewood", "0.00");
			ProductTests.addProduct(setup, "Extras", "Ice", "0.00");
			SolberexAskPrice ask = (SolberexAskPrice)Semper.Open("SolberexAskPrice", SdlCache.Products.Single(p => p.Name == "Firewood").ProductID);
			Assert.Equal("Firewood", Semper.Find<TextBox>(ask, "ProductNameTextBox").Text);
			// Press returns false when the amount box rejects the key, as with a letter.
			Assert.False(Semper.Press(ask, "amountTextBox", 'x'));
			// An empty amount is refused with "Enter Price".
			Assert.Equal("Enter Price", Semper.Click(Semper.OK(ask)));
			Semper.Type(ask, "amountTextBox", "25.50");
			Semper.OK(ask).PerformClick();
			// OK and Amount are read after the form is accepted; after cancelling, OK is false
			// though 8 was typed.
			Assert.True(ask.OK);
			Assert.Equal(25.50m, ask.Amount);

			ask = (SolberexAskPrice)Semper.Open("SolberexAskPrice", SdlCache.Products.Single(p => p.Name == "Ice").ProductID);
			Semper.Type(ask, "amountTextBox", "8");
			Semper.Find<SulOkCancel>(ask, "SulOkCancel").CancelButton.PerformClick();
			Assert.False(ask.OK);
		}

		// The people a product is charged for per person, as SolberexCharge asks for them.
		private static SulAskPaxPrice askPax(Action<Form> pSeen)
		{
			SulAskPaxPrice ask = new SulAskPaxPrice(-1, SdlCache.ActiveVenueDefaultRateNameID, 0, 0, 0, 0);
			// As with customRate, the dialog object is returned after it closes so its counts can
			// be read.
			Semper.While("SulAskPaxPrice", pSeen, () => ask.ShowDialog());
			return ask;
		}

		[Fact]
		public void PeopleAskedForAreTakenOrDropped()
		{
			SulAskPaxPrice ask = askPax(f =>
			{
				Assert.Equal("Child1 :", Semper.Find<Label>(f, "Child1Label").Text);
				// A minus sign is rejected in the adults box.
				Assert.False(Semper.Press(f, "AdultsPaxTextBox", '-'));
				Semper.Type(f, "AdultsPaxTextBox", "2");
				Semper.Type(f, "Child1PaxTextBox", "1");
				Semper.Find<Button>(f, "AddTranButton").PerformClick();
			});
			// Boxes left empty read as 0.
			Assert.Equal(new[] { 2, 1, 0, 0 }, new[] { ask.Adults, ask.Child1, ask.Child2, ask.Child3 });
			ask = askPax(f =>
			{
				Semper.Type(f, "AdultsPaxTextBox", "3");
				Semper.Find<Button>(f, "CloseTranButton").PerformClick();
			});
			// Closing instead of adding drops the typed 3, leaving Adults at 0.
			Assert.Equal(0, ask.Adults);
		}

		[Fact]
		public void SellingOptionsStayWhereTheModifiersAreClosedWithoutAChoice()
		{
			foreach (string name in new[] { "With ice", "Double" })
			{
				Form option = Semper.Open("SellingOptionsSetup");
				Semper.Type(option, "NameTextBox", name);
				Semper.Type(option, "PriceTextBox", "1.00");
				Semper.Type(option, "QtyTextBox", "1");
				Semper.Click(Semper.Find<Button>(option, "SaveCloseButton"));
			}
			Form setup = Semper.Open("ExtraProductSetup");
			ProductTests.addCategory(setup, "Drinks", false);
			ProductTests.addProduct(setup, "Drinks", "Gin", "30.00");
			// The product is edited twice: first every selling option is ticked and OK pressed,
			// then the modifiers form is left without OK; the two options saved the first time
			// must survive the second save.
			foreach (bool choose in new[] { true, false })
			{
				Semper.Find<ListView>(setup, "ProductsListView").Items[0].Selected = true;
				Semper.Click(Semper.Find<Button>(setup, "EditProductButton"), "SolberexProduct", f =>
				{
					ProductTests.keep(f);
					Semper.Click(Semper.Find<Button>(f, "ModifiersButton"), "FennolioModifiers", m =>
					{
						ProductTests.keep(m);
						if (!choose)
							return;
						foreach (ListViewItem item in Semper.Find<ListView>(m, "SellingOptionsListView").Items)
							item.Checked = true;
						Semper.Find<Button>(m, "OKButton").PerformClick();
					});
					Semper.Find<Button>(f, "SaveCloseButton").PerformClick();
				});
			}
			Assert.Equal(2, SdlDB.DBServer.LoadAllProducts().Single().SellingOptions.Count);
		}

		[Fact]
		public void PackageNodeTakesTheRateNameChosen()
		{
			Form package = Semper.Open("SolberexTreeViewPackagesForm");
			ComboBox rates = Semper.Find<SulRateNames>(package, "SulRateNames").mRateComboBox;
			// Only the rack rate is offered, and accepting the form as it opens adds no tree node.
			Assert.Equal(new[] { "Rack Rate" }, rates.Items.Cast<SdhRateName>().Select(r => r.Name));
			Semper.OK(package).PerformClick();
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdTreeNodes", ""));
		}
	}
}
