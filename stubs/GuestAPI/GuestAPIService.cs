// Stand-in for the guest API of eGuest (SdlDB.GuestAPI), the remote service of the venue's online
// guest registration, which can't be had here: it keeps each venue's registration form (the fields
// guests fill in, its header and footer, the products guests may buy) in its own table
// GuestRegistrationSetups of the same database, and hands it back with the texts of the standard
// fields, which the service keeps itself. No network address is called.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using SPMS2CRS;

namespace SdlBase
{
	public class GuestAPIService
	{
		// The standard fields of the form (their numbers from 1), where each is kept, and whether it is shown and must be filled in.
		private static readonly string[,] StandardFields =
		{
			{ "Title", "Contact", "1", "0" }, { "First Name", "Contact", "1", "1" }, { "Last Name", "Contact", "1", "1" }, { "Email", "Contact", "1", "1" },
			{ "ID Number", "Contact", "1", "0" }, { "Passport Number", "Contact", "0", "0" }, { "Home Tel Number", "Contact", "0", "0" }, { "Cell Number", "Contact", "1", "0" },
			{ "Nationality", "Contact", "1", "0" }, { "Vehicle Reg Number", "Contact", "0", "0" }, { "Postal Address", "Contact", "0", "0" }, { "Postal Code", "Contact", "0", "0" },
			{ "Birth Date", "Contact", "0", "0" }, { "Business Source", "Reservation", "0", "0" }, { "ETA", "Reservation", "1", "0" }, { "Additional Guests", "Reservation", "0", "0" },
			{ "Purchase Products", "Invoice", "0", "0" },
		};

		private readonly SemperServer mServer;

		public GuestAPIService(SemperServer pServer)
		{
			mServer = pServer;
		}

		private static byte[] serialise(object pItem)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new BinaryFormatter().Serialize(stream, pItem);
				return stream.ToArray();
			}
		}

		private static GuestRegistrationSetup deserialise(byte[] pData)
		{
			using (MemoryStream stream = new MemoryStream(pData))
				return (GuestRegistrationSetup)new BinaryFormatter().Deserialize(stream);
		}

		// The venue's registration form, serialised; the standard one where it has saved none. The service
		// keeps the texts of the standard fields itself: a form is handed back with them, and with all of them.
		public bool DownloadGuestRegistrationSetupInfo(int pVenueID, ref byte[] pSetupInfo)
		{
			DataTable rows = mServer.GetDataSet2("SELECT Data FROM GuestRegistrationSetups WHERE VenueID = @VenueID",
				new List<DBParam> { new DBParam { Name = "@VenueID", Value = pVenueID } }).Tables[0];
			GuestRegistrationSetup setup = rows.Rows.Count > 0 ? deserialise((byte[])rows.Rows[0][0]) : new GuestRegistrationSetup { VenueID = pVenueID };
			for (int i = 0; i < StandardFields.GetLength(0); i++)
			{
				GuestRegistrationSetup.FieldInfo field = setup.Fields.Find(f => f.FieldID == i + 1);
				if (field == null)
					setup.Fields.Add(field = new GuestRegistrationSetup.FieldInfo { FieldID = i + 1, Display = StandardFields[i, 2] == "1", Enforce = StandardFields[i, 3] == "1" });
				field.DisplayText = StandardFields[i, 0];
				field.WhereSaved = StandardFields[i, 1];
			}
			setup.Fields.Sort((a, b) => a.FieldID.CompareTo(b.FieldID));
			pSetupInfo = serialise(setup);
			return true;
		}

		public bool SaveGuestRegistrationSetupInfo(byte[] pSetupInfo)
		{
			GuestRegistrationSetup setup = deserialise(pSetupInfo);
			return 1 == mServer.SetDataSet2("INSERT OR REPLACE INTO GuestRegistrationSetups (VenueID, Data) VALUES (@VenueID, @Data)",
				new List<DBParam> { new DBParam { Name = "@VenueID", Value = setup.VenueID }, new DBParam { Name = "@Data", Value = pSetupInfo } });
		}
	}
}
