// The maker's base library SdlBase: rights of the catalog (SdlAppSecurities) by name.
namespace SdlBase
{
	public static class AppEvent
	{
		public enum AppEvents
		{
			EDIT_GL_CODES = 820,
		}
	}
}
