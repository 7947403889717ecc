// Data types of the Semper server (SdlBase.SemperWCF): the set-up records (terminals, storage areas,
// selling options, conference set-ups and types, attractions). The server loads and saves them by
// property name = column name, or by the [Column] name where the forms name the column otherwise.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace SdlBase.SemperWCF
{
	public class SdhTerminal
	{
		public int PosTerminalID { get; set; }
		[Column("TerminalName")]
		public string TermName { get; set; } = "";
		[Column("TerminalNo")]
		public string TermNo { get; set; } = "";
		public bool IsActive { get; set; } = true;
		public int RevGroup { get; set; }
		public string Printer { get; set; } = "";
		public List<CategoryStoragePrinter> CategoryStoragePrinterList { get; set; } = new List<CategoryStoragePrinter>();
	}

	// A product category sold at a terminal: the storage area it draws stock from and its printers.
	public class CategoryStoragePrinter
	{
		public int PosTerminalID { get; set; }
		public int CategoryID { get; set; }
		public int StorageAreaID { get; set; }
		public string Printer { get; set; }
		public string Printer2 { get; set; }
		public bool CombinedPrint { get; set; }
		public bool UseRecipeStorageArea { get; set; }
	}

	public class StorageArea
	{
		[Column("StorageAreaID")]
		public int AreaID { get; set; }
		public string Name { get; set; } = "";
		public bool IsActive { get; set; } = true;
	}

	// A selling option (a POS modifier): a comment with its price for a quantity of a product.
	public class SellingOptions
	{
		[Column("POSCommentID")]
		public int CommentID { get; set; }
		[Column("POSComment")]
		public string Comment { get; set; } = "";
		public decimal Price { get; set; }
		public int Quantity { get; set; }
		public int GroupID { get; set; } = -1;
		public int ProductID { get; set; } = -1;
		public bool IsActive { get; set; } = true;
	}

	// A function-sheet set-up option of the conference rooms: a time (type 1) or a quantity.
	public class SdhConferenceSetup
	{
		public int ConferenceSetupID { get; set; }
		public int ConferenceSetupTypeID { get; set; }
		public string Description { get; set; } = "";
		public int QTY { get; set; }
		public string StartTime { get; set; }
		public bool IsActive { get; set; } = true;
	}

	public class SdlConferenceType
	{
		public int ConferenceTypeID { get; set; }
		public int VenueID { get; set; }
		public string Name { get; set; } = "";
		public bool IsActive { get; set; } = true;
	}

	public class SdlConferenceTypes
	{
		public List<SdlConferenceType> ConferenceTypes { get; set; }
	}

	public class SdlAttractions
	{
		public int AttractionID { get; set; }
		public int VenueID { get; set; }
		public string Name { get; set; } = "";
		public string Type { get; set; } = "";
		public decimal Distance { get; set; }
		public string DistanceUnit { get; set; } = "";
		public bool IsActive { get; set; } = true;
	}

	// A rule of the correspondence sent by itself (a status change, days before arrival or after
	// departure): whether it is on, and the SMS and document it sends.
	public class AutomateEntry
	{
		public int RuleNo { get; set; }
		public bool Active { get; set; }
		public bool SendSMS { get; set; }
		public bool SendDOC { get; set; }
		public string SMSText { get; set; } = "";
		public string DOCName { get; set; } = "";
		public int RuleValue { get; set; }
	}
}

namespace SdlBase.SemperWCF
{
	// An activity of the log (SdActivities) with the name of the user who did it; Tag is the record it concerns.
	public class ActivityDetails
	{
		public int ActivityID { get; set; }
		public string Description { get; set; } = "";
		public int Category { get; set; }
		[Column("RefID")]
		public int Tag { get; set; }
		public int UserID { get; set; }
		public string UserName { get; set; } = "";
		public DateTime ActionDate { get; set; }
	}
}
