// The maker's library SdlSharedBasFuncs: the functions of the programs by their rights (of the catalog SdlAppSecurities).
namespace SdlSharedBasFuncs
{
	public static class Sm
	{
		public enum ProgramFunctions
		{
			ManageReservationProducts = 901,
		}
	}
}
