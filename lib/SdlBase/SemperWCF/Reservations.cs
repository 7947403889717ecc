// Data types of the Semper server (SdlBase.SemperWCF): reservations (SdReservations) with their
// guests, their rates by day, statuses, groups and conferences, and quotes. The server loads and
// saves them by property name = column name, or by the [Column] name where the forms name the column
// otherwise; [NotMapped] ones are no column.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Drawing;

namespace SdlBase.SemperWCF
{
	// A booking of a room (or of a conference venue, or a conference itself) for a contact.
	public class SdhReservation
	{
		// The statuses as the front desk names them (SdlReservationStatuses).
		public enum Status
		{
			UNCONFIRMED = 0,
			CONFIRMED = 1,
			CHECKEDIN = 2,
			CHECKEDOUT = 3,
			ACTIVEOUT = 4,
			NOSHOW = 5,
			CANCELED = 6,
		}

		public int ReservationID { get; set; } = -1;
		public int VenueID { get; set; } = -1;
		public int ProductID { get; set; } = -1;
		public DateTime DateArrival { get; set; } = DateTime.Today;
		[Column("DateDepart")]
		public DateTime DateDeparture { get; set; } = DateTime.Today.AddDays(1);
		public string ETA { get; set; } = "";
		public string ETD { get; set; } = "";
		public string StartTime { get; set; } = "";
		public string EndTime { get; set; } = "";
		public bool Is24Hours { get; set; } = true;
		public short Adults { get; set; }
		public short Child1 { get; set; }
		public short Child2 { get; set; }
		public short Child3 { get; set; }
		// The guest the reservation is in the name of, and the accounts that pay for it.
		public int ContactID { get; set; } = -1;
		[Column("Other_AccountID")]
		public int OtherAccID { get; set; } = -1;
		[Column("Agent_AccountID")]
		public int AgentID { get; set; } = -1;
		[Column("Agent2_AccountID")]
		public int AgentID2 { get; set; } = -1;
		public bool AgentAsked { get; set; }
		public int BookedByContactID { get; set; } = -1;
		public int PaymentContactID { get; set; } = -1;
		public int IntTourOperatorID { get; set; } = -1;
		public int InterNationalGroundHandler { get; set; } = -1;
		[Column("Account_ContactID")]
		public int AccountContactID { get; set; } = -1;
		// Its rate: a rate name, or its own custom rate (rate name 1).
		public int RateNameID { get; set; } = -1;
		public int CustomRateID { get; set; } = -1;
		public decimal AccomodationTotal { get; set; }
		public int ReservationStatusID { get; set; }
		public int ResTypeID { get; set; } = -1;
		public int ResReasonID { get; set; } = -1;
		public int ReferalID { get; set; } = -1;
		public int MarketCatID { get; set; } = -1;
		public bool IsTentative { get; set; }
		public string Voucher { get; set; } = "";
		public string UserText1 { get; set; } = "";
		public int ReservationText3ID { get; set; } = -1;
		public string UserText3 { get; set; } = "";
		public string Remarks { get; set; } = "";
		public bool IsActive { get; set; } = true;
		public bool NoShow { get; set; }
		public bool NoMove { get; set; }
		// A group: its master's number (Group_ReservationID), its name, and whether the master pays for all.
		[Column("Group_ReservationID")]
		public int GroupReservationFolio { get; set; } = -1;
		public string GroupName { get; set; } = "";
		public bool ChargeMaster { get; set; }
		// A conference (IsConference), its venues (IsConfRoom) and the rooms booked for it: their conference's number.
		[Column("Conf_ReservationID")]
		public int ConfResID { get; set; } = -1;
		public bool IsConference { get; set; }
		public bool IsConfRoom { get; set; }
		public bool ChargeConference { get; set; }
		public int ConferenceTypeID { get; set; } = -1;
		public bool DisableDates { get; set; }
		public bool DisableMovingRooms { get; set; }
		public bool DisableCancelRooms { get; set; }
		public bool DisableSplitRooms { get; set; }
		public bool DisableRemoveFromGroup { get; set; }
		[Column("TempStorage")]
		public bool IsTempStorage { get; set; }
		// The reservation it was split from, and the one it was restored as after being cancelled.
		public int Split_ReservationID { get; set; } = -1;
		public int Restored_ReservationID { get; set; } = -1;
		public DateTime CancelDate { get; set; }
		public string CancelReason { get; set; } = "";
		public int Cancel_UserID { get; set; } = -1;
		// The deposit asked for.
		public DateTime DepositDate { get; set; }
		public float DepositPercentage { get; set; }
		public decimal DepositAmount { get; set; }
		public bool CustomDeposit { get; set; }
		// The foreign currency its amounts are also shown in, at its rate.
		public int CurrencyNumber { get; set; } = -1;
		public decimal CurrencyRate { get; set; }
		public bool ExcludeLocalPricePDF { get; set; }
		// Booked online (the web's number), until the front desk has seen it (IntChecked).
		public string WebResNumber { get; set; }
		public bool IntChecked { get; set; }
		public int CRSFolio { get; set; } = -1;
		public bool SurveyUploaded { get; set; }
		public bool SurveyManualControl { get; set; }
		public bool ConfirmationSent { get; set; }
		public int UserID { get; set; } = -1;
		public DateTime DateCreated { get; set; } = DateTime.Now;
		// Long-stay tax forced on the charges made as it is saved.
		[NotMapped]
		public bool ForceLongStayRule { get; set; }
		// Its guests (SxReservationContacts) and its rates by day (SxReservationRates).
		[NotMapped]
		public List<SdlContact> Contacts { get; set; } = new List<SdlContact>();
		[NotMapped]
		public List<ReservationRates> ReservationRates { get; set; }
	}

	// The rate of a night of a reservation, where it differs from the reservation's.
	public class ReservationRates
	{
		public int LinkID { get; set; } = -1;
		public int ReservationID { get; set; } = -1;
		[Column("RateDate")]
		public DateTime Date { get; set; }
		public int RateNameID { get; set; } = -1;
		public string RateName { get; set; } = "";
		public int CustomRateID { get; set; } = -1;
		public int Adults { get; set; }
		public int Child1 { get; set; }
		public int Child2 { get; set; }
		public int Child3 { get; set; }
		[NotMapped]
		public bool RateChanged { get; set; }
	}

	// A status of reservations and the colours the calendar shows it in.
	public class SdlReservationStatus
	{
		public int ReservationStatusID { get; set; }
		public string Description { get; set; } = "";
		public bool IsActive { get; set; } = true;
		public int FontColorR { get; set; }
		public int FontColorG { get; set; }
		public int FontColorB { get; set; }
		public int FillColorR { get; set; } = 255;
		public int FillColorG { get; set; } = 255;
		public int FillColorB { get; set; } = 255;

		[NotMapped]
		public Color FontColor { get { return Color.FromArgb(FontColorR, FontColorG, FontColorB); } }
		[NotMapped]
		public Color FillColor { get { return Color.FromArgb(FillColorR, FillColorG, FillColorB); } }
	}

	// A quote of rooms for a contact (SdQuotes), with the rooms quoted (SxQuoteProducts).
	public class SdhQuote
	{
		public class SdhQuoteProduct
		{
			public int QuoteID { get; set; } = -1;
			public int ProductID { get; set; } = -1;
			public DateTime ArrivalDate { get; set; }
			public DateTime DepartureDate { get; set; }
			public int RateNameID { get; set; } = -1;
			public int CustomRateNameID { get; set; } = -1;
			public short Adults { get; set; }
			public short Child1 { get; set; }
			public short Child2 { get; set; }
			public short Child3 { get; set; }
		}

		public int QuoteID { get; set; } = -1;
		public int VenueID { get; set; } = -1;
		public int ContactID { get; set; } = -1;
		[Column("Other_AccountID")]
		public int OtherAccID { get; set; } = -1;
		public int UserID { get; set; } = -1;
		public int RateNameID { get; set; } = -1;
		public int CustomRateID { get; set; } = -1;
		public string GroupName { get; set; } = "";
		public bool IsActive { get; set; } = true;
		public bool IsConference { get; set; }
		public DateTime DateCreated { get; set; } = DateTime.Now;
		public DateTime DateArrival { get; set; }
		[Column("DateDepart")]
		public DateTime DateDeparture { get; set; }
		public DateTime AccomArrivalDateTime { get; set; }
		public DateTime AccomDepartureDateTime { get; set; }
		[NotMapped]
		public List<SdhQuoteProduct> AccProducts { get; set; } = new List<SdhQuoteProduct>();
	}

	// The statuses of reservations as the guest online forms name them.
	public static class _rStatus
	{
		public const Enums.ReservationStatus INHOUSE = Enums.ReservationStatus.INHOUSE;
	}

	// A guest of a reservation asked to activate the venue's guest online account, by e-mail or SMS.
	public struct GuestOnlineAccountGuestsStruct
	{
		public int ContactID { get; set; }
		public int ResID { get; set; }
		public string Room { get; set; }
		public string Name { get; set; }
		public string Email { get; set; }
		public string Cell { get; set; }
		public bool SendEmail { get; set; }
		public bool SendSMS { get; set; }
		public bool LinkIsActive { get; set; }
	}
}

namespace SdlBase.SemperWCF.Structs
{
	// The deposit asked of a reservation, as the deposit form saves it.
	public struct ReservationDepositValues
	{
		public int ReservationID { get; set; }
		public DateTime DepositDate { get; set; }
		public float DepositPercentage { get; set; }
		public decimal DepositAmount { get; set; }
		public bool CustomDeposit { get; set; }
		public int VenueID { get; set; }
	}
}

namespace SdlBase.SemperWCF.Enums
{
	// The statuses of reservations (SdlReservationStatuses) under the names the forms give them.
	public enum ReservationStatus
	{
		UnConfirmed = 0, Unconfirmed = UnConfirmed, Provisional = UnConfirmed, Optional = UnConfirmed,
		Confirmed = 1,
		CheckedIn = 2, INHOUSE = CheckedIn, InHouse = CheckedIn,
		CheckedOut = 3,
		ActiveOut = 4,
		NoShow = 5,
		Cancelled = 6,
		WaitList = 7,
		MasterGroup = 8,
		Conference = 9,
		SemperConfRooms = 10,
		SharedStillIn = 11,
	}

	public static class ReservationStatusID
	{
		public const ReservationStatus CheckedOut = ReservationStatus.CheckedOut;
		public const ReservationStatus NoShow = ReservationStatus.NoShow;
		public const ReservationStatus SharedStillIn = ReservationStatus.SharedStillIn;
	}

	public static class ReservationStatuses
	{
		public const ReservationStatus MasterGroup = ReservationStatus.MasterGroup;
		public const ReservationStatus Unconfirmed = ReservationStatus.Unconfirmed;
		// A booking not yet arrived, as QuickBook saves it, whose deposit is tracked.
		public const ReservationStatus Reservation = ReservationStatus.UnConfirmed;
	}

	// Whether a reservation may be checked out: its transactions settled (Txss), or checked out by hand with a balance (Manu, Active Out).
	public enum StatusChangeAllowed
	{
		Txss = 0,
		Manu = 1,
		None = 2,
	}

	// The rate name that stands for a reservation's own (custom) rate.
	public enum RateNameIDConsts
	{
		CustomRate = 1,
	}

	// The kinds of reservation: a guest's, or an account's (a company's).
	public enum ReservationTypes
	{
		Guest = 0,
		Account = 1,
	}

	// Where a reservation was made from.
	public enum ProductAPIConsts
	{
		Calendar = 0,
		Toolbar = 1,
	}
}
