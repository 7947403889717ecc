// The maker's base library SdlBase: what the allocation of payments needs of the invoices area's cache
// (issue 11, lib/SdlBase/SdlCache.Invoices.cs of its branch), the same there. Where the invoices area is
// merged, its copy stands and this file goes.
namespace SdlBase
{
	public static partial class SdlCache
	{
		public static bool IsZero(decimal pAmount)
		{
			return decimal.Round(pAmount, 2) == decimal.Zero;
		}
	}
}
