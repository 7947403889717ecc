// Stand-in for the CRS web service pms2web.asmx (SdlDB.PMS2WEB), a remote service that can't be had
// here: this part keeps what venues put on the internet in its own tables of the same database and
// hands it back: the venue's details (CrsVenues) and images (CrsImages, CrsGalleryImages), its rooms
// (PMS2WEBRooms) and room types (CrsRoomTypes), extra products (CrsProductTypes, CrsProducts), the
// rates it sells at (CrsRates) and on which channels (CrsVenueChannels, CrsRoomChannels, CrsContracts),
// the rate rules of its channels (CrsRateRules), its specials (CrsVenueSpecials), availability and
// reservations. The channels, facilities and specials that the CRS offers are its rows CrsChannels,
// CrsRoomTypeFacilities and CrsSpecials. Items travel serialised, as they do to the real service.
// No network address is called.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using SPMS2CRS;

namespace SdlBase
{
	public partial class PMS2WebService
	{
		private DataTable table(string pSQL, params DBParam[] pParams)
		{
			return mServer.GetDataSet2(pSQL, pParams.ToList()).Tables[0];
		}

		private int run(string pSQL, params DBParam[] pParams)
		{
			return mServer.SetDataSet2(pSQL, pParams.ToList());
		}

		// The number that a new row of the table takes (from 1000).
		private int nextID(string pTable, string pKey)
		{
			return Math.Max(1000, Convert.ToInt32(mServer.GetDataSet1("SELECT IFNULL(MAX(" + pKey + "), 0) + 1 FROM " + pTable).Tables[0].Rows[0][0]));
		}

		// The items kept serialised in the column Data of the rows.
		private static T[] items<T>(DataTable pTable)
		{
			return pTable.Rows.Cast<DataRow>().Select(r => deserialise<T>((byte[])r["Data"])).ToArray();
		}

		private static string month(int pMonth, int pYear)
		{
			return new DateTime(pYear, pMonth, 1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		#region The venue and its images

		public bool UploadVenueInfo(byte[] pVenue)
		{
			SdlVenue venue = deserialise<SdlVenue>(pVenue);
			return 1 == run("INSERT OR REPLACE INTO CrsVenues (VenueID, Data) VALUES (@VenueID, @Data)", param("@VenueID", venue.VenueID), param("@Data", pVenue));
		}

		// The venue as the CRS has it; false where it has not been uploaded.
		public bool DownloadVenue(int pVenueID, ref byte[] pVenue)
		{
			DataTable rows = table("SELECT Data FROM CrsVenues WHERE VenueID = @VenueID", param("@VenueID", pVenueID));
			if (rows.Rows.Count == 0)
				return false;
			pVenue = (byte[])rows.Rows[0][0];
			return true;
		}

		// The venue is taken off the internet: its details, rooms, room types, products, rates, specials and channels' rooms.
		public bool DeleteVenueInfo(int pVenueID)
		{
			DBParam venue = param("@VenueID", pVenueID);
			if (run("DELETE FROM CrsVenues WHERE VenueID = @VenueID", venue) == 0)
				return false;
			foreach (string other in new[] { "CrsImages", "CrsGalleryImages", "PMS2WEBRooms", "CrsRoomTypes", "CrsProductTypes", "CrsProducts", "CrsRates", "CrsRoomChannels", "CrsVenueSpecials", "CrsAvailability", "CrsReservations" })
				run("DELETE FROM " + other + " WHERE VenueID = @VenueID", venue);
			return true;
		}

		// An image (a serialised bitmap) of the venue (pRefID -1) or of its room type or product (pRefID); it replaces the one it had.
		public bool UploadImageInfo(byte[] pImage, string pTable, string pField, int pVenueID, int pRefID, string pRefField)
		{
			return 1 == run("INSERT OR REPLACE INTO CrsImages (VenueID, TableName, FieldName, RefID, Data) VALUES (@VenueID, @Table, @Field, @RefID, @Data)",
				param("@VenueID", pVenueID), param("@Table", pTable), param("@Field", pField), param("@RefID", pRefID), param("@Data", pImage));
		}

		public bool DeleteImageInfo(string pTable, string pField, int pVenueID, int pRefID, string pRefField)
		{
			run("DELETE FROM CrsImages WHERE VenueID = @VenueID AND TableName = @Table AND FieldName = @Field AND RefID = @RefID",
				param("@VenueID", pVenueID), param("@Table", pTable), param("@Field", pField), param("@RefID", pRefID));
			return true;
		}

		public bool UploadGalleryImageInfo(byte[] pImage, int pVenueID, int pImageID)
		{
			return 1 == run("INSERT OR REPLACE INTO CrsGalleryImages (VenueID, ImageID, Data) VALUES (@VenueID, @ImageID, @Data)",
				param("@VenueID", pVenueID), param("@ImageID", pImageID), param("@Data", pImage));
		}

		// The venue's gallery images; that one only where an image is named.
		public bool DeleteGalleryImageInfo(int pVenueID, int pImageID)
		{
			run("DELETE FROM CrsGalleryImages WHERE VenueID = @VenueID AND (@ImageID <= 0 OR ImageID = @ImageID)", param("@VenueID", pVenueID), param("@ImageID", pImageID));
			return true;
		}

		#endregion

		#region Rooms and room types

		// The room, added (numbered) or, where it has its number, changed.
		public bool UploadRoomInfo(byte[] pRoom)
		{
			SdlRoom room = deserialise<SdlRoom>(pRoom);
			if (room.RoomID <= 0)
				room.RoomID = nextID("PMS2WEBRooms", "RoomID");
			return 1 == run("INSERT OR REPLACE INTO PMS2WEBRooms (RoomID, VenueID, ProductID, ProductTypeID, Data) VALUES (@RoomID, @VenueID, @ProductID, @ProductTypeID, @Data)",
				param("@RoomID", room.RoomID), param("@VenueID", room.VenueID), param("@ProductID", room.ProductID), param("@ProductTypeID", room.ProductTypeID), param("@Data", serialise(room)));
		}

		public bool DownloadRooms(int pVenueID, ref byte[] pRooms)
		{
			pRooms = serialise(items<SdlRoom>(table("SELECT Data FROM PMS2WEBRooms WHERE VenueID = @VenueID ORDER BY RoomID", param("@VenueID", pVenueID))));
			return true;
		}

		// The room, off the internet and its channels.
		public bool DeleteVenueRoom(int pRoomID, int pVenueID)
		{
			run("DELETE FROM CrsRoomChannels WHERE VenueID = @VenueID AND RoomID = @RoomID", param("@VenueID", pVenueID), param("@RoomID", pRoomID));
			return 1 == run("DELETE FROM PMS2WEBRooms WHERE VenueID = @VenueID AND RoomID = @RoomID", param("@VenueID", pVenueID), param("@RoomID", pRoomID));
		}

		public bool DeleteVenueRooms(int pVenueID)
		{
			run("DELETE FROM PMS2WEBRooms WHERE VenueID = @VenueID", param("@VenueID", pVenueID));
			return true;
		}

		public bool LinkRoomToChannel(int pVenueID, int pChannelID, int pRoomID, int pProductID)
		{
			if (pRoomID <= 0)
				return false;
			return 1 == run("INSERT OR REPLACE INTO CrsRoomChannels (VenueID, ChannelID, RoomID, ProductID) VALUES (@VenueID, @ChannelID, @RoomID, @ProductID)",
				param("@VenueID", pVenueID), param("@ChannelID", pChannelID), param("@RoomID", pRoomID), param("@ProductID", pProductID));
		}

		// Rooms off a channel: the room, or all rooms of the channel (pAllRooms), or all rooms of all channels (pAllChannels).
		public bool RemoveWebRoomsFromChannel(int pVenueID, int pChannelID, int pRoomID, bool pAllChannels, bool pAllRooms)
		{
			string where = "WHERE VenueID = @VenueID";
			if (!pAllChannels)
				where += " AND ChannelID = @ChannelID" + (pAllRooms ? "" : " AND RoomID = @RoomID");
			run("DELETE FROM CrsRoomChannels " + where, param("@VenueID", pVenueID), param("@ChannelID", pChannelID), param("@RoomID", pRoomID));
			return true;
		}

		// The venue's rooms (their product numbers) on the channel, a serialised list.
		public bool GetWebRoomProductIdsLinkedToChannel(int pVenueID, int pChannelID, ref byte[] pProductIDs)
		{
			pProductIDs = serialise(table("SELECT ProductID FROM CrsRoomChannels WHERE VenueID = @VenueID AND ChannelID = @ChannelID ORDER BY ProductID",
				param("@VenueID", pVenueID), param("@ChannelID", pChannelID)).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).ToList());
			return true;
		}

		// The room type (sent by the Semper server), added or changed; its number at the CRS is given back.
		public bool UploadRoomTypeInfo(ref WebRoomType pRoomType)
		{
			DataTable rows = table("SELECT RoomTypeID FROM CrsRoomTypes WHERE VenueID = @VenueID AND ProductTypeID = @ProductTypeID",
				param("@VenueID", pRoomType.VenueID), param("@ProductTypeID", pRoomType.ProductTypeID));
			pRoomType.RoomTypeID = rows.Rows.Count > 0 ? Convert.ToInt32(rows.Rows[0][0]) : nextID("CrsRoomTypes", "RoomTypeID");
			return 1 == run("INSERT OR REPLACE INTO CrsRoomTypes (RoomTypeID, VenueID, ProductTypeID, Data) VALUES (@RoomTypeID, @VenueID, @ProductTypeID, @Data)",
				param("@RoomTypeID", pRoomType.RoomTypeID), param("@VenueID", pRoomType.VenueID), param("@ProductTypeID", pRoomType.ProductTypeID), param("@Data", serialise(pRoomType)));
		}

		public List<WebRoomType> DownloadRoomTypes(int pVenueID)
		{
			return items<WebRoomType>(table("SELECT Data FROM CrsRoomTypes WHERE VenueID = @VenueID ORDER BY RoomTypeID", param("@VenueID", pVenueID))).ToList();
		}

		public bool DeleteVenueRoomType(int pProductTypeID, int pVenueID)
		{
			run("DELETE FROM CrsRoomTypes WHERE VenueID = @VenueID AND ProductTypeID = @ProductTypeID", param("@VenueID", pVenueID), param("@ProductTypeID", pProductTypeID));
			return true;
		}

		// The facilities that room types may have.
		public List<WebRoomType.RoomTypeFacility> DownloadRoomTypeFacilities()
		{
			return table("SELECT RoomTypeFacilityID, Description FROM CrsRoomTypeFacilities ORDER BY Description").Rows.Cast<DataRow>()
				.Select(r => new WebRoomType.RoomTypeFacility { RoomTypeFacilityID = Convert.ToInt32(r[0]), Description = (string)r[1] }).ToList();
		}

		#endregion

		#region Extra products

		public bool DeleteVenueProducts(int pVenueID)
		{
			run("DELETE FROM CrsProducts WHERE VenueID = @VenueID", param("@VenueID", pVenueID));
			return true;
		}

		// The product, added or changed; its number at the CRS is given back.
		public bool UploadProductInfo(byte[] pProduct, ref int pProductID)
		{
			SdlProduct product = deserialise<SdlProduct>(pProduct);
			if (product.ProductID <= 0)
				product.ProductID = nextID("CrsProducts", "ProductID");
			pProductID = product.ProductID;
			return 1 == run("INSERT OR REPLACE INTO CrsProducts (ProductID, VenueID, ChannelID, ProductTypeID, Code, Data) VALUES (@ProductID, @VenueID, @ChannelID, @ProductTypeID, @Code, @Data)",
				param("@ProductID", product.ProductID), param("@VenueID", product.VenueID), param("@ChannelID", product.ChannelID), param("@ProductTypeID", product.ProductTypeID),
				param("@Code", product.Code), param("@Data", serialise(product)));
		}

		public bool DownloadVenueProducts(int pVenueID, ref byte[] pProducts)
		{
			pProducts = serialise(items<SdlProduct>(table("SELECT Data FROM CrsProducts WHERE VenueID = @VenueID ORDER BY ProductID", param("@VenueID", pVenueID))));
			return true;
		}

		// Whether the channel has a category of products of that name for the venue; its number at the CRS.
		public bool ProductTypeExists(int pChannelID, int pVenueID, string pType, int pPMSProductTypeID, ref int pProductTypeID)
		{
			DataTable rows = table("SELECT ProductTypeID FROM CrsProductTypes WHERE VenueID = @VenueID AND ChannelID = @ChannelID AND Type = @Type",
				param("@VenueID", pVenueID), param("@ChannelID", pChannelID), param("@Type", pType));
			pProductTypeID = rows.Rows.Count > 0 ? Convert.ToInt32(rows.Rows[0][0]) : -1;
			return rows.Rows.Count > 0;
		}

		public bool UploadProductTypeInfo(byte[] pProductType, ref int pProductTypeID)
		{
			SPMS2CRS.SdlProductType type = deserialise<SPMS2CRS.SdlProductType>(pProductType);
			if (type.ProductTypeID <= 0)
				type.ProductTypeID = nextID("CrsProductTypes", "ProductTypeID");
			pProductTypeID = type.ProductTypeID;
			return 1 == run("INSERT OR REPLACE INTO CrsProductTypes (ProductTypeID, VenueID, ChannelID, Type, Data) VALUES (@ProductTypeID, @VenueID, @ChannelID, @Type, @Data)",
				param("@ProductTypeID", type.ProductTypeID), param("@VenueID", type.VenueID), param("@ChannelID", type.ChannelID), param("@Type", type.Type), param("@Data", serialise(type)));
		}

		#endregion

		#region Channels and rates

		// Every channel of the CRS with what the venue sells through it (nothing yet where it has not been set).
		public bool DownloadVenueChannels(int pVenueID, ref byte[] pChannels)
		{
			List<VenueChannelInfo> channels = new List<VenueChannelInfo>();
			foreach (DataRow row in table("SELECT C.*, V.Data, K.DateAccepted FROM CrsChannels C LEFT JOIN CrsVenueChannels V ON V.ChannelID = C.ChannelID AND V.VenueID = @VenueID " +
				"LEFT JOIN CrsContracts K ON K.ChannelID = C.ChannelID AND K.VenueID = @VenueID ORDER BY C.OwnWebsiteChannel DESC, C.Name", param("@VenueID", pVenueID)).Rows)
			{
				VenueChannelInfo channel = new VenueChannelInfo();
				channel.mChannel = new SdlChannel { ChannelID = Convert.ToInt32(row["ChannelID"]), IntegratorID = Convert.ToInt32(row["IntegratorID"]), Name = (string)row["Name"],
					OwnWebsiteChannel = SdlDB.SQLGetBoolean(row["OwnWebsiteChannel"]), CommissionDeducted = SdlDB.SQLGetBoolean(row["CommissionDeducted"]) };
				channel.mVenueChannel = row["Data"] == DBNull.Value
					? new SdlVenueChannel { ChannelID = channel.mChannel.ChannelID, VenueID = pVenueID, CommissionPerc = SdlDB.SQLGetDouble(row["CommissionPerc"]), CurrencySymbol = (string)row["CurrencySymbol"] }
					: deserialise<SdlVenueChannel>((byte[])row["Data"]);
				channel.mVenueChannel.AcceptedContract = row["DateAccepted"] != DBNull.Value;
				channels.Add(channel);
			}
			pChannels = serialise(channels.ToArray());
			return true;
		}

		// What the venue sells through the channel, as the CRS keeps it (a new one from the channel's terms).
		private SdlVenueChannel venueChannel(int pChannelID, int pVenueID)
		{
			byte[] data = null;
			DownloadVenueChannels(pVenueID, ref data);
			return deserialise<VenueChannelInfo[]>(data).First(c => c.mChannel.ChannelID == pChannelID).mVenueChannel;
		}

		private bool saveVenueChannel(SdlVenueChannel pChannel)
		{
			return 1 == run("INSERT OR REPLACE INTO CrsVenueChannels (VenueID, ChannelID, Data) VALUES (@VenueID, @ChannelID, @Data)",
				param("@VenueID", pChannel.VenueID), param("@ChannelID", pChannel.ChannelID), param("@Data", serialise(pChannel)));
		}

		// The public rate that the venue sells at on the channel (the company's rate is not kept here).
		public bool UpdateChannelVenueRateInfoNew(int pChannelID, int pVenueID, string pChannelCode, string pRateName, int pRateNameID, string pCompanyRateName, string pCompanyCode,
			int pCompanyRateNameID, string pDescription, bool pIsPackage, string pCurrencySymbol)
		{
			SdlVenueChannel channel = venueChannel(pChannelID, pVenueID);
			channel.RateNameID = pRateNameID;
			channel.RateName = pRateName;
			channel.CurrencySymbol = pCurrencySymbol;
			return saveVenueChannel(channel);
		}

		// The venue's own website: its four public rates with what is included in each.
		public bool UpdateChannelVenueRateInfoOwnWebsite(byte[] pVenueChannel, int pChannelID, int pVenueID, string pDescription, string pDescription2, string pDescription3,
			string pDescription4, bool pIsPackage, bool pIsPackage2, bool pIsPackage3, bool pIsPackage4)
		{
			SdlVenueChannel channel = deserialise<SdlVenueChannel>(pVenueChannel);
			channel.ChannelID = pChannelID;
			channel.VenueID = pVenueID;
			return saveVenueChannel(channel);
		}

		public bool SaveContractAgreement(int pVenueID, int pChannelID, DateTime pDateAccepted, string pRemarks)
		{
			return 1 == run("INSERT OR REPLACE INTO CrsContracts (VenueID, ChannelID, DateAccepted, Remarks) VALUES (@VenueID, @ChannelID, @Date, @Remarks)",
				param("@VenueID", pVenueID), param("@ChannelID", pChannelID), param("@Date", pDateAccepted), param("@Remarks", pRemarks ?? ""));
		}

		// The contract that venues accept to sell through the channel.
		public string DownloadContract(int pChannelID)
		{
			DataTable rows = table("SELECT Terms FROM CrsChannels WHERE ChannelID = @ChannelID", param("@ChannelID", pChannelID));
			return rows.Rows.Count == 0 ? "" : (string)rows.Rows[0][0];
		}

		public bool DeleteVenueRates(int pVenueID)
		{
			run("DELETE FROM CrsRates WHERE VenueID = @VenueID", param("@VenueID", pVenueID));
			return true;
		}

		// The rates of a rate name in a month (an SdhRate), replacing those of that month.
		public bool UploadRateInfo(byte[] pRate)
		{
			SdhRate rate = deserialise<SdhRate>(pRate);
			if (rate.mRateVals == null || rate.mRateVals.Length == 0)
				return true;
			SdhRate.RateValues first = rate.mRateVals[0];
			return 1 == run("INSERT OR REPLACE INTO CrsRates (VenueID, RateNameID, RateMonth, Data) VALUES (@VenueID, @RateNameID, @Month, @Data)",
				param("@VenueID", first.mVenueID), param("@RateNameID", first.mRateNameID), param("@Month", month(first.mMonth, first.mYear)), param("@Data", pRate));
		}

		#endregion

		#region Rate rules

		// The rules (a serialised list of RateRule), kept as the CRS's own (Rule) and handed to the channel at once.
		public bool UploadRateRules(byte[] pRules)
		{
			foreach (RateRule rule in deserialise<List<RateRule>>(pRules))
				run("INSERT INTO CrsRateRules (RateRuleID, VenueID, ChannelID, ProductTypeID, PublicRateID, CompanyRateID, RuleType, RuleValue, OffsetType, FromDate, ToDate, DateCreated, DateUpdated, IsActive, Updated) " +
					"VALUES (@RateRuleID, @VenueID, @ChannelID, @ProductTypeID, @PublicRateID, @CompanyRateID, @RuleType, @RuleValue, @OffsetType, @FromDate, @ToDate, @Now, @Now, 1, 1)",
					param("@RateRuleID", nextID("CrsRateRules", "RateRuleID")), param("@VenueID", rule.VenueID), param("@ChannelID", rule.ChannelID), param("@ProductTypeID", rule.ProductTypeID),
					param("@PublicRateID", rule.PublicRateID), param("@CompanyRateID", rule.CompanyRateID), param("@RuleType", (int)rule.Type), param("@RuleValue", Convert.ToInt32(rule.Value)),
					param("@OffsetType", rule.OffsetType), param("@FromDate", rule.FromDate), param("@ToDate", rule.ToDate), param("@Now", DateTime.Now));
			return true;
		}

		// The rules of the venue's channel and public rate, those in force and those taken off (a serialised array of Rule).
		public bool GetVenueChannelRateRules(int pVenueID, int pChannelID, int pPublicRateID, ref byte[] pRules)
		{
			List<RateRule.Rule> rules = new List<RateRule.Rule>();
			foreach (DataRow row in table("SELECT * FROM CrsRateRules WHERE VenueID = @VenueID AND ChannelID = @ChannelID AND PublicRateID = @PublicRateID ORDER BY RateRuleID",
				param("@VenueID", pVenueID), param("@ChannelID", pChannelID), param("@PublicRateID", pPublicRateID)).Rows)
				rules.Add(new RateRule.Rule
				{
					RateRuleID = Convert.ToInt32(row["RateRuleID"]), VenueID = Convert.ToInt32(row["VenueID"]), ChannelID = Convert.ToInt32(row["ChannelID"]),
					ProductTypeID = Convert.ToInt32(row["ProductTypeID"]), PublicRateID = Convert.ToInt32(row["PublicRateID"]), CompanyRateID = Convert.ToInt32(row["CompanyRateID"]),
					RuleType = Convert.ToInt32(row["RuleType"]), RuleValue = Convert.ToInt32(row["RuleValue"]), OffsetType = row["OffsetType"] as string,
					FromDate = SdlDB.SQLGetDateTime(row["FromDate"]), ToDate = SdlDB.SQLGetDateTime(row["ToDate"]), DateCreated = SdlDB.SQLGetDateTime(row["DateCreated"]),
					DateUpdated = SdlDB.SQLGetDateTime(row["DateUpdated"]), IsActive = SdlDB.SQLGetBoolean(row["IsActive"]), Updated = SdlDB.SQLGetBoolean(row["Updated"]),
				});
			pRules = serialise(rules.ToArray());
			return true;
		}

		// The rules (a serialised list of Rule) are taken off: by their number, or those of the same kind, room type and dates.
		public bool DeleteRateRules(byte[] pRules, bool pIsOwnWebsite)
		{
			int deleted = 0;
			foreach (RateRule.Rule rule in deserialise<List<RateRule.Rule>>(pRules))
				deleted += run("UPDATE CrsRateRules SET IsActive = 0, DateUpdated = @Now WHERE IsActive = 1 AND (RateRuleID = @RateRuleID OR (@RateRuleID <= 0 AND VenueID = @VenueID " +
					"AND ChannelID = @ChannelID AND ProductTypeID = @ProductTypeID AND RuleType = @RuleType AND date(FromDate) = date(@FromDate) AND date(ToDate) = date(@ToDate)))",
					param("@Now", DateTime.Now), param("@RateRuleID", rule.RateRuleID), param("@VenueID", rule.VenueID), param("@ChannelID", rule.ChannelID),
					param("@ProductTypeID", rule.ProductTypeID), param("@RuleType", rule.RuleType), param("@FromDate", rule.FromDate), param("@ToDate", rule.ToDate));
			return deleted > 0;
		}

		#endregion

		#region Specials

		// The specials that the CRS offers.
		public bool DownloadSpecials(ref byte[] pSpecials)
		{
			pSpecials = serialise(table("SELECT SpecialID, Description FROM CrsSpecials ORDER BY SpecialID").Rows.Cast<DataRow>()
				.Select(r => new SdlSpecial { SpecialID = Convert.ToInt32(r[0]), Description = (string)r[1] }).ToArray());
			return true;
		}

		// The specials (a serialised array) that the venue offers on the channel (-1: all channels) replace those it offered.
		public bool UploadChannelVenueSpecials(int pChannelID, int pVenueID, byte[] pSpecials)
		{
			run("DELETE FROM CrsVenueSpecials WHERE VenueID = @VenueID AND ChannelID = @ChannelID", param("@VenueID", pVenueID), param("@ChannelID", pChannelID));
			foreach (SdlChannelVenueSpecial special in deserialise<SdlChannelVenueSpecial[]>(pSpecials))
				run("INSERT INTO CrsVenueSpecials (ChannelVenueSpecialID, VenueID, ChannelID, SpecialID, Description, StartDate, EndDate, Value1, Value2, Voucher) " +
					"VALUES (@ID, @VenueID, @ChannelID, @SpecialID, @Description, @StartDate, @EndDate, @Value1, @Value2, @Voucher)",
					param("@ID", nextID("CrsVenueSpecials", "ChannelVenueSpecialID")), param("@VenueID", pVenueID), param("@ChannelID", pChannelID), param("@SpecialID", special.SpecialID),
					param("@Description", special.Description), param("@StartDate", special.StartDate.Date), param("@EndDate", special.EndDate.Date),
					param("@Value1", special.Value1 ?? ""), param("@Value2", special.Value2 ?? ""), param("@Voucher", special.Voucher ?? ""));
			return true;
		}

		public bool DownloadVenueSpecials(int pVenueID, ref byte[] pSpecials)
		{
			pSpecials = serialise(table("SELECT * FROM CrsVenueSpecials WHERE VenueID = @VenueID ORDER BY ChannelVenueSpecialID", param("@VenueID", pVenueID)).Rows.Cast<DataRow>()
				.Select(r => new SdlChannelVenueSpecial
				{
					ChannelVenueSpecialID = Convert.ToInt32(r["ChannelVenueSpecialID"]), VenueID = pVenueID, ChannelID = Convert.ToInt32(r["ChannelID"]),
					SpecialID = Convert.ToInt32(r["SpecialID"]), Description = (string)r["Description"], StartDate = SdlDB.SQLGetDateTime(r["StartDate"]),
					EndDate = SdlDB.SQLGetDateTime(r["EndDate"]), Value1 = (string)r["Value1"], Value2 = (string)r["Value2"], Voucher = (string)r["Voucher"],
				}).ToArray());
			return true;
		}

		#endregion

		#region Availability and reservations

		// The rooms of the room codes that the CRS may sell.
		public bool ResetAvailability(int pVenueID, string pIn1RoomCode, string pERESRoomCode, int pRooms)
		{
			return 1 == run("INSERT OR REPLACE INTO CrsAvailability (VenueID, In1RoomCode, eResRoomCode, Rooms) VALUES (@VenueID, @In1, @eRes, @Rooms)",
				param("@VenueID", pVenueID), param("@In1", pIn1RoomCode ?? ""), param("@eRes", pERESRoomCode ?? ""), param("@Rooms", pRooms));
		}

		public bool DeleteAllReservations(int pVenueID)
		{
			run("DELETE FROM CrsReservations WHERE VenueID = @VenueID", param("@VenueID", pVenueID));
			return true;
		}

		// A reservation of a room, as the Semper server sends it.
		public bool UploadReservation(int pVenueID, int pReservationID, int pProductID, DateTime pDateArrival, DateTime pDateDepart)
		{
			return 1 == run("INSERT OR REPLACE INTO CrsReservations (VenueID, ReservationID, ProductID, DateArrival, DateDepart) VALUES (@VenueID, @ReservationID, @ProductID, @Arrival, @Depart)",
				param("@VenueID", pVenueID), param("@ReservationID", pReservationID), param("@ProductID", pProductID), param("@Arrival", pDateArrival), param("@Depart", pDateDepart));
		}

		#endregion
	}
}
