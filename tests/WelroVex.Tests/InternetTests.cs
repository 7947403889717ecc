/*
 * Drives the program's internet settings forms through their controls, as a user would, and checks
 * the messages shown and what reaches the database. Small helpers do the user-like steps: they
 * find controls by name, switch tabs, raise grid, combo and list events through their protected
 * methods, and collect every message box shown during an action, answering it Yes or OK. Fixtures
 * set up what a test needs first: room types and rooms through the product set-up, rates by direct
 * SQL, and the venue details that registering on the CRS asks for. Most tests upload to the CRS,
 * close the form, reopen it and assert that the saved state comes back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SdlBase;
using Xunit;

namespace WelroVex.Tests
{
	// The internet settings: the venue put on the CRS with its rooms on channels, its rates, rules and
	// specials; and the guest online service and the online registration of guests.
	public class InternetTests : SemperTest, IDisposable
	{
		/// <summary>
		/// The class lists IDisposable itself, so calls through the interface reach this method and
		/// not the base one; dialogs left open by ProductTests are disposed before the base
		/// clean-up runs.
		/// </summary>
		public new void Dispose()
		{
			ProductTests.disposeDialogs();
			base.Dispose();
		}

		// The messages that the action shows ("caption: text"); a question is answered Yes (or OK).
		internal static List<string> messages(Action pDo)
		{
			// One entry for each message box shown while pDo runs, in the order they appeared; the
			// list is empty when none appeared.
			List<string> shown = new List<string>();
			Semper.While("MessageBoxForm", box =>
			{
				// box.Text is the caption, and the message comes from the box's non-public
				// instance field msgbox_text, read by reflection; if that field is missing,
				// GetField returns null and this line throws.
				shown.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
				// Yes is preferred to OK, and the ampersand of a mnemonic is stripped so that
				// "&Yes" matches; a box with neither button is left for pDo's own flow.
				Button yes = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes") ?? box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "OK");
				if (yes != null)
					yes.PerformClick();
			}, pDo);
			// Returned only after pDo has finished, so every box its action raised is already in
			// the list.
			return shown;
		}

		/// <summary>
		/// Passes the button's PerformClick as the action, so the result is the list of boxes that
		/// one click raised; Find fails if no button has that name.
		/// </summary>
		private static List<string> click(Form pForm, string pButton)
		{
			return messages(Semper.Find<Button>(pForm, pButton).PerformClick);
		}

		/// <summary>
		/// Switches tabControlInternet to the named page; DoEvents then lets messages posted by the
		/// switch run before the test goes on.
		/// </summary>
		private static void show(Form pForm, string pTab)
		{
			TabControl tabs = Semper.Find<TabControl>(pForm, "tabControlInternet");
			tabs.SelectedTab = Semper.Find<TabPage>(pForm, pTab);
			Application.DoEvents();
		}

		// Clicks the cell of the grid, as a user does.
		private static void clickCell(Form pForm, string pGrid, int pRow, string pColumn)
		{
			DataGridView grid = Semper.Find<DataGridView>(pForm, pGrid);
			// OnCellClick is protected, so it is invoked by reflection to raise CellClick with the
			// column's index and the row, as a mouse click on that cell would; e.g. the "RoomsBtn"
			// column of the row that row() found.
			typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[pColumn].Index, pRow) });
			Application.DoEvents();
		}

		// Chooses the value in the combo of the grid's cell, as a user does: the cell edited, the value picked, the edit ended.
		internal static void choose(Form pForm, string pGrid, int pRow, string pColumn, object pValue)
		{
			DataGridView grid = Semper.Find<DataGridView>(pForm, pGrid);
			// BeginEdit works on the current cell, so the cell is made current first; true selects
			// the cell's content as editing starts.
			grid.CurrentCell = grid.Rows[pRow].Cells[pColumn];
			grid.BeginEdit(true);
			// Mono binds a form's first combo as it is edited, which makes the first cell current: the user clicks the cell again.
			if (grid.CurrentCell != grid.Rows[pRow].Cells[pColumn])
			{
				grid.CurrentCell = grid.Rows[pRow].Cells[pColumn];
				grid.BeginEdit(true);
			}
			// The cast needs a combo column; if editing did not start, EditingControl is null and
			// the next line throws.
			ComboBox combo = (ComboBox)grid.EditingControl;
			// SelectedValue is matched against the combo's value member, e.g. 1000 for the rate
			// that rates() inserts; a change made from code does not raise
			// SelectionChangeCommitted, which only a user's pick raises, so it is raised by
			// reflection next.
			combo.SelectedValue = pValue;
			typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
			// EndEdit moves the value from the editing combo into the cell, and DoEvents lets the
			// grid's handlers finish.
			grid.EndEdit();
			Application.DoEvents();
		}

		private static int row(Form pForm, string pGrid, string pColumn, object pValue)
		{
			// Both sides are compared as strings, so an int such as 52 matches a cell holding 52
			// of any numeric type or the text "52"; an empty cell gives null and never matches,
			// and Single throws unless exactly one row matches.
			return Semper.Find<DataGridView>(pForm, pGrid).Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells[pColumn].Value?.ToString(), pValue.ToString())).Index;
		}

		private static void type(Form pForm, TextBox pBox, string pText)
		{
			// Focusing the box, setting its text and then moving the focus forward, wrapping and
			// nested, makes the box lose focus as a user's Tab would, so handlers tied to leaving
			// it can run.
			pBox.Focus();
			pBox.Text = pText;
			pForm.SelectNextControl(pBox, true, true, true, true);
			Application.DoEvents();
		}

		// Two room types with rooms, made in the product set-up.
		private static void rooms()
		{
			// Standard gets 101 and 102 and Suite gets 201; later tests pick rooms by row index,
			// relying on the channel's room list showing 101, 102 and 201 in that order.
			Form setup = Semper.Open("ExtraProductSetup");
			ProductTests.addCategory(setup, "Standard", true);
			ProductTests.addProduct(setup, "Standard", "101");
			ProductTests.addProduct(setup, "Standard", "102");
			ProductTests.addCategory(setup, "Suite", true);
			ProductTests.addProduct(setup, "Suite", "201");
			setup.Close();
		}

		// The venue's details that its registration on the CRS asks for.
		private static void details(Form pForm)
		{
			// The venue tab is filled first, then the internet tab; FindStringExact returns -1 for
			// a missing name, and setting SelectedIndex to -1 clears the choice rather than
			// throwing.
			show(pForm, "tabPageVenue");
			Semper.Type(pForm, "EmailTextBox", "stay@seaview.example");
			Semper.Type(pForm, "WebsiteTextBox", "www.seaview.example");
			SulAddress address = Semper.Find<SulAddress>(pForm, "SulPhyAddress");
			ComboBox province = (ComboBox)address.Controls.Find("ProvincecomboBox", false)[0];
			province.SelectedIndex = province.FindStringExact("Western Cape");
			ComboBox city = (ComboBox)address.Controls.Find("CitycomboBox", false)[0];
			city.SelectedIndex = city.FindStringExact("Cape Town");
			// Controls.Find with false does not search nested controls, so these boxes must be
			// direct children of the address control, and [0] throws if none is found; they go
			// through type() so leaving each box runs its handlers.
			type(pForm, (TextBox)address.Controls.Find("CodetextBox", false)[0], "8001");
			type(pForm, (TextBox)address.Controls.Find("AddrTextBox", false)[0], "1 Beach Road");
			show(pForm, "tabPageInternet");
			Semper.Edit<RichTextBox>(pForm, "TermsConditionsRichTextBox", r => r.Text = "Bookings are paid in full on arrival.");
			// The lowest prices are entered as text with two decimals.
			Semper.Type(pForm, "textBoxSinglesFrom", "800.00");
			Semper.Type(pForm, "textBoxSharingFrom", "1200.00");
		}

		// The rack rate (2) and a rate of bed and breakfast of the room types, as the main program's rates keep them, this month and the next.
		internal static void rates()
		{
			// The rate name 1000 is inserted and SdlCache.RateNames reloaded from the database, so
			// the form's rate combos can offer it.
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdlRateNames (RateNameID, Name, IsActive) VALUES (1000, 'Bed and Breakfast', 1)");
			SdlCache.RateNames = SdlDB.DBServer.LoadAllRateNames();
			// For each cached room type and for both rate IDs, one INSERT adds two rows, this
			// month and next, each dated the first of its month; with the two types of rooms()
			// that makes 2 × 2 × 2 = 8 rows, and with no cached types nothing is inserted, so the
			// one test that uses it runs rooms() first.
			foreach (var type in SdlCache.ProductTypes)
				foreach (int rate in new[] { 2, 1000 })
					SdlDB.DBServer.SetDataSet1("INSERT INTO SdlRates (RateNameID, ProductTypeID, RateMonth, RateType, Adult1, Adult2) VALUES (" + rate + ", " + type.ProductTypeID + ", '"
						+ DateTime.Today.ToString("yyyy-MM-01") + "', 2, '', ''), (" + rate + ", " + type.ProductTypeID + ", '" + DateTime.Today.AddMonths(1).ToString("yyyy-MM-01") + "', 2, '', '')");
		}

		[Fact]
		public void RoomsAndRatesAreUploadedToAChannel()
		{
			rooms();
			rates();
			Form form = Semper.Open("SolberexInternetForm");
			details(form);
			show(form, "tabPageUpload");
			// The venue is registered on the CRS before its rooms can go on a channel; the result
			// box is the last message the click raised.
			Assert.Equal("Result: Venue details uploaded successfully !", click(form, "buttonUploadVenueDetails").Last());

			// The rooms 101 and 201 chosen for a channel.
			show(form, "tabPageChannels");
			// The channel is found by its ID, not by its position, so the grid's order does not
			// matter.
			int channel = row(form, "dataGridViewSetupChannels", "ChannelID", 52);
			clickCell(form, "dataGridViewSetupChannels", channel, "RoomsBtn");
			// Clicking the channel's RoomsBtn cell opens the room selection panel with that
			// channel chosen in its combo.
			Assert.True(Semper.Find<Panel>(form, "RoomSelectPanel").Visible);
			Assert.Equal("Global Hotel Bookings", Semper.Find<ComboBox>(form, "comboBoxRoomsChannel").Text);
			DataGridView select = Semper.Find<DataGridView>(form, "dataGridViewSelectRooms");
			// Rows 0 and 2 are rooms 101 and 201, the ones ticked next; 102 stays off.
			Assert.Equal(new[] { "101", "102", "201" }, select.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["RoomName"].Value.ToString()));
			select.Rows[0].Cells["Upload"].Value = true;
			select.Rows[2].Cells["Upload"].Value = true;

			// A room type put on the internet must be described first.
			Assert.Equal("Semper: Enter a description for room type Standard", click(form, "buttonUploadRooms").Last());
			Assert.Equal("tabPageRoomSetup", Semper.Find<TabControl>(form, "tabControlInternet").SelectedTab.Name);
			// Every room type gets a description and two adults, so the second upload passes.
			foreach (DataGridViewRow type in Semper.Find<DataGridView>(form, "dataGridViewSetupRooms").Rows)
			{
				type.Cells["Description"].Value = "A room with a view of the sea";
				type.Cells["MaxPaxAdults"].Value = 2;
			}
			show(form, "tabPageChannels");
			Assert.Equal("Result: Details uploaded successfully !", click(form, "buttonUploadRooms").Last());

			// The channel sells at bed and breakfast, and so does the own website's first public rate.
			choose(form, "dataGridViewSetupChannels", channel, "SelectRate", 1000);
			choose(form, "dataGridViewOwnWebsiteChannel", 0, "OwSelectRate", 1000);
			Semper.Find<DataGridView>(form, "dataGridViewOwnWebsiteChannel").Rows[0].Cells["OwIncludedPriceText"].Value = "Breakfast included";
			// Assert.Equal compares the whole list, so the rate upload must show exactly this one
			// box.
			Assert.Equal(new[] { "Result: Channel Rates uploaded successfully !" }, click(form, "buttonRate"));
			form.Close();

			// Reopening the form shows that the choices were stored and not only held on the
			// closed form.
			form = Semper.Open("SolberexInternetForm");
			show(form, "tabPageChannels");
			channel = row(form, "dataGridViewSetupChannels", "ChannelID", 52);
			// The expected int is compared with the cell's boxed value, so the cell must hold an
			// int; a long or a string of 1000 would fail.
			Assert.Equal(1000, Semper.Find<DataGridView>(form, "dataGridViewSetupChannels").Rows[channel].Cells["SelectRate"].Value);
			Assert.Equal(new object[] { 1000, "Breakfast included" }, new[] { "OwSelectRate", "OwIncludedPriceText" }.Select(c => Semper.Find<DataGridView>(form, "dataGridViewOwnWebsiteChannel").Rows[0].Cells[c].Value));
			clickCell(form, "dataGridViewSetupChannels", channel, "RoomsBtn");
			// The upload flags come back as 101 and 201 on and 102 off; the cast throws if any
			// cell is empty.
			Assert.Equal(new[] { true, false, true }, Semper.Find<DataGridView>(form, "dataGridViewSelectRooms").Rows.Cast<DataGridViewRow>().Select(r => (bool)r.Cells["Upload"].Value));
			// Both room types are listed, Standard then Suite, so index 1 is Suite with the two
			// adults typed earlier.
			Assert.Equal(new[] { "Standard", "Suite" }, SdlDB.DBServer.GetWebRoomTypes(1).Select(t => t.ProductTypeName));
			Assert.Equal(2, SdlDB.DBServer.GetWebRoomTypes(1)[1].MaxPaxAdults);
			// Room 201 was uploaded to the channel and 102 was not.
			Assert.True(SdlDB.PMS2WEB.IsRoomOnline(1, SdlCache.Products.Single(p => p.Name == "201").ProductID));
			Assert.False(SdlDB.PMS2WEB.IsRoomOnline(1, SdlCache.Products.Single(p => p.Name == "102").ProductID));
			// The rates of both months of the rates that the channels sell at.
			Assert.Equal(new[] { "2", "2", "1000", "1000" }, SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT RateNameID FROM CrsRates ORDER BY RateNameID, RateMonth")).Rows.Cast<DataRow>().Select(r => r[0].ToString()));

			// The channel's rooms taken off it.
			Assert.Equal("Result: The rooms were removed successfully.", click(form, "buttonRemoveRoomsFromChannel").Last());
			// Removing the rooms clears every Upload tick and empties CrsRoomChannels.
			Assert.All(Semper.Find<DataGridView>(form, "dataGridViewSelectRooms").Rows.Cast<DataGridViewRow>(), r => Assert.False((bool)r.Cells["Upload"].Value));
			Assert.Empty(SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT * FROM CrsRoomChannels")).Rows);
		}
	
		[Fact]
		public void RulesAreSavedAndShownAgain()
		{
			rooms();
			Form form = Semper.Open("SolberexInternetForm");
			show(form, "tabPageChannels");
			// Clicking UpdateRates on the row of channel 20 only shows this message; the rate
			// rules form is opened only for channel 52.
			Assert.Equal(new[] { "Rate Rule Uploader: Rate rule uploading not enabled for this Channel." },
				messages(() => clickCell(form, "dataGridViewSetupChannels", row(form, "dataGridViewSetupChannels", "ChannelID", 20), "UpdateRates")));

			// The callback checks the SolberexRateRules form opened while the last argument clicks
			// the UpdateRates cell of channel 52.
			Semper.While("SolberexRateRules", rules =>
			{
				Assert.Equal("Rate Rules - Global Hotel Bookings", rules.Text);
				// Its form counts its own start as a change: choosing another room type asks first.
				messages(() => Semper.Edit<ComboBox>(rules, "cmbRoomTypes", c => c.SelectedIndex = c.FindStringExact("Suite")));
				// The minimum stay of 3 nights applies from 10 to 20 days ahead; the room closing
				// is chosen next.
				Semper.Edit<CheckBox>(rules, "chkIncludeMinLOS", c => c.Checked = true);
				Semper.Edit<NumericUpDown>(rules, "numMinLOS", n => n.Value = 3);
				Semper.Edit<DateTimePicker>(rules, "dtpMinLOSFrom", d => d.Value = DateTime.Today.AddDays(10));
				Semper.Edit<DateTimePicker>(rules, "dtpMinLOSTo", d => d.Value = DateTime.Today.AddDays(20));
				Semper.Edit<CheckBox>(rules, "chkIncludeCloseRoom", c => c.Checked = true);
				Semper.Edit<ComboBox>(rules, "cmbCloseRoom", c => c.SelectedIndex = c.FindStringExact("Yes"));
				// A start date in the past is refused with this one warning, with no other box
				// shown; the dates are then moved to 12 and 14 days ahead and the upload passes.
				Semper.Edit<DateTimePicker>(rules, "dtpCloseRoomFrom", d => d.Value = DateTime.Today.AddDays(-1));
				Assert.Equal(new[] { "Warning: Please make a valid date selection. Date may not be in the past." }, messages(Semper.Find<Button>(rules, "btnUpload").PerformClick));
				Semper.Edit<DateTimePicker>(rules, "dtpCloseRoomFrom", d => d.Value = DateTime.Today.AddDays(12));
				Semper.Edit<DateTimePicker>(rules, "dtpCloseRoomTo", d => d.Value = DateTime.Today.AddDays(14));
				Assert.Equal("Upload Rate Rules: Rate rule(s) uploaded successfully.", messages(Semper.Find<Button>(rules, "btnUpload").PerformClick).Last());

				// The uploaded rules form opens for Suite, the room type the rules were set for.
				Semper.Click(Semper.Find<Button>(rules, "btnCheckUploadedRules"), "SolberexUploadedRules", uploaded =>
				{
					ListView list = Semper.Find<ListView>(uploaded, "rateRuleListView");
					Assert.Equal("Suite", Semper.Find<ComboBox>(uploaded, "cmbRoomTypes").Text);
					// Each rule is read as type, value and date and then sorted, so the assertion
					// does not depend on the list's order; the dates are shown as short dates.
					Assert.Equal(new[] { "Closed Yes " + DateTime.Today.AddDays(12).ToShortDateString(), "Min LOS 3 " + DateTime.Today.AddDays(10).ToShortDateString() },
						list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text + " " + i.SubItems[2].Text).OrderBy(t => t));
					// The room closed is opened again: the channel is sent a rule that opens it.
					list.Items.Cast<ListViewItem>().Single(i => i.Text == "Closed").Selected = true;
					// OnClick is protected on Control; raising it by reflection lets the list's
					// click handlers see the row that was just selected.
					typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
					// Any question the delete asks is answered Yes by messages().
					messages(Semper.Find<Button>(uploaded, "buttonDelete").PerformClick);
					// The deleted closing now reads No rather than leaving the list, and the
					// minimum stay stays as it was.
					Assert.Equal(new[] { "Closed No", "Min LOS 3" }, list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).OrderBy(t => t));
					Semper.Edit<CheckBox>(uploaded, "ViewDeletedCheckBox", c => c.Checked = true);
					// With deleted rules shown, only the closing that was deleted is listed, with
					// its old value Yes.
					Assert.Equal(new[] { "Closed Yes" }, list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
				});
			}, () => clickCell(form, "dataGridViewSetupChannels", row(form, "dataGridViewSetupChannels", "ChannelID", 52), "UpdateRates"));
		}

		private static string[] specials(Form pForm)
		{
			// The texts of the active specials, in the list's order.
			return Semper.Find<ListView>(pForm, "listViewActiveSpecials").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
		}

		[Fact]
		public void ASpecialIsAddedAndRemoved()
		{
			Form form = Semper.Open("SolberexInternetForm");
			details(form);
			show(form, "tabPageUpload");
			click(form, "buttonUploadVenueDetails");
			show(form, "tabPageSpecials");
			ListView offered = Semper.Find<ListView>(form, "listViewAvailSpecials");
			// Each offered special keeps an int ID in its Tag, and the cast throws for any other
			// type; the special with ID 10 is chosen.
			offered.Items.Cast<ListViewItem>().Single(i => (int)i.Tag == 10).Selected = true;
			Semper.Find<DateTimePicker>(form, "dateTimePickerSpecialStart").Value = new DateTime(2027, 1, 10);
			Semper.Find<DateTimePicker>(form, "dateTimePickerSpecialEnd").Value = new DateTime(2027, 1, 20);
			// The special is refused while its first value is empty or not a number; with 15 it is
			// added and shows no box.
			Assert.Equal(new[] { "Semper: No Replacement Value 1 entered !" }, click(form, "buttonAddSpecial"));
			Semper.Type(form, "textBoxSpecialValue1", "ten");
			Assert.Equal(new[] { "Semper: Replacement Value 1 is not a Number!" }, click(form, "buttonAddSpecial"));
			Semper.Type(form, "textBoxSpecialValue1", "15");
			Assert.Empty(click(form, "buttonAddSpecial"));
			// The special with ID 3 takes two values, 20 and 30, which its text later shows as 20%
			// and 30 days.
			offered.Items.Cast<ListViewItem>().Single(i => (int)i.Tag == 3).Selected = true;
			Semper.Type(form, "textBoxSpecialValue1", "20");
			Semper.Type(form, "textBoxSpecialValue2", "30");
			Assert.Empty(click(form, "buttonAddSpecial"));
			show(form, "tabPageUpload");
			// The specials are uploaded before the form is closed, so the reopened form reads them
			// back.
			Assert.Equal(new[] { "Result: Specials uploaded successfully" }, click(form, "buttonSpecials"));
			form.Close();

			form = Semper.Open("SolberexInternetForm");
			// Each active special is listed as its text with its values and dates filled in, in
			// the order they were added.
			Assert.Equal(new[] { "15% off our regular rate between 10 January 2027 and 20 January 2027",
				"Stay early: enjoy up to 20% off when you book 30 days ahead between 10 January 2027 and 20 January 2027" }, specials(form));
			show(form, "tabPageSpecials");
			// The first special is removed and the change uploaded; the form opened afterwards
			// lists only the second.
			Semper.Find<ListView>(form, "listViewActiveSpecials").Items[0].Selected = true;
			Assert.Empty(click(form, "buttonRemoveSpecial"));
			show(form, "tabPageUpload");
			click(form, "buttonSpecials");
			form.Close();
			Assert.Equal(new[] { "Stay early: enjoy up to 20% off when you book 30 days ahead between 10 January 2027 and 20 January 2027" }, specials(Semper.Open("SolberexInternetForm")));
		}

		// Opens the web room type of the row of the room set-up.
		private static void describe(Form pForm, string pRoomType, Action<Form> pSeen)
		{
			// Only the wanted row is selected, since the selection is cleared first; the row is
			// found by the ProductTypeID of the cached type with that name, and Single throws if
			// the name is not unique.
			show(pForm, "tabPageRoomSetup");
			DataGridView types = Semper.Find<DataGridView>(pForm, "dataGridViewSetupRooms");
			types.ClearSelection();
			types.Rows[row(pForm, "dataGridViewSetupRooms", "ProductTypeID", SdlCache.ProductTypes.Single(t => t.Name == pRoomType).ProductTypeID)].Selected = true;
			// The Change button opens InternetRoomSetupForm for the selected row, and pSeen gets
			// that form.
			Semper.Click(Semper.Find<Button>(pForm, "buttondataGridViewSetupRoomsChange"), "InternetRoomSetupForm", pSeen);
		}

		[Fact]
		public void ARoomTypeIsDescribedForTheInternet()
		{
			rooms();
			Form form = Semper.Open("SolberexInternetForm");
			details(form);
			show(form, "tabPageUpload");
			click(form, "buttonUploadVenueDetails");
			// The suite's room 201 put on a channel: its room type is to be described first.
			show(form, "tabPageChannels");
			clickCell(form, "dataGridViewSetupChannels", row(form, "dataGridViewSetupChannels", "ChannelID", 52), "RoomsBtn");
			// Row 2 is room 201, so only the Suite's room is ticked and the upload complains about
			// Suite, not Standard.
			Semper.Find<DataGridView>(form, "dataGridViewSelectRooms").Rows[2].Cells["Upload"].Value = true;
			Assert.Equal("Semper: Enter a description for room type Suite", click(form, "buttonUploadRooms").Last());
			describe(form, "Suite", room =>
			{
				Assert.Equal("Suite", Semper.Find<TextBox>(room, "textBoxRoomType").Text);
				Semper.Find<RichTextBox>(room, "richTextBoxDescription").Text = "Two rooms above the beach";
				// A size that is not a number is refused on Save with this error; 48 is accepted.
				Semper.Type(room, "textBoxSize", "large");
				Assert.Equal(new[] { "Error: Enter a valid value for room FloorSize" }, messages(Semper.Find<Button>(room, "buttonSave").PerformClick));
				Semper.Type(room, "textBoxSize", "48");
				Semper.Find<Button>(room, "buttonSave").PerformClick();
			});
			int suite = row(form, "dataGridViewSetupRooms", "ProductTypeID", SdlCache.ProductTypes.Single(t => t.Name == "Suite").ProductTypeID);
			// The description saved in the room form shows in the room set-up grid.
			Assert.Equal("Two rooms above the beach", Semper.Find<DataGridView>(form, "dataGridViewSetupRooms").Rows[suite].Cells["Description"].Value);
			// Four adults are typed into the grid and reach the CRS with the next upload.
			Semper.Find<DataGridView>(form, "dataGridViewSetupRooms").Rows[suite].Cells["MaxPaxAdults"].Value = 4;
			show(form, "tabPageChannels");
			Assert.Equal("Result: Details uploaded successfully !", click(form, "buttonUploadRooms").Last());

			// The room type on the internet is given its facilities and children's policy.
			describe(form, "Suite", room =>
			{
				Assert.Equal("Two rooms above the beach", Semper.Find<RichTextBox>(room, "richTextBoxDescription").Text);
				Semper.Find<RichTextBox>(room, "richTextBoxChildrenPolicy").Text = "Children under 12 stay free";
				CheckedListBox facilities = Semper.Find<CheckedListBox>(room, "checkedListBoxFacilities");
				facilities.SetItemChecked(facilities.FindStringExact("Sea view"), true);
				facilities.SetItemChecked(facilities.FindStringExact("Bath"), true);
				Semper.Find<Button>(room, "buttonSave").PerformClick();
			});
			show(form, "tabPageChannels");
			Assert.Equal("Result: Details uploaded successfully !", click(form, "buttonUploadRooms").Last());
			form.Close();

			// Only Suite's room was put on the channel, and Single asserts that exactly one web
			// room type exists.
			var type = SdlDB.DBServer.GetWebRoomTypes(1).Single();
			Assert.Equal(new[] { "Suite", "Two rooms above the beach", "Children under 12 stay free" }, new[] { type.ProductTypeName, type.ProductTypeDescription, type.ChildPolicy });
			Assert.Equal(4, type.MaxPaxAdults);
			// CheckedItems follows the list's item order, so the expected order is Bath then Sea
			// view, whatever order they were ticked in.
			describe(Semper.Open("SolberexInternetForm"), "Suite", room =>
				Assert.Equal(new[] { "Bath", "Sea view" }, Semper.Find<CheckedListBox>(room, "checkedListBoxFacilities").CheckedItems.Cast<string>()));
		}

		private static string[] guests(Form pForm)
		{
			// An empty cell adds nothing to the text, so a request not yet actioned ends in a
			// space where the name of the user who actioned it would be.
			return Semper.Find<DataGridView>(pForm, "DataGridView").Rows.Cast<DataGridViewRow>()
				.Select(r => r.Cells["GuestName"].Value + " " + r.Cells["Room"].Value + ": " + r.Cells["Message"].Value + " " + r.Cells["ActionBy"].Value).ToArray();
		}

		[Fact]
		public void GuestsRequestsOnlineAreActionedOrMadeNotes()
		{
			rooms();
			// The stays below refer to these guests as contacts 1000 and 1001.
			ContactTests.newGuest("Anna", "Smith");
			ContactTests.newGuest("Ben", "Jones");
			// Their stays (made in the main program) and what they asked for through the guest online service yesterday.
			foreach (var stay in new[] { new { Res = 1, Guest = 1000, Room = "101", Asked = "More towels please" }, new { Res = 2, Guest = 1001, Room = "201", Asked = "A late check-out" } })
			{
				// Each stay gets a reservation for its room and a request dated yesterday at
				// 09:00.
				SdlDB.DBServer.SetDataSet1("INSERT INTO SdReservations (ReservationID, VenueID, ContactID, ProductID, DateArrival, DateDepart) VALUES (" + stay.Res + ", 1, " + stay.Guest + ", "
					+ SdlCache.Products.Single(p => p.Name == stay.Room).ProductID + ", '2026-12-01', '2026-12-03')");
				SdlDB.DBServer.SetDataSet1("INSERT INTO GuestOnlineComments (ContactID, ReservationID, DateCreated, Comments) VALUES (" + stay.Guest + ", " + stay.Res + ", '"
					+ DateTime.Today.AddDays(-1).AddHours(9).ToString("yyyy-MM-dd HH:mm:ss") + "', '" + stay.Asked + "')");
			}
			Form form = Semper.Open("GuestOnlineService");
			// The room is shown as "room - room (Folio: reservation)", e.g. "101 - 101 (Folio:
			// 1)".
			Assert.Equal(new[] { "Anna 101 - 101 (Folio: 1): More towels please ", "Ben 201 - 201 (Folio: 2): A late check-out " }, guests(form));
			DataGridView grid = Semper.Find<DataGridView>(form, "DataGridView");
			grid.ClearSelection();
			// Actioned with no row selected is refused with one message.
			Assert.Equal(new[] { "Semper: Please Select at least 1 item !" }, click(form, "ActionedBtn"));

			grid.Rows[0].Selected = true;
			// Actioning Anna's request shows no box and takes it off the pending list, leaving
			// Ben's as row 0.
			Assert.Empty(click(form, "ActionedBtn"));
			Assert.Equal(new[] { "Ben 201 - 201 (Folio: 2): A late check-out " }, guests(form));
			grid.Rows[0].Selected = true;
			// The question that converting asks is answered No; the request still leaves the list
			// and becomes a note that holds its text.
			Semper.Click(Semper.Find<Button>(form, "ConvertToNoteBtn"), "MessageBoxForm", box => box.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == "No").PerformClick());
			Assert.Empty(guests(form));
			Assert.Contains("Request: A late check-out", SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Description FROM SdNotes")).Rows[0][0].ToString());

			// The historic view lists both requests with the active user's name as the one who
			// actioned them.
			Semper.Edit<CheckBox>(form, "ViewHistoricCbx", c => c.Checked = true);
			string user = SdlCache.GetUserFirstLastName(SdlCache.ActiveUserID);
			Assert.Equal(new[] { "Anna 101 - 101 (Folio: 1): More towels please " + user, "Ben 201 - 201 (Folio: 2): A late check-out " + user }, guests(form));
		}

		private static DataGridViewRow field(Form pForm, string pText)
		{
			// The row whose DisplayText is the text; Single throws if there is none or more than
			// one.
			return Semper.Find<DataGridView>(pForm, "DataGridView").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["DisplayText"].Value == pText);
		}

		// Clicks the cell of the field's row, as a user does, and leaves it.
		private static void tick(Form pForm, string pText, string pColumn)
		{
			DataGridView grid = Semper.Find<DataGridView>(pForm, "DataGridView");
			DataGridViewRow row = field(pForm, pText);
			// The cell is made current before OnCellContentClick is raised, as a click would do,
			// and the current cell then moves back to DisplayText so the grid leaves the ticked
			// cell.
			grid.CurrentCell = row.Cells[pColumn];
			typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[pColumn].Index, row.Index) });
			grid.CurrentCell = row.Cells["DisplayText"];
			Application.DoEvents();
		}

		[Fact]
		public void TheOnlineRegistrationOfGuestsIsSetUp()
		{
			Form setup = Semper.Open("ExtraProductSetup");
			// The Spa products are the ones the registration can offer for sale.
			ProductTests.addCategory(setup, "Spa", false);
			ProductTests.addProduct(setup, "Spa", "Massage");
			ProductTests.addProduct(setup, "Spa", "Facial");
			setup.Close();

			Form form = Semper.Open("eGuestSetup");
			Assert.Equal("eGuest Setup", form.Text);
			// The e-mail address is not asked for; a field not shown can't be enforced.
			tick(form, "Email", "Display");
			tick(form, "Cell Number", "Display");
			tick(form, "Cell Number", "Enforce");
			// Each tick toggles its cell; this Enforce tick is refused and the cell stays false.
			Assert.Equal(false, field(form, "Cell Number").Cells["Enforce"].Value);
			tick(form, "ID Number", "Enforce");
			Semper.Find<RichTextBox>(form, "HeaderRichTxb").Text = "Welcome to Sea View";
			Semper.Edit<RichTextBox>(form, "ActivationMessageRichTxb", r => r.Text = "Register before you arrive");
			// Ticking the PossibleValues cell of "Purchase Products" opens the product chooser,
			// which lists the Spa products; Facial is checked and kept with OK.
			Semper.While("EGuestProducts", products =>
			{
				CheckedListBox list = Semper.Find<CheckedListBox>(products, "ProductsCheckedListBox");
				Assert.Equal(new[] { "Massage", "Facial" }, list.Items.Cast<object>().Select(o => o.ToString()));
				list.SetItemChecked(list.FindStringExact("Facial"), true);
				Semper.OK(products).PerformClick();
			}, () => tick(form, "Purchase Products", "PossibleValues"));
			// OK stores the settings, and the form opened next reads them back.
			Semper.OK(form).PerformClick();

			form = Semper.Open("eGuestSetup");
			// Email is not displayed, Cell Number is not enforced, ID Number is, and Last Name is
			// enforced without having been touched.
			Assert.Equal(new object[] { false, false, true, true }, new[] { field(form, "Email").Cells["Display"].Value, field(form, "Cell Number").Cells["Enforce"].Value,
				field(form, "ID Number").Cells["Enforce"].Value, field(form, "Last Name").Cells["Enforce"].Value });
			Assert.Equal("Welcome to Sea View", Semper.Find<RichTextBox>(form, "HeaderRichTxb").Text);
			Assert.Equal("Register before you arrive", Semper.Find<RichTextBox>(form, "ActivationMessageRichTxb").Text);
			Semper.While("EGuestProducts", products => Assert.Equal(new[] { "Facial" },
				Semper.Find<CheckedListBox>(products, "ProductsCheckedListBox").CheckedItems.Cast<object>().Select(o => o.ToString())), () => tick(form, "Purchase Products", "PossibleValues"));
			form.Close();

			// The guest online service's own activation message.
			form = Semper.Open("eGuestSetup/GOS");
			Assert.Equal("Guest Online Service", form.Text);
			Semper.Edit<RichTextBox>(form, "ActivationMessageRichTxb", r => r.Text = "Ask us for anything during your stay");
			Semper.OK(form).PerformClick();
			// Each activation message is kept apart: saving this one leaves the registration's
			// message unchanged.
			Assert.Equal("Ask us for anything during your stay", Semper.Find<RichTextBox>(Semper.Open("eGuestSetup/GOS"), "ActivationMessageRichTxb").Text);
			Assert.Equal("Register before you arrive", Semper.Find<RichTextBox>(Semper.Open("eGuestSetup"), "ActivationMessageRichTxb").Text);
		}

		[Fact]
		public void TheCRSTimerChangesOnlyWithTheSupportPassword()
		{
			Form form = Semper.Open("SolberexInternetForm");
			show(form, "tabPageCRSSettings");
			ComboBox timer = Semper.Find<ComboBox>(form, "CRSTimerSpeedComboBox");
			// The first password is wrong and leaves the timer combo disabled; the second enables
			// it.
			foreach (string password in new[] { "guess", "letmein" })
			{
				Semper.Click(Semper.Find<Button>(form, "buttonChange"), "SulSuperPassword", p =>
				{
					Semper.Type(p, "InputTextBox", password);
					// Any box raised by OK is answered by messages(), so the loop never waits on
					// one.
					messages(Semper.Find<Button>(p, "OKButton").PerformClick);
				});
				Assert.Equal(password == "letmein", timer.Enabled);
			}
			// Changing the timer shows exactly one box, answered Yes or OK, and the choice is
			// still there when the form is opened again.
			Assert.Single(messages(() => timer.SelectedIndex = timer.FindStringExact("3 Minutes")));
			form.Close();
			Assert.Equal("3 Minutes", Semper.Find<ComboBox>(Semper.Open("SolberexInternetForm"), "CRSTimerSpeedComboBox").Text);
		}

		[Fact]
		public void ExtraProductsAreSoldOnTheOwnWebsite()
		{
			Form setup = Semper.Open("ExtraProductSetup");
			ProductTests.addCategory(setup, "Spa", false);
			// Each lambda sees its own name, since a foreach variable is a new variable in each
			// iteration.
			foreach (string name in new[] { "Massage", "Facial" })
				Semper.Click(Semper.Find<Button>(setup, "AddNewProductButton"), "SolberexProduct", f =>
				{
					Semper.Type(f, "NameTextBox", name);
					// Only Massage is marked for the own website, so it is the only product in the
					// extras grid.
					Semper.Edit<CheckBox>(f, "OwnWebsiteCheckBox", c => c.Checked = name == "Massage");
					Semper.Click(Semper.Find<Button>(f, "SaveCloseButton"));
				});
			setup.Close();

			Form form = Semper.Open("SolberexInternetForm");
			show(form, "tabPageExtraProducts");
			DataGridView extras = Semper.Find<DataGridView>(form, "dataGridViewExtraProducts");
			Assert.Equal(new[] { "Massage" }, extras.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ExtraProduct"].Value));
			extras.Rows[0].Cells["ExtraDescription"].Value = "An hour of massage";
			extras.Rows[0].Cells["ExtraUnitPrice"].Value = "450.00";
			// The venue is to be on the CRS first.
			details(form);
			show(form, "tabPageExtraProducts");
			// Filling in the venue details is not enough: the extras are refused until the venue
			// has been uploaded.
			Assert.Equal("Result: Could not upload Extra Products, please try again !", click(form, "buttonUploadExtraProducts").Last());
			show(form, "tabPageUpload");
			click(form, "buttonUploadVenueDetails");
			show(form, "tabPageExtraProducts");
			Assert.Equal("Result: Extra Products details uploaded successfully !", click(form, "buttonUploadExtraProducts").Last());
			form.Close();

			form = Semper.Open("SolberexInternetForm");
			extras = Semper.Find<DataGridView>(form, "dataGridViewExtraProducts");
			// The reopened grid shows the description and the price exactly as typed, the price as
			// the text "450.00".
			Assert.Equal(new object[] { "Massage", "An hour of massage", "450.00" }, new[] { "ExtraProduct", "ExtraDescription", "ExtraUnitPrice" }.Select(c => extras.Rows[0].Cells[c].Value));
		}

		[Fact]
		public void TheSettingsAreSavedAndTheVenueTakenOffTheInternet()
		{
			Form form = Semper.Open("SolberexInternetForm");
			details(form);
			show(form, "tabPageVenue");
			CheckedListBox location = Semper.Find<CheckedListBox>(form, "checkedListBoxLocation");
			location.SetItemChecked(location.FindStringExact("Beach"), true);
			Semper.Edit<ComboBox>(form, "comboBoxVenueType", c => c.SelectedIndex = c.FindStringExact("Backpacker"));
			show(form, "tabPageInternet");
			Semper.Type(form, "textBoxDormsFrom", "250.00");
			// Save shows one message and hides the form.
			Assert.Equal(new[] { "Semper: The internet settings were saved successfully." }, click(form, "buttonSave"));
			Assert.False(form.Visible);

			form = Semper.Open("SolberexInternetForm");
			// The e-mail address, venue type, lowest dorm price and location come back after
			// reopening.
			Assert.Equal(new[] { "stay@seaview.example", "Backpacker", "250.00", "Beach" }, new[] { Semper.Find<TextBox>(form, "EmailTextBox").Text,
				Semper.Find<ComboBox>(form, "comboBoxVenueType").Text, Semper.Find<TextBox>(form, "textBoxDormsFrom").Text, Semper.Find<CheckedListBox>(form, "checkedListBoxLocation").CheckedItems[0].ToString() });
			// Taken off the internet before it is on it; then put on it and taken off.
			show(form, "tabPageUpload");
			// Taking the venue off the internet before it was ever uploaded is refused.
			Assert.Equal(new[] { "Result: Please upload the venue's details first: the venue is not registered on the internet !" }, click(form, "buttonRemoveVenue"));
			// (The terms travel with the upload only: Save does not keep them.)
			show(form, "tabPageInternet");
			Semper.Edit<RichTextBox>(form, "TermsConditionsRichTextBox", r => r.Text = "Bookings are paid in full on arrival.");
			show(form, "tabPageUpload");
			click(form, "buttonUploadVenueDetails");
			// Uploading the venue turns CRSSync on; removing it turns CRSSync off, and the venue
			// can no longer be downloaded.
			Assert.True(SdlCache.Interfaces.CRSSync);
			Assert.Equal("Result: The venue was removed from the internet.\n\nPlease restart the Semper server for the change to take effect.", click(form, "buttonRemoveVenue").Last());
			Assert.False(SdlCache.Interfaces.CRSSync);
			byte[] venue = null;
			Assert.False(SdlDB.PMS2WEB.DownloadVenue(1, ref venue));
		}

		[Fact]
		public void TheReservationsAreSentToTheInternetAgain()
		{
			rooms();
			// A stay to come and one gone, made in the main program.
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdReservations (ReservationID, VenueID, ProductID, DateArrival, DateDepart) VALUES (1, 1, " + SdlCache.Products.Single(p => p.Name == "201").ProductID + ", '"
				+ DateTime.Today.AddDays(5).ToString("yyyy-MM-dd") + "', '" + DateTime.Today.AddDays(7).ToString("yyyy-MM-dd") + "'), (2, 1, " + SdlCache.Products.Single(p => p.Name == "101").ProductID + ", '2025-01-01', '2025-01-03')");
			Form form = Semper.Open("SolberexInternetForm");
			details(form);
			show(form, "tabPageUpload");
			// Availability, like the other uploads, is refused until the venue details have been
			// uploaded.
			Assert.Equal(new[] { "Result: Please upload the venue's details first: the venue is not registered on the internet !" }, click(form, "buttonAvailability"));
			click(form, "buttonUploadVenueDetails");
			Assert.Equal("Result: The availability and reservations were uploaded successfully.", click(form, "buttonAvailability").Last());
			Assert.Equal(new[] { "1" }, SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT ReservationID FROM CrsReservations")).Rows.Cast<DataRow>().Select(r => r[0].ToString()));
		}

		[Fact]
		public void AChannelsContractIsAccepted()
		{
			Form form = Semper.Open("SolberexInternetForm");
			show(form, "tabPageChannels");
			// The contract of channel 157 is first declined, which shows no box, and then
			// accepted, which shows one box; the callback answers the terms form that each click
			// opens.
			foreach (string answer in new[] { "buttonDecline", "buttonAccept" })
				Semper.While("TermsAndConditions", terms =>
				{
					// The terms form shows the channel's contract text, whose opening the test
					// checks.
					Assert.StartsWith("The venue sells its rooms through Hotel Deals Online", Semper.Find<RichTextBox>(terms, "TermsRichTextBox").Text);
					Semper.Find<Button>(terms, answer).PerformClick();
				}, () => Assert.Equal(answer == "buttonAccept" ? new[] { "Result: Saved Contract Agreement !" } : new string[0],
					messages(() => clickCell(form, "dataGridViewSetupChannels", row(form, "dataGridViewSetupChannels", "ChannelID", 157), "Contract"))));
			// After it is accepted, the channel's Contract cell is ticked.
			Assert.True((bool)Semper.Find<DataGridView>(form, "dataGridViewSetupChannels").Rows[row(form, "dataGridViewSetupChannels", "ChannelID", 157)].Cells["Contract"].Value);
		}
	}
}
