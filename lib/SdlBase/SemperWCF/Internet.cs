// Data types of the Semper server (SdlBase.SemperWCF): what the venue puts on the internet: its room
// types as the CRS shows them (with their facilities and beds), the rates of a rate name sent to the
// CRS, and the specials that the CRS offers.
using System;
using System.Collections.Generic;

namespace SdlBase.SemperWCF
{
	// A room type (ProductTypeID) as the CRS shows it; RoomTypeID is its number at the CRS.
	[Serializable]
	public class WebRoomType
	{
		// A facility of a room type (air conditioning, a safe, ...), of the list that the CRS offers.
		[Serializable]
		public class RoomTypeFacility
		{
			public int RoomTypeFacilityID { get; set; }
			public string Description { get; set; } = "";
		}

		// A bed of a sub-room (bedroom, living room, bathroom) of a room type.
		[Serializable]
		public class RoomTypeBedSetup
		{
			public int ProductTypeID { get; set; }
			public string Description { get; set; } = "";
			public int Pax { get; set; }
			public int Quantity { get; set; }
			public string SubRoomNo { get; set; } = "";
			public string SubRoomType { get; set; } = "";
			public bool PrivateBathroom { get; set; }
		}

		public int RoomTypeID { get; set; } = -1;
		public int VenueID { get; set; }
		public int ProductTypeID { get; set; }
		public string ProductTypeName { get; set; } = "";
		public string ProductTypeDescription { get; set; } = "";
		public int DisplaySequence { get; set; }
		public int MaxPax { get; set; }
		public int MaxPaxAdults { get; set; }
		public int MaxPaxChild1 { get; set; }
		public int MaxPaxChild2 { get; set; }
		public int MaxPaxChild3 { get; set; }
		// The time of day (HH:mm) from which it is shown for the day; always, where AlwaysVisible.
		public string DisplayTime { get; set; } = "06:00";
		public bool AlwaysVisible { get; set; }
		public string ChildPolicy { get; set; } = "";
		public string VideoLink { get; set; } = "";
		public bool ShowCRS { get; set; } = true;
		public bool ShowWebsite { get; set; } = true;
		public bool ShowIntegrator { get; set; } = true;
		public double FloorSize { get; set; }
		public bool Smoking { get; set; }
		// The room type of Booking.com that it is sold as (0: none); only some take beds.
		public int BookingComRoomTypeID { get; set; }
		public List<RoomTypeFacility> Facilities { get; set; } = new List<RoomTypeFacility>();
		public List<RoomTypeBedSetup> BedSetups { get; set; } = new List<RoomTypeBedSetup>();
	}

	// The rates of a rate name in a month as the CRS keeps them: a row a room type or product, with its
	// amounts for each day of the month.
	[Serializable]
	public class SdhRate
	{
		[Serializable]
		public struct RateValues
		{
			public int mMonthRateID { get; set; }
			public int mRateNameID { get; set; }
			public int mVenueID { get; set; }
			public int mProductID { get; set; }
			public int mProductTypeID { get; set; }
			public int mMonth { get; set; }
			public int mYear { get; set; }
			public int mRateType { get; set; }
			public bool mIsActive { get; set; }
			public bool mIsPackage { get; set; }
			public int[] mQuantity { get; set; }
			public decimal[] mSingle { get; set; }
			public decimal[] mSharing { get; set; }
			public decimal[] mExtraAdult { get; set; }
			public decimal[] mAdult4 { get; set; }
			public decimal[] mAdult5 { get; set; }
			public decimal[] mAdult6 { get; set; }
			public decimal[] mAdult7 { get; set; }
			public decimal[] mAdult8 { get; set; }
			public decimal[] mAdult9p { get; set; }
			public decimal[] mChild1 { get; set; }
			public decimal[] mChild2 { get; set; }
			public decimal[] mChild3 { get; set; }
			public decimal[] mUnit { get; set; }
			public decimal[] mAdultpp { get; set; }
			public decimal[] mChild1pp { get; set; }
			public decimal[] mChild2pp { get; set; }
			public decimal[] mChild3pp { get; set; }
		}

		public RateValues[] mRateVals { get; set; }
	}

	// The specials of the CRS (SpecialID), by what their texts ask for.
	public enum ESpecialItems
	{
		Stay_Early_Stay_Late_Enjoy_Up_to_20_n20 = 1,
		Stay_Earlier_Stay_Later_Enjoy_Up_to_50_n50 = 2,
		Stay_early_enjoy_up_to_20c = 3,
		Stay_late_enjoy_up_to_20c = 4,
		Choosing_Date1_Text_Enjoy20 = 5,
		Cheapest_Room_Type_Date_From_Until_in_Date_Range = 6,
		Package_Dinner_Bed_And_Breakfast_Stay_X_Nights_Save_Y = 7,
		Package_Breakfast_Stay_X_Nights_Save_Y = 8,
		Package_Lunch_Stay_X_Nights_Save_Y = 9,
		Replacement_Text_Value_1_Off_Regular_Rate = 10,
		Replacement_Text_Value_1_All_Inclusive = 11,
		Package_Dinner_Stay_X_Nights_Save_Y = 12,
		Package_Meal_Plan_Stay_X_Nights_Save_Y = 13,
		Package_SelfCategory_Stay_X_Nights_Save_Y = 14,
		Package_DinnerBedBreakfast_Stay_X_Save_Y = 15,
		Voucher_Percentage_Discount = 16,
		Voucher_English = 17,
	}
}

namespace SdlBase.SemperWCF.Structs
{
	// The images of a room type sent with it to the CRS (none: they are sent one by one).
	public struct RoomTypeImageStruct
	{
	}
}

namespace SdlBase.SemperWCF.Enums
{
	// How the amounts of a month's rate go (SdlRates.RateType): by unit, per person, or a special (sliding) rate.
	public enum MonthRateType
	{
		RT_BYUNIT = 0,
		RT_PERPERSON = 1,
		RT_BYSPECIAL = 2,
	}
}
