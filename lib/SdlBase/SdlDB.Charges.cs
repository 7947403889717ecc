// The maker's base library SdlBase: what the transactions control asks of the connection: the users
// signed in to the program.
namespace SdlBase
{
	public static partial class SdlDB
	{
		// The users signed in to the program: this program signs in one, the active user.
		public static int[] appLoggedonUserIDs()
		{
			return Active ? new[] { SdlCache.ActiveUserID } : null;
		}
	}
}
