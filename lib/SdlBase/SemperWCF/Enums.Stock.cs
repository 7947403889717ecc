// Enums of the Semper server (SdlBase.SemperWCF.Enums) that the stock and purchasing forms name: the
// rights they check (numbers of the catalog SdlAppSecurities) and the expense types of stock.
namespace SdlBase.SemperWCF.Enums
{
	public enum Actions
	{
		StockOnHand = 924,
	}

	public enum Expenses
	{
		StockIssued = 10,
	}

	// The measurements of a product under the maker's older name: the values of MeasurementTypes
	// (a type of its own, for the forms cast a product's MeasurementTypeID to it).
	public enum ProductMeasurementTypes
	{
		Units = MeasurementTypes.e_None,
		Volume = MeasurementTypes.e_Volume,
		Weight = MeasurementTypes.e_Weight,
	}

}

namespace SdlBase.SemperWCF
{
	// The measurements under the name of the maker's database constants.
	public static class semper_product_measurement_type
	{
		public const Enums.MeasurementTypes Unit = Enums.MeasurementTypes.e_None;
	}
}

namespace SdlBase
{
	// The rights that the stock and purchasing forms check, under the maker's names for them.
	public static class ApplicationIDClass
	{
		public enum AppIDEnum
		{
			appPurchaseOrder = 920,
			appSuppliers = 921,
		}
	}

	public enum EmployeeCategories
	{
		Clerical_view_GRV = 922,
		Void_Goods_Received_Voucher = 923,
	}
}
