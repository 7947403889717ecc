using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	// The reservation forms as the main program opens them: for the reservation (or group) of the number
	// typed, their results saved as its reservation form would; and the main program's calendar, where
	// a reservation (or a group) is shown with its menu, as the forms that open reservations reach it.
	public static class SulReservationEntries
	{
		// The form of the reservation of that number; where there is none, the user is told so.
		public static Form reservation(int pReservationID, Func<SdhReservation, Form> pOpen)
		{
			SdhReservation res = pReservationID > 0 ? SdlDB.DBServer.LoadReservation1(pReservationID) : null;
			if (res != null)
				return pOpen(res);
			Form none = new FormTemplate { Text = "Reservation" };
			none.Load += (s, e) =>
			{
				MessageBox.Show(none, "There is no reservation " + (pReservationID > 0 ? "#" + pReservationID : "chosen") + " !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				none.Close();
			};
			return none;
		}

		// The rates of the stay by night: kept as the form leaves them; where they change the charges made, those are made again.
		public static Form ratePerDay(SdhReservation pRes)
		{
			RatePerDayForm form = new RatePerDayForm(pRes);
			form.FormClosed += (s, e) =>
			{
				if (form.mCanceled || form.mReservationRates == null)
					return;
				bool charged = SdlDB.DBServer.AccommodationChargeExist2(pRes.ReservationID, DateTime.MinValue, true);
				pRes.ReservationRates = form.mReservationRates;
				if (!SdlDB.DBServer.SaveReservation(ref pRes, SdlCache.ActiveUserID))
					return;
				SdhTransactionGenerate generate = SdlDB.DBServer.LoadTransactionGenerate(SdlCache.ActiveTerminal.TerminalNo);
				SdlDB.DBServer.ChangeRateTotal(pRes.ReservationID, SdlDB.DBServer.GetReservationRateAmount(ref generate, pRes));
				if (charged && SdlDB.DBServer.ReverseAccommodation(pRes, "The rates by night were changed", SdlCache.ActiveUserID))
					SdlDB.DBServer.ChargeReservation(ref generate, pRes, SdlCache.ActiveUserID);
				SdlDB.DBServer.AddActivity("User changed the rates by night of reservation #" + pRes.ReservationID, ActivityCategory.Rates, pRes.ReservationID, SdlCache.ActiveUserID);
			};
			return form;
		}

		// The conference a group (the group of that reservation's number) is added to.
		public static Form confList(int pGroupReservationID)
		{
			SulConfList form = new SulConfList();
			form.FormClosed += (s, e) =>
			{
				if (form.mConfID <= 0 || pGroupReservationID <= 0)
					return;
				foreach (SdhReservation res in SdlDB.DBServer.GetGroupReservations(pGroupReservationID) ?? new List<SdhReservation>())
				{
					SdhReservation added = res;
					added.ConfResID = form.mConfID;
					SdlDB.DBServer.SaveReservation(ref added, SdlCache.ActiveUserID);
				}
			};
			return form;
		}

		// The cancelling of the reservation, as its menu cancels it: the payments it holds are applied on SolberexCancelReservation.
		public static Form cancel(SdhReservation pRes)
		{
			Form form = new FormTemplate { Text = "Cancel Reservation #" + pRes.ReservationID, ClientSize = new Size(300, 60), StartPosition = FormStartPosition.CenterScreen };
			form.Shown += (s, e) =>
			{
				SolberexDataAccess.CancelReservation(pRes, form, SdlDB.DBServer.GetActiveVenue());
				form.Close();
			};
			return form;
		}

		// A grid with a column of times, edited with the time picker of TimeEditingControl.
		public static Form timeGrid()
		{
			DataGridView grid = new DataGridView { Name = "TimesDataGridView", Dock = DockStyle.Fill, AllowUserToAddRows = true };
			grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Description", HeaderText = "Description", Width = 250 });
			grid.Columns.Add(new TimeColumn { Name = "Time", HeaderText = "Time", Width = 100 });
			Form form = new FormTemplate { Text = "Times", ClientSize = new Size(400, 300), StartPosition = FormStartPosition.CenterScreen };
			form.Controls.Add(grid);
			return form;
		}

		// Where the forms open a reservation, a group, or the move of a booking, the calendar's views of them are opened; the menus'
		// changes of dates and charges of the agent, their forms.
		public static void hook()
		{
			SolberexQuickCheckIn.callerClickFunc += pResID => openMenu(pResID);
			SolberexQuickCheckOut.callerClickFunc += pResID => openMenu(pResID);
			SolberexNoShow.callerClickFunc += pResID => openMenu(pResID);
			SolberexCancelledRes.callerClickFunc += pResID => openMenu(pResID);
			SolberexOnlineReservations.callerClickFunc += pResID => openMenu(pResID);
			SulNoteForm.openResForm += pResID => openMenu(pResID);
			SulReservationHistory.callerClickFunc += pResID => openMenu(pResID);
			SulMoveRes.openRes += pResID => openMenu(pResID);
			SulCopyRes.callerOpenResFunc += pResID => openMenu(pResID);
			QuickBook.callerOpenResFunc += (pResID, pIsGroup) => { if (pIsGroup) openGroupMenu(pResID); else openMenu(pResID); };
			SulCustomContextMenu.callerGroupFunc += pGroupID => openGroupMenu(pGroupID);
			SulCustomContextMenu.callerManageGroupFunc += pGroupID => openGroupMenu(pGroupID);
			SulCustomContextMenu.callerMoveBookingFunc += () => move(SulReservationMenuForm.MenuReservationID);
			SulCustomContextMenu.callerRefreshFunc += () => SulReservationMenuForm.refreshAll();
			SulGroupCustomContextMenu.callerOpenResFunc1 += pResID => openMenu(pResID);
			SulGroupCustomContextMenu.callerMoveBookingFunc1 += pResID => move(pResID);
			SulGroupCustomContextMenu.callerRefreshFunc1 += pGroupID => SulReservationMenuForm.refreshAll();
			SulGroupCustomContextMenu.callerCancelResFunc1 += pResID => cancelReservations(new List<int> { pResID });
			SulGroupCustomContextMenu.callerCancelSelectedFunc1 += pResIDs => cancelReservations(pResIDs);
			SulGroupCustomContextMenu.callerRemoveBookingFunc1 += pResIDs => unallocate(pResIDs);
			SulGroupCustomContextMenu.callerChangeDatesFunc1 += pResIDs => changeDates(pResIDs);
			SulCustomContextMenu.callerChargeFunc += (pRes, pAccountID, pAutoCharge) => { if (pAccountID > 0) charge(pAccountID); };
		}

		public static void openMenu(int pReservationID)
		{
			using (Form form = reservation(pReservationID, res => new SulReservationMenuForm(res.ReservationID, false)))
				form.ShowDialog();
		}

		public static void openGroupMenu(int pGroupReservationID)
		{
			using (Form form = reservation(pGroupReservationID, res => new SulReservationMenuForm(res.GroupReservationFolio > 0 ? res.GroupReservationFolio : res.ReservationID, true)))
				form.ShowDialog();
		}

		private static void move(int pReservationID)
		{
			using (SulMoveRes form = new SulMoveRes(SdlDB.DBServer.LoadReservation1(pReservationID)))
				form.ShowDialog();
			SulReservationMenuForm.refreshAll();
		}

		// The dates of the reservations chosen: each moved on its own, or the whole group's together.
		private static void changeDates(List<int> pReservationIDs)
		{
			SdhReservation res = SdlDB.DBServer.LoadReservation1(pReservationIDs[0]);
			if (pReservationIDs.Count < SdlDB.DBServer.GetGroupReservations(res.GroupReservationFolio).Count)
				pReservationIDs.ForEach(move);
			else
				using (SolberexMoveGroupRes form = new SolberexMoveGroupRes(res))
					form.ShowDialog();
			SulReservationMenuForm.refreshAll();
		}

		// The charges of the account (the reservation's agent); the guest's charge form is the main program's.
		private static void charge(int pAccountID)
		{
			using (SolberexCharge form = new SolberexCharge(SdlDB.DBServer.LoadAccount(pAccountID)))
				form.ShowDialog();
		}

		private static void cancelReservations(List<int> pReservationIDs)
		{
			foreach (int resID in pReservationIDs)
				SolberexDataAccess.CancelReservation(SdlDB.DBServer.LoadReservation1(resID), null, SdlDB.DBServer.GetActiveVenue());
		}

		// The reservations are taken off their rooms (kept without one, to be given one later).
		private static void unallocate(List<int> pReservationIDs)
		{
			foreach (int resID in pReservationIDs)
			{
				SdhReservation res = SdlDB.DBServer.LoadReservation1(resID);
				if (SdlCache.IsLockedByCRS(res))
					continue;
				int productID = res.ProductID;
				res.ProductID = -1;
				if (SdlDB.DBServer.SaveReservation(ref res, SdlCache.ActiveUserID))
					SdlDB.DBServer.AddActivity("User took reservation #" + resID + " off " + SdlCache.GetProductName(productID) + " (unallocated)", ActivityCategory.Reservation, resID, SdlCache.ActiveUserID);
			}
			SulReservationMenuForm.refreshAll();
		}
	}

	// A reservation (or a group with its reservations) as the calendar shows it: its details, and its menu
	// (SulCustomContextMenu, or for a group SulGroupCustomContextMenu on the reservations selected) shown
	// as it opens and again on a right click.
	public class SulReservationMenuForm : FormTemplate
	{
		private static readonly List<SulReservationMenuForm> mOpen = new List<SulReservationMenuForm>();

		// The reservation whose menu was shown last.
		public static int MenuReservationID { get; private set; } = -1;

		private readonly int mID;
		private readonly bool mIsGroup;
		private Label DetailsLabel;
		private ListView GroupListView;
		private Button MenuButton;
		private Button CloseButton;
		private Control mMenu;

		public SulReservationMenuForm(int pID, bool pIsGroup)
		{
			mID = pID;
			mIsGroup = pIsGroup;
			InitializeComponent();
			refresh();
			Load += (s, e) => mOpen.Add(this);
			FormClosed += (s, e) =>
			{
				mOpen.Remove(this);
				if (mMenu != null)
					mMenu.Dispose();
			};
			Shown += (s, e) => showMenu(new Point(MenuButton.Left, MenuButton.Bottom));
		}

		private void InitializeComponent()
		{
			DetailsLabel = new Label { Name = "DetailsLabel", Location = new Point(10, 10), Size = new Size(480, 60) };
			GroupListView = new ListView { Name = "GroupListView", Location = new Point(10, 75), Size = new Size(480, 180), View = View.Details, FullRowSelect = true, GridLines = true, HideSelection = false, Visible = mIsGroup };
			GroupListView.Columns.Add("Folio", 60);
			GroupListView.Columns.Add("Room", 120);
			GroupListView.Columns.Add("Guest", 150);
			GroupListView.Columns.Add("Arrival", 70);
			GroupListView.Columns.Add("Departure", 70);
			MenuButton = new Button { Name = "MenuButton", Text = "Actions...", Location = new Point(10, mIsGroup ? 265 : 80), Size = new Size(90, 25) };
			CloseButton = new Button { Name = "CloseButton", Text = "Close", Location = new Point(410, mIsGroup ? 265 : 80), Size = new Size(80, 25) };
			MenuButton.Click += (s, e) => showMenu(new Point(MenuButton.Left, MenuButton.Bottom));
			CloseButton.Click += (s, e) => Close();
			MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) showMenu(e.Location); };
			GroupListView.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) showMenu(new Point(GroupListView.Left + e.X, GroupListView.Top + e.Y)); };
			Controls.AddRange(new Control[] { DetailsLabel, GroupListView, MenuButton, CloseButton });
			ClientSize = new Size(500, mIsGroup ? 300 : 115);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = (mIsGroup ? "Group #" : "Reservation #") + mID;
		}

		public static void refreshAll()
		{
			foreach (SulReservationMenuForm form in mOpen.ToList())
				form.refresh();
		}

		// The details of the reservation (of the group's master), and the group's reservations.
		private void refresh()
		{
			SdhReservation res = SdlDB.DBServer.LoadReservation1(mID);
			if (res == null)
				return;
			DetailsLabel.Text = (res.GroupName != "" ? "Group '" + res.GroupName + "' - " : "") + SdlDB.DBServer.GetContactNameSurname(res.ContactID) + ", " + SdlCache.GetProductName(res.ProductID)
				+ "\n" + res.DateArrival.ToShortDateString() + " - " + res.DateDeparture.ToShortDateString() + ", " + res.Adults + " adult(s)"
				+ "\n" + (res.IsActive ? SdlCache.GetReservationStatus(res.ReservationStatusID).Description + (res.NoShow ? " (no show)" : "") : "Cancelled")
				+ ", balance " + SdlDB.DBServer.CalculateReservationBalance(res.ReservationID).ToString("0.00");
			if (!mIsGroup)
				return;
			List<int> selected = GroupListView.SelectedItems.Cast<ListViewItem>().Select(i => (int)i.Tag).ToList();
			GroupListView.BeginUpdate();
			GroupListView.Items.Clear();
			foreach (SdhReservation groupRes in SdlDB.DBServer.GetGroupReservations(mID) ?? new List<SdhReservation>())
			{
				ListViewItem item = new ListViewItem(groupRes.ReservationID.ToString()) { Tag = groupRes.ReservationID };
				item.SubItems.Add(SdlCache.GetProductName(groupRes.ProductID));
				item.SubItems.Add(SdlDB.DBServer.GetContactNameSurname(groupRes.ContactID));
				item.SubItems.Add(groupRes.DateArrival.ToShortDateString());
				item.SubItems.Add(groupRes.DateDeparture.ToShortDateString());
				GroupListView.Items.Add(item);
				item.Selected = selected.Contains(groupRes.ReservationID);
			}
			GroupListView.EndUpdate();
		}

		// The reservation's menu; a group's, on the reservations selected (all where none is).
		private void showMenu(Point pPosition)
		{
			if (mMenu != null)
				mMenu.Dispose();
			MenuReservationID = mID;
			if (mIsGroup)
			{
				List<int> selected = GroupListView.SelectedItems.Cast<ListViewItem>().Select(i => (int)i.Tag).ToList();
				mMenu = new SulGroupCustomContextMenu(mID, selected.Count > 0 ? selected : GroupListView.Items.Cast<ListViewItem>().Select(i => (int)i.Tag).ToList(), this, pPosition);
			}
			else
			{
				// The menu lets its open reservation go once used: it is given again each time the menu is shown.
				SulCustomContextMenu.callerResFunc -= SulReservationEntries.openMenu;
				SulCustomContextMenu.callerResFunc += SulReservationEntries.openMenu;
				mMenu = new SulCustomContextMenu(mID, true, this, pPosition);
			}
			refresh();
		}
	}
}
