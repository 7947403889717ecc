/*
 * Gives the activity log's categories two forms. ACTIVITY_CATEGORY renames the server's
 * ActivityCategory values, and Constants casts some of those members to int for code that needs
 * plain numbers. Each constant therefore equals the ActivityCategory value behind its member, so
 * renumbering the server enum changes both at once.
 */
using SdlBase.SemperWCF.Enums;

namespace SdlBase
{
	// The maker's dictionary of shared codes.
	public static class SdlDict
	{
		// The categories of the activity log, as AddActivity keeps them (ActivityCategory).
		public enum ACTIVITY_CATEGORY
		{
			INVOICE = ActivityCategory.Invoice,
			/// <summary>
			/// VOUCHER carries ActivityCategory.Contact's number, so an entry under VOUCHER is
			/// logged in the contact category.
			/// </summary>
			VOUCHER = ActivityCategory.Contact,
			POS = ActivityCategory.POS,
			RESERVATION = ActivityCategory.Reservation,
			SYSTEM = ActivityCategory.SystemNote,
			TRANSACTION = ActivityCategory.Transaction,
			CONFERENCE = ActivityCategory.Conference,
			STOCK = ActivityCategory.Stock,
			RATES = ActivityCategory.Rates,
			ACCOUNT = ActivityCategory.Accounting,
			REVIEWS = ActivityCategory.Reviews,
			HOUSEKEEPING = ActivityCategory.Housekeeping,
		}
	}

	// The activity log's categories as numbers.
	public static class Constants
	{
		public const int CATEGORY_INVOICE = (int)SdlDict.ACTIVITY_CATEGORY.INVOICE;
		/// <summary>
		/// The contact number is read through VOUCHER, the member that holds
		/// ActivityCategory.Contact.
		/// </summary>
		public const int CATEGORY_CONTACT = (int)SdlDict.ACTIVITY_CATEGORY.VOUCHER;
		public const int CATEGORY_POS = (int)SdlDict.ACTIVITY_CATEGORY.POS;
		public const int CATEGORY_RES = (int)SdlDict.ACTIVITY_CATEGORY.RESERVATION;
		public const int CATEGORY_SYSTEM = (int)SdlDict.ACTIVITY_CATEGORY.SYSTEM;
		public const int CATEGORY_TRANSACTION = (int)SdlDict.ACTIVITY_CATEGORY.TRANSACTION;
		public const int CATEGORY_CONF = (int)SdlDict.ACTIVITY_CATEGORY.CONFERENCE;
		public const int CATEGORY_RATES = (int)SdlDict.ACTIVITY_CATEGORY.RATES;
	}
}
