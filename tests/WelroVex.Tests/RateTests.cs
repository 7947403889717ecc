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
		public new void Dispose()
		{
			ProductTests.disposeDialogs();
			base.Dispose();
		}

		// Drinks with Cola and Coke, sold at the terminal Bar Till from the bar store.
		private static void drinks()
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
			SolberexTreeDisplay tree = new SolberexTreeDisplay();
			Form form = new Form();
			form.Controls.Add(tree);
			form.Show();
			tree.mSulRateNames.LoadAllRates(false);
			tree.Initialise(false, true, true, -1);
			tree.mSulRateNames.SetActiveRateNameID(SdlCache.ActiveVenueDefaultRateNameID);
			tree.LoadTreeview(SdlCache.ActiveVenueDefaultRateNameID);
			return tree;
		}

		private static IEnumerable<string> texts(TreeNodeCollection pNodes)
		{
			return pNodes.Cast<TreeNode>().Select(n => n.Text);
		}

		[Fact]
		public void ChargeTreeShowsTheProductsMadeAndAddsOne()
		{
			drinks();
			SolberexTreeDisplay tree = chargeTree();
			Assert.Equal("Rack Rate", tree.mSulRateNames.mRateComboBox.Text);
			TreeNode category = tree.mTreeView.Nodes.Cast<TreeNode>().Single();
			Assert.Equal("Drinks", category.Text);
			Assert.Equal(new[] { "Cola - Cola", "Coke - Coke" }, texts(category.Nodes));

			// A new product needs its category picked first.
			tree.mTreeView.SelectedNode = null;
			Assert.Equal("Semper", Semper.Click((Button)tree.Controls["NewProductButton"]));
			tree.mTreeView.SelectedNode = category;
			Semper.Click((Button)tree.Controls["NewProductButton"], "SolberexProduct", f =>
			{
				ProductTests.keep(f);
				Semper.Type(f, "NameTextBox", "Lemonade");
				Semper.Type(f, "textBoxPrice", "15.00");
				Semper.Find<Button>(f, "SaveCloseButton").PerformClick();
			});
			Assert.Equal(new[] { "Cola - Cola", "Coke - Coke", "Lemonade - Lemonade" }, texts(tree.mTreeView.Nodes[0].Nodes));
		}

		private static ListViewItem pick(Form pForm, string pList, string pText)
		{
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
			Assert.Empty(Semper.Find<ListView>(Semper.Open("SolberexTreeViewProductTypesForm/Accommodation"), "ProductTypeListView").Items);

			// A branch with nothing typed is not kept; one named is, and seen again by its number.
			Form branch = Semper.Open("SolberexTreeViewPropertiesForm");
			Semper.Find<SulOkCancel>(branch, "SulOkCancel").CancelButton.PerformClick();
			branch = Semper.Open("SolberexTreeViewPropertiesForm");
			Semper.Type(branch, "NameText", "Bar");
			Semper.Type(branch, "DescriptionText", "Bar drinks");
			Semper.OK(branch).PerformClick();
			List<SdlTreeNode> nodes = SdlDB.DBServer.LoadTreeNodes(SdlCache.ActiveVenueID);
			Assert.Equal(new[] { "Drinks", "Cola", "Coke", "Bar" }, nodes.Select(n => n.mName));
			Assert.Equal(SdlCache.ProductTypes.Single().ProductTypeID, nodes[0].mProductTypeID);
			Assert.Equal(SdlCache.Products.Single(p => p.Name == "Coke").ProductID, nodes[2].mProductID);

			branch = Semper.Open("SolberexTreeViewPropertiesForm", nodes[3].mTreeNodeID);
			Assert.Equal("Bar drinks", Semper.Find<TextBox>(branch, "DescriptionText").Text);
			Semper.Type(branch, "DescriptionText", "Cold drinks");
			Semper.Find<SulOkCancel>(branch, "SulOkCancel").CancelButton.PerformClick();
			branch = Semper.Open("SolberexTreeViewPropertiesForm", nodes[3].mTreeNodeID);
			Semper.Type(branch, "DescriptionText", "Cold drinks");
			Semper.OK(branch).PerformClick();
			Assert.Equal(new[] { "Bar drinks", "Cold drinks" }, new[] { nodes[3].mDescription, SdlDB.DBServer.LoadTreeNodes(SdlCache.ActiveVenueID)[3].mDescription });
			Assert.Equal(4, SdlDB.DBServer.CountRows("SdTreeNodes", ""));
		}

		// The custom rate of that number (-1 for a new one) as QuickBook opens it; pSeen fills it in.
		private static SolberexCustomRate customRate(int pCustomRateID, Action<Form, DataGrid> pSeen)
		{
			SolberexCustomRate rate = new SolberexCustomRate(pCustomRateID, true, false);
			Semper.While("SolberexCustomRate", f => pSeen(f, Semper.Find<DataGrid>(f, "RatesDataGrid")), () => rate.ShowDialog());
			return rate;
		}

		[Fact]
		public void CustomRatesAreSavedAndSeenAgain()
		{
			// A package needs its name; sliding amounts for one and two adults.
			SolberexCustomRate first = customRate(-1, (f, grid) =>
			{
				Semper.Edit<CheckBox>(f, "checkBoxPackage", c => c.Checked = true);
				Assert.Equal("Semper", Semper.Click(Semper.OK(f)));
				Semper.Edit<CheckBox>(f, "checkBoxPackage", c => c.Checked = false);
				grid[0, 1] = 500m;
				grid[1, 1] = 800m;
				Semper.OK(f).PerformClick();
			});
			Assert.Equal(DialogResult.OK, first.DialogResult);

			// Per person: only the per person amounts are shown.
			SolberexCustomRate second = customRate(-1, (f, grid) =>
			{
				Semper.Edit<RadioButton>(f, "PerPersonRadioButton", r => r.Checked = true);
				Assert.Equal(new[] { "Adultpp", "Child1pp", "Child2pp", "Child3pp" }, Enumerable.Range(0, 4).Select(i => grid[i, 0]));
				grid[0, 1] = 350m;
				Semper.OK(f).PerformClick();
			});
			Assert.NotEqual(first.CustomRateID, second.CustomRateID);

			customRate(first.CustomRateID, (f, grid) =>
			{
				Assert.True(Semper.Find<RadioButton>(f, "SlidingRadioButton").Checked);
				Assert.Equal(new object[] { 500m, 800m, 0m }, Enumerable.Range(0, 3).Select(i => grid[i, 1]));
				Semper.Find<SulOkCancel>(f, "SulOkCancel").CancelButton.PerformClick();
			});
			SdhCustomRate saved = SdlDB.DBServer.LoadCustomRates(second.CustomRateID);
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

			// Cola sold at 20.00 all day: refused until its product is chosen, and then a second time.
			rules.Items[2].Selected = true;
			Semper.Type(form, "ReplaceValue4TextBox", "20.00");
			Semper.Edit<CheckBox>(form, "EntireDayCheckBox", c => c.Checked = true);
			Semper.Find<Button>(form, "SelectAllButton").PerformClick();
			Assert.Equal("", Semper.Click(add));
			Semper.Edit<ComboBox>(form, "ProductComboBox", c => c.SelectedIndex = c.FindStringExact("Cola"));
			Assert.Null(Semper.Click(add));
			Assert.Equal("Semper", Semper.Click(add));

			// 10 % off drinks on Saturdays from 10:00 to 12:00.
			rules.Items[2].Selected = false;
			rules.Items[1].Selected = true;
			Semper.Type(form, "ReplaceValue3TextBox", "10");
			Semper.Edit<ComboBox>(form, "CategoryComboBox", c => c.SelectedIndex = c.FindStringExact("Drinks"));
			Semper.Edit<DateTimePicker>(form, "FromDateTimePicker", d => d.Value = DateTime.Today.AddHours(10));
			Semper.Edit<DateTimePicker>(form, "ToDateTimePicker", d => d.Value = DateTime.Today.AddHours(12));
			Semper.Edit<CheckBox>(form, "SatCheckBox", c => c.Checked = true);
			Assert.Null(Semper.Click(add));
			Assert.Equal(new[] { "Sell Cola at R20.00 entire day applied to Sun,Mon,Tue,Wed,Thu,Fri,Sat", "Discount of 10.00% on Drinks between 10:00 and 12:00 applied to Sat" },
				applied.Items.Cast<ListViewItem>().Select(i => i.Text));

			applied.Items[0].Selected = true;
			Semper.Find<Button>(form, "RemoveButton").PerformClick();
			Assert.Equal(new[] { "Discount of 10.00% on Drinks between 10:00 and 12:00 applied to Sat" }, applied.Items.Cast<ListViewItem>().Select(i => i.Text));
			Semper.Edit<CheckBox>(form, "ViewDeletedCheckBox", c => c.Checked = true);
			Assert.StartsWith("Sell Cola", applied.Items.Cast<ListViewItem>().Single().Text);
			Assert.Equal(1, SdlDB.DBServer.CountRows("SxPOSRateRules", "WHERE IsActive = 0 AND ReplaceValue4 = 20"));
		}

		[Fact]
		public void PackageNodeTakesTheRateNameChosen()
		{
			Form package = Semper.Open("SolberexTreeViewPackagesForm");
			ComboBox rates = Semper.Find<SulRateNames>(package, "SulRateNames").mRateComboBox;
			Assert.Equal(new[] { "Rack Rate" }, rates.Items.Cast<SdhRateName>().Select(r => r.Name));
			Semper.OK(package).PerformClick();
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdTreeNodes", ""));
		}
	}
}
