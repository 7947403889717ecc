using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using Xunit;

namespace WelroVex.Tests
{
	// Reservations: booked in QuickBook, checked in and out, cancelled and restored, split, moved and
	// copied, and the forms around them, as the start opens them.
	public class ReservationTests : SemperTest, IDisposable
	{
		/// <summary>
		/// IDisposable is listed again on this class, so this public method is the one called, not
		/// the base's. The dialogs left open are disposed before the base's Dispose runs.
		/// </summary>
		public new void Dispose()
		{
			ProductTests.disposeDialogs();
			base.Dispose();
		}

		// A room type "Standard" with its rooms (the first is 1000).
		internal static void rooms(params string[] pRooms)
		{
			Form setup = Semper.Open("ExtraProductSetup");
			ProductTests.addCategory(setup, "Standard", true, true);
			foreach (string room in pRooms)
				ProductTests.addProduct(setup, "Standard", room);
		}

		internal static int roomID(string pName)
		{
			// Single throws unless exactly one product has the name.
			return SdlCache.Products.Single(p => p.Name == pName).ProductID;
		}

		private static void click(Control pControl)
		{
			// OnClick is protected, so it is invoked through reflection. The click is raised with
			// no mouse, and the grid acts on its CurrentCell.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pControl, new object[] { EventArgs.Empty });
		}

		// The rows of QuickBook's grid that it shows (the rooms, or room types, on its rate) by their name.
		private static List<string> shown(Form pQuickBook)
		{
			System.Data.DataView view = (System.Data.DataView)Semper.Find<DataGrid>(pQuickBook, "AvailDatagrid").DataSource;
			// The column is "Name" when the grid shows rooms and "Type" when it shows room types.
			return view.Cast<System.Data.DataRowView>().Select(r => (string)r[view.Table.Columns.Contains("Name") ? "Name" : "Type"]).ToList();
		}

		// QuickBook over the dates at a custom rate of pAmount a night for two adults.
		internal static Form quickBook(DateTime pArrival, int pNights, decimal pAmount)
		{
			Form quick = Semper.Open("QuickBook");
			Semper.Edit<DateTimePicker>(quick, "dateTimePickerArrivalDate", d => d.Value = pArrival);
			// The first item is one night: 2 nights selects index 1.
			Semper.Edit<ComboBox>(quick, "comboBoxNights", c => c.SelectedIndex = pNights - 1);
			Semper.Click(Semper.Find<Button>(quick, "buttonCustom"), "SolberexCustomRate", f =>
			{
				ProductTests.keep(f);
				// Tests later read this amount back as the custom rate's Adult2 (450 in, 450m
				// out).
				Semper.Find<DataGrid>(f, "RatesDataGrid")[1, 1] = pAmount;
				Semper.OK(f).PerformClick();
			});
			return quick;
		}

		// The rooms picked by their names (QuickBook shown by room).
		internal static void pick(Form pQuickBook, params string[] pRooms)
		{
			// With the box unchecked, the grid lists rooms, so room names can be found in it.
			Semper.Edit<CheckBox>(pQuickBook, "checkBoxIsType", c => c.Checked = false);
			DataGrid grid = Semper.Find<DataGrid>(pQuickBook, "AvailDatagrid");
			foreach (string room in pRooms)
			{
				// The row is the room's place in the grid as shown at that moment. Column 7 is the
				// one whose click picks the room.
				grid.CurrentCell = new DataGridCell(shown(pQuickBook).IndexOf(room), 7);
				click(grid);
			}
		}

		// The text of a message box.
		internal static string text(Form pMessageBox)
		{
			// Mono's message box keeps its text in a private field.
			return (string)pMessageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pMessageBox);
		}

		// Does pDo; each message box it shows is kept (its text) and answered by pAnswer (the button of its
		// text: "Yes", "No", "OK"...; none closes it).
		internal static List<string> messages(Action pDo, Func<string, string> pAnswer = null)
		{
			List<string> texts = new List<string>();
			Semper.While("MessageBoxForm", m =>
			{
				// The text is read before the box is answered, because a button click closes it.
				texts.Add(text(m));
				string button = pAnswer == null ? null : pAnswer(text(m));
				if (button != null)
					m.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == button).PerformClick();
			}, pDo);
			return texts;
		}

		// Books in QuickBook for a new guest, made in the contact search; the messages shown. The reservation
		// (or group) booked is shown: its details are kept in Booked.
		internal static List<string> book(Form pQuickBook, string pFirstname, string pLastname)
		{
			List<string> shown = null;
			// The reservation's menu form shows a popup menu as it opens, so closingMenus is
			// outermost. Its details are read into Booked when it shows, and messages wraps the
			// click on Book itself.
			closingMenus(() => Semper.While("SulReservationMenuForm", f => Booked = details(f), () =>
				shown = messages(() => Semper.Click(Semper.Find<Button>(pQuickBook, "buttonBook"), "SolberexSearchContactForm", f =>
				{
					Semper.Type(f, "GDFirstnameTxt", pFirstname);
					Semper.Type(f, "GDSurnameTxt", pLastname);
					Semper.Find<Button>(f, "SaveCloseButton").PerformClick();
				}))));
			return shown;
		}

		/// <summary>
		/// Static, so it holds the last booking of whichever test ran last; each book call
		/// overwrites it.
		/// </summary>
		internal static string Booked;

		// Closes the popup menus that are shown (Mono's: its popup windows, each deactivating its menu).
		private static void closePopups()
		{
			Type hwnd = typeof(Control).Assembly.GetType("System.Windows.Forms.Hwnd");
			// Mono's table of all its native windows, read from a private static field.
			System.Collections.Hashtable windows = (System.Collections.Hashtable)hwnd.GetField("windows", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			PropertyInfo handle = hwnd.GetProperty("Handle");
			// Copied first: a Hashtable changed while it is enumerated throws, and deactivating a
			// menu may close its window.
			foreach (object window in windows.Values.Cast<object>().ToList())
			{
				Control popup = Control.FromHandle((IntPtr)handle.GetValue(window));
				// A handle with no Control is skipped, as is every window that is not a popup.
				if (popup == null || popup.GetType().Name != "PopUpWindow")
					continue;
				Menu menu = (Menu)popup.GetType().GetField("menu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(popup);
				object tracker = typeof(Menu).GetField("tracker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
				// The method is found whether it is public or not.
				tracker.GetType().GetMethod("Deactivate", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(tracker, null);
			}
		}

		// Does pDo, the popup menus it shows closed as they show (Mono's popup loop runs no timers).
		internal static void closingMenus(Action pDo)
		{
			// The poster's handle is created at once. BeginInvoke throws on a control with no
			// handle, and the calls from the other thread must be posted to this one.
			using (Form poster = new Form())
			{
				IntPtr handle = poster.Handle;
				bool done = false;
				Thread closer = new Thread(() =>
				{
					// One call at a time, 100 ms after the last one ran: a call that outlasts the pause would
					// keep Application.DoEvents from ever finding the queue empty.
					while (!done)
					{
						Thread.Sleep(100);
						// closePopups must run on the UI thread, where pDo's modal loop pumps the
						// posted call.
						IAsyncResult call = poster.BeginInvoke((Action)closePopups);
						while (!call.IsCompleted && !done)
							Thread.Sleep(10);
					}
				}) { IsBackground = true };
				closer.Start();
				try
				{
					pDo();
				}
				finally
				{
					// done is set before Join, so both loops end; Join then waits at most about
					// one pause.
					done = true;
					closer.Join();
					// A call still queued when the thread stopped runs here, before the poster is
					// disposed.
					Application.DoEvents();
				}
			}
		}

		// The view of the reservation (of its group, where pGroup) with its menu, closed as it shows.
		internal static Form view(int pReservationID, bool pGroup = false)
		{
			Form form = null;
			// A group's view is a form of its own.
			closingMenus(() => form = Semper.Open(pGroup ? "SulGroupCustomContextMenu" : "SulCustomContextMenu", pReservationID));
			return form;
		}

		// Clicks the item of the view's menu (its field's name).
		internal static void menu(Form pView, string pItem)
		{
			// The menu is the view's private mMenu, and each item is a private field of it, such
			// as "menuItemPayGuest".
			object contextMenu = pView.GetType().GetField("mMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pView);
			((MenuItem)contextMenu.GetType().GetField(pItem, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(contextMenu)).PerformClick();
		}

		internal static string details(Form pView)
		{
			return Semper.Find<Label>(pView, "DetailsLabel").Text;
		}

		// The venue's settings changed on its form, and saved.
		private static void venue(Action<Form> pChange)
		{
			Form form = Semper.Open("SolberexVenueForm");
			pChange(form);
			Semper.OK(form).PerformClick();
			Application.DoEvents();
		}

		// A payment type (Cash) and an expense type shown as a refund (Refund).
		internal static void paymentAndRefund()
		{
			Form payment = Semper.Open("SolberexPaymentTypes");
			Semper.Type(payment, "NameTextBox", "Cash");
			Semper.Type(payment, "DescTextBox", "Cash");
			Semper.Click(Semper.OK(payment));
			Form expense = Semper.Open("SolberexExpenseTypes");
			Semper.Type(expense, "NameTextBox", "Refund");
			Semper.Type(expense, "DescTextBox", "Money paid back");
			// Marked as a refund, the type is offered in the cancel form's RefundTypeComboBox.
			Semper.Edit<CheckBox>(expense, "RefundCheckBox", c => c.Checked = true);
			Semper.Click(Semper.OK(expense));
		}

		// The guest pays the amount in cash on the reservation's menu.
		internal static void pay(int pReservationID, string pAmount)
		{
			Form view = ReservationTests.view(pReservationID);
			Semper.While("SolberexPay", f =>
			{
				// FindStringExact gives -1 unless a payment type "Cash" was made first, by
				// paymentAndRefund or by the test itself.
				Semper.Edit<ComboBox>(f, "PaymentTypeComboBox", c => c.SelectedIndex = c.FindStringExact("Cash"));
				Semper.Type(f, "AmountTextBox", pAmount);
				Semper.Find<Button>(f, "PayButton").PerformClick();
			}, () => menu(view, "menuItemPayGuest"));
			view.Close();
		}

		// Cancels the reservation on its menu for the reason; its payments applied on the form, where it has any.
		internal static List<string> cancel(int pReservationID, string pReason, Action<Form> pApply = null)
		{
			Form view = ReservationTests.view(pReservationID);
			// The payments are applied once the reason is given and its form closed.
			Action cancel = () => Semper.While("SolberexCancelReason", f =>
			{
				Semper.Type(f, "ReasonTextBox", pReason);
				Semper.Find<Button>(f, "OKButton").PerformClick();
			}, () => menu(view, "menuItemCancelRes"));
			// With pApply, the cancel form is awaited around the whole cancel. Either way, every
			// message box is collected.
			List<string> shown = messages(pApply == null ? cancel : () => Semper.While("SolberexCancelReservation", pApply, cancel));
			view.Close();
			return shown;
		}

		[Fact]
		public void QuickBookBooksRoomsForAGuestAtACustomRate()
		{
			rooms("101", "102", "103");
			DateTime arrival = DateTime.Today.AddDays(3);
			Form quick = Semper.Open("QuickBook");
			// The venue's rack rate has no amounts of the rooms: none is offered until a custom rate is given.
			Assert.True(Semper.Find<Label>(quick, "NoProductsLabel").Visible);
			Assert.Empty(shown(quick));
			Semper.Edit<CheckBox>(quick, "checkBoxIsType", c => c.Checked = false);
			Assert.Empty(shown(quick));

			quick = quickBook(arrival, 2, 450m);
			Assert.Equal(new[] { "Standard" }, shown(quick));
			pick(quick, "102");
			// pick shows the grid by room, so the rooms of the type are listed.
			Assert.Equal(new[] { "101", "102", "103" }, shown(quick));
			Assert.Equal("Custom Rate", Semper.Find<TextBox>(quick, "RateTextBox").Text);
			// 450 a night for 2 nights is 900.
			Assert.Equal("R 900.00", Semper.Find<TextBox>(quick, "textBoxTotal").Text);
			Assert.Equal(new[] { "Reservation saved successfully !" }, book(quick, "Anna", "Berg"));
			Assert.Contains("Anna Berg, 102", Booked);

			// Reservation IDs start at 1000 in a fresh database, as every test here takes them.
			SdhReservation res = SdlDB.DBServer.LoadReservation1(1000);
			// Adults is a short, and a boxed int never equals a boxed short, so the cast is
			// needed.
			Assert.Equal(new object[] { roomID("102"), arrival, arrival.AddDays(2), (short)2, 1 }, new object[] { res.ProductID, res.DateArrival, res.DateDeparture, res.Adults, res.RateNameID });
			Assert.Equal("Anna Berg", SdlDB.DBServer.GetContactNameSurname(res.ContactID));
			Assert.Equal(450m, SdlDB.DBServer.LoadCustomRates(res.CustomRateID).Adult2);

			// Booked, 102 is no longer offered over those dates; two rooms of the type for another guest are a group.
			quick = quickBook(arrival.AddDays(1), 1, 300m);
			DataGrid types = Semper.Find<DataGrid>(quick, "AvailDatagrid");
			// Column 6 holds the free rooms of the type. Over arrival + 1, 102 is still booked,
			// leaving 2 of 3.
			Assert.Equal(2, types[0, 6]);
			types[0, 7] = 2;
			Semper.Find<Button>(quick, "buttonRefresh").PerformClick();
			// Two rooms for one night at 300 makes 600.
			Assert.Equal("R 600.00", Semper.Find<TextBox>(quick, "textBoxTotal").Text);
			Assert.Equal(new[] { "Group saved successfully !" }, book(quick, "Carl", "Dahl"));
			Assert.StartsWith("Group 'Dahl' - Carl Dahl", Booked);
			List<SdhReservation> group = SdlDB.DBServer.GetGroupReservations(1001);
			Assert.Equal(new[] { roomID("101"), roomID("103") }, group.Select(r => r.ProductID));
			Assert.All(group, r => Assert.Equal("Dahl", r.GroupName));
			// The group's stays are charged on its master, at the custom rate.
			Assert.Equal(600m, SdlDB.DBServer.CalculateReservationBalance(1001));
		}

		[Fact]
		public void AGroupIsAddedToAConference()
		{
			rooms("101", "102");
			Form quick = quickBook(DateTime.Today, 2, 300m);
			DataGrid types = Semper.Find<DataGrid>(quick, "AvailDatagrid");
			types[0, 7] = 2;
			Semper.Find<Button>(quick, "buttonRefresh").PerformClick();
			book(quick, "Carl", "Dahl");
			// A conference, and one that is over, as the main program's conference form makes them.
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdReservations (ReservationID, VenueID, GroupName, DateArrival, DateDepart, IsConference) VALUES"
				+ " (2000, 1, 'Wine Summit', date('now'), date('now', '+2 days'), 1), (2001, 1, 'Old Summit', date('now', '-9 days'), date('now', '-7 days'), 1)");

			Form list = Semper.Open("SulConfList", 1000);
			ListView conferences = Semper.Find<ListView>(list, "listViewConferences");
			Assert.Equal(new[] { "2000 Wine Summit" }, conferences.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
			conferences.Items[0].Selected = true;
			conferences.FocusedItem = conferences.Items[0];
			Semper.Find<Button>(list, "AddButton").PerformClick();
			// Both of the group's reservations now belong to conference 2000.
			Assert.Equal(new[] { 2000, 2000 }, SdlDB.DBServer.GetGroupReservations(1000).Select(r => r.ConfResID));
		}
	

		[Fact]
		public void GuestsAreCheckedInChargedPayAndAreCheckedOut()
		{
			rooms("101", "102");
			// The venue charges the stays by itself: as its guests check in.
			venue(f => Semper.Edit<RadioButton>(f, "radioButtonAutomateTransactionsAlways", r => r.Checked = true));
			Form payment = Semper.Open("SolberexPaymentTypes");
			Semper.Type(payment, "NameTextBox", "Cash");
			Semper.Type(payment, "DescTextBox", "Cash");
			Semper.Click(Semper.OK(payment));

			DateTime yesterday = DateTime.Today.AddDays(-1);
			Form quick = quickBook(yesterday, 1, 450m);
			pick(quick, "101");
			book(quick, "Anna", "Berg");
			quick = quickBook(yesterday, 2, 300m);
			pick(quick, "102");
			book(quick, "Ben", "Cole");
			quick = quickBook(DateTime.Today.AddDays(1), 1, 300m);
			pick(quick, "101");
			book(quick, "Carl", "Dahl");

			Form checkIn = Semper.Open("SolberexQuickCheckIn");
			ListView arrivals = Semper.Find<ListView>(checkIn, "ReservationListView");
			// The picker starts on today, and no one arrives today.
			Assert.Empty(arrivals.Items);
			// Carl arrives tomorrow: checked in today he is asked about, and left as he is.
			Semper.Edit<DateTimePicker>(checkIn, "dateTimePickerCheckIn", d => d.Value = DateTime.Today.AddDays(1));
			arrivals.Items[0].Checked = true;
			Assert.StartsWith("Today is", messages(Semper.Find<Button>(checkIn, "CheckInButton").PerformClick, t => "No").Single());
			Assert.Equal(new[] { "1002" }, arrivals.Items.Cast<ListViewItem>().Select(i => i.Text));

			Semper.Edit<DateTimePicker>(checkIn, "dateTimePickerCheckIn", d => d.Value = yesterday);
			// Yesterday's arrivals are listed. SelectButton is used to choose them before
			// check-in.
			Assert.Equal(new[] { "1000 Anna Berg", "1001 Ben Cole" }, arrivals.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[2].Text));
			Semper.Find<Button>(checkIn, "SelectButton").PerformClick();
			Assert.Empty(messages(Semper.Find<Button>(checkIn, "CheckInButton").PerformClick));
			Assert.Empty(arrivals.Items);
			// Status 2 is checked in, as these rows show.
			Assert.Equal(new[] { 2, 2, 0 }, new[] { 1000, 1001, 1002 }.Select(SdlDB.DBServer.GetReservationStatusID));
			// Charged at check-in: Anna 450 for one night, Ben 300 × 2 = 600.
			Assert.Equal(new[] { 450m, 600m }, new[] { 1000, 1001 }.Select(SdlDB.DBServer.CalculateReservationBalance));

			// Anna leaves today: she pays what she owes on her reservation's menu, and is checked out.
			Form checkOut = Semper.Open("SolberexQuickCheckOut");
			ListView departures = Semper.Find<ListView>(checkOut, "ReservationListView");
			// Only Anna leaves today; Ben's two nights end tomorrow.
			Assert.Equal(new[] { "1000 Anna - Berg 450.00" }, departures.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[2].Text + " " + i.SubItems[6].Text));
			Form anna = view(1000);
			Assert.Contains("Checked In, balance 450.00", details(anna));
			Semper.While("SolberexPay", f =>
			{
				Assert.Equal("450.00", Semper.Find<TextBox>(f, "AmountTextBox").Text);
				// The amount comes filled with her balance. With no payment type chosen yet, Pay
				// is refused with the caption "Semper".
				Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(f, "PayButton")));
				Semper.Edit<ComboBox>(f, "PaymentTypeComboBox", c => c.SelectedIndex = c.FindStringExact("Cash"));
				Semper.Find<Button>(f, "PayButton").PerformClick();
			}, () => menu(anna, "menuItemPayGuest"));
			Assert.Contains("balance 0.00", details(anna));
			departures.Items[0].Checked = true;
			// With a balance of 0, check-out asks nothing.
			Assert.Empty(messages(Semper.Find<Button>(checkOut, "CheckOutButton").PerformClick));
			Assert.Empty(departures.Items);
			Assert.Contains("Checked Out, balance 0.00", details(view(1000)));
		}
	

		[Fact]
		public void ReservationsAreCancelledTheirPaymentsAppliedAndRestored()
		{
			rooms("101", "102");
			paymentAndRefund();
			Form quick = quickBook(DateTime.Today.AddDays(5), 2, 400m);
			pick(quick, "101");
			book(quick, "Anna", "Berg");
			quick = quickBook(DateTime.Today.AddDays(5), 2, 300m);
			pick(quick, "102");
			book(quick, "Ben", "Cole");
			pay(1000, "500.00");
			pay(1001, "200.00");

			// Anna's payments: 20 % kept as the cancellation fee, the rest refunded now; the form asks for what is missing.
			List<string> shown = cancel(1000, "Flight cancelled", f =>
			{
				// Paid amounts show as negative: 500 paid is -500.00.
				Assert.Equal("-500.00", Semper.Find<TextBox>(f, "PayTotalTextBox").Text);
				Button cancelButton = Semper.Find<Button>(f, "CancelResButton");
				Semper.Type(f, "CancelTextBox", "");
				// The fee is empty here: this click gives the first message, "Please enter a valid
				// amount !".
				cancelButton.PerformClick();
				Semper.Type(f, "CancelPercTextBox", "20");
				// 20 % of 500 is a 100 fee, leaving 400 refunded. The total is still -500.
				Assert.Equal(new[] { "100.00", "400.00", "-500.00" }, new[] { "CancelTextBox", "RefundTextBox", "TotalTextBox" }.Select(b => Semper.Find<TextBox>(f, b).Text));
				// No refund type is chosen yet: this click gives the second message.
				cancelButton.PerformClick();
				Semper.Edit<ComboBox>(f, "RefundTypeComboBox", c => c.SelectedIndex = c.FindStringExact("Refund"));
				cancelButton.PerformClick();
			});
			Assert.Equal(new[] { "Please enter a valid amount !", "Please select how the refund is paid !" }, shown);
			// Ben's are kept on his reservation, to be allocated later.
			cancel(1001, "Changed plans", f => Semper.Find<Button>(f, "buttonAllocateLater").PerformClick());
			// Anna's payment is settled by fee and refund; Ben's -200 stays on his reservation.
			Assert.Equal(new[] { 0m, -200m }, new[] { 1000, 1001 }.Select(SdlDB.DBServer.CalculateReservationBalance));
			Assert.Contains("Cancelled, balance 0.00", details(view(1000)));

			Form cancelled = Semper.Open("SolberexCancelledRes");
			ListView list = Semper.Find<ListView>(cancelled, "ResListView");
			// The restored reservation's column is still empty, hence the double space.
			Assert.Equal(new[] { "1000  Flight cancelled", "1001  Changed plans" }, list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text + " " + i.SubItems[8].Text));
			// Anna was refunded: she may not be restored so.
			list.Items[0].Selected = list.Items[0].Focused = true;
			Assert.Equal(new[] { "A refund was made on this reservation: reverse the refund before it is restored !" }, messages(Semper.Find<Button>(cancelled, "RestoreButton").PerformClick));

			// Ben is restored in his room, a reservation of his own that holds his payment.
			list.Items[0].Selected = false;
			list.Items[1].Selected = list.Items[1].Focused = true;
			Semper.While("SolberexRestoreReservation", f =>
			{
				// His own room, 102, is listed first.
				Assert.Equal(new[] { "102 - 102", "101 - 101" }, Semper.Find<ListView>(f, "RoomsListView").Items.Cast<ListViewItem>().Select(i => i.Text));
				Semper.Find<Button>(f, "RestoreButton").PerformClick();
			}, Semper.Find<Button>(cancelled, "RestoreButton").PerformClick);
			// The restored reservation has a new ID, 1002, shown in the column that was empty.
			Assert.Equal("1002", list.Items[1].SubItems[1].Text);
			Assert.Contains("Ben Cole, 102", details(view(1002)));
			Assert.Contains("Provisional, balance -200.00", details(view(1002)));
		}

		[Fact]
		public void AStayIsSplitOverTwoRoomsAndMoved()
		{
			rooms("101", "102", "103");
			DateTime arrival = DateTime.Today.AddDays(3);
			Form quick = quickBook(arrival, 3, 400m);
			pick(quick, "101");
			book(quick, "Anna", "Berg");

			// From the second night Anna stays in 102; no room picked, the user is asked for one (the long stay tax, not forced).
			Form split = Semper.Open("SolberexSplitRoom", 1000);
			DataGrid grid = Semper.Find<DataGrid>(split, "ReservationsDataGrid");
			// Last is used because more than one box may show before the one that asks for a room.
			Assert.Equal("Please select a room !", messages(Semper.Find<Button>(split, "MoveButton").PerformClick).Last());
			// Column 3 offers 102; column 0 is the check that chooses the row.
			Assert.Equal("102", grid[0, 3]);
			grid[0, 0] = true;
			Assert.Single(messages(Semper.Find<Button>(split, "MoveButton").PerformClick));
			SdhReservation first = SdlDB.DBServer.LoadReservation1(1000), second = SdlDB.DBServer.LoadReservation1(1001);
			// Split at the second night: the first keeps one night, the second takes arrival + 1
			// to arrival + 3.
			Assert.Equal(new object[] { arrival, arrival.AddDays(1), arrival.AddDays(1), arrival.AddDays(3), roomID("102") },
				new object[] { first.DateArrival, first.DateDeparture, second.DateArrival, second.DateDeparture, second.ProductID });
			// Her first reservation is priced for its one night.
			Assert.Equal(new[] { 400m, 800m }, new[] { first.AccomodationTotal, second.AccomodationTotal });
			// Splitting makes a group named after her.
			Assert.Contains("Group 'Berg' - Anna Berg, 101", details(view(1000)));

			// Her last two nights are moved to 103, and seen on her reservation again.
			string shown = null;
			List<string> asked = messages(() => Semper.While("SulReservationMenuForm", f => shown = details(f), () =>
			{
				Form move = Semper.Open("SulMoveRes", 1001);
				ListView free = Semper.Find<ListView>(move, "AvailProductsListView");
				// 101 is free again from arrival + 1, since her first reservation ends there. 102,
				// the room she is in, is not offered.
				Assert.Equal(new[] { "101 - 101", "103 - 103" }, free.Items.Cast<ListViewItem>().Select(i => i.Text));
				free.Items[1].Selected = true;
				// The move shows the reservation's menu form, whose popup must be closed.
				closingMenus(Semper.Find<Button>(move, "MoveBtn").PerformClick);
			}), t => "Yes");
			Assert.StartsWith("Move reservation #1001 from room 102", asked.Single());
			Assert.Contains("Anna Berg, 103", shown);
			Assert.Equal(roomID("103"), SdlDB.DBServer.LoadReservation1(1001).ProductID);
		}

		[Fact]
		public void NoShowsAreListedCheckedOutAndRestored()
		{
			rooms("101", "102");
			paymentAndRefund();
			foreach (string[] guest in new[] { new[] { "101", "Anna", "Berg" }, new[] { "102", "Ben", "Cole" } })
			{
				// They arrived two days ago for two nights, so both leave today.
				Form quick = quickBook(DateTime.Today.AddDays(-2), 2, 300m);
				pick(quick, guest[0]);
				book(quick, guest[1], guest[2]);
			}
			pay(1001, "100.00");
			// Neither came: each is made a no show on its menu.
			foreach (int resID in new[] { 1000, 1001 })
			{
				Form view = ReservationTests.view(resID);
				Assert.Equal(new[] { "Must this reservation be made a no show ?" }, messages(() => menu(view, "menuItemNoShow"), t => "Yes"));
				Assert.Contains("(no show)", details(view));
				view.Close();
			}

			Form noShows = Semper.Open("SolberexNoShow");
			ListView list = Semper.Find<ListView>(noShows, "NoShowsListView");
			// Those with a balance first: Ben's payment.
			Assert.Equal(new[] { "1001 Ben Cole -100.00" }, list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[2].Text + " " + i.SubItems[10].Text));
			Semper.Edit<RadioButton>(noShows, "AllRadioButton", r => r.Checked = true);
			Assert.Equal(new[] { "1000", "1001" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

			// Anna is checked out (not at the first answer).
			list.Items[0].Selected = true;
			Button checkOut = Semper.Find<Button>(noShows, "CheckOutButton");
			// Answered "Cancel", nothing changes: status 4 is the no show as it was made.
			Assert.Single(messages(checkOut.PerformClick, t => "Cancel"));
			Assert.Equal(4, SdlDB.DBServer.GetReservationStatusID(1000));
			// The question starting "Must" is answered "OK" and other boxes are left unanswered.
			// Status 3 is checked out.
			Assert.Equal("The no show was checked out.", messages(checkOut.PerformClick, t => t.StartsWith("Must") ? "OK" : null).Last());
			Assert.Equal(3, SdlDB.DBServer.GetReservationStatusID(1000));

			// Ben is restored to his room.
			list.Items.Cast<ListViewItem>().Single(i => i.Text == "1001").Selected = true;
			Semper.While("SolberexRestoreReservation", f => Semper.Find<Button>(f, "RestoreButton").PerformClick(), Semper.Find<Button>(noShows, "RestoreButton").PerformClick);
			// Once restored, Ben leaves the list of no shows.
			Assert.DoesNotContain("1001", list.Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.DoesNotContain("(no show)", details(view(1001)));
		}

		[Fact]
		public void ANightOfTheStayIsGivenARateOfItsOwn()
		{
			rooms("101");
			Form quick = quickBook(DateTime.Today.AddDays(3), 3, 400m);
			pick(quick, "101");
			book(quick, "Anna", "Berg");

			// The rates chosen in the nights' combos (those of the room type): the second night first at the rack rate, then at a
			// custom rate of its own; the last at the rack rate; the first is given its custom rate as the form completes.
			InternetTests.rates();
			Form form = Semper.Open("RatePerDayForm", 1000);
			Assert.Equal(3, Semper.Find<DataGridView>(form, "dataGridViewRatesPerDay").Rows.Count);
			InternetTests.choose(form, "dataGridViewRatesPerDay", 1, "Rate", 2);
			Action<Form, decimal> rate = (f, amount) =>
			{
				ProductTests.keep(f);
				Semper.Find<DataGrid>(f, "RatesDataGrid")[1, 1] = amount;
				Semper.OK(f).PerformClick();
			};
			Semper.While("SolberexCustomRate", f => rate(f, 500m), () => InternetTests.choose(form, "dataGridViewRatesPerDay", 1, "Rate", 1));
			InternetTests.choose(form, "dataGridViewRatesPerDay", 2, "Rate", 2);
			Semper.While("SolberexCustomRate", f => rate(f, 400m), Semper.Find<Button>(form, "buttonComplete").PerformClick);
			Application.DoEvents();

			SdhReservation res = SdlDB.DBServer.LoadReservation1(1000);
			// RateNameID 1 is the custom rate's name, as at booking, and 2 the rack rate.
			Assert.Equal(new[] { 1, 1, 2 }, res.ReservationRates.Select(r => r.RateNameID));
			Assert.Equal("Rack Rate", res.ReservationRates[2].RateName);
			// The first night gets 400 when the form completes; the second night has its own 500.
			Assert.Equal(new[] { 400m, 500m }, res.ReservationRates.Take(2).Select(r => SdlDB.DBServer.LoadCustomRates(r.CustomRateID).Adult2));
		}

		[Fact]
		public void AReservationIsCopiedToOtherDates()
		{
			rooms("101", "102");
			DateTime arrival = DateTime.Today.AddDays(3);
			Form quick = quickBook(arrival, 2, 400m);
			pick(quick, "101");
			book(quick, "Anna", "Berg");

			// Over Anna's own dates only 102 is free; ten days on, she comes back for three nights in 101.
			Form copy = Semper.Open("SulCopyRes", 1000);
			ListView free = Semper.Find<ListView>(copy, "AvailProductsListView");
			Semper.Edit<DateTimePicker>(copy, "ArrTimePicker", d => d.Value = arrival);
			// Only the room number before the first space is compared.
			Assert.Equal(new[] { "102" }, free.Items.Cast<ListViewItem>().Select(i => i.Text.Split(' ')[0]));
			Semper.Edit<DateTimePicker>(copy, "ArrTimePicker", d => d.Value = arrival.AddDays(10));
			Semper.Type(copy, "NightsTextBox", "3");
			free.Items.Cast<ListViewItem>().Single(i => i.Text.StartsWith("101")).Selected = true;
			string shown = null;
			closingMenus(() => Semper.While("SulReservationMenuForm", f => shown = details(f), Semper.Find<SulOkCancel>(copy, "CopyResSulOkCancel").OKButton.PerformClick));
			Assert.Contains("Anna Berg, 101", shown);
			SdhReservation res = SdlDB.DBServer.LoadReservation1(1001);
			// Ten days on, for three nights: arrival + 10 to arrival + 13.
			Assert.Equal(new object[] { arrival.AddDays(10), arrival.AddDays(13), SdlDB.DBServer.LoadReservation1(1000).ContactID }, new object[] { res.DateArrival, res.DateDeparture, res.ContactID });
			// Her custom rate is copied with her, as a rate of its own.
			Assert.NotEqual(SdlDB.DBServer.LoadReservation1(1000).CustomRateID, res.CustomRateID);
			Assert.Equal(400m, SdlDB.DBServer.LoadCustomRates(res.CustomRateID).Adult2);
		}

		[Fact]
		public void AvailabilityShowsTheRoomsFreeEachNight()
		{
			rooms("101", "102");
			// The 10th of the month two months ahead. Two clicks on "next month" bring it into
			// view.
			DateTime arrival = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 10).AddMonths(2);
			Form quick = quickBook(arrival, 2, 400m);
			pick(quick, "101");
			book(quick, "Anna", "Berg");

			Form availability = Semper.Open("SolberexAvailability");
			Semper.Find<Button>(availability, "MonthNextButton").PerformClick();
			Semper.Find<Button>(availability, "MonthNextButton").PerformClick();
			ListViewItem standard = Semper.Find<ListView>(availability, "AvailListView").Items.Cast<ListViewItem>().Single();
			// SubItem i is day i of that month. The stay covers the nights of the 10th and 11th,
			// so those days show 1 free and the 9th and 12th show 2.
			Assert.Equal(new[] { "Standard", "2", "1", "1", "2" }, new[] { 0, 9, 10, 11, 12 }.Select(i => standard.SubItems[i].Text));
		}

		// The guest's card (found by her last name) with the date of the picker set, and saved.
		private static void card(string pLastname, string pPicker, DateTime pDate)
		{
			Form search = Semper.Open("SolberexSearchContactForm");
			Semper.Type(search, "GDSurnameTxt", pLastname);
			Semper.Find<ListView>(search, "ContactListView").Items[0].Selected = true;
			ContactTests.dialog(Semper.Find<Button>(search, "ShowButton"), "SolberexContact", f =>
			{
				// Checked, so the picker holds a date rather than none.
				Semper.Edit<DateTimePicker>(f, pPicker, p => { p.Checked = true; p.Value = pDate; });
				Semper.Find<Button>(f, "button_SaveAndClose").PerformClick();
			});
		}

		[Fact]
		public void BirthdaysAndAnniversariesAreRemindedAndReported()
		{
			ContactTests.newGuest("Anna", "Berg");
			ContactTests.newGuest("Ben", "Cole");
			// Day 1 plus Day + 1 days falls two days from today in the month (e.g. today the 15th
			// gives the 17th). Ben's falls five days on.
			card("Berg", "BirthdayPicker", new DateTime(1980, DateTime.Today.Month, 1).AddDays(DateTime.Today.Day + 1));
			card("Cole", "dateTimePicker_Anniversary", new DateTime(2010, DateTime.Today.Month, 1).AddDays(DateTime.Today.Day + 4));

			Form reminders = Semper.Open("SolberexReminders");
			// No birthday falls before the default end date; extending the end date to a week on
			// brings both in.
			Assert.Empty(Semper.Find<ListView>(reminders, "BirthdayListView").Items);
			Semper.Edit<DateTimePicker>(reminders, "DateTimePickerEndDate", d => d.Value = DateTime.Today.AddDays(7));
			ListView birthdays = Semper.Find<ListView>(reminders, "BirthdayListView");
			Assert.Equal(new[] { "Anna Berg" }, birthdays.Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.Equal(new[] { "Ben Cole" }, Semper.Find<ListView>(reminders, "AnniversaryListView").Items.Cast<ListViewItem>().Select(i => i.Text));
			// Anna has no e-mail address to be wished by.
			birthdays.Items[0].Selected = birthdays.Items[0].Focused = true;
			Assert.Equal(new[] { SdlResources.getValue("strNoEmail") }, messages(Semper.Find<Button>(reminders, "BirthdayEmailButton").PerformClick));

			string path = null;
			Semper.While("SulRemindersForm", f =>
			{
				Semper.Find<Button>(f, "MakeButton").PerformClick();
				path = ((SuReports.SulReportWindow)f).ReportPath;
			}, Semper.Find<Button>(reminders, "buttonReport").PerformClick);
			string[] lines = System.IO.File.ReadAllLines(path);
			Assert.Contains(lines, l => l.StartsWith("Birthday\t") && l.Contains("\tAnna\tBerg"));
			Assert.Contains(lines, l => l.StartsWith("Anniversary\t") && l.Contains("\tBen\tCole"));
		}

		[Fact]
		public void AReservationIsGivenItsForeignCurrencysRate()
		{
			rooms("101");
			Form quick = quickBook(DateTime.Today.AddDays(3), 2, 400m);
			pick(quick, "101");
			book(quick, "Anna", "Berg");
			// The venue has no foreign currency yet: the form closes as it opens.
			Assert.False(Semper.Open("ApplyExchangeRateForm", 1000).Visible);
			venue(f =>
			{
				TabControl tabs = Semper.Find<TabControl>(f, "VenueTabControl");
				tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Name == "TabSystem");
				Application.DoEvents();
				Semper.Edit<CheckBox>(f, "checkBoxActivateForeignCurrency", c => c.Checked = true);
				Semper.Edit<ComboBox>(f, "AltCurrencyCodesCombo", c => c.SelectedItem = c.Items.Cast<object>().Single(i => i.ToString() == "US Dollar"));
			});

			Form form = Semper.Open("ApplyExchangeRateForm", 1000);
			Assert.Equal("$", Semper.Find<Label>(form, "rateSymbolLbl").Text);
			Button save = Semper.Find<Button>(form, "SaveBtn");
			Semper.Type(form, "rateInputTextBox", "");
			Assert.Equal(new[] { "The rate may not be left empty!" }, messages(save.PerformClick));
			Semper.Type(form, "rateInputTextBox", "18.5");
			// The question starting "This will" is answered "OK"; the last box shows the result.
			Assert.Equal("Saved Successfully !", messages(save.PerformClick, t => t.StartsWith("This will") ? "OK" : null).Last());
			SdhReservation res = SdlDB.DBServer.LoadReservation1(1000);
			// 840 is the ISO 4217 number of the US dollar chosen above.
			Assert.Equal(new object[] { 18.5m, 840 }, new object[] { res.CurrencyRate, res.CurrencyNumber });
		}

		[Fact]
		public void TheTimeColumnIsEditedWithItsTimePicker()
		{
			Form form = Semper.Open("TimeEditingControl");
			DataGridView grid = Semper.Find<DataGridView>(form, "TimesDataGridView");
			grid.Rows[0].Cells["Description"].Value = "Breakfast";
			foreach (string time in new[] { "07:30", "08:15" })
			{
				grid.CurrentCell = grid.Rows[0].Cells["Time"];
				// BeginEdit returns whether editing began; the grid's editing control is then the
				// picker.
				Assert.True(grid.BeginEdit(true));
				Assert.Equal("TimeEditingControl", grid.EditingControl.GetType().Name);
				DateTimePicker picker = (DateTimePicker)grid.EditingControl;
				picker.Value = DateTime.Today.Add(TimeSpan.Parse(time));
				Assert.True(grid.EndEdit());
				// Only the time of day is compared, so the picker's date part does not matter.
				Assert.Equal(TimeSpan.Parse(time), ((DateTime)grid.Rows[0].Cells["Time"].Value).TimeOfDay);
			}
		}

		[Fact]
		public void AGroupsReservationIsTakenOffItsRoomOnTheGroupsMenu()
		{
			rooms("101", "102");
			Form quick = quickBook(DateTime.Today.AddDays(3), 2, 300m);
			DataGrid types = Semper.Find<DataGrid>(quick, "AvailDatagrid");
			types[0, 7] = 2;
			Semper.Find<Button>(quick, "buttonRefresh").PerformClick();
			book(quick, "Carl", "Dahl");

			// The second room of the group chosen, its menu shown again for it.
			Form group = view(1000, true);
			ListView rows = Semper.Find<ListView>(group, "GroupListView");
			// The master, 1000, is in 101 and 1001 in 102.
			Assert.Equal(new[] { "1000 101", "1001 102" }, rows.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
			rows.Items[1].Selected = true;
			// The menu is shown again for the chosen row, its popup closed, and the item clicked
			// through its field.
			closingMenus(Semper.Find<Button>(group, "MenuButton").PerformClick);
			menu(group, "menuItemRemoveCalendar");
			// ProductID -1 stands for no room; the list shows it as an empty cell.
			Assert.Equal(-1, SdlDB.DBServer.LoadReservation1(1001).ProductID);
			Assert.Equal(new[] { "101", "" }, rows.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
		}

		[Fact]
		public void TheDatesOfAGroupsReservationsChosenAreChanged()
		{
			rooms("101", "102", "103");
			DateTime arrival = DateTime.Today.AddDays(3);
			Form quick = quickBook(arrival, 2, 300m);
			Semper.Find<DataGrid>(quick, "AvailDatagrid")[0, 7] = 3;
			Semper.Find<Button>(quick, "buttonRefresh").PerformClick();
			book(quick, "Carl", "Dahl");
			Func<IEnumerable<DateTime>> arrivals = () => SdlDB.DBServer.GetGroupReservations(1000).Select(r => r.DateArrival);

			// Two of the three chosen: each is moved two days on in its own form, in its own room, and shown; each is charged for its new nights.
			decimal balance = SdlDB.DBServer.CalculateBalanceOnGroup(1000);
			Form group = view(1000, true);
			ListView rows = Semper.Find<ListView>(group, "GroupListView");
			rows.Items[1].Selected = rows.Items[2].Selected = true;
			closingMenus(Semper.Find<Button>(group, "MenuButton").PerformClick);
			// One move form opens for each chosen reservation; their IDs are dequeued in that
			// order.
			Queue<int> chosen = new Queue<int>(new[] { 1001, 1002 });
			closingMenus(() => Semper.While("SulReservationMenuForm", f => { }, () => Semper.While("SulMoveRes", f =>
			{
				Semper.Edit<DateTimePicker>(f, "ArrTimePicker", d => d.Value = arrival.AddDays(2));
				int room = SdlDB.DBServer.LoadReservation1(chosen.Dequeue()).ProductID;
				// An item's Tag is its room's ID, so each reservation keeps its own room.
				Semper.Find<ListView>(f, "AvailProductsListView").Items.Cast<ListViewItem>().Single(i => (int)i.Tag == room).Selected = true;
				Semper.Find<Button>(f, "MoveBtn").PerformClick();
			}, () => menu(group, "menuItemChangeDates"))));
			Assert.Equal(new[] { arrival, arrival.AddDays(2), arrival.AddDays(2) }, arrivals());
			Assert.Equal(balance, SdlDB.DBServer.CalculateBalanceOnGroup(1000));
			// Only live transactions are counted: 1001's two nights now start at arrival + 2.
			Assert.Equal(new[] { arrival.AddDays(2), arrival.AddDays(3) }, SdlDB.DBServer.GetDataSet1("SELECT DateEffective FROM SdTransactions WHERE OriginalReservationID = 1001 AND Cancel_TransactionID IS NULL ORDER BY DateEffective")
				.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => SdlDB.SQLGetDateTime(r[0])));

			// The whole group chosen: it is moved together, a day on from its first arrival.
			rows.Items[0].Selected = true;
			closingMenus(Semper.Find<Button>(group, "MenuButton").PerformClick);
			Semper.While("SolberexMoveGroupRes", f =>
			{
				Semper.Edit<DateTimePicker>(f, "ArrTimePicker", d => d.Value = arrival.AddDays(1));
				Semper.Find<Button>(f, "MoveButton").PerformClick();
			}, () => menu(group, "menuItemChangeDates"));
			// The group moves so its first arrival is arrival + 1. The other two keep their
			// two-day lead, ending at arrival + 3.
			Assert.Equal(new[] { arrival.AddDays(1), arrival.AddDays(3), arrival.AddDays(3) }, arrivals());
		}
	}
}
