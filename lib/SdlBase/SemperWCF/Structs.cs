// Value types of the Semper server (SdlBase.SemperWCF.Structs). Their members keep the server's
// m-prefixed names; they are properties so that lists and combo boxes can bind to them.
using System.Data;

namespace SdlBase.SemperWCF.Structs
{
	using SdlBase.SemperWCF.Enums;

	public struct TaxInfo
	{
		public int mTaxID { get; set; }
		public string mName { get; set; }
		public double mPercentage { get; set; }
		public bool mIsActive { get; set; }
		// Stays longer than so many nights are taxed at the long-stay rate (0: none).
		public int mRuleDays { get; set; }
		// The long-stay rate (a percentage).
		public double mRulePercentage { get; set; }
	}

	public struct LevyInfo
	{
		public int mLevyID { get; set; }
		public string mName { get; set; }
		public string mDescription { get; set; }
		public double mAmount { get; set; }
		public LevyAmountTypes mAmountType { get; set; }
		public bool mIsActive { get; set; }
		public bool mAccomOnly { get; set; }
		public bool mTransExist { get; set; }
	}

	// A named parameter of GetDataSet2 / SetDataSet2.
	public struct DBParam
	{
		public string Name { get; set; }
		public DbType DBType { get; set; }
		public object Value { get; set; }
	}
}
