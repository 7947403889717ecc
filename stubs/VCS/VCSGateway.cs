// Stand-in for the VCS payment gateway: the web page that a card payment is made on. No address is
// called: the page is a file written beside the exe (VCS/payment.html) whose title says the payment is
// declined. Only a test may make it approve (VCSGateway.Approves).
using System;
using System.IO;

namespace SdlBase
{
	public static class VCSGateway
	{
		public static bool Approves;

		// Writes the gateway's answer page and returns its address.
		public static string Page()
		{
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VCS");
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, "payment.html");
			string answer = Approves ? "Payment Approved" : "Payment Declined";
			File.WriteAllText(path, "<html><head><title>VCS - " + answer + "</title></head><body><p>" + answer + ": the VCS gateway is not reached from this program.</p></body></html>");
			return new Uri(path).AbsoluteUri;
		}
	}

	public static partial class SdlCache
	{
		// The address of the venue's banking (VCS) payment page: the stand-in's page.
		public static string GetBankingGETUrl()
		{
			return VCSGateway.Page();
		}
	}
}
