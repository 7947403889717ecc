// Stand-in for Zapper, the payment gateway whose currencies the Semper server reads from Zapper's
// servers: a remote service that can't be reached here. It hands back no currencies; no network
// address is called.
using System.Collections.Generic;
using SdlBase.SemperWCF.Structs;

namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		// The currencies that Zapper takes: none, as Zapper can't be reached.
		public List<ComboStruct> GetZapperCurrencies()
		{
			return new List<ComboStruct>();
		}
	}
}
