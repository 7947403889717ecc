// Stand-in for the mail client that the maker's SdlMapiEmail opens through MAPI with a new message:
// there is none here, so the message is written as a file (.eml) in the folder Outbox beside the exe,
// where a mail program can take it up. Nothing is sent and no network address is called.
using System;
using System.Collections.Generic;
using System.IO;

namespace SdlBase
{
	public class SdlMapiEmail
	{
		// Puts a new message with the text to the addresses.
		public bool sendClient(string pText, string[] pTo, string[] pCc, string[] pBcc, string[] pAttachments)
		{
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Outbox");
			Directory.CreateDirectory(folder);
			List<string> lines = new List<string>();
			lines.Add("To: " + string.Join(", ", pTo ?? new string[0]));
			if (pCc != null)
				lines.Add("Cc: " + string.Join(", ", pCc));
			if (pBcc != null)
				lines.Add("Bcc: " + string.Join(", ", pBcc));
			foreach (string attachment in pAttachments ?? new string[0])
				lines.Add("X-Attachment: " + attachment);
			lines.Add("");
			lines.Add(pText);
			File.WriteAllLines(Path.Combine(folder, "Mail " + DateTime.Now.ToString("yyyyMMdd HHmmss fff") + ".eml"), lines);
			return true;
		}
	}
}
