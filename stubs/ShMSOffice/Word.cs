// Stand-in for Microsoft Word (and the PDF writer) as the maker's ShMSOffice library drives them: a
// document (an invoice, a pro forma, a quote, a letter from one of the venue's templates) is written as
// a plain text file in the folder Documents beside the exe, from the data the caller passes. Displayed,
// its path is shown; e-mailed, it is put in the mail client's outbox (SdlMapiEmail) to the guest or account.
// A template (in the venue's reports folder) is read as text, its fields («Field») filled in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace ShMSOffice
{
	public static class SulWordDocument
	{
		// The fields of a reservation's documents, by name.
		public static Dictionary<string, string> Fields(SdhReservation pRes, int pContactID)
		{
			SdlContact contact = SdlDB.DBServer.LoadContact(pContactID > 0 ? pContactID : pRes.ContactID);
			return new Dictionary<string, string>
			{
				{ "Folio", pRes.ReservationID.ToString() },
				{ "Title", System.Text.RegularExpressions.Regex.Replace(SdlDB.DBServer.GetContactTitleSurname(contact.ContactID), System.Text.RegularExpressions.Regex.Escape(contact.Lastname) + "$", "").Trim() },
				{ "Firstname", contact.Firstname },
				{ "Lastname", contact.Lastname },
				{ "Room", (SdlCache.GetProductName(pRes.ProductID) + " " + SdlCache.GetProductDescription(pRes.ProductID)).Trim() },
				{ "Arrival", pRes.DateArrival.ToString("dd MMMM yyyy") },
				{ "Departure", pRes.DateDeparture.ToString("dd MMMM yyyy") },
				{ "Nights", (pRes.DateDeparture.Date - pRes.DateArrival.Date).Days.ToString() },
				{ "Adults", pRes.Adults.ToString() },
				{ "Venue", SdlCache.ActiveVenueName },
			};
		}

		// The template's text with its fields filled in; where the template is not there (or not text), the fields themselves.
		public static List<string> Merge(string pTemplate, Dictionary<string, string> pFields)
		{
			string path = string.IsNullOrEmpty(pTemplate) ? null : Path.Combine(SdlCache.GetReportPath(), pTemplate);
			if (path != null && File.Exists(path))
			{
				string text = File.ReadAllText(path);
				if (!text.Contains('\0'))
				{
					foreach (KeyValuePair<string, string> field in pFields)
						text = text.Replace("«" + field.Key + "»", field.Value);
					return text.Replace("\r\n", "\n").Split('\n').ToList();
				}
			}
			return pFields.Select(f => f.Key + ": " + f.Value).ToList();
		}

		// The lines of the transactions (summarised: one a description, with the number of its lines) with their total.
		public static List<string> Lines(List<SdhTransaction> pTrans, bool pSummarised = false)
		{
			pTrans = pTrans ?? new List<SdhTransaction>();
			List<string> lines = pSummarised
				? pTrans.GroupBy(description).Select(g => g.Count() + " x\t" + g.Key + "\t" + g.Sum(t => t.Amount).ToString("0.00")).ToList()
				: pTrans.Select(t => t.DateEffective.ToString("dd/MM/yyyy") + "\t" + description(t) + "\t" + t.Amount.ToString("0.00")).ToList();
			lines.Add("Total\t\t" + pTrans.Sum(t => t.Amount).ToString("0.00"));
			return lines;
		}

		private static string description(SdhTransaction pTran)
		{
			if (pTran.PaymentTypeID > 0)
				return "Payment " + pTran.Comments;
			if (pTran.ExpenseTypeID > 0)
				return (SdlCache.GetExpenseType(pTran.ExpenseTypeID) ?? new SdlExpenseType { Name = "Expense" }).Name + " " + pTran.Comments;
			return (SdlCache.GetProductName(pTran.ProductID) + " " + pTran.Comments).Trim();
		}

		// Writes the document and returns its path.
		public static string Write(string pName, IEnumerable<string> pLines)
		{
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Documents");
			Directory.CreateDirectory(folder);
			string name = string.Join("_", pName.Split(Path.GetInvalidFileNameChars()));
			string path = Path.Combine(folder, name + " " + DateTime.Now.ToString("yyyyMMdd HHmmss fff") + ".txt");
			File.WriteAllLines(path, pLines);
			return path;
		}

		// The document shown (its path), or e-mailed to the address in the mail client's outbox.
		public static void Deliver(string pPath, bool pEmail, string pAddress, string pSubject)
		{
			if (pEmail)
				new SdlMapiEmail().sendClient("Subject: " + pSubject + "\r\n\r\nPlease find " + Path.GetFileName(pPath) + " attached.", string.IsNullOrEmpty(pAddress) ? new string[0] : new[] { pAddress }, null, null, new[] { pPath });
			else
				MessageBox.Show("The document was saved as " + pPath, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}

	// An invoice (or, without a number, a pro forma invoice) of a reservation's (or its group's) transactions,
	// for the guest or the account (at the address given), its lines in detail or summarised.
	public class SulWordInvoiceClass
	{
		public string DocumentPath { get; private set; }

		public SulWordInvoiceClass(int pInvoiceID, bool pIsProforma, bool pIsCopy, SdhReservation pRes, int pContactID, SdlAccount pAccount, List<SdhTransaction> pTrans,
			List<SdhReservation> pGroupReservations, InvoiceTypeConsts pType, bool pEmail, bool pUseGroupPax, string pAddress = "", bool pSummarised = false)
		{
			string title = pIsProforma || pInvoiceID <= 0 ? "Pro forma invoice" : "Invoice " + pInvoiceID;
			List<string> lines = new List<string> { SdlCache.ActiveVenueName, title, "" };
			if (pAccount != null && pAccount.accountID > 0)
				lines.Add("Account: " + pAccount.name);
			if (!string.IsNullOrEmpty(pAddress))
				lines.AddRange(pAddress.Replace("\r\n", "\n").Split('\n'));
			lines.AddRange(SulWordDocument.Merge(null, SulWordDocument.Fields(pRes, pContactID)));
			if (pGroupReservations != null)
				lines.Add("Group: " + pRes.GroupName + " (" + string.Join(", ", pGroupReservations.Select(r => r.ReservationID)) + ")");
			lines.Add("");
			lines.AddRange(SulWordDocument.Lines(pTrans, pSummarised));
			DocumentPath = SulWordDocument.Write(title + " " + pRes.ReservationID, lines);
			SulWordDocument.Deliver(DocumentPath, pEmail, pAccount != null && pAccount.accountID > 0 ? pAccount.emailAddress : SdlDB.DBServer.GetContactEmail(pContactID), SdlCache.ActiveVenueName + " " + title);
		}
	}

	// A document made as a PDF: the quote (pro forma) of the stays of the rooms with their charges.
	public class SulPDFApplication
	{
		public string DocumentPath { get; private set; }

		public SulPDFApplication(HTMLDocType pType, int pID, SdhReservation pRes, List<SdhReservation> pRooms, List<SdhTransaction> pTrans, SdlContact pContact, SdlAccount pAccount,
			bool pEmail, bool pShowRates, bool pShowTotals, bool pShowTerms)
		{
			List<string> lines = new List<string> { SdlCache.ActiveVenueName, "Quotation", "" };
			foreach (SdhReservation room in pRooms)
				lines.Add((SdlCache.GetProductName(room.ProductID) + " " + SdlCache.GetProductDescription(room.ProductID)).Trim() + "\t" + room.DateArrival.ToString("dd MMMM yyyy") + " - "
					+ room.DateDeparture.ToString("dd MMMM yyyy") + "\t" + room.Adults + " adult(s)");
			lines.Add("");
			lines.AddRange(SulWordDocument.Lines(pTrans));
			DocumentPath = SulWordDocument.Write("Quotation", lines);
			SulWordDocument.Deliver(DocumentPath, pEmail, pContact != null ? pContact.EmailAddress : pAccount != null ? pAccount.emailAddress : "", SdlCache.ActiveVenueName + " quotation");
		}
	}
}
