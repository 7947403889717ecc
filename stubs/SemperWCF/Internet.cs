// Part of the Semper server stand-in: the internet: whether the venue is on the CRS, its gallery
// images, the months a rate name has rates in, the room types and reservations that the server
// sends on to the CRS (its stand-in SdlDB.PMS2WEB), and the colours of the reservation statuses.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		// Whether the venue is on the CRS (kept in step with it); the signed-in client's interfaces are read again.
		public bool UpdateCRSActive(ref SdlVenueInfo pVenue, bool pActive)
		{
			SdlInterfaces interfaces = LoadInterfaces();
			interfaces.CRSSync = pActive;
			SdlCache.Interfaces = null;
			return SaveInterfaces(ref interfaces);
		}

		// The picture of the image of that number; null where there is none.
		public Bitmap GetBitmap(int pImageID)
		{
			return pImageID > 0 ? LoadImage(pImageID).Image : null;
		}

		public List<SdlImage> LoadGalleryImages()
		{
			return GetDataSet1("SELECT ImageID FROM SdImages WHERE IsGalleryImage = 1 ORDER BY ImageID").Tables[0].Rows.Cast<DataRow>()
				.Select(r => LoadImage(Convert.ToInt32(r[0]))).ToList();
		}

		public bool DeleteGalleryImages()
		{
			SetDataSet1("DELETE FROM SdImages WHERE IsGalleryImage = 1");
			return true;
		}

		// The months (their first days) in which the rate name has rates of room types.
		public List<DateTime> GetAccommodationSavedDates(int pRateNameID)
		{
			return GetDataSet1("SELECT DISTINCT r.RateMonth FROM SdlRates r JOIN SdlProductTypes t ON t.ProductTypeID = r.ProductTypeID WHERE r.RateNameID = " + pRateNameID
				+ " AND t.ProductTypeType = " + (int)ProductTypeTypes.Accommodation + " ORDER BY r.RateMonth").Tables[0].Rows.Cast<DataRow>()
				.Select(r => SdlDB.SQLGetDateTime(r[0])).ToList();
		}

		// The venue's reservations of rooms that are still to come or in the house are sent to the CRS again.
		public bool ResendSRSReservations()
		{
			foreach (DataRow row in GetDataSet1("SELECT r.ReservationID, r.ProductID, r.DateArrival, r.DateDepart FROM SdReservations r JOIN SdlProducts p ON p.ProductID = r.ProductID "
				+ "JOIN SdlProductTypes t ON t.ProductTypeID = p.ProductTypeID WHERE r.IsActive = 1 AND t.ProductTypeType = " + (int)ProductTypeTypes.Accommodation
				+ " AND r.DateDepart >= date('now') AND IFNULL(r.VenueID, " + SdlCache.ActiveVenueID + ") = " + SdlCache.ActiveVenueID).Tables[0].Rows)
				SdlDB.PMS2WEB.UploadReservation(SdlCache.ActiveVenueID, Convert.ToInt32(row[0]), Convert.ToInt32(row[1]), SdlDB.SQLGetDateTime(row[2]), SdlDB.SQLGetDateTime(row[3]));
			return true;
		}

		// The room type is sent on to the CRS (its images are sent there one by one); the CRS's answer where it fails.
		public bool UploadRoomTypeInfo(ref string pResponseMessage, WebRoomType pRoomType, RoomTypeImageStruct pImages)
		{
			bool uploaded = SdlDB.PMS2WEB.UploadRoomTypeInfo(ref pRoomType);
			pResponseMessage = uploaded ? "" : "The CRS did not take the room type " + pRoomType.ProductTypeName;
			return uploaded;
		}

		// The venue's room types as the CRS has them.
		public List<WebRoomType> GetWebRoomTypes(int pVenueID)
		{
			return SdlDB.PMS2WEB.DownloadRoomTypes(pVenueID);
		}

		// The facilities that the CRS offers for room types.
		public List<WebRoomType.RoomTypeFacility> GetAllRoomTypeFacilities()
		{
			return SdlDB.PMS2WEB.DownloadRoomTypeFacilities();
		}
	}
}
