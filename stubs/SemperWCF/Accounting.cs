// Part of the Semper server stand-in: the general-ledger codes and the accounts they map to.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		public List<SdlGLCode> LoadGLCodes()
		{
			return select<SdlGLCode>("SdlGLCodes", "WHERE VenueID = " + SdlCache.ActiveVenueID);
		}

		public SdlGLCode LoadGLCode1()
		{
			return new SdlGLCode { VenueID = SdlCache.ActiveVenueID };
		}

		// The codes replace those that the venue had.
		public bool SaveAllGLCodes(ref List<SdlGLCode> pCodes)
		{
			SetDataSet1("DELETE FROM SdlGLCodes WHERE VenueID = " + SdlCache.ActiveVenueID);
			for (int i = 0; i < pCodes.Count; i++)
			{
				SdlGLCode code = pCodes[i];
				store("SdlGLCodes", "GLCodeID", ref code);
				pCodes[i] = code;
			}
			return true;
		}

		// The accounts of the accounting system: one for each GL account that the codes name.
		public bool UpdateGLMapping(int pUserID)
		{
			SetDataSet1("DELETE FROM SdlGLAccounts");
			foreach (SdlGLCode code in LoadGLCodes().Where(c => c.GLAccount.Trim().Length > 0).GroupBy(c => c.GLAccount.Trim()).Select(g => g.First()))
				SetDataSet2("INSERT INTO SdlGLAccounts (GLAccount, GLAccountDescription, UserID, DateUpdated) VALUES (@Account, @Description, @UserID, GETDATE())",
					new List<Structs.DBParam>
					{
						new Structs.DBParam { Name = "@Account", Value = code.GLAccount.Trim() },
						new Structs.DBParam { Name = "@Description", Value = code.GLAccountDescription },
						new Structs.DBParam { Name = "@UserID", Value = pUserID },
					});
			return AddActivity("User updated the accounting tables from the GL codes", Enums.ActivityCategory.Accounting, -1, pUserID);
		}
	}
}
