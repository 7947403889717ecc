// Stand-in for the CRS web service pms2web.asmx (SdlDB.PMS2WEB), a server that can't be had here.
// It keeps what it is told in its own table of the venue's database (PMS2WebService) and calls no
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

		// The address of the service.
		public string Url
		{
			get { return SdlDB.SQLGetString(mServer.GetDataSet1("SELECT Url FROM PMS2WebService").Tables[0].Rows[0][0]); }
			set { mServer.SetDataSet2("UPDATE PMS2WebService SET Url = @Url", new List<DBParam> { new DBParam { Name = "@Url", Value = value ?? "" } }); }
		}
	}
}
