/*
 * A dialog that brings back a reservation that was cancelled or left as a no show. The constructor
 * loads the reservation and lists the rooms free over its dates. RestoreButton_Click reactivates a
 * no show in place. For a cancellation it saves a clone as a new reservation, moves the old one's
 * payments to it and links the old one to it through Restored_ReservationID. RestoredReservationID
 * carries the result out.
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
	/// Restores a cancelled reservation (as a new reservation of its guest, with the payments it held) or a
	/// no show (itself), in its room where the room is still free over its dates, else in a room chosen.
	/// </summary>
	public class SolberexRestoreReservation : FormTemplate
	{
		private Label DetailsLabel;
		private ListView RoomsListView;
		private Button RestoreButton;
		private Button CloseButton;
		private SdhReservation mRes = null;

		// The reservation it was restored as; -1 while it is not.
		public int RestoredReservationID { get; private set; } = -1;

		public SolberexRestoreReservation(int pReservationID)
		{
			InitializeComponent();

			// With no database connection, or no reservation found below, mRes stays null and
			// neither details nor rooms are filled in.
			if (!SdlDB.Active)
				return;

			mRes = SdlDB.DBServer.LoadReservation1(pReservationID);
			if (mRes == null)
				return;
			DetailsLabel.Text = "Reservation #" + mRes.ReservationID + " of " + SdlDB.DBServer.GetContactNameSurname(mRes.ContactID) + " in " + SdlCache.GetProductName(mRes.ProductID)
				+ ", " + mRes.DateArrival.ToShortDateString() + " - " + mRes.DateDeparture.ToShortDateString() + (mRes.IsActive ? " (no show)" : " (cancelled " + mRes.CancelDate.ToShortDateString() + ")");
			loadRooms();
		}

		private void InitializeComponent()
		{
			DetailsLabel = new Label { Name = "DetailsLabel", Location = new Point(10, 10), Size = new Size(380, 35) };
			RoomsListView = new ListView { Name = "RoomsListView", Location = new Point(10, 50), Size = new Size(380, 180), View = View.Details, FullRowSelect = true, GridLines = true, MultiSelect = false, HideSelection = false };
			RoomsListView.Columns.Add("Rooms free over the dates", 360);
			RestoreButton = new Button { Name = "RestoreButton", Text = "Restore", Location = new Point(224, 240), Size = new Size(80, 25) };
			CloseButton = new Button { Name = "CloseButton", Text = "Close", Location = new Point(310, 240), Size = new Size(80, 25) };
			RestoreButton.Click += new EventHandler(RestoreButton_Click);
			CloseButton.Click += new EventHandler(CloseButton_Click);
			Controls.AddRange(new Control[] { DetailsLabel, RoomsListView, RestoreButton, CloseButton });
			ClientSize = new Size(400, 275);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Restore Reservation";
		}

		// The active rooms free over the reservation's dates, its own first (chosen where it is free).
		private void loadRooms()
		{
			RoomsListView.BeginUpdate();
			RoomsListView.Items.Clear();
			// counts is read by position. counts[i] is paired with SdlCache.Products[i], so both
			// must be in the same order.
			List<int> counts = SdlDB.DBServer.CountReservationsOnAllProducts(mRes.DateArrival, mRes.DateDeparture, mRes.StartTime, mRes.EndTime, mRes.ReservationID);
			for (int i = 0; i < counts.Count; i++)
			{
				SdhProduct product = SdlCache.Products[i];
				// A room is listed only with no reservations counted over the dates, and only if
				// it is active, not hidden and accommodation.
				if (counts[i] > 0 || !product.IsActive || product.IsHidden || !SdlCache.IsAccommodation(product.ProductID))
					continue;
				ListViewItem item = new ListViewItem(product.Name + " - " + product.Description) { Tag = product.ProductID };
				if (product.ProductID == mRes.ProductID)
				{
					// The reservation's own room, when free, goes to the top and is preselected.
					// Otherwise nothing is selected.
					RoomsListView.Items.Insert(0, item);
					item.Selected = true;
				}
				else
					RoomsListView.Items.Add(item);
			}
			RoomsListView.EndUpdate();
			RestoreButton.Enabled = RoomsListView.Items.Count > 0;
		}

		private void RestoreButton_Click(object sender, EventArgs e)
		{
			if (RoomsListView.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, SdlResources.getValue("strPlsSelRoom"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			int productID = (int)RoomsListView.SelectedItems[0].Tag;
			SdhReservation restored;
			// A no show is restored as itself, so its ID and payments stay as they are.
			if (mRes.IsActive)
			{
				restored = mRes;
				restored.NoShow = false;
			}
			else
			{
				// The clone's ID is set to -1 and its cancellation fields are cleared. The check
				// after the save tells the new reservation from the old by comparing IDs.
				restored = SdlDB.DBServer.CloneSdlReservation(mRes);
				restored.ReservationID = -1;
				restored.IsActive = true;
				restored.CRSFolio = -1;
				restored.CancelReason = "";
				restored.CancelDate = DateTime.MinValue;
				restored.Cancel_UserID = -1;
				// The rates of the old reservation are put on the clone.
				restored.ReservationRates = mRes.ReservationRates;
			}
			restored.ProductID = productID;
			// Either way the reservation goes to the room chosen, as UnConfirmed.
			restored.ReservationStatusID = (int)ReservationStatus.UnConfirmed;
			if (!SdlDB.DBServer.SaveReservation(ref restored, SdlCache.ActiveUserID))
			{
				MessageBox.Show(this, "Reservation could not be saved !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (restored.ReservationID != mRes.ReservationID)
			{
				// The payments the cancelled reservation held go with the one restored.
				foreach (SdhTransaction tran in SdlDB.DBServer.GetReservationGroupTransactions(SdlDB.DBServer.LoadTransaction(TransactionTypes.RECEIPT), mRes.ReservationID, false).Where(t => t.PaymentTypeID > 0))
					SdlDB.DBServer.TransferTransactions(tran.TransactionID, restored.ReservationID, SdlCache.ActiveUserID);
				// The old reservation is linked to the new one and saved a second time.
				mRes.Restored_ReservationID = restored.ReservationID;
				SdlDB.DBServer.SaveReservation(ref mRes, SdlCache.ActiveUserID);
			}
			RestoredReservationID = restored.ReservationID;
			// The entry is logged against the restored ID and names both IDs when they differ.
			SdlDB.DBServer.AddActivity("User restored reservation #" + mRes.ReservationID + (restored.ReservationID != mRes.ReservationID ? " as reservation #" + restored.ReservationID : ""),
				ActivityCategory.Reservation, restored.ReservationID, SdlCache.ActiveUserID);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
