// Value types of the Semper server (SdlBase.SemperWCF.Structs) for contacts and accounts.
using System;

namespace SdlBase.SemperWCF.Structs
{
	// An account as the cached list of accounts holds it.
	public struct AccountsStruct
	{
		public int mAccountID { get; set; }
		public string mName { get; set; }
		public int mAccountTypeID { get; set; }
		public bool mIsActive { get; set; }
	}

	// A rate that an account books at, with its commission.
	public struct AccountRatesInfo
	{
		public int mAgentRateID { get; set; }
		public int mAccountID { get; set; }
		public int mRateNameID { get; set; }
		public bool mIsDefaultRate { get; set; }
		public bool mCommDeducted { get; set; }
		public double mCommission { get; set; }
	}

	// A guest's survey, or a review from Booking.com (BDCReviewID) with the venue's reply.
	public struct Survey
	{
		public int SurveyID { get; set; }
		public int ContactID { get; set; }
		public int ReservationID { get; set; }
		public string BDCReviewID { get; set; }
		public string Source { get; set; }
		public string Link { get; set; }
		public string Reviewer { get; set; }
		public bool ReviewerIsGenius { get; set; }
		public DateTime CompletedDate { get; set; }
		public string ReviewHeader { get; set; }
		public string Positive { get; set; }
		public string Negative { get; set; }
		public int Result1 { get; set; }
		public int Result2 { get; set; }
		public int Result3 { get; set; }
		public double ReviewScore { get; set; }
		public double CleanScore { get; set; }
		public double FacilitiesScore { get; set; }
		public double LocationScore { get; set; }
		public double StaffScore { get; set; }
		public double ValueScore { get; set; }
		public double ComfortScore { get; set; }
		public double ServiceScore { get; set; }
		public string Reply { get; set; }
		public DateTime DateReplied { get; set; }
		public int RepliedUserID { get; set; }
	}
}
