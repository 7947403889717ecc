// Stand-in for the CRS web service pms2web.asmx (SdlDB.PMS2WEB) that the venue's rooms, rates and
// availability are uploaded to. It keeps what is uploaded in its own tables of the same database
// (PMS2WEBRooms: the rooms that are online) and calls no network address.
namespace SdlBase
{
	public class PMS2WEBService
	{
		// Whether the room is online (uploaded to the CRS) for the venue.
		public bool IsRoomOnline(int pVenueID, int pProductID)
		{
			return SdlDB.DBServer.CountRows("PMS2WEBRooms", "WHERE VenueID = " + pVenueID + " AND ProductID = " + pProductID) > 0;
		}
	}
}
