// The maker's base library SdlBase: the signed-in user and the look-up lists that the forms read,
// loaded from the server when the user signs in.
using System;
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
		// An item of a combo box: it shows mDesc.
		public struct ComboStruct
		{
			public int mID;
			public string mDesc;

			public override string ToString()
			{
				return mDesc;
			}
		}

		public static int ActiveUserID = -1;
		public static int ActiveVenueID = -1;
		public static SdlVenueInfo ActiveVenue;
		public static List<SdlUser> Users;
		public static List<AppSecurityInfo> AppSecurities;
		public static List<SdlReservationType> ResTypes;
		public static SdlReservationReasons ReservationReasons;
		public static List<SdlExpenseType> ExpenseTypes;
		public static List<SdlPaymentType> Payments;
		public static List<TaxInfo> Taxes;
		public static List<LevyInfo> Levies;
		public static List<SdhTerminal> Terminals;
		public static List<StorageArea> StorageAreas;
		public static List<SdhProductType> ProductTypes;
		public static List<SdhProduct> Products;
		public static List<SellingOptions> SellingOptions;
		public static List<AutomateEntry> AutomateCorrespondence;

		// Signs the user in: the lists are loaded afresh.
		public static void initialise(int pUserID)
		{
			ActiveUserID = pUserID;
			Users = SdlDB.DBServer.LoadAllUsers();
			ActiveVenueID = ActiveUser.VenueID;
			ActiveVenue = SdlDB.DBServer.GetActiveVenue();
			AppSecurities = SdlDB.DBServer.LoadAppSecurities();
			ResTypes = SdlDB.DBServer.LoadAllResTypes();
			ReservationReasons = SdlDB.DBServer.LoadAllReservationReasons();
			Taxes = SdlDB.DBServer.LoadAllTaxes();
			Levies = SdlDB.DBServer.LoadAllLevies();
			Terminals = SdlDB.DBServer.LoadAllTerminals();
			StorageAreas = SdlDB.DBServer.LoadAllStorageAreas();
			ProductTypes = SdlDB.DBServer.LoadAllProductTypes1();
			Products = SdlDB.DBServer.LoadAllProducts();
			SellingOptions = SdlDB.DBServer.LoadAllSellingOptions();
			ExpenseTypes = SdlDB.DBServer.LoadAllExpenseTypes();
			Payments = SdlDB.DBServer.LoadAllPaymentTypes();
			// C. Products, types and rates
			SubCategories = SdlDB.DBServer.LoadAllSubCategories();
			RateNames = SdlDB.DBServer.LoadAllRateNames();
			MealCategory = SdlDB.DBServer.LoadAllMealCategories();
			ProductVolumes = SdlDB.DBServer.LoadAllProductVolumes();
			ProductWeights = SdlDB.DBServer.LoadAllProductWeights();
			ProductStatuses = SdlDB.DBServer.LoadAllProductStatuses();
			DatabaseTables = SdlDB.DBServer.LoadDatabaseTables();
			// D. Contacts, accounts, notes and profiles
			Interfaces = SdlDB.DBServer.LoadInterfaces();
			SdlDB.DBServer.AttachContactDatabase(ActiveVenueContactDatabaseName);
			LuContactTypes = SdlDB.DBServer.LoadAllContactTypes();
			LuAccountTypes = SdlDB.DBServer.LoadAllAccountTypes();
			Accounts = SdlDB.DBServer.LoadAllAccounts();
			Countries = SdlDB.DBServer.LoadAllCountries();
			ContactText1s = SdlDB.DBServer.LoadAllContactText1s();
			ContactText2s = SdlDB.DBServer.LoadAllContactText2s();
			LuLookupTitles = SdlDB.DBServer.LoadLookup("Title", false);
			LuLookupTitlesActive = SdlDB.DBServer.LoadLookup("Title", true);
			LuLookupLanguages = SdlDB.DBServer.LoadLookup("Language", true);
			LuLookupEthnicities = SdlDB.DBServer.LoadLookup("Ethnicity", true);
			LuLookupReligions = SdlDB.DBServer.LoadLookup("Religion", true);
			LuLookupStatus = SdlDB.DBServer.LoadLookup("Status", true);
			LuLookupRelationshipTypes = SdlDB.DBServer.LoadLookup("RelationshipType", true);
			LuLookupBankAccountTypes = SdlDB.DBServer.LoadLookup("BankAccountType", true);
			RateNames = SdlDB.DBServer.LoadAllRateNames();
			// E. Reservations
			ReservationStatuses = SdlDB.DBServer.LoadAllReservationStatuses();
			// F. Invoices, payments and transactions
			InvoiceLayout.InvoiceLayouts = SdlDB.DBServer.LoadAllInvoiceLayouts();
			// G. Stock, purchasing and recipes
			// H. Internet, channels and guest online
			// I. Venue settings
			CurrencyCodes = SdlDB.DBServer.LoadAllCurrencyCodes();
			Countries = SdlDB.DBServer.LoadAllCountries();
			LuLookupTitlesActive = SdlDB.DBServer.LoadLookup("Title", true);
			Interfaces = null;
		}

		// The Semper server runs on this PC when its database is a file of this PC, not of a network share.
		public static bool IsServerPC()
		{
			return !SdlDB.DBServer.DatabasePath.StartsWith(@"\\") && !SdlDB.DBServer.DatabasePath.StartsWith("//");
		}

		public static SdhProductType GetProductType(int pProductTypeID)
		{
			return ProductTypes.FirstOrDefault(t => t.ProductTypeID == pProductTypeID);
		}

		public static SdhProduct GetProduct(int pProductID)
		{
			return Products.FirstOrDefault(p => p.ProductID == pProductID);
		}

		private static ProductTypeTypes? productTypeType(int pProductID)
		{
			SdhProduct product = GetProduct(pProductID);
			SdhProductType type = product == null ? null : GetProductType(product.ProductTypeID);
			return type == null ? (ProductTypeTypes?)null : type.ProductTypeType;
		}

		public static bool IsAccommodation(int pProductID)
		{
			return productTypeType(pProductID) == ProductTypeTypes.Accommodation;
		}

		public static bool IsConference(int pProductID)
		{
			return productTypeType(pProductID) == ProductTypeTypes.Conference;
		}

		// A product that is neither a room nor a conference venue.
		public static bool IsNonAccommodation(int pProductID)
		{
			return productTypeType(pProductID) != null && !IsAccommodation(pProductID) && !IsConference(pProductID);
		}

		public static SdlUser ActiveUser
		{
			get { return GetUserFromUserID(ActiveUserID); }
		}

		public static SdlUser GetUserFromUserID(int pUserID)
		{
			return Users.FirstOrDefault(u => u.UserID == pUserID);
		}

		public static string GetUserFirstLastName(int pUserID)
		{
			SdlUser user = GetUserFromUserID(pUserID);
			return user == null ? "" : (user.Firstname + " " + user.Lastname).Trim();
		}

		public static string DisplayName(int pUserID)
		{
			return GetUserFirstLastName(pUserID);
		}

		public static string DisplayName(SdlUser pUser)
		{
			return GetUserFirstLastName(pUser.UserID);
		}

		public static string ActiveVenueName
		{
			get { return SdlDB.DBServer.GetActiveVenue().CompanyName; }
		}

		public static string GetUserDisplayName(int pUserID)
		{
			return GetUserFirstLastName(pUserID);
		}

		// Whether the signed-in user has the right (a super user has all); without it the owner form,
		// where there is one, is told so.
		public static bool ActiveUserMayExecute(int pAppSecurityID, IWin32Window pOwner = null)
		{
			if (ActiveUser.IsSuperUser || SdlDB.DBServer.GetUserRights(ActiveUserID).Contains(pAppSecurityID))
				return true;
			if (pOwner != null)
				MessageBox.Show(pOwner, "You do not have the rights to do this (security " + pAppSecurityID + ") !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			return false;
		}

		// The organisation of Xero that the venue is connected to; empty while none is.
		public static string XeroOrganisation = "";

		// The folder of the documents and reports that the venue sends and prints.
		public static string GetReportPath()
		{
			return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports");
		}

		public static bool ListIsNullOrEmpty<T>(List<T> pList)
		{
			return pList == null || pList.Count == 0;
		}

		public static bool GuidIsNullOrEmpty(Guid pGuid)
		{
			return pGuid == Guid.Empty;
		}

		public static SdlExpenseType GetExpenseType(int pExpenseTypeID)
		{
			return ExpenseTypes.FirstOrDefault(e => e.ExpenseTypeID == pExpenseTypeID);
		}

		// Whether the expense type is shown as a refund.
		public static bool IsRefund(int pExpenseTypeID)
		{
			SdlExpenseType type = GetExpenseType(pExpenseTypeID);
			return type != null && type.ShowAsRefund;
		}

		public static string GetProductTypeNameFromProductID(int pProductID)
		{
			SdhProduct product = GetProduct(pProductID);
			return product == null ? "" : GetProductTypeNameFromProductTypeID(product.ProductTypeID);
		}

		public static int UIColumnLength(string pTable, string pColumn)
		{
			return SdlDB.DBServer.UIColumnLength(pTable, pColumn);
		}

		public static string GetLevyName(int pLevyID)
		{
			foreach (LevyInfo levy in Levies)
				if (levy.mLevyID == pLevyID)
					return levy.mName;
			return "";
		}
	}
}
