// Part of the Semper server stand-in: the venue and its settings, its interfaces, currencies and
// images, the look-ups its settings choose from, and the backup and sync of its database.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		// The tables of contacts and accounts (and their look-ups) that venues share through a contact database.
		private static readonly string[] SharedContactTables = { "SdContacts", "SdAccounts", "SlCountries", "SdlTitles" };

		public SdlVenueInfo GetActiveVenue()
		{
			SdlVenueInfo venue = select<SdlVenueInfo>("SdVenues", "WHERE VenueID = " + SdlCache.ActiveVenueID).First();
			DataRow row = GetDataSet1("SELECT POSRemoteResIPAddress, POSRemoteResIPPort, POSRemoteResPostCasualSales FROM SdVenues WHERE VenueID = " + venue.VenueID).Tables[0].Rows[0];
			venue.POSRemoteRes = new POSRemoteRes { IPAddressString = SdlDB.SQLGetString(row[0]), IPPort = SdlDB.SQLGetId(row[1]), PostCasualSales = SdlDB.SQLGetBoolean(row[2]) };
			venue.ConfInvoiceSetup = select<ConfInvoiceSetup>("SdConfInvoiceSetup", "WHERE VenueID = " + venue.VenueID).FirstOrDefault() ?? new ConfInvoiceSetup { VenueID = venue.VenueID };
			return venue;
		}

		// Saves the settings; the venue's currency symbol is that of its local currency.
		public bool SaveVenueInfo(ref SdlVenueInfo pVenue)
		{
			int number = pVenue.CurrencyNumber;
			CurrencyCode code = LoadAllCurrencyCodes().FirstOrDefault(c => c.Number == number);
			if (code != null)
				pVenue.CurrencySymbol = code.Symbol;
			store("SdVenues", "VenueID", ref pVenue);
			SetDataSet1("DELETE FROM SdConfInvoiceSetup WHERE VenueID = " + pVenue.VenueID);
			pVenue.ConfInvoiceSetup.VenueID = pVenue.VenueID;
			insert("SdConfInvoiceSetup", pVenue.ConfInvoiceSetup);
			return 1 == SetDataSet2("UPDATE SdVenues SET POSRemoteResIPAddress = @Address, POSRemoteResIPPort = @Port, POSRemoteResPostCasualSales = @Casual WHERE VenueID = " + pVenue.VenueID,
				new List<DBParam>
				{
					new DBParam { Name = "@Address", Value = pVenue.POSRemoteRes.IPAddressString },
					new DBParam { Name = "@Port", Value = pVenue.POSRemoteRes.IPPort },
					new DBParam { Name = "@Casual", Value = pVenue.POSRemoteRes.PostCasualSales },
				});
		}

		// When the venue's recurring charges are posted (the active venue's where none is given, or a
		// reservation of the venue is).
		public AutomateTransConsts AutomateVenueTransactions(object pVenue)
		{
			return ((pVenue as SdlVenueInfo) ?? GetActiveVenue()).AutomateTrans;
		}

		#region Interfaces

		public SdlInterfaces LoadInterfaces()
		{
			return select<SdlInterfaces>("SdInterfaces", "WHERE VenueID = " + SdlCache.ActiveVenueID).FirstOrDefault() ?? new SdlInterfaces { VenueID = SdlCache.ActiveVenueID };
		}

		public bool SaveInterfaces(ref SdlInterfaces pInterfaces)
		{
			if (CountRows("SdInterfaces", "WHERE VenueID = " + pInterfaces.VenueID) == 0)
				insert("SdInterfaces", pInterfaces);
			else
				store("SdInterfaces", "VenueID", ref pInterfaces);
			return true;
		}

		// The address of the CRS web service; the signed-in client's interfaces are read again.
		public bool UpdateCRSAddress(ref SdlVenueInfo pVenue, string pAddress)
		{
			SdlInterfaces interfaces = LoadInterfaces();
			interfaces.CRSAddress = pAddress;
			SdlCache.Interfaces = null;
			return SaveInterfaces(ref interfaces);
		}

		// The minutes between the CRS's synchronisations.
		public bool UpdateCRSTimer(ref SdlVenueInfo pVenue, int pMinutes)
		{
			SdlInterfaces interfaces = LoadInterfaces();
			interfaces.CRSTimerSpeed = pMinutes;
			SdlCache.Interfaces = null;
			return SaveInterfaces(ref interfaces);
		}

		#endregion

		#region Currencies

		public List<CurrencyCode> LoadAllCurrencyCodes()
		{
			return select<CurrencyCode>("SlCurrencyCodes", "ORDER BY Name");
		}

		public List<SdhCurrency> LoadAllCurrencies()
		{
			return select<SdhCurrency>("SdlCurrencies", "ORDER BY CurrencyID");
		}

		public SdhCurrency LoadCurrency()
		{
			return new SdhCurrency();
		}

		public bool SaveCurrency(ref SdhCurrency pCurrency, int pUserID)
		{
			return store("SdlCurrencies", "CurrencyID", ref pCurrency)
				&& AddActivity("User saved the currency " + pCurrency.Name, ActivityCategory.SystemNote, pCurrency.CurrencyID, pUserID);
		}

		public bool DeleteCurrency(SdhCurrency pCurrency, int pUserID)
		{
			return 1 == SetDataSet1("DELETE FROM SdlCurrencies WHERE CurrencyID = " + pCurrency.CurrencyID)
				&& AddActivity("User deleted the currency " + pCurrency.Name, ActivityCategory.SystemNote, pCurrency.CurrencyID, pUserID);
		}

		#endregion

		#region Images

		// The image of that number, or a new one (without a picture) where there is none.
		public SdlImage LoadImage(int pImageID)
		{
			DataTable table = GetDataSet1("SELECT ImageID, Image, IsGalleryImage FROM SdImages WHERE ImageID = " + pImageID).Tables[0];
			if (table.Rows.Count == 0)
				return new SdlImage();
			using (MemoryStream stream = new MemoryStream((byte[])table.Rows[0]["Image"]))
				return new SdlImage { ImageID = pImageID, Image = new Bitmap(new Bitmap(stream)), IsGalleryImage = SdlDB.SQLGetBoolean(table.Rows[0]["IsGalleryImage"]) };
		}

		// Kept as PNG.
		public bool SaveImage(ref SdlImage pImage)
		{
			byte[] data;
			using (MemoryStream stream = new MemoryStream())
			{
				pImage.Image.Save(stream, ImageFormat.Png);
				data = stream.ToArray();
			}
			if (pImage.ImageID <= 0)
				pImage.ImageID = Math.Max(FirstUserRecordID, Convert.ToInt32(GetDataSet1("SELECT IFNULL(MAX(ImageID), 0) + 1 FROM SdImages").Tables[0].Rows[0][0]));
			return 1 == SetDataSet2("INSERT OR REPLACE INTO SdImages (ImageID, Image, IsGalleryImage) VALUES (" + pImage.ImageID + ", @Image, @IsGalleryImage)",
				new List<DBParam> { new DBParam { Name = "@Image", Value = data }, new DBParam { Name = "@IsGalleryImage", Value = pImage.IsGalleryImage } });
		}

		public bool DeleteImage(SdlImage pImage)
		{
			return 1 == SetDataSet1("DELETE FROM SdImages WHERE ImageID = " + pImage.ImageID);
		}

		#endregion

		#region Look-ups of the settings



		#endregion

		#region The database: its backup and the contacts that venues share

		// A copy of the database in the folder Backups beside it: its path and file name.
		public bool DataBaseBackup(ref string pDataFileName, ref string pFileName, int pVenueID)
		{
			string folder = Path.Combine(Path.GetDirectoryName(DatabasePath), "Backups");
			Directory.CreateDirectory(folder);
			pFileName = Path.GetFileNameWithoutExtension(DatabasePath) + "_" + pVenueID + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".db";
			pDataFileName = Path.Combine(folder, pFileName);
			SetDataSet1("VACUUM INTO '" + pDataFileName.Replace("'", "''") + "'");
			return File.Exists(pDataFileName);
		}

		// Whether the venue's contacts are kept in a contact database that venues share.
		public bool ShareContactDataBase()
		{
			return !string.IsNullOrEmpty(GetActiveVenue().ContactDatabaseName);
		}

		// The file of a database of that name: beside the venue's own database.
		private string databaseFile(string pDatabaseName)
		{
			return Path.Combine(Path.GetDirectoryName(DatabasePath), Path.HasExtension(pDatabaseName) ? pDatabaseName : pDatabaseName + ".db");
		}

		// Whether the database of that name can be connected to.
		public bool CheckSQLConnection(string pDatabaseName)
		{
			if (string.IsNullOrEmpty(pDatabaseName) || !File.Exists(databaseFile(pDatabaseName)))
				return false;
			try
			{
				using (SqliteConnection connection = new SqliteConnection("Data Source=" + databaseFile(pDatabaseName) + ";FailIfMissing=True"))
				{
					connection.Open();
					using (SqliteCommand cmd = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master", connection))
						cmd.ExecuteScalar();
				}
				return true;
			}
			catch (SqliteException)
			{
				return false;
			}
		}

		// Adds the venue's contacts and accounts (and their look-ups) that the shared contact database
		// lacks to it, in the columns that both have.
		public bool SyncDatabaseInfo()
		{
			string name = GetActiveVenue().ContactDatabaseName;
			if (!CheckSQLConnection(name))
				return false;
			ResetCache();
			foreach (string table in SharedContactTables)
			{
				List<string> local = tableInfo(table).Cast<DataRow>().Select(r => (string)r["name"]).ToList();
				List<string> shared = GetDataSet1("PRAGMA " + name + ".table_info(" + table + ")").Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["name"]).ToList();
				string columns = string.Join(", ", local.Intersect(shared, StringComparer.OrdinalIgnoreCase));
				if (columns.Length > 0)
					SetDataSet1("INSERT OR IGNORE INTO " + name + "." + table + " (" + columns + ") SELECT " + columns + " FROM main." + table);
			}
			AddActivity("User synchronised the contacts and accounts with the database " + name, ActivityCategory.Contact, -1, SdlCache.ActiveUserID);
			return true;
		}

		// The server's link to the shared contact database is made again: to the one the venue names now.
		public void ResetCache()
		{
			foreach (DataRow row in GetDataSet1("PRAGMA database_list").Tables[0].Rows)
				if ((string)row["name"] != "main" && (string)row["name"] != "temp")
					SetDataSet1("DETACH DATABASE " + row["name"]);
			string name = GetActiveVenue().ContactDatabaseName;
			if (CheckSQLConnection(name))
				SetDataSet1("ATTACH DATABASE '" + databaseFile(name).Replace("'", "''") + "' AS " + name);
		}

		#endregion
	}
}
