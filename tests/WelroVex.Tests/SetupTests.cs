/*
 * The set-up forms are driven as a user drives them, through the shared helpers. Each test opens a
 * form from the program's entry table, fills and leaves its controls, and saves. It checks the
 * stored record through the cache or a fresh load from the database. It then reopens the form with
 * that record's number, sees the values read back and saves a change. The tests expect the first
 * record added to a fresh database to get 1000 and the next 1001.
 */
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using Xunit;

namespace WelroVex.Tests
{
	// The set-up forms of area B: each adds a record, then edits it when opened with its number.
	public class SetupTests : SemperTest
	{
		[Fact]
		public void TerminalIsAddedWithACategoryThenEdited()
		{
			// The category is written straight to the database, so the cache is reloaded next to
			// show it to code that reads SdlCache.ProductTypes; the terminal form's link grid then
			// has this single row.
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdlProductTypes (ProductTypeID, VenueID, Name, Description, ProductTypeType, IsActive, IsMiniBar, BlockPOS) VALUES (1000, 1, 'Drinks', 'Drinks', 2, 1, 0, 0)");
			SdlCache.ProductTypes = SdlDB.DBServer.LoadAllProductTypes1();

			Form form = Semper.Open("TerminalSetup");
			Semper.Type(form, "NameTextBox", "Bar Till");
			Semper.Type(form, "NumberTextBox", "T7");
			// Index 1 is stored as revenue group 2, which the reopened form shows as "Bar".
			Semper.Edit<ComboBox>(form, "comboBoxRevGroup", c => c.SelectedIndex = 1);
			DataGridView grid = Semper.Find<DataGridView>(form, "LinkDataGridView");
			Assert.Equal("Drinks", grid.Rows.Cast<DataGridViewRow>().Single().Cells[1].Value);
			// Column 0 ticks the link to the category, and column 2 gives its storage area, stored
			// as StorageAreaID 2.
			grid.Rows[0].Cells[0].Value = true;
			grid.Rows[0].Cells[2].Value = 2;
			// A null caption means the save showed no message box.
			Assert.Null(Semper.Click(Semper.Find<Button>(form, "SaveCloseButton")));

			var terminal = SdlCache.Terminals.Single();
			Assert.Equal(1000, terminal.PosTerminalID);
			Assert.Equal("T7", terminal.TermNo);
			Assert.Equal(2, terminal.RevGroup);
			Assert.Equal(2, terminal.CategoryStoragePrinterList.Single(c => c.CategoryID == 1000).StorageAreaID);

			form = Semper.Open("TerminalSetup", 1000);
			Assert.Equal("Bar Till", Semper.Find<TextBox>(form, "NameTextBox").Text);
			Assert.Equal("Bar", Semper.Find<ComboBox>(form, "comboBoxRevGroup").Text);
			grid = Semper.Find<DataGridView>(form, "LinkDataGridView");
			Assert.Equal(true, grid.Rows[0].Cells[0].Value);
			// Unticking the link and saving removes the category entry; it is checked by loading
			// from the database, not the cache.
			grid.Rows[0].Cells[0].Value = false;
			Semper.Click(Semper.Find<Button>(form, "SaveCloseButton"));
			Assert.Empty(SdlDB.DBServer.LoadAllTerminals().Single().CategoryStoragePrinterList);
		}

		[Fact]
		public void SellingOptionIsAddedThenEdited()
		{
			Form form = Semper.Open("SellingOptionsSetup");
			Semper.Type(form, "NameTextBox", "Extra Shot");
			Semper.Type(form, "PriceTextBox", "12.00");
			Semper.Type(form, "QtyTextBox", "2");
			// The unit price follows from price over quantity once the quantity box is left: 12.00
			// / 2 shows 6.00.
			Assert.Equal("6.00", Semper.Find<TextBox>(form, "UnitPriceTextBox").Text);
			Semper.Click(Semper.Find<Button>(form, "SaveCloseButton"));

			var option = SdlCache.SellingOptions.Single();
			Assert.Equal(12m, option.Price);
			// With no group typed, the option is stored with group -1.
			Assert.Equal(-1, option.GroupID);

			form = Semper.Open("SellingOptionsSetup", option.CommentID);
			Assert.Equal("Extra Shot", Semper.Find<TextBox>(form, "NameTextBox").Text);
			Semper.Type(form, "GroupTextBox", "3");
			Semper.Click(Semper.Find<Button>(form, "SaveCloseButton"));
			Assert.Equal(3, SdlDB.DBServer.LoadAllSellingOptions().Single().GroupID);
		}

		[Fact]
		public void ConferenceSetupsAndTypesAreAddedThenEdited()
		{
			Form form = Semper.Open("SolberexConferenceSetup");
			Semper.Edit<RichTextBox>(form, "DescTextBox", b => b.Text = "Flip charts");
			Semper.Type(form, "QTYTextBox", "4");
			Semper.Click(Semper.OK(form));
			// The "/Time" entry adds a timed item; it takes number 1001 after the item added
			// above.
			form = Semper.Open("SolberexConferenceSetup/Time");
			Semper.Edit<RichTextBox>(form, "DescTextBox", b => b.Text = "Tea break");
			Semper.Edit<DateTimePicker>(form, "StartTimePicker", p => p.Value = new System.DateTime(2026, 12, 10, 10, 30, 0));
			Semper.Click(Semper.OK(form));
			Assert.Equal(4, SdlDB.DBServer.LoadConferenceSetup(1000).QTY);
			// Only the time of the picker is stored, as text, so 10:30 on any date reads back as
			// "10:30".
			Assert.Equal("10:30", SdlDB.DBServer.LoadConferenceSetup(1001).StartTime);

			form = Semper.Open("SolberexConferenceSetup", 1001);
			// The timed record reopens without its quantity box.
			Assert.False(Semper.Find<TextBox>(form, "QTYTextBox").Visible);
			Semper.Edit<RichTextBox>(form, "DescTextBox", b => b.Text = "Morning tea");
			Semper.Click(Semper.OK(form));
			Assert.Equal("Morning tea", SdlDB.DBServer.LoadConferenceSetup(1001).Description);

			form = Semper.Open("SolberexConferenceType");
			Semper.Type(form, "NameTextBox", "Wedding");
			Semper.Click(Semper.OK(form));
			form = Semper.Open("SolberexConferenceType", 1000);
			Assert.Equal("Wedding", Semper.Find<TextBox>(form, "NameTextBox").Text);
			Semper.Edit<CheckBox>(form, "IsActiveCheckBox", c => c.Checked = false);
			Semper.Click(Semper.OK(form));
			Assert.False(SdlDB.DBServer.LoadConferenceTypes().ConferenceTypes.Single().IsActive);
		}

		[Fact]
		public void AttractionIsAddedThenEdited()
		{
			Form form = Semper.Open("SulAttractions");
			Semper.Type(form, "textBoxName", "Table Mountain");
			Semper.Edit<ComboBox>(form, "comboBoxType", c => c.SelectedItem = "Mountain");
			Semper.Type(form, "textBoxDistance", "12.5");
			Semper.Click(Semper.Find<Button>(form, "buttonSaveClose"));
			var attraction = SdlDB.DBServer.LoadAttractions(SdlCache.ActiveVenueID).Single();
			Assert.Equal(12.5m, attraction.Distance);
			// No unit was chosen, so the distance is stored in kilometers.
			Assert.Equal("kilometers", attraction.DistanceUnit);

			form = Semper.Open("SulAttractions", attraction.AttractionID);
			// Opened with a number, the save button reads "Edit".
			Assert.Equal("Edit", Semper.Find<Button>(form, "buttonSaveClose").Text);
			Semper.Edit<ComboBox>(form, "comboBoxUnit", c => c.SelectedItem = "miles");
			Semper.Click(Semper.Find<Button>(form, "buttonSaveClose"));
			Assert.Equal("miles", SdlDB.DBServer.LoadAttractions(SdlCache.ActiveVenueID).Single().DistanceUnit);
		}

		[Fact]
		public void RevenueCentreIsRenamedAndAllocated()
		{
			// The "/POS" entry opens revenue centre 2, named "Bar" and wholly allocated to POS.
			Form form = Semper.Open("AllocatedAccomRevenue/POS", 2);
			Assert.Equal("Bar", Semper.Find<TextBox>(form, "NameTxtBox").Text);
			Assert.True(Semper.Find<RadioButton>(form, "AllToPOS").Checked);
			Semper.Type(form, "NameTxtBox", "Pool Bar");
			Semper.Edit<RadioButton>(form, "AllToAccomConf", r => r.Checked = true);
			Semper.Click(Semper.Find<Button>(form, "SaveAndClose"));
			// Allocating all to accommodation and conference stores both flags as 1 and POS as 0.
			Assert.Equal(1, SdlDB.DBServer.CountRows("SdlPOSRevenueCentres", "WHERE POSRevenueID = 2 AND Name = 'Pool Bar' AND Accomodation = 1 AND Conference = 1 AND POS = 0"));

			// The plain entry opens the same centre with accommodation chosen; choosing conference
			// instead clears the accommodation flag.
			form = Semper.Open("AllocatedAccomRevenue", 2);
			Assert.True(Semper.Find<RadioButton>(form, "AllocateToAccom").Checked);
			Semper.Edit<RadioButton>(form, "AllocateToConf", r => r.Checked = true);
			Semper.Click(Semper.Find<Button>(form, "SaveAndClose"));
			Assert.Equal(1, SdlDB.DBServer.CountRows("SdlPOSRevenueCentres", "WHERE POSRevenueID = 2 AND Accomodation = 0 AND Conference = 1"));
		}
	}
}
