using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;

namespace WelroVex
{
	// The cancelling by themselves of provisional reservations whose deposit is not paid: whether it is
	// on (the venue form keeps it as the venue's AutoCancelReservations) and how many days after the
	// deposit's due date they are cancelled (SdlAutoCancelReservations, saved by Save).
	public class AutoCancelReservationsSetup : UserControl
	{
		private CheckBox EnabledCheckBox;
		private Label DaysLabel;
		private NumericUpDown DaysUpDown;

		public AutoCancelReservationsSetup()
		{
			EnabledCheckBox = new CheckBox { Name = "EnabledCheckBox", Text = "Cancel them when the deposit is not paid", Location = new Point(0, 0), Size = new Size(330, 24) };
			DaysLabel = new Label { Name = "DaysLabel", Text = "Days after the deposit is due :", Location = new Point(0, 30), Size = new Size(200, 20), TextAlign = ContentAlignment.MiddleLeft };
			DaysUpDown = new NumericUpDown { Name = "DaysUpDown", Location = new Point(200, 30), Size = new Size(60, 20), Minimum = 0, Maximum = 365 };
			Controls.AddRange(new Control[] { EnabledCheckBox, DaysLabel, DaysUpDown });
			Size = new Size(330, 54);
			EnabledCheckBox.CheckedChanged += (s, e) => DaysUpDown.Enabled = EnabledCheckBox.Checked;
		}

		public bool AutoCancelReservationsEnabled
		{
			get { return EnabledCheckBox.Checked; }
		}

		// Shows the venue's set-up.
		public void initialize()
		{
			EnabledCheckBox.Checked = SdlDB.DBServer.GetActiveVenue().AutoCancelReservations;
			DataTable table = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT DaysAfterDepositDue FROM SdlAutoCancelReservations WHERE VenueID = " + SdlCache.ActiveVenueID));
			DaysUpDown.Value = table.Rows.Count == 0 ? 0 : SdlDB.SQLGetId(table.Rows[0][0]);
			DaysUpDown.Enabled = EnabledCheckBox.Checked;
		}

		public void Save()
		{
			SdlDB.DBServer.SetDataSet1("DELETE FROM SdlAutoCancelReservations WHERE VenueID = " + SdlCache.ActiveVenueID);
			SdlDB.DBServer.SetDataSet1("INSERT INTO SdlAutoCancelReservations (VenueID, DaysAfterDepositDue) VALUES (" + SdlCache.ActiveVenueID + ", " + (int)DaysUpDown.Value + ")");
		}
	}
}
