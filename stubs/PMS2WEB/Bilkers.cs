// Stand-in for the CRS web service pms2web.asmx (SdlDB.PMS2WEB), a remote service that can't be had
// here: this part keeps the contacts and undesirable guests ("bilkers") that venues upload, in its
// own tables CrsContacts and CrsBilkers of the same database, and hands them back. No network address
// is called.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using SdlBase.SemperWCF.Structs;

namespace SdlBase
{
	public partial class PMS2WebService
	{
		private static byte[] serialise(object pItem)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new BinaryFormatter().Serialize(stream, pItem);
				return stream.ToArray();
			}
		}

		private static T deserialise<T>(byte[] pData)
		{
			using (MemoryStream stream = new MemoryStream(pData))
				return (T)new BinaryFormatter().Deserialize(stream);
		}

		private static DBParam param(string pName, object pValue)
		{
			return new DBParam { Name = pName, Value = pValue };
		}

		// The venue's contact as the CRS holds it (one row a venue's contact); pContactID is its number at the CRS.
		public bool UploadContactInfo(byte[] pContact, ref int pContactID)
		{
			SPMS2CRS.SdlContact contact = deserialise<SPMS2CRS.SdlContact>(pContact);
			List<DBParam> parameters = new List<DBParam> { param("@VenueID", contact.VenueID), param("@ContactID", contact.ContactID), param("@FirstName", contact.FirstName),
				param("@LastName", contact.LastName), param("@IdentityNumber", contact.IdentityNumber), param("@PassPortNumber", contact.PassPortNumber),
				param("@Nationality", contact.Nationality), param("@IsBlackListed", contact.IsBlackListed), param("@Data", pContact) };
			DataTable row = SdlDB.DBServer.GetDataSet2("SELECT CrsContactID FROM CrsContacts WHERE VenueID = @VenueID AND VenueContactID = @ContactID", parameters).Tables[0];
			if (row.Rows.Count == 0)
				SdlDB.DBServer.SetDataSet2("INSERT INTO CrsContacts (VenueID, VenueContactID, FirstName, LastName, IdentityNumber, PassPortNumber, Nationality, IsBlackListed, Data) " +
					"VALUES (@VenueID, @ContactID, @FirstName, @LastName, @IdentityNumber, @PassPortNumber, @Nationality, @IsBlackListed, @Data)", parameters);
			else
				SdlDB.DBServer.SetDataSet2("UPDATE CrsContacts SET FirstName = @FirstName, LastName = @LastName, IdentityNumber = @IdentityNumber, PassPortNumber = @PassPortNumber, " +
					"Nationality = @Nationality, IsBlackListed = @IsBlackListed, Data = @Data WHERE VenueID = @VenueID AND VenueContactID = @ContactID", parameters);
			pContactID = Convert.ToInt32(SdlDB.DBServer.GetDataSet2("SELECT CrsContactID FROM CrsContacts WHERE VenueID = @VenueID AND VenueContactID = @ContactID", parameters).Tables[0].Rows[0][0]);
			return true;
		}

		// The undesirable guest, added or (with its number) changed; pBilkerID is its number at the CRS.
		public bool UploadBilkerInfo1(byte[] pBilker, ref int pBilkerID)
		{
			SPMS2CRS.SdlBilkers bilker = deserialise<SPMS2CRS.SdlBilkers>(pBilker);
			SdlDB.DBServer.SetDataSet1("DELETE FROM CrsBilkers WHERE CrsContactID = " + bilker.Row_ContactID + " OR BilkerID = " + bilker.BilkerID);
			if (bilker.BilkerID <= 0)
				bilker.BilkerID = Convert.ToInt32(SdlDB.DBServer.GetDataSet1("SELECT IFNULL(MAX(BilkerID), 0) + 1 FROM CrsBilkers").Tables[0].Rows[0][0]);
			SdlDB.DBServer.SetDataSet2("INSERT INTO CrsBilkers (BilkerID, CrsContactID, VenueID, Category, Offence, Data) VALUES (@BilkerID, @CrsContactID, @VenueID, @Category, @Offence, @Data)",
				new List<DBParam> { param("@BilkerID", bilker.BilkerID), param("@CrsContactID", bilker.Row_ContactID), param("@VenueID", bilker.VenueID),
					param("@Category", bilker.Category), param("@Offence", bilker.Offence), param("@Data", serialise(bilker)) });
			pBilkerID = bilker.BilkerID;
			return true;
		}

		// The undesirable guest that the venue's contact is at the CRS; a new one where it is none yet.
		public bool DownloadBilkerInfo2(int pContactID, int pVenueID, ref byte[] pBilker)
		{
			DataTable row = SdlDB.DBServer.GetDataSet1("SELECT B.Data FROM CrsBilkers B INNER JOIN CrsContacts C ON C.CrsContactID = B.CrsContactID " +
				"WHERE C.VenueContactID = " + pContactID + " AND C.VenueID = " + pVenueID).Tables[0];
			pBilker = row.Rows.Count > 0 ? (byte[])row.Rows[0][0] : serialise(new SPMS2CRS.SdlBilkers { VenueID = pVenueID });
			return true;
		}

		// The undesirable guests of all venues whose names, identity or passport numbers and nationality
		// begin with those given (empty: any).
		public DataTable SearchBilkers(string pFirstName, string pLastName, string pIDNo, string pPassportNo, string pNationality)
		{
			return SdlDB.DBServer.GetDataSet2("SELECT C.FirstName, C.LastName, C.IdentityNumber, C.PassPortNumber, C.Nationality, B.Category, B.Offence " +
				"FROM CrsBilkers B INNER JOIN CrsContacts C ON C.CrsContactID = B.CrsContactID " +
				"WHERE IFNULL(C.FirstName, '') LIKE @FirstName AND IFNULL(C.LastName, '') LIKE @LastName AND IFNULL(C.IdentityNumber, '') LIKE @IDNo " +
				"AND IFNULL(C.PassPortNumber, '') LIKE @PassportNo AND IFNULL(C.Nationality, '') LIKE @Nationality ORDER BY C.LastName, C.FirstName",
				new List<DBParam> { param("@FirstName", pFirstName + "%"), param("@LastName", pLastName + "%"), param("@IDNo", pIDNo + "%"),
					param("@PassportNo", pPassportNo + "%"), param("@Nationality", pNationality + "%") }).Tables[0];
		}
	}
}
