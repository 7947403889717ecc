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
	}
}
