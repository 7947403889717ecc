/*
 * A dialog that lists an account's accommodation rate names over the stay's dates, with the
 * current rate selected. When OK is pressed with a rate selected, it hands that rate back through
 * RateNameID.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;
using Enums = SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	/// <summary>
	/// The rates a stay may be booked at by the account (the guest's, without one) over the dates: one is chosen.
	/// </summary>
	public class SolberexAccountRates : FormTemplate
	{
		private SulRateNamesList RateNamesList;
		private SulOkCancel SulOkCancel;

		// The rate chosen; -1 where none was.
		public int RateNameID { get; private set; } = -1;

		public SolberexAccountRates(int pAccountID, int pRateNameID, DateTime pArrival, DateTime pDeparture)
		{
			InitializeComponent();

			RateNamesList.loadAccountRateNames(pAccountID, Enums.RateConsts.Accommodation, true, pArrival, pDeparture);
			RateNamesList.setActiveRateNameID(pRateNameID);
			// An account ID of zero or less gets the plain title, with no name lookup.
			Text = pAccountID > 0 ? "Rates of " + SdlDB.DBServer.GetAccountName(pAccountID) : "Rates";
		}

		private void InitializeComponent()
		{
			RateNamesList = new SulRateNamesList { Name = "RateNamesList", Location = new Point(10, 10), Size = new Size(220, 260) };
			SulOkCancel = new SulOkCancel { Name = "SulOkCancel", Location = new Point(60, 280), Size = new Size(170, 25) };
			SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(SulOkCancel_mOKFunc);
			SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(SulOkCancel_mCancelFunc);
			Controls.Add(RateNamesList);
			Controls.Add(SulOkCancel);
			ClientSize = new Size(240, 315);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		private void SulOkCancel_mOKFunc()
		{
			RateNameID = RateNamesList.getActiveRateNameID();
			// A selection of zero or less keeps the dialog open. DialogResult is set to OK only
			// past this check.
			if (RateNameID <= 0)
			{
				MessageBox.Show(this, SdlResources.getValue("strSelectRate"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void SulOkCancel_mCancelFunc()
		{
			// Cancel resets RateNameID to -1 and leaves DialogResult unset here.
			RateNameID = -1;
			Close();
		}
	}
}
