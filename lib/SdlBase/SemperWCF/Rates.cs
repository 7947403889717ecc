// Data types of the Semper server (SdlBase.SemperWCF): the rates of a rate name by month (SdlRates),
// custom rates, POS rate rules and the nodes of the venue's tree (SdTreeNodes).
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using SdlBase.SemperWCF.Structs;

namespace SdlBase.SemperWCF
{
	// The rates of a rate name in a month: a row (kRateVals) a room type (mProductTypeID) or a product
	// (mProductID), with its amounts for each day of the month (index 0 is the 1st).
	public class SdhMonthRates
	{
		public struct kRateVals
		{
			public int mMonthRateID { get; set; }
			public int mRateNameID { get; set; }
			public int mVenueID { get; set; }
			public int mProductID { get; set; }
			public int mProductTypeID { get; set; }
			public bool mIsActive { get; set; }
			public bool mIsPackage { get; set; }
			public int mMonth { get; set; }
			public int mYear { get; set; }
			// How the amounts are given: by unit (0), per person (1) or sliding by the number of adults (2).
			public int mRateType { get; set; }
			public List<int> mQuantity { get; set; }
			public List<decimal> mAdult1 { get; set; }
			public List<decimal> mAdult2 { get; set; }
			public List<decimal> mAdult3 { get; set; }
			public List<decimal> mAdult4 { get; set; }
			public List<decimal> mAdult5 { get; set; }
			public List<decimal> mAdult6 { get; set; }
			public List<decimal> mAdult7 { get; set; }
			public List<decimal> mAdult8 { get; set; }
			public List<decimal> mAdult9p { get; set; }
			public List<decimal> mChild1 { get; set; }
			public List<decimal> mChild2 { get; set; }
			public List<decimal> mChild3 { get; set; }
			public List<decimal> mUnit { get; set; }
			public List<decimal> mAdultpp { get; set; }
			public List<decimal> mChild1pp { get; set; }
			public List<decimal> mChild2pp { get; set; }
			public List<decimal> mChild3pp { get; set; }
		}

		// Null where the rate name has no rates in the month.
		public List<kRateVals> mRateVals { get; set; }
	}

	// A custom rate (SdCustomRates): the amounts of a reservation's own rate, and where it is a package,
	// its name and the extra products it holds (SxCustomRateProducts).
	public class SdhCustomRate
	{
		public int CustomRateID { get; set; }
		public string PackageName { get; set; } = "";
		public bool IsPackage { get; set; }
		public int RateType { get; set; } = 2;
		public decimal Adult1 { get; set; }
		public decimal Adult2 { get; set; }
		public decimal Adult3 { get; set; }
		public decimal Adult4 { get; set; }
		public decimal Adult5 { get; set; }
		public decimal Adult6 { get; set; }
		public decimal Adult7 { get; set; }
		public decimal Adult8 { get; set; }
		public decimal Adult9p { get; set; }
		public decimal Child1 { get; set; }
		public decimal Child2 { get; set; }
		public decimal Child3 { get; set; }
		public decimal Unit { get; set; }
		public decimal Adultpp { get; set; }
		public decimal Child1pp { get; set; }
		public decimal Child2pp { get; set; }
		public decimal Child3pp { get; set; }
		public List<ExtraProduct> ExtraProducts { get; set; } = new List<ExtraProduct>();
	}

	// A POS rate rule (SdlPOSRateRules: POSRateRuleID, Description with its (Rate), (Product), (Category),
	// (ReplaceValue1..4), (From), (To) places) and, where it is applied, the applied rule (SxPOSRateRules: LinkID).
	public class SdlPOSRateRules
	{
		[Column("LinkID")]
		public int ActiveRuleID { get; set; }
		public int POSRateRuleID { get; set; }
		public string Description { get; set; } = "";
		public int RateID { get; set; } = -1;
		public int ProductID { get; set; } = -1;
		public string ProductName { get; set; } = "";
		public int ProductTypeID { get; set; } = -1;
		public string CategoryName { get; set; } = "";
		public string ReplaceValue1 { get; set; }
		public string ReplaceValue2 { get; set; }
		public decimal ReplaceValue3 { get; set; }
		public decimal ReplaceValue4 { get; set; }
		public string ValueFrom { get; set; }
		public string ValueTo { get; set; }
		public string WeekDays { get; set; } = "";
		public string TerminalNo { get; set; }
		public bool IsActive { get; set; } = true;
	}

	// A node of the venue's tree (SdTreeNodes): a branch of its own name, a product type, a product
	// or a package (a rate name), with its icon.
	public struct SdlTreeNode
	{
		public int mTreeNodeID { get; set; }
		public int mVenueID { get; set; }
		public string mName { get; set; }
		public string mDescription { get; set; }
		public int mProductTypeID { get; set; }
		public int mProductID { get; set; }
		public int mPackageRateNameID { get; set; }
		public short mImageIndex { get; set; }
	}

	// The rights that the server checks by name.
	public enum permission
	{
		// The venue manages its stock: charges are taken from the storage areas of the terminal's categories.
		p_canDoStockMgt = 919,
	}

	// The product types and products that the system keeps for itself.
	public enum SemperProductTypes
	{
		Concession = 10,
		Spa = 11,
	}

	public enum SemperProducts
	{
		SpaAppointment = 10,
	}
}

namespace SdlBase.SemperWCF.Structs
{
	// An extra product of a custom rate package and its amount.
	public struct ExtraProduct
	{
		public int ProductID { get; set; }
		public decimal Unit { get; set; }
	}
}

namespace SdlBase.SemperWCF.Enums
{
	// Which rate names are asked for: rates, packages, both, all, or those with rooms on them.
	public enum RateConsts
	{
		Rates = 0,
		Packages = 1,
		Rate_Both = 2,
		Total = 3,
		Accommodation = 4,
	}
}
