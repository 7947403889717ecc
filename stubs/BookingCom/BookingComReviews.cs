// Stand-in for Booking.com's guest reviews service, a remote service that can't be had here. What
// Booking.com holds of the venue's reviews is kept in its own table BDCReviews of the same database:
// the reviews guests left there (put in by Booking.com, or by a test's own call) and the venue's
// replies. No network address is called.
using System;
using System.Collections.Generic;
using System.Data;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;

namespace BookingCom
{
	public static class BookingComReviews
	{
		// Booking.com takes one reply a review: a second is refused, as a review it does not have.
		public static bool Reply(SemperServer pServer, string pReviewID, string pReply, out string pError)
		{
			DataTable review = pServer.GetDataSet2("SELECT Reply FROM BDCReviews WHERE ReviewID = @ReviewID", new List<DBParam> { new DBParam { Name = "@ReviewID", Value = pReviewID } }).Tables[0];
			pError = "";
			if (review.Rows.Count == 0)
				pError = "Review " + pReviewID + " not found";
			else if (!string.IsNullOrEmpty(SdlDB.SQLGetString(review.Rows[0][0])))
				pError = "Reply already exists";
			else
				pServer.SetDataSet2("UPDATE BDCReviews SET Reply = @Reply, DateReplied = @Now WHERE ReviewID = @ReviewID",
					new List<DBParam> { new DBParam { Name = "@Reply", Value = pReply }, new DBParam { Name = "@Now", Value = DateTime.Now }, new DBParam { Name = "@ReviewID", Value = pReviewID } });
			return pError == "";
		}

		// The reviews the venue does not have yet are added to its surveys; their number.
		public static int Retrieve(SemperServer pServer)
		{
			return pServer.SetDataSet1("INSERT INTO SdSurveys (BDCReviewID, Source, Reviewer, ReviewerIsGenius, CompletedDate, ReviewHeader, Positive, Negative, " +
				"ReviewScore, CleanScore, FacilitiesScore, LocationScore, StaffScore, ValueScore, ComfortScore, ServiceScore, Reply) " +
				"SELECT ReviewID, 'Booking.com', Reviewer, ReviewerIsGenius, DateReceived, Header, Positive, Negative, " +
				"ReviewScore, CleanScore, FacilitiesScore, LocationScore, StaffScore, ValueScore, ComfortScore, ServiceScore, Reply " +
				"FROM BDCReviews WHERE ReviewID NOT IN (SELECT BDCReviewID FROM SdSurveys WHERE BDCReviewID IS NOT NULL)");
		}
	}
}
