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
			return SdlCache.Products.Single(p => p.Name == pName).ProductID;
		}

		private static void click(Control pControl)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pControl, new object[] { EventArgs.Empty });
		}

		// The rows of QuickBook's grid that it shows (the rooms, or room types, on its rate) by their name.
		private static List<string> shown(Form pQuickBook)
		{
			System.Data.DataView view = (System.Data.DataView)Semper.Find<DataGrid>(pQuickBook, "AvailDatagrid").DataSource;
			return view.Cast<System.Data.DataRowView>().Select(r => (string)r[view.Table.Columns.Contains("Name") ? "Name" : "Type"]).ToList();
		}

		// QuickBook over the dates at a custom rate of pAmount a night for two adults.
		internal static Form quickBook(DateTime pArrival, int pNights, decimal pAmount)
		{
			Form quick = Semper.Open("QuickBook");
			Semper.Edit<DateTimePicker>(quick, "dateTimePickerArrivalDate", d => d.Value = pArrival);
			Semper.Edit<ComboBox>(quick, "comboBoxNights", c => c.SelectedIndex = pNights - 1);
			Semper.Click(Semper.Find<Button>(quick, "buttonCustom"), "SolberexCustomRate", f =>
			{
				ProductTests.keep(f);
				Semper.Find<DataGrid>(f, "RatesDataGrid")[1, 1] = pAmount;
				Semper.OK(f).PerformClick();
			});
			return quick;
		}

		// The rooms picked by their names (QuickBook shown by room).
		internal static void pick(Form pQuickBook, params string[] pRooms)
		{
			Semper.Edit<CheckBox>(pQuickBook, "checkBoxIsType", c => c.Checked = false);
			DataGrid grid = Semper.Find<DataGrid>(pQuickBook, "AvailDatagrid");
			foreach (string room in pRooms)
			{
				grid.CurrentCell = new DataGridCell(shown(pQuickBook).IndexOf(room), 7);
				click(grid);
			}
		}

		// The text of a message box.
		internal static string text(Form pMessageBox)
		{
			return (string)pMessageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pMessageBox);
		}

		// Does pDo; each message box it shows is kept (its text) and answered by pAnswer (the button of its
		// text: "Yes", "No", "OK"...; none closes it).
		internal static List<string> messages(Action pDo, Func<string, string> pAnswer = null)
		{
			List<string> texts = new List<string>();
			Semper.While("MessageBoxForm", m =>
			{
				texts.Add(text(m));
				string button = pAnswer == null ? null : pAnswer(text(m));
				if (button != null)
					m.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == button).PerformClick();
			}, pDo);
			return texts;
		}

		// Books in QuickBook for a new guest, made in the contact search; the messages shown.
		internal static List<string> book(Form pQuickBook, string pFirstname, string pLastname)
		{
			return messages(() => Semper.Click(Semper.Find<Button>(pQuickBook, "buttonBook"), "SolberexSearchContactForm", f =>
			{
				Semper.Type(f, "GDFirstnameTxt", pFirstname);
				Semper.Type(f, "GDSurnameTxt", pLastname);
				Semper.Find<Button>(f, "SaveCloseButton").PerformClick();
			}));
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

			quick = quickBook(arrival, 2, 450m);
			Assert.Equal(new[] { "Standard" }, shown(quick));
			pick(quick, "102");
			Assert.Equal(new[] { "101", "102", "103" }, shown(quick));
			Assert.Equal("Custom Rate", Semper.Find<TextBox>(quick, "RateTextBox").Text);
			Assert.Equal("R 900.00", Semper.Find<TextBox>(quick, "textBoxTotal").Text);
			Assert.Equal(new[] { "Reservation saved successfully !" }, book(quick, "Anna", "Berg"));

			SdhReservation res = SdlDB.DBServer.LoadReservation1(1000);
			Assert.Equal(new object[] { roomID("102"), arrival, arrival.AddDays(2), (short)2, 1 }, new object[] { res.ProductID, res.DateArrival, res.DateDeparture, res.Adults, res.RateNameID });
			Assert.Equal("Anna Berg", SdlDB.DBServer.GetContactNameSurname(res.ContactID));
			Assert.Equal(450m, SdlDB.DBServer.LoadCustomRates(res.CustomRateID).Adult2);

			// Booked, 102 is no longer offered over those dates; two rooms of the type for another guest are a group.
			quick = quickBook(arrival.AddDays(1), 1, 300m);
			DataGrid types = Semper.Find<DataGrid>(quick, "AvailDatagrid");
			Assert.Equal(2, types[0, 6]);
			types[0, 7] = 2;
			Semper.Find<Button>(quick, "buttonRefresh").PerformClick();
			Assert.Equal("R 600.00", Semper.Find<TextBox>(quick, "textBoxTotal").Text);
			Assert.Equal(new[] { "Group saved successfully !" }, book(quick, "Carl", "Dahl"));
			List<SdhReservation> group = SdlDB.DBServer.GetGroupReservations(1001);
			Assert.Equal(new[] { roomID("101"), roomID("103") }, group.Select(r => r.ProductID));
			Assert.All(group, r => Assert.Equal("Dahl", r.GroupName));
			// The group's stays are charged on its master, at the custom rate.
			Assert.Equal(600m, SdlDB.DBServer.CalculateReservationBalance(1001));
		}
	}
}
