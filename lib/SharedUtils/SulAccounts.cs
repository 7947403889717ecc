// The maker's SharedUtils library: a combo box of the venue's active accounts to choose a contact's
// company (or other account) from, with a first item for none (or for a guest, who has no account).
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF.Structs;
using AccountTypes = SdlBase.SemperWCF.Enums.AccountType;

namespace SharedUtils
{
	public class SulAccounts : UserControl
	{
		private readonly ComboBox mAccountComboBox = new ComboBox { Name = "AccountComboBox", Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, Sorted = false };

		// Whether an account may be chosen.
		public bool AccountEnabled
		{
			get { return mAccountComboBox.Enabled; }
			set { mAccountComboBox.Enabled = value; }
		}

		// Set by the forms that host it: whether choosing raises their own handling, and whether an account was added.
		public bool AllowEvent { get; set; }
		public bool NewAdded { get; set; }

		public SulAccounts()
		{
			Height = mAccountComboBox.Height;
			Controls.Add(mAccountComboBox);
		}

		// The account chosen; -1 for none.
		public int AccountID
		{
			get { return mAccountComboBox.SelectedItem == null ? -1 : ((SdlCache.ComboStruct)mAccountComboBox.SelectedItem).mID; }
		}

		public string AccountName
		{
			get { return AccountID <= 0 ? "" : ((SdlCache.ComboStruct)mAccountComboBox.SelectedItem).mDesc; }
		}

		// Lists the first item (<Guest> or <None>) and the active accounts of the kinds asked for: the
		// venue's own, the debtors (companies and agents), the agents, the suppliers; the account given is chosen.
		public void initialise(int pAccountID, bool pShowGuest, bool pShowNone, bool pShowVenue, bool pShowAccounts, bool pShowAgents, bool pShowSuppliers)
		{
			mAccountComboBox.BeginUpdate();
			mAccountComboBox.Items.Clear();
			if (pShowGuest || pShowNone)
				mAccountComboBox.Items.Add(new SdlCache.ComboStruct { mID = -1, mDesc = pShowGuest ? "<Guest>" : "<None>" });
			foreach (AccountsStruct account in SdlCache.Accounts.Where(a => a.mIsActive || a.mAccountID == pAccountID))
			{
				AccountTypes type = (AccountTypes)account.mAccountTypeID;
				if ((pShowVenue && account.mAccountID == SdlCache.ActiveVenueAccountID)
					|| (pShowAccounts && type >= AccountTypes.Customer && type != AccountTypes.Supplier)
					|| (pShowAgents && type == AccountTypes.Agent)
					|| (pShowSuppliers && type == AccountTypes.Supplier))
				{
					SdlCache.ComboStruct item = new SdlCache.ComboStruct { mID = account.mAccountID, mDesc = account.mName };
					mAccountComboBox.Items.Add(item);
					if (account.mAccountID == pAccountID)
						mAccountComboBox.SelectedItem = item;
				}
			}
			mAccountComboBox.EndUpdate();
			if (mAccountComboBox.SelectedIndex < 0 && mAccountComboBox.Items.Count > 0)
				mAccountComboBox.SelectedIndex = 0;
		}

		// Chooses the account of that number; the first item where there is none.
		public void changeAccount(int pAccountID)
		{
			foreach (SdlCache.ComboStruct item in mAccountComboBox.Items)
				if (item.mID > 0 && item.mID == pAccountID)
				{
					mAccountComboBox.SelectedItem = item;
					return;
				}
			if (mAccountComboBox.Items.Count > 0)
				mAccountComboBox.SelectedIndex = 0;
		}

		// Chooses the account of that name; the first item where there is none.
		public void changeAccount(string pAccountName)
		{
			foreach (SdlCache.ComboStruct item in mAccountComboBox.Items)
				if (item.mID > 0 && item.mDesc == pAccountName)
				{
					mAccountComboBox.SelectedItem = item;
					return;
				}
			if (mAccountComboBox.Items.Count > 0)
				mAccountComboBox.SelectedIndex = 0;
		}
	}
}
