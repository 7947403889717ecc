// Stand-in for the maker's link to Xero (SharedUtils.SulXeroInterface), a remote accounting service
// that can't be reached from here: connecting says so, no organisation is connected and Xero
// hands back no accounts.
using System.Collections.Generic;
using System.Windows.Forms;
using SdlBase;

namespace SharedUtils
{
	public class SulXeroInterface
	{
		// A GL account of the connected Xero organisation.
		public struct Account
		{
			public string Code { get; set; }
			public string Name { get; set; }
		}

		private readonly bool mSilent;

		public List<Account> Accounts { get; } = new List<Account>();

		public SulXeroInterface(string pCaller, bool pDisconnect, bool pSilent)
		{
			mSilent = pSilent;
			if (pDisconnect)
				SdlCache.XeroOrganisation = "";
		}

		public DialogResult ShowDialog()
		{
			if (!mSilent)
				MessageBox.Show("Xero cannot be reached from this computer: no organisation is connected.", "Xero", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return DialogResult.Cancel;
		}
	}
}
