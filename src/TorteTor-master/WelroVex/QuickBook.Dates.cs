// QuickBook: the dates of the stay (the first commit wires their boxes but does not hold them): the
// nights from the arrival give the departure, a departure chosen gives the nights; the rooms free
// over the dates are loaded again.
using System;
using System.Windows.Forms;
using SdlBase;

namespace WelroVex
{
	public partial class QuickBook
	{
		private void comboBoxNights_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!allowEvents || comboBoxNights.SelectedItem == null)
				return;
			allowEvents = false;
			dateTimePickerDepartureDate.Value = dateTimePickerArrivalDate.Value.Date.AddDays(((SdlCache.ComboStruct)comboBoxNights.SelectedItem).mID);
			allowEvents = true;
			loadAvailableRooms();
		}

		// A new arrival keeps the nights: the departure moves with it.
		private void dateTimePickerArrivalDate_ValueChanged(object sender, EventArgs e)
		{
			comboBoxNights_SelectedIndexChanged(sender, e);
		}

		// A departure on or before the arrival is the night after it; more than the list's nights moves the arrival.
		private void dateTimePickerDepartureDate_ValueChanged(object sender, EventArgs e)
		{
			if (!allowEvents)
				return;
			allowEvents = false;
			if (dateTimePickerDepartureDate.Value.Date <= dateTimePickerArrivalDate.Value.Date)
				dateTimePickerDepartureDate.Value = dateTimePickerArrivalDate.Value.Date.AddDays(1);
			int nights = (dateTimePickerDepartureDate.Value.Date - dateTimePickerArrivalDate.Value.Date).Days;
			if (nights > comboBoxNights.Items.Count)
			{
				nights = comboBoxNights.Items.Count;
				dateTimePickerArrivalDate.Value = dateTimePickerDepartureDate.Value.Date.AddDays(-nights);
			}
			comboBoxNights.SelectedIndex = nights - 1;
			allowEvents = true;
			loadAvailableRooms();
		}
	}
}
