/*
 * Drives the product setup forms through the Semper helpers and checks what lands in SdlCache and
 * in the database through SdlDB.DBServer. Each test opens a form by name, types into and clicks
 * its controls found by name, and handles the dialogs it opens in a callback given to Semper.Click
 * or Semper.While. Dialogs handled in those Semper.Click callbacks are handed to keep, which
 * records them in a static list that Dispose empties, the last opened first, after each test. The
 * helpers addCategory, addProduct and select build the categories, products and list selection
 * that most tests start from. Semper.Click's result, a message caption or null, tells a refused
 * save from one that was taken.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SdlBase;
using Xunit;

namespace WelroVex.Tests
{
	// Product types, products and rooms as ExtraProductSetup makes them, and the forms around them.
	public class ProductTests : SemperTest, IDisposable
	{
		// The dialogs that the tests went through: disposed after the test, the last opened first (Mono
		// lays a dialog's owner out when it is disposed, which fails once the finalizer has the owner).
		private static readonly List<Form> mDialogs = new List<Form>();

		/// <summary>
		/// Returns the form it was given, so a dialog can be recorded inside an expression, as the
		/// edit callback's assertion in the room type test does.
		/// </summary>
		internal static Form keep(Form pDialog)
		{
			mDialogs.Add(pDialog);
			return pDialog;
		}

		/// <summary>
		/// The class lists IDisposable itself, so the interface call made after each test maps to
		/// this method rather than to the hidden base one; the dialogs are disposed before the base
		/// cleanup runs.
		/// </summary>
		public new void Dispose()
		{
			disposeDialogs();
			base.Dispose();
		}

		internal static void disposeDialogs()
		{
			for (int i = mDialogs.Count - 1; i >= 0; i--)
				mDialogs[i].Dispose();
			// Clearing matters because the list is static and shared by every test in the class;
			// without it the next test's Dispose would dispose the same forms again.
			mDialogs.Clear();
		}

		// Clicks the button of that text in the message box that is open.
		private static void answer(Form pMessageBox, string pButton)
		{
			// Single throws when the box has no button of that text, or more than one, so a wrong
			// answer text fails the test at once.
			pMessageBox.Controls.OfType<Button>().Single(b => b.Text == pButton).PerformClick();
		}

		internal static void addCategory(Form pSetup, string pName, bool pAccommodation, bool p24Hours = false)
		{
			Semper.Click(Semper.Find<Button>(pSetup, "AddCategoryButton"), "SolberexProductType", f =>
			{
				keep(f);
				Semper.Type(f, "NameTextBox", pName);
				if (pAccommodation)
					Semper.While("MessageBoxForm", m => answer(m, "OK"), () => Semper.While("SulSuperPassword", p =>
					{
						keep(p);
						Semper.Type(p, "InputTextBox", "letmein");
						Semper.Find<Button>(p, "OKButton").PerformClick();
					}, Semper.Find<RadioButton>(f, "AccomRadioButton").PerformClick));
				// The capacity typed here is what the room type test reads back as MaxPax 2.
				Semper.Type(f, "PaxTextBox", "2");
				// Set both ways rather than only when true, so the box ends as asked whatever the
				// form's default.
				Semper.Edit<CheckBox>(f, "IsFullDayCheckBox", c => c.Checked = p24Hours);
				Semper.OK(f).PerformClick();
			});
		}

		// A new product of the category chosen, given its name (and price); the caption of a message it shows.
		internal static string addProduct(Form pSetup, string pCategory, string pName, string pPrice = null)
		{
			// FindStringExact gives -1 for an unknown name, which leaves the combo with no
			// selection, so the category must be added first.
			Semper.Edit<ComboBox>(pSetup, "CategoriesComboBox", c => c.SelectedIndex = c.FindStringExact(pCategory));
			// Stays null if the callback never runs; otherwise it is the caption Semper.Click
			// reports for the save, null when the save was taken.
			string message = null;
			Semper.Click(Semper.Find<Button>(pSetup, "AddNewProductButton"), "SolberexProduct", f =>
			{
				keep(f);
				Semper.Type(f, "NameTextBox", pName);
				// Without a price the field keeps whatever the form put there.
				if (pPrice != null)
					Semper.Type(f, "textBoxPrice", pPrice);
				message = Semper.Click(Semper.Find<Button>(f, "SaveCloseButton"));
			});
			return message;
		}

		private static void select(Form pSetup, string pProduct)
		{
			ListView list = Semper.Find<ListView>(pSetup, "ProductsListView");
			// Single fails on no match or on two products with the same text; DoEvents then
			// processes the queued window messages so the form sees the selection before the next
			// button is clicked.
			list.Items.Cast<ListViewItem>().Single(i => i.Text == pProduct).Selected = true;
			Application.DoEvents();
		}

		[Fact]
		public void RoomTypeWithTwoRoomsIsMadeAndSeenAgain()
		{
			Form setup = Semper.Open("ExtraProductSetup");
			addCategory(setup, "Standard", true);
			var type = SdlCache.ProductTypes.Single(t => t.Name == "Standard");
			Assert.True(type.IsAccommodation);
			Assert.Equal(2, type.MaxPax);
			// The new type is given exactly one tax, the one with ID 1.
			Assert.Equal(new[] { 1 }, SdlDB.DBServer.GetProductTypeTaxIDs(type.ProductTypeID));

			// The same name again is refused.
			Semper.Click(Semper.Find<Button>(setup, "AddCategoryButton"), "SolberexProductType", f =>
			{
				keep(f);
				// Lower case on purpose: the clash with Standard is found regardless of case, and
				// the check below counts names in lower case too.
				Semper.Type(f, "NameTextBox", "standard");
				Assert.Equal("Semper", Semper.Click(Semper.OK(f)));
			});
			Assert.Single(SdlCache.ProductTypes.Where(t => t.Name.ToLower() == "standard"));

			Assert.Null(addProduct(setup, "Standard", "101"));
			Assert.Null(addProduct(setup, "Standard", "102"));
			// Sorted because the test does not depend on the list view's order.
			Assert.Equal(new[] { "101", "102" }, Semper.Find<ListView>(setup, "ProductsListView").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n));

			// A room opens as a room: hidden from the charts, then seen again so.
			select(setup, "101");
			Semper.Click(Semper.Find<Button>(setup, "EditProductButton"), "SolberexProduct", f =>
			{
				keep(f);
				Assert.Equal("Standard", Semper.Find<TextBox>(f, "TypeTextBox").Text);
				// An empty name is refused with a message captioned Semper, and the form stays
				// open for the valid name typed next.
				Semper.Type(f, "NameTextBox", "");
				Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(f, "SaveCloseButton")));
				Semper.Type(f, "NameTextBox", "101A");
				Semper.Edit<CheckBox>(f, "HideCheckBox", c => c.Checked = true);
				Semper.Find<Button>(f, "SaveCloseButton").PerformClick();
			});
			var room = SdlCache.Products.Single(p => p.Name == "101A");
			Assert.True(room.IsHidden);
			Assert.True(SdlCache.IsAccommodation(room.ProductID));
			Semper.Click(Semper.Find<Button>(setup, "CloseButton"));

			// Seen again, then moved to another room type with the form's Change.
			setup = Semper.Open("ExtraProductSetup");
			addCategory(setup, "Deluxe", true);
			Semper.Edit<ComboBox>(setup, "CategoriesComboBox", c => c.SelectedIndex = c.FindStringExact("Standard"));
			select(setup, "101A");
			Semper.Click(Semper.Find<Button>(setup, "EditProductButton"), "SolberexProduct", f =>
			{
				// keep returns its argument, so recording the dialog fits into the assertion that
				// the saved hide flag is shown again.
				Assert.True(keep(f) != null && Semper.Find<CheckBox>(f, "HideCheckBox").Checked);
				Semper.Click(Semper.Find<Button>(f, "ChangeButton"), "SulAddToGrid", g =>
				{
					keep(g);
					Semper.Edit<ComboBox>(g, "AddComboBox", c => c.SelectedItem = "Deluxe");
					Semper.Find<Button>(g, "AddButton").PerformClick();
				});
				Semper.Find<Button>(f, "SaveCloseButton").PerformClick();
			});
			// Read from the database rather than the cache, so the moved type is what was stored.
			Assert.Equal("Deluxe", SdlCache.GetProductTypesName(SdlDB.DBServer.LoadProduct(room.ProductID).ProductTypeID));
		}

		[Fact]
		public void ProductWithPriceAndTaxIsSeenAgainThenMerged()
		{
			Form setup = Semper.Open("ExtraProductSetup");
			addCategory(setup, "Drinks", false);
			// An empty name is refused even when a price is given.
			Assert.Equal("Semper", addProduct(setup, "Drinks", "", "23.00"));
			Assert.Null(addProduct(setup, "Drinks", "Cola", "23.00"));
			Assert.Null(addProduct(setup, "Drinks", "Coke", "11.50"));
			var cola = SdlCache.Products.Single(p => p.Name == "Cola");
			var coke = SdlCache.Products.Single(p => p.Name == "Coke");
			Assert.False(SdlCache.IsAccommodation(cola.ProductID));
			// The price stored for the venue's default rate name equals the 23.00 typed.
			Assert.Equal(23m, SdlDB.DBServer.GetProductPriceWeb(SdlCache.ActiveVenueDefaultRateNameID, cola.ProductID));

			SulProductsList list = Semper.Open("SulProductsList").Controls.OfType<SulProductsList>().Single();
			// SubItems[0] repeats the item's own text, so Skip(1) leaves the category and price
			// columns.
			Assert.Equal(new[] { "Drinks", "23.00" }, list.Items.Cast<ListViewItem>().Single(i => i.Text == "Cola").SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(i => i.Text));

			// Seen again: its price with and without the category's VAT of 15 %.
			select(setup, "Cola");
			Semper.Click(Semper.Find<Button>(setup, "EditProductButton"), "SolberexProduct", f =>
			{
				keep(f);
				Assert.Equal("23.00", Semper.Find<TextBox>(f, "textBoxPrice").Text);
				// Worked: 23.00 including 15 % VAT gives 23.00 / 1.15 = 20.00 excluding.
				Assert.Equal("20.00", Semper.Find<TextBox>(f, "textBoxPriceExcl").Text);
			});

			// Coke merged into Cola: its prices go with it, and it is gone.
			Form merge = Semper.Open("SolberexMergeProducts/Products");
			// Merging with nothing chosen is refused.
			Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(merge, "MergeButton")));
			Semper.Find<ListView>(merge, "ProductListView").Items.Cast<ListViewItem>().Single(i => i.Text == "Coke").Selected = true;
			Semper.Find<Button>(merge, "AddButton").PerformClick();
			Semper.Edit<ComboBox>(merge, "DefaultComboBox", c => c.SelectedIndex = c.FindStringExact("Cola"));
			// An update that fails: the error is not hidden, and the form may be used again to finish the merge.
			SdlDB.DBServer.SetDataSet1("CREATE UNIQUE INDEX NoMerge ON SdlRates (RateNameID, RateMonth, ProductID)");
			Assert.Equal("Could not change ID", Assert.Throws<Exception>(() => Semper.Find<Button>(merge, "MergeButton").PerformClick()).Message);
			// Close stays enabled after the error, so the form is not left blocked.
			Assert.True(Semper.Find<Button>(merge, "CloseButton").Enabled);
			// With the index gone, the same form, with the same choices still made, finishes the
			// merge.
			SdlDB.DBServer.SetDataSet1("DROP INDEX NoMerge");
			Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(merge, "MergeButton")));
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdlProducts", "WHERE ProductID = " + coke.ProductID));
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdlRates", "WHERE ProductID = " + coke.ProductID));
			// Coke has no rates left, and 24 rows now carry Cola's ID.
			Assert.Equal(24, SdlDB.DBServer.CountRows("SdlRates", "WHERE ProductID = " + cola.ProductID));
		}

		[Fact]
		public void SubCategoryIsGivenTheCategoryPickedThenMoved()
		{
			Form setup = Semper.Open("ExtraProductSetup");
			addCategory(setup, "Food", false);
			addCategory(setup, "Snacks", false);

			Form form = Semper.Open("SubCategorySetup");
			// Saving a sub-category with no name is refused.
			Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(form, "SaveCloseButton")));
			Semper.Type(form, "NameTextBox", "Burgers");
			Semper.Type(form, "DescTextBox", "Burgers and wraps");
			Semper.Click(Semper.Find<Button>(form, "ChangeButton"), "SulAddToGrid", g =>
			{
				keep(g);
				Semper.Edit<ComboBox>(g, "AddComboBox", c => c.SelectedItem = "Food");
				Semper.Find<Button>(g, "AddButton").PerformClick();
			});
			// With Food picked through SulAddToGrid the save goes through without a message.
			Assert.Null(Semper.Click(Semper.Find<Button>(form, "SaveCloseButton")));
			var burgers = SdlCache.SubCategories.Single();
			Assert.Equal(SdlCache.ProductTypes.Single(t => t.Name == "Food").ProductTypeID, burgers.ProductTypeID);

			// Opened with the ID, so the form edits the existing sub-category and shows its type.
			form = Semper.Open("SubCategorySetup", burgers.SubCategoryID);
			Assert.Equal("Food", Semper.Find<TextBox>(form, "TypeTextBox").Text);
			Semper.Click(Semper.Find<Button>(form, "ChangeButton"), "SulAddToGrid", g =>
			{
				keep(g);
				Semper.Edit<ComboBox>(g, "AddComboBox", c => c.SelectedItem = "Snacks");
				Semper.Find<Button>(g, "AddButton").PerformClick();
			});
			Semper.Click(Semper.Find<Button>(form, "SaveCloseButton"));
			// Read back from the database, so the type change was stored.
			Assert.Equal("Snacks", SdlCache.GetProductTypesName(SdlDB.DBServer.LoadAllSubCategories().Single().ProductTypeID));
		}

		[Fact]
		public void ProductGetsSellingOptionsAModifierRuleAndASmallerUnit()
		{
			Form option = Semper.Open("SellingOptionsSetup");
			Semper.Type(option, "NameTextBox", "With ice");
			Semper.Type(option, "PriceTextBox", "1.00");
			Semper.Type(option, "QtyTextBox", "1");
			Semper.Click(Semper.Find<Button>(option, "SaveCloseButton"));
			Form setup = Semper.Open("ExtraProductSetup");
			addCategory(setup, "Drinks", false);
			Assert.Null(addProduct(setup, "Drinks", "Wine", "120.00"));

			select(setup, "Wine");
			Semper.Click(Semper.Find<Button>(setup, "EditProductButton"), "SolberexProduct", f =>
			{
				keep(f);
				Semper.Click(Semper.Find<Button>(f, "ModifiersButton"), "FennolioModifiers", m =>
				{
					keep(m);
					// Checking the first row picks the selling option made at the start of the
					// test.
					Semper.Find<ListView>(m, "SellingOptionsListView").Items[0].Checked = true;
					Semper.Find<Button>(m, "OKButton").PerformClick();
				});

				// A discount rule on every day: refused without its percentage, and the same rule twice.
				Semper.Click(Semper.Find<Button>(f, "ModifierRulesButton"), "SulModifierRules", r =>
				{
					keep(r);
					ListView rules = Semper.Find<ListView>(r, "ModifierRulesListView");
					// The row tagged 2 is the discount kind, as the rule text asserted below
					// shows.
					rules.Items.Cast<ListViewItem>().Single(i => (int)i.Tag == 2).Selected = true;
					Application.DoEvents();
					Semper.Find<Button>(r, "SelectAllButton").PerformClick();
					// Without a percentage the add is refused with a message whose caption is
					// empty, not Semper.
					Assert.Equal("", Semper.Click(Semper.Find<Button>(r, "AddRuleButton")));
					Semper.Type(r, "ReplaceValueYTextBox", "10");
					Semper.Edit<CheckBox>(r, "EntireDayCheckBox", c => c.Checked = true);
					Semper.Find<Button>(r, "SelectAllButton").PerformClick();
					Assert.Null(Semper.Click(Semper.Find<Button>(r, "AddRuleButton")));
					Assert.Equal("Discount of 10% entire day applied to Sun,Mon,Tue,Wed,Thu,Fri,Sat", Semper.Find<ListView>(r, "ActiveRulesListView").Items.Cast<ListViewItem>().Single().Text);
					Semper.Type(r, "ReplaceValueYTextBox", "10");
					Semper.Edit<CheckBox>(r, "EntireDayCheckBox", c => c.Checked = true);
					Semper.Find<Button>(r, "SelectAllButton").PerformClick();
					// The same discount rule a second time is refused with a Semper message.
					Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(r, "AddRuleButton")));

					// Buy 2 get 1 free from 10:00 to 12:00 on Fridays: refused from 11:00 on, taken from 12:00 on.
					rules.SelectedItems[0].Selected = false;
					rules.Items.Cast<ListViewItem>().Single(i => (int)i.Tag == 1).Selected = true;
					Application.DoEvents();
					// Each triple holds from, to and the caption expected: 10:00 to 12:00 is
					// taken, 11:00 to 13:00 overlaps it and is refused, and 12:00 to 14:00 starts
					// where the first ends and is taken.
					foreach (string[] times in new[] { new[] { "10:00", "12:00", null }, new[] { "11:00", "13:00", "Semper" }, new[] { "12:00", "14:00", null } })
					{
						Semper.Type(r, "ReplaceValueXTextBox", "2");
						Semper.Type(r, "ReplaceValueYTextBox", "1");
						Semper.Edit<DateTimePicker>(r, "FromDateTimePicker", d => d.Value = System.DateTime.Parse("2026-12-10 " + times[0]));
						Semper.Edit<DateTimePicker>(r, "ToDateTimePicker", d => d.Value = System.DateTime.Parse("2026-12-10 " + times[1]));
						Semper.Edit<CheckBox>(r, "FriCheckBox", c => c.Checked = true);
						Assert.Equal(times[2], Semper.Click(Semper.Find<Button>(r, "AddRuleButton")));
					}
				});

				// Sold by the 750 ml bottle and by the glass, whose size must divide the bottle.
				Semper.Edit<ComboBox>(f, "UnitsOfMeasureComboBox", c => c.SelectedIndex = 1);
				Semper.Edit<ComboBox>(f, "SizeComboBox", c => c.SelectedIndex = c.FindStringExact("750 ml"));
				Semper.Edit<RadioButton>(f, "CanBeSoldRadioButton", b => b.Checked = true);
				Semper.Click(Semper.Find<Button>(f, "ChangeSmallestUnitButton"), "SmallUnitProducts", u =>
				{
					keep(u);
					Semper.Type(u, "NameTextBox", "Wine Glass");
					// Worked: 750 / 300 = 2.5 glasses, so 300 is refused; 750 / 250 = 3, so 250 is
					// taken.
					Semper.Type(u, "SalesQtyTextBox", "300");
					Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(u, "SaveCloseButton")));
					Semper.Type(u, "SalesQtyTextBox", "250");
					Semper.Type(u, "textBoxPrice", "50.00");
					Semper.Find<Button>(u, "SaveCloseButton").PerformClick();
				});
				// The new small-unit product's name is shown back on the product form.
				Assert.Equal("Wine Glass", Semper.Find<TextBox>(f, "SmallestUnitTextBox").Text);
				Semper.Find<Button>(f, "SaveCloseButton").PerformClick();
			});

			var wine = SdlCache.Products.Single(p => p.Name == "Wine");
			var glass = SdlCache.Products.Single(p => p.Name == "Wine Glass");
			Assert.Equal(SdlCache.SellingOptions.Single().CommentID, wine.SellingOptions.Single());
			// ValueFrom is null for the entire-day discount and holds the start times of the two
			// Friday rules taken; OrderBy puts the null first.
			Assert.Equal(new[] { null, "10:00", "12:00" }, SdlDB.DBServer.LoadProductModifierRules(wine.ProductID, false).Select(r => r.ValueFrom).OrderBy(v => v));
			Assert.Equal(750m, wine.SalesQuantity);
			Assert.True(wine.CanBeSoldSmallerUnits);
			// The link runs both ways: Wine points to the glass as its small unit, and the glass
			// to Wine as its master.
			Assert.Equal(glass.ProductID, wine.SmallUnitsProductID);
			Assert.Equal(wine.ProductID, glass.MasterProductID);
			Assert.Equal(250m, glass.SalesQuantity);

			// Never sold as smaller units, but the user keeps the glass: the choice goes back to the glass.
			select(setup, "Wine");
			Semper.Click(Semper.Find<Button>(setup, "EditProductButton"), "SolberexProduct", f =>
			{
				keep(f);
				// Choosing Never sold raises a message box; answering No keeps the glass, and the
				// form turns the choice back to Can be sold.
				Semper.While("MessageBoxForm", m => answer(m, "No"), () => Semper.Edit<RadioButton>(f, "NeverSoldRadioButton", b => b.Checked = true));
				Assert.True(Semper.Find<RadioButton>(f, "CanBeSoldRadioButton").Checked);
				Semper.Find<Button>(f, "SaveCloseButton").PerformClick();
			});
			Assert.True(SdlCache.Products.Single(p => p.Name == "Wine").CanBeSoldSmallerUnits);
			SulProductsList list = Semper.Open("SulProductsList").Controls.OfType<SulProductsList>().Single();
			// SubItems[2] is the price column after the name and category, so the glass is listed
			// at the 50.00 it was given.
			Assert.Equal("50.00", list.Items.Cast<ListViewItem>().Single(i => i.Text == "Wine Glass").SubItems[2].Text);
		}

		[Fact]
		public void RoomStatusIsChosen()
		{
			Form setup = Semper.Open("ExtraProductSetup");
			addCategory(setup, "Standard", true);
			addProduct(setup, "Standard", "101");
			// The only product this test makes.
			int room = SdlCache.Products.Single().ProductID;

			Form form = Semper.Open("SolberexProductStatuses", room);
			// OK starts disabled while no status is chosen.
			Assert.False(Semper.OK(form).Enabled);
			ListView statuses = Semper.Find<ListView>(form, "ProductStatusesListView");
			ListViewItem dirty = statuses.Items.Cast<ListViewItem>().Single(i => i.Text == "Dirty");
			// Both Selected and Focused are set, and messages are pumped, so the form sees a
			// chosen row before OK is clicked.
			dirty.Selected = dirty.Focused = true;
			Application.DoEvents();
			Semper.Click(Semper.OK(form));
			// The test expects the Dirty row to be stored as status ID 2.
			Assert.Equal(2, SdlDB.DBServer.LoadProduct(room).ProductStatusID);
		}

		[Fact]
		public void VatRateIsChangedFromTheOldRate()
		{
			// VAT with a long-stay rate of 8.4 % (the main program's tax form sets it): the form's first change (14 to 15 %,
			// 8.4 to 9 % for long stays) moves only the long-stay rate.
			SdlDB.DBServer.SetDataSet1("UPDATE SdlTaxes SET RuleDays = 28, RulePercentage = 8.4");
			Form form = Semper.Open("SolberexUpdateVat");
			Semper.While("MessageBoxForm", m => answer(m, m.Controls.OfType<Button>().Any(b => b.Text == "Cancel") ? "OK" : "OK"),
				Semper.Find<Button>(form, "buttonUpdateTaxPercentages").PerformClick);
			// The main rate moved from 14 to 15 and the long-stay rate from 8.4 to 9.
			Assert.Equal(new[] { 15.0, 9.0 }, SdlDB.DBServer.LoadAllTaxes().Select(t => new[] { t.mPercentage, t.mRulePercentage }).Single());

			Semper.Type(form, "textBoxOldTaxPercentage", "15");
			Semper.Type(form, "textBoxNewTaxPercentage", "16");
			// The second run, from 15 to 16, moves only the main rate and leaves the long-stay
			// rate at 9.
			Semper.While("MessageBoxForm", m => answer(m, "OK"), Semper.Find<Button>(form, "buttonUpdateTaxPercentages").PerformClick);
			Assert.Equal(new[] { 16.0, 9.0 }, SdlDB.DBServer.LoadAllTaxes().Select(t => new[] { t.mPercentage, t.mRulePercentage }).Single());
		}

		[Fact]
		public void RoomsAreMergedIntoARoomWithoutBookingsTheirBookingsTimed()
		{
			Form setup = Semper.Open("ExtraProductSetup");
			// The last argument makes Hall a 24-hour type, the case where the merged booking is
			// given a time slot below.
			addCategory(setup, "Hall", true, true);
			addProduct(setup, "Hall", "Hall A");
			addProduct(setup, "Hall", "Hall B");
			int a = SdlCache.Products.Single(p => p.Name == "Hall A").ProductID, b = SdlCache.Products.Single(p => p.Name == "Hall B").ProductID;
			// Inserted directly so that Hall A has a booking spanning two days.
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdReservations (ReservationID, ProductID, DateArrival, DateDepart) VALUES (1, " + a + ", '2026-12-01', '2026-12-03')");

			// Hall A has a booking: only Hall B may be merged into.
			Form merge = Semper.Open("SolberexMergeProducts");
			// Hall A is left out of the merge targets because it has a booking.
			Assert.Equal(new[] { "Hall B" }, Semper.Find<ComboBox>(merge, "DefaultComboBox").Items.Cast<object>().Select(i => i.ToString()));
			Semper.Find<ListView>(merge, "ProductListView").Items.Cast<ListViewItem>().Single(i => i.Text == "Hall A").Selected = true;
			Semper.Find<Button>(merge, "AddButton").PerformClick();
			// The merge list shows the time slot the booking will get on the target.
			Assert.Equal("00:00 - 00:30", Semper.Find<ListView>(merge, "MergeListView").Items[0].SubItems[1].Text);
			// Index 0 is Hall B, the only target offered.
			Semper.Edit<ComboBox>(merge, "DefaultComboBox", c => c.SelectedIndex = 0);
			Semper.Click(Semper.Find<Button>(merge, "MergeButton"));
			// The moved booking sits on Hall B with the old depart date as its arrival, a 00:00 to
			// 00:30 slot and Is24Hours 0.
			Assert.Equal(1, SdlDB.DBServer.CountRows("SdReservations", "WHERE ProductID = " + b + " AND DateArrival = '2026-12-03' AND StartTime = '00:00' AND EndTime = '00:30' AND Is24Hours = 0"));
			// Hall A's product row is gone after the merge.
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdlProducts", "WHERE ProductID = " + a));
		}
	}
}
