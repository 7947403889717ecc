// Stand-in for the CRS web service pms2web.asmx (SdlDB.PMS2WEB), a server that can't be had here.
// It keeps what it is told in its own tables of the venue's database (PMS2WebService: its address,
// PMS2WEBRooms: the rooms that are online) and calls no
// network address: the address it is given (Url) is kept, never called.
using System.Collections.Generic;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;

namespace SdlBase
{
	public partial class PMS2WebService
	{
		private readonly SemperServer mServer;

		public PMS2WebService(SemperServer pServer)
		{
			mServer = pServer;
		}

		// Whether the room is online (uploaded to the CRS) for the venue.
		public bool IsRoomOnline(int pVenueID, int pProductID)
		{
			return mServer.CountRows("PMS2WEBRooms", "WHERE VenueID = " + pVenueID + " AND ProductID = " + pProductID) > 0;
		}

		// The address of the service.
		public string Url
		{
			get { return SdlDB.SQLGetString(mServer.GetDataSet1("SELECT Url FROM PMS2WebService").Tables[0].Rows[0][0]); }
			set { mServer.SetDataSet2("UPDATE PMS2WebService SET Url = @Url", new List<DBParam> { new DBParam { Name = "@Url", Value = value ?? "" } }); }
		}
	}
}
