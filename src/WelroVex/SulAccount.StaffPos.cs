using System;
using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
	/// <summary>
	/// The POS account of an employee's account: what the employee pays for POS sales (a rate, or the
	/// cost price plus a percentage, rounded).
	/// </summary>
	public partial class SulAccount
	{
		// What a price is rounded to, by RoundOption.
		private static readonly string[] mRoundOptions = { "None", "0.10", "0.50", "1.00", "5.00", "10.00" };

		private void loadStaffPosAcc()
		{
			EmpAccRoundCombo.Items.Clear();
			EmpAccRoundCombo.Items.AddRange(mRoundOptions);
			EmpAccSulRateName.LoadAllRateNames(false);

			if (mAccount.accountID > 0)
				mStaffPosAccount = SdlDB.DBServer.LoadPosAccount(mAccount.accountID);

			EmployeeAccCbx.Checked = mStaffPosAccount.IsActive;
			EmployeeAccGroupBox.Enabled = mStaffPosAccount.IsActive;
			EmpAccUseCostPriceCbx.Checked = mStaffPosAccount.UseCostPrice;
			if (mStaffPosAccount.RateNameID > 0)
				EmpAccSulRateName.SetActiveRateNameID(mStaffPosAccount.RateNameID);
			EmpAccPercIncrementTxb.Text = mStaffPosAccount.Percentage.ToString("0.00");
			EmpAccRoundCombo.SelectedIndex = Math.Max(0, Math.Min(mStaffPosAccount.RoundOption, mRoundOptions.Length - 1));
		}

		private SdlAccount.sPosAccount getStaffPosAccount()
		{
			decimal percentage;
			decimal.TryParse(EmpAccPercIncrementTxb.Text, out percentage);
			mStaffPosAccount.IsActive = EmployeeAccCbx.Checked;
			mStaffPosAccount.UseCostPrice = EmpAccUseCostPriceCbx.Checked;
			mStaffPosAccount.RateNameID = EmpAccUseCostPriceCbx.Checked ? -1 : EmpAccSulRateName.getActiveRateNameID();
			mStaffPosAccount.Percentage = percentage;
			mStaffPosAccount.RoundOption = Math.Max(0, EmpAccRoundCombo.SelectedIndex);
			return mStaffPosAccount;
		}
	}
}
