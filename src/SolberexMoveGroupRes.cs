/*
 * Shifts every reservation of a group by the same number of days, keeping each one's room, length
 * and times. The date picker starts on the group's earliest arrival, and each change of it redraws
 * the list with the moved dates and whether each room is free there. Move checks that no
 * reservation is locked, checked in or marked not to move, and that every room is free. It then
 * moves the reservations one by one, and if one fails it moves those already moved back.
 */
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
	/// <summary>
	/// Moves a group's reservations to a new arrival date, each in its own room and for its own nights;
	/// the rooms must all be free over the new dates.
	/// </summary>
	public class SolberexMoveGroupRes : FormTemplate
	{
		private SdhReservation mRes = null;
		private List<SdhReservation> mGroup = null;
		/// <summary>
		/// Stays true while the constructor sets the picker, so that setting does not run loadGroup
		/// before the single explicit call after it.
		/// </summary>
		private bool mIgnoreEvents = true;

		private Label GroupLabel;
		private DateTimePicker ArrTimePicker;
		private ListView GroupListView;
		private Button MoveButton;
		private Button CloseButton;

		public SolberexMoveGroupRes(SdhReservation pRes)
		{
			InitializeComponent();

			mRes = pRes;
			mGroup = SdlDB.DBServer.GetGroupReservations(mRes.GroupReservationFolio) ?? new List<SdhReservation>();
			GroupLabel.Text = "Group '" + mRes.GroupName + "' (#" + mRes.GroupReservationFolio + "), arriving on :";
			// Starting on the earliest arrival makes the shift zero, so the list first shows the
			// current dates.
			ArrTimePicker.Value = mGroup.Count > 0 ? mGroup.Min(r => r.DateArrival) : mRes.DateArrival;
			mIgnoreEvents = false;
			loadGroup();
		}

		private void InitializeComponent()
		{
			GroupLabel = new Label { Name = "GroupLabel", Location = new Point(10, 12), Size = new Size(300, 20) };
			ArrTimePicker = new DateTimePicker { Name = "ArrTimePicker", Location = new Point(315, 10), Size = new Size(135, 20), Format = DateTimePickerFormat.Short };
			GroupListView = new ListView { Name = "GroupListView", Location = new Point(10, 40), Size = new Size(440, 200), View = View.Details, FullRowSelect = true, GridLines = true };
			GroupListView.Columns.Add("Folio", 60);
			GroupListView.Columns.Add("Room", 140);
			GroupListView.Columns.Add("Arrival", 80);
			GroupListView.Columns.Add("Departure", 80);
			GroupListView.Columns.Add("Free", 60);
			MoveButton = new Button { Name = "MoveButton", Text = "Move Group", Location = new Point(284, 250), Size = new Size(80, 25) };
			CloseButton = new Button { Name = "CloseButton", Text = "Close", Location = new Point(370, 250), Size = new Size(80, 25) };
			ArrTimePicker.ValueChanged += new EventHandler(ArrTimePicker_ValueChanged);
			MoveButton.Click += new EventHandler(MoveButton_Click);
			CloseButton.Click += new EventHandler(CloseButton_Click);
			Controls.AddRange(new Control[] { GroupLabel, ArrTimePicker, GroupListView, MoveButton, CloseButton });
			ClientSize = new Size(460, 285);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Move Group Reservation";
		}

		// How far the group moves: from its first arrival to the date chosen.
		private TimeSpan shift()
		{
			return ArrTimePicker.Value.Date - (mGroup.Count > 0 ? mGroup.Min(r => r.DateArrival) : mRes.DateArrival).Date;
		}

		// Whether the reservation's room is free over its dates moved, but for the group's own reservations.
		private bool isFree(SdhReservation pRes)
		{
			// Counts the bookings on the room over the moved dates, its own excluded, then
			// subtracts the group's other bookings of that room that now overlap those dates,
			// since they move away too. Example: if the only booking there is another group
			// reservation, the result is 1 - 1 = 0, so the room counts as free.
			return SdlDB.DBServer.CountReservationsOnProduct1(pRes.DateArrival + shift(), pRes.DateDeparture + shift(), pRes.StartTime, pRes.EndTime, pRes.ProductID, pRes.ReservationID)
				- mGroup.Count(r => r.ReservationID != pRes.ReservationID && r.ProductID == pRes.ProductID && r.DateArrival < pRes.DateDeparture + shift() && r.DateDeparture > pRes.DateArrival + shift()) <= 0;
		}

		private void loadGroup()
		{
			GroupListView.BeginUpdate();
			GroupListView.Items.Clear();
			foreach (SdhReservation res in mGroup)
			{
				ListViewItem item = new ListViewItem(res.ReservationID.ToString());
				item.SubItems.Add(SdlCache.GetProductName(res.ProductID) + " - " + SdlCache.GetProductDescription(res.ProductID));
				item.SubItems.Add((res.DateArrival + shift()).ToShortDateString());
				item.SubItems.Add((res.DateDeparture + shift()).ToShortDateString());
				item.SubItems.Add(isFree(res) ? "Yes" : "No");
				if (!isFree(res))
					item.ForeColor = Color.Red;
				item.Tag = res;
				GroupListView.Items.Add(item);
			}
			GroupListView.EndUpdate();
		}

		private void ArrTimePicker_ValueChanged(object sender, EventArgs e)
		{
			if (!mIgnoreEvents)
				loadGroup();
		}

		private void MoveButton_Click(object sender, EventArgs e)
		{
			// An empty group, or a zero shift because the earliest arrival was chosen again, does
			// nothing.
			if (mGroup.Count == 0 || shift() == TimeSpan.Zero)
				return;
			if (mGroup.Any(r => SdlDB.DBServer.IsDatesLockedFromConferences(r.ConfResID) || r.NoMove || r.ReservationStatusID >= (int)ReservationStatus.CheckedIn))
			{
				MessageBox.Show(this, SdlResources.getValue("strGroupNoMove"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (!mGroup.All(isFree))
			{
				MessageBox.Show(this, SdlResources.getValue("strRoomsNotAvail"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			TimeSpan moveBy = shift();
			List<Tuple<SdhReservation, DateTime, DateTime>> done = new List<Tuple<SdhReservation, DateTime, DateTime>>();
			// The reservations move latest first, so that none is refused the room another of the group still holds.
			foreach (SdhReservation res in (moveBy > TimeSpan.Zero ? mGroup.OrderByDescending(r => r.DateArrival) : mGroup.OrderBy(r => r.DateArrival)).ToList())
			{
				string message = "", title = "";
				SdhReservation moved = res;
				DateTime oldArrival = res.DateArrival, oldDeparture = res.DateDeparture;
				if (!SdlDB.DBServer.MoveReservationToWithDates(ref message, ref title, ref moved, oldArrival + moveBy, oldDeparture + moveBy, res.ProductID, true, false, SdlCache.ActiveUserID, true))
				{
					MessageBox.Show(this, SdlResources.getValue(message), SdlResources.getValue(title), MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Undoes the moves already made, newest first, back to their own dates, then
					// reloads the group from the server so the list shows what is really stored.
					for (int i = done.Count - 1; i >= 0; i--)
					{
						string backMessage = "", backTitle = "";
						SdhReservation back = done[i].Item1;
						SdlDB.DBServer.MoveReservationToWithDates(ref backMessage, ref backTitle, ref back, done[i].Item2, done[i].Item3, back.ProductID, true, false, SdlCache.ActiveUserID, true);
					}
					mGroup = SdlDB.DBServer.GetGroupReservations(mRes.GroupReservationFolio) ?? new List<SdhReservation>();
					loadGroup();
					return;
				}
				done.Add(Tuple.Create(moved, oldArrival, oldDeparture));
			}
			SdlDB.DBServer.AddActivity("User moved group #" + mRes.GroupReservationFolio + " to " + ArrTimePicker.Value.ToShortDateString(), ActivityCategory.Group, mRes.GroupReservationFolio, SdlCache.ActiveUserID);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
