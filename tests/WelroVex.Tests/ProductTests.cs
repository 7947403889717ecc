using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SdlBase;
using Xunit;

namespace WelroVex.Tests
{
	// Product types, products and rooms as ExtraProductSetup makes them, and the forms around them.
	public class ProductTests : SemperTest
	{
		// Changing what a product type holds asks for the support password: the setting gets one in the
		// configuration that the program has loaded (Mono's configuration system keeps it in "cfg").
		private static void setSupportPassword(string pPassword)
		{
			System.Type manager = System.Type.GetType("System.Configuration.ConfigurationManager, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
			manager.GetProperty("AppSettings").GetValue(null);
			object system = manager.GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			object configuration = system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system);
			object section = configuration.GetType().GetMethod("GetSection").Invoke(configuration, new object[] { "appSettings" });
			object settings = section.GetType().GetProperty("Settings").GetValue(section);
			settings.GetType().GetMethod("Remove", new[] { typeof(string) }).Invoke(settings, new object[] { "SemperPassword" });
			settings.GetType().GetMethod("Add", new[] { typeof(string), typeof(string) }).Invoke(settings, new object[] { "SemperPassword", pPassword });
		}

		// Clicks the button of that text in the message box that is open.
		private static void answer(Form pMessageBox, string pButton)
		{
			pMessageBox.Controls.OfType<Button>().Single(b => b.Text == pButton).PerformClick();
		}

		private static void addCategory(Form pSetup, string pName, bool pAccommodation)
		{
			Semper.Click(Semper.Find<Button>(pSetup, "AddCategoryButton"), "SolberexProductType", f =>
			{
				Semper.Type(f, "NameTextBox", pName);
				if (pAccommodation)
					Semper.While("MessageBoxForm", m => answer(m, "OK"), () => Semper.While("SulSuperPassword", p =>
					{
						Semper.Type(p, "InputTextBox", "sup3r");
						Semper.Find<Button>(p, "OKButton").PerformClick();
					}, Semper.Find<RadioButton>(f, "AccomRadioButton").PerformClick));
				Semper.Type(f, "PaxTextBox", "2");
				Semper.OK(f).PerformClick();
			});
		}

		// A new product of the category chosen, given its name (and price); the caption of a message it shows.
		private static string addProduct(Form pSetup, string pCategory, string pName, string pPrice = null)
		{
			Semper.Edit<ComboBox>(pSetup, "CategoriesComboBox", c => c.SelectedIndex = c.FindStringExact(pCategory));
			string message = null;
			Semper.Click(Semper.Find<Button>(pSetup, "AddNewProductButton"), "SolberexProduct", f =>
			{
				Semper.Type(f, "NameTextBox", pName);
				if (pPrice != null)
					Semper.Type(f, "textBoxPrice", pPrice);
				message = Semper.Click(Semper.Find<Button>(f, "SaveCloseButton"));
			});
			return message;
		}

		private static void select(Form pSetup, string pProduct)
		{
			ListView list = Semper.Find<ListView>(pSetup, "ProductsListView");
			list.Items.Cast<ListViewItem>().Single(i => i.Text == pProduct).Selected = true;
			Application.DoEvents();
		}

		[Fact]
		public void RoomTypeWithTwoRoomsIsMadeAndSeenAgain()
		{
			setSupportPassword("sup3r");
			Form setup = Semper.Open("ExtraProductSetup");
			addCategory(setup, "Standard", true);
			var type = SdlCache.ProductTypes.Single(t => t.Name == "Standard");
			Assert.True(type.IsAccommodation);
			Assert.Equal(2, type.MaxPax);
			Assert.Equal(new[] { 1 }, SdlDB.DBServer.GetProductTypeTaxIDs(type.ProductTypeID));

			// The same name again is refused.
			Semper.Click(Semper.Find<Button>(setup, "AddCategoryButton"), "SolberexProductType", f =>
			{
				Semper.Type(f, "NameTextBox", "standard");
				Assert.Equal("Semper", Semper.Click(Semper.OK(f)));
			});
			Assert.Single(SdlCache.ProductTypes.Where(t => t.Name.ToLower() == "standard"));

			Assert.Null(addProduct(setup, "Standard", "101"));
			Assert.Null(addProduct(setup, "Standard", "102"));
			Assert.Equal(new[] { "101", "102" }, Semper.Find<ListView>(setup, "ProductsListView").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n));

			// A room opens as a room: hidden from the charts, then seen again so.
			select(setup, "101");
			Semper.Click(Semper.Find<Button>(setup, "EditProductButton"), "SolberexProduct", f =>
			{
				Assert.Equal("Standard", Semper.Find<TextBox>(f, "TypeTextBox").Text);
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

			setup = Semper.Open("ExtraProductSetup");
			select(setup, "101A");
			Semper.Click(Semper.Find<Button>(setup, "EditProductButton"), "SolberexProduct", f => Assert.True(Semper.Find<CheckBox>(f, "HideCheckBox").Checked));
		}

		[Fact]
		public void ProductWithPriceAndTaxIsSeenAgainThenMerged()
		{
			Form setup = Semper.Open("ExtraProductSetup");
			addCategory(setup, "Drinks", false);
			Assert.Equal("Semper", addProduct(setup, "Drinks", "", "23.00"));
			Assert.Null(addProduct(setup, "Drinks", "Cola", "23.00"));
			Assert.Null(addProduct(setup, "Drinks", "Coke", "11.50"));
			var cola = SdlCache.Products.Single(p => p.Name == "Cola");
			var coke = SdlCache.Products.Single(p => p.Name == "Coke");
			Assert.False(SdlCache.IsAccommodation(cola.ProductID));
			Assert.Equal(23m, SdlDB.DBServer.GetProductPriceWeb(SdlCache.ActiveVenueDefaultRateNameID, cola.ProductID));

			// Seen again: its price with and without the category's VAT of 15 %.
			select(setup, "Cola");
			Semper.Click(Semper.Find<Button>(setup, "EditProductButton"), "SolberexProduct", f =>
			{
				Assert.Equal("23.00", Semper.Find<TextBox>(f, "textBoxPrice").Text);
				Assert.Equal("20.00", Semper.Find<TextBox>(f, "textBoxPriceExcl").Text);
			});

			// Coke merged into Cola: its prices go with it, and it is gone.
			Form merge = Semper.Open("SolberexMergeProducts/Products");
			Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(merge, "MergeButton")));
			Semper.Find<ListView>(merge, "ProductListView").Items.Cast<ListViewItem>().Single(i => i.Text == "Coke").Selected = true;
			Semper.Find<Button>(merge, "AddButton").PerformClick();
			Semper.Edit<ComboBox>(merge, "DefaultComboBox", c => c.SelectedIndex = c.FindStringExact("Cola"));
			Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(merge, "MergeButton")));
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdlProducts", "WHERE ProductID = " + coke.ProductID));
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdlRates", "WHERE ProductID = " + coke.ProductID));
			Assert.Equal(24, SdlDB.DBServer.CountRows("SdlRates", "WHERE ProductID = " + cola.ProductID));
		}
	}
}
