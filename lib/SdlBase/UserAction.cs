// The maker's base library SdlBase: rights of the catalog (SdlAppSecurities) under the names the forms give them.
namespace SdlBase
{
	public enum UserAction
	{
		paContacts = 405,
	}
}
