// The maker's base library SdlBase: the cached lists and helpers of contacts, accounts and their
// look-ups, and the settings of the active venue that the contact forms read.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace SdlBase
{
	public static partial class SdlCache
	{
		public static List<SdlContactType> LuContactTypes;
		public static List<SdlAccountType> LuAccountTypes;
		public static List<AccountsStruct> Accounts;
		public static List<SdlContactText1> ContactText1s;
		public static List<SdlContactText2> ContactText2s;
		public static SdlLookup LuLookupTitles;
		public static SdlLookup LuLookupLanguages;
		public static SdlLookup LuLookupEthnicities;
		public static SdlLookup LuLookupReligions;
		public static SdlLookup LuLookupStatus;
		public static SdlLookup LuLookupRelationshipTypes;
		public static SdlLookup LuLookupBankAccountTypes;

		#region The active venue's settings



		// The venue's own account.
		public static int ActiveVenueAccountID
		{
			get { return SdlDB.DBServer.GetActiveVenue().AccountID; }
		}

		public static VenueAccountingSystem ActiveVenueAccountingSystem
		{
			get { return (VenueAccountingSystem)SdlDB.DBServer.GetActiveVenue().AccountingSystem; }
		}



		#endregion

		// A table of the contacts that venues may share: in the venue's contact database where it names one.
		public static string GetSharedTableName(string pTable)
		{
			return string.IsNullOrEmpty(ActiveVenueContactDatabaseName) ? pTable : ActiveVenueContactDatabaseName + "." + pTable;
		}

		public static string ContactTableName
		{
			get { return GetSharedTableName("SdContacts"); }
		}


		// Fills the combo box with the look-up list (a list of its own) and binds its value to the property:
		// no item chosen is -1.
		public static void DataBind(ComboBox pComboBox, List<SdlLookupElement> pList, object pDataSource, string pProperty)
		{
			pComboBox.DataBindings.Clear();
			pComboBox.DataSource = new List<SdlLookupElement>(pList);
			pComboBox.DisplayMember = "name";
			pComboBox.ValueMember = "ID";
			pComboBox.DataBindings.Add(new Binding("SelectedValue", pDataSource, pProperty, true, DataSourceUpdateMode.OnValidation, null) { DataSourceNullValue = -1 });
		}

		// The name of the look-up item of that ID.
		public static string Search(int pID, List<SdlLookupElement> pList)
		{
			SdlLookupElement element = pList.FirstOrDefault(e => e.ID == pID);
			return element == null ? "" : element.name;
		}

		public static string DisplayName(SdlContact pContact)
		{
			return (pContact.Firstname + " " + pContact.Lastname).Trim();
		}

		// The country of that ID, or of that name; an empty one where there is none.
		public static SdlCountry CountryGet(int pCountryID)
		{
			return Countries.FirstOrDefault(c => c.ID == pCountryID) ?? new SdlCountry();
		}

		public static SdlCountry CountryGet(string pName)
		{
			return Countries.FirstOrDefault(c => c.Name == pName) ?? new SdlCountry();
		}

		public static string GetContactText1Name(int pContactText1ID)
		{
			SdlContactText1 text = ContactText1s.FirstOrDefault(t => t.ContactText1ID == pContactText1ID);
			return text == null ? "" : text.Name;
		}

		public static string GetContactText2Name(int pContactText2ID)
		{
			SdlContactText2 text = ContactText2s.FirstOrDefault(t => t.ContactText2ID == pContactText2ID);
			return text == null ? "" : text.Name;
		}

		public static string GetAccountName(int pAccountID)
		{
			return Accounts.FirstOrDefault(a => a.mAccountID == pAccountID).mName ?? "";
		}

	}
}
