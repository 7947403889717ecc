// Data types of the Semper server (SdlBase.SemperWCF): users (employees), their groups and rights.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.SqlTypes;
using SdlBase.SemperWCF.Enums;

namespace SdlBase.SemperWCF
{
	public class SdlUser
	{
		public int UserID { get; set; }
		public int VenueID { get; set; }
		public string Firstname { get; set; } = "";
		public string Lastname { get; set; } = "";
		[Column("Username")]
		public string LoginName { get; set; } = "";
		// Kept encrypted by the user name in the column Password; the server hands it back in clear.
		public string LoginPassword { get; set; } = "";
		public bool IsSuperUser { get; set; }
		public bool IsActive { get; set; } = true;
		public ShAppTypes AuthApps { get; set; }
		public int RefreshSpeed { get; set; } = 60;
		public bool FloatControl { get; set; }
		public bool TimeAndAttendance { get; set; }
		public decimal PerHourRate { get; set; }
		public bool CommCalculateExclTaxes { get; set; }
		public bool CommInclResExtras { get; set; }
		public bool CommInclConfExtras { get; set; }
		public double CommDeductCCPerc { get; set; }
		public double CommPercOnPosSales { get; set; }
		public double CommPercOnAccomSales { get; set; }
		public double CommPercOnConfSales { get; set; }
		public string DashboardItems { get; set; } = "";
		public byte[] Fingerprint1 { get; set; }
		public byte[] Fingerprint2 { get; set; }
		public byte[] Fingerprint3 { get; set; }
	}

	// A user's clocking in and out. A time not set yet is SqlDateTime's end (a clock out) or start (an original clock in).
	public class TimeAndAttendance
	{
		public int TimeAndAttendanceID { get; set; }
		public int UserID { get; set; }
		public DateTime DateTimeClockin { get; set; }
		public DateTime DateTimeClockout { get; set; } = SqlDateTime.MaxValue.Value;
		public int ClockOutUserID { get; set; } = -1;
		public DateTime OriginalClockInDate { get; set; } = SqlDateTime.MinValue.Value;
		public DateTime OriginalClockOutDate { get; set; } = SqlDateTime.MaxValue.Value;
		public int ChangedClockInUserID { get; set; } = -1;
		public int ChangedClockOutUserID { get; set; } = -1;
	}

	// A group of employees (whom notes and reminders go to) with the employee responsible for it.
	public class SdlEmployeeGroup
	{
		public int EmployeeGroupID { get; set; }
		[Column("GroupName")]
		public string EmployeeGroupName { get; set; } = "";
		public bool IsActive { get; set; } = true;
		public int ResponsibleEmployeeID { get; set; } = -1;
		public List<int> EmployeeIDs { get; set; } = new List<int>();
	}
}

namespace SdlBase.SemperWCF.Structs
{
	// A right of the catalog that users are given (SdlAppSecurities).
	public struct AppSecurityInfo
	{
		[Column("AppSecurityID")]
		public int mAppSecuretyID { get; set; }
		public string mHeader { get; set; }
		public string mName { get; set; }
		public string mDescription { get; set; }
	}

	// A user as the security form lists it.
	public struct UserSecInfo
	{
		public int mUserID { get; set; }
		public string mUserName { get; set; }
	}
}
