// Stand-in for the fiscal device (ESD, electronic signature device) that the Semper server signs the
// venue's invoices with, at the host and port of the venue's interfaces: a device that can't be
// had here. It reports that no device answers; no network address is called.
namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		// Whether the venue's fiscal device is ready; pMessage says why not.
		public bool CheckESDStatus(out string pMessage, SdlVenueInfo pVenue)
		{
			SdlInterfaces interfaces = LoadInterfaces();
			pMessage = interfaces.ESDDeviceID <= 0 ? "No fiscal device is set up for the venue"
				: "No fiscal device answers at " + interfaces.ESDHostName + ":" + interfaces.ESDPort;
			return false;
		}
	}
}
