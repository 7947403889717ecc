// Data types of the Semper server (SdlBase.SemperWCF): stock, purchasing and recipes. Goods received
// (a header a delivery, a detail line a product), purchase orders, stock moved between storage areas,
// the stock planner's products and the products of recipes. The server loads and saves them by
// property name = column name, or by the [Column] name where the forms name the column otherwise.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace SdlBase.SemperWCF
{
	// A delivery of goods from a supplier (or the venue's own account), received into a storage area.
	public class GoodsReceivedHeader
	{
		public string OrderNumber { get; set; } = "";
		public string InternalOrderNumber { get; set; } = "";
		public string VenueAccountNumber { get; set; } = "";
		private SdlAccount mSupplier;
		// The supplier's account: SupplierID is its number.
		[NotMapped]
		public SdlAccount Supplier { get { return mSupplier; } set { mSupplier = value; SupplierID = value == null ? -1 : value.accountID; } }
		public int SupplierID { get; set; } = -1;
		public int StorageAreaID { get; set; } = -1;
		public int UserID { get; set; } = -1;
		public DateTime DateTimeReceived { get; set; } = DateTime.Now;
		public double TaxPercentage { get; set; }
		public decimal DeliveryCost { get; set; }
		public decimal DeliveryTaxAmount { get; set; }
		public bool DeliveryIncludeTax { get; set; } = true;
		public decimal SupplierDiscount { get; set; }
		public bool DiscountInclTax { get; set; } = true;
		public bool InvoiceInclTax { get; set; }
		public int CurrencyNumber { get; set; } = -1;
		public decimal ExchangeRate { get; set; } = 1;
	}

	// A purchase order: what is ordered from a supplier, delivered into a storage area.
	public class PurchaseOrderHeader
	{
		public string OrderNumber { get; set; } = "";
		public string InternalOrderNumber { get; set; } = "";
		public int SupplierID { get; set; } = -1;
		public int SupplierContactID { get; set; } = -1;
		public string SupplierContacTelNo { get; set; } = "";
		public string SupplierContacCellNo { get; set; } = "";
		public int UserID { get; set; } = -1;
		public int StorageAreaID { get; set; } = -1;
		public DateTime CaptureDateTime { get; set; } = DateTime.Now;
		public DateTime DeliveryDateTime { get; set; } = DateTime.Now;
		public decimal TaxPercent { get; set; }
		public decimal DeliveryCost { get; set; }
		public bool DeliveryInclTax { get; set; } = true;
		public decimal SupplierDiscount { get; set; }
		public bool DiscountInclTax { get; set; } = true;
		public decimal TotalAmount { get; set; }
		public decimal TotalTax { get; set; }
		// 0 outstanding, 1 partly received, 2 received in full, 3 cancelled.
		public int CompletedIndicator { get; set; }
	}

	// A product's line of a purchase order.
	public class PurchaseOrderDetail
	{
		public int PurchaseOrderDetailID { get; set; }
		public string OrderNumber { get; set; } = "";
		public int ProductID { get; set; }
		public decimal UnitsOrdered { get; set; }
		public decimal UnitsReceived { get; set; }
		public decimal UnitPriceIncl { get; set; }
		public decimal PriceIncl { get; set; }
		public decimal PriceExcl { get; set; }
		public bool ExclVat { get; set; }
		public string Remarks { get; set; } = "";
	}

	// Stock moved from one storage area to another (units of the product as it is sold).
	public class StockTransferInfo
	{
		public int StockTransferID { get; set; }
		public DateTime TransferDate { get; set; } = DateTime.Now;
		public int UserID { get; set; } = -1;
		public int ProductID { get; set; }
		public int FromStorageAreaID { get; set; } = -1;
		public int ToStorageAreaID { get; set; } = -1;
		public decimal Units { get; set; }
	}

	// The average cost of a product's stock in a storage area.
	public class ProductCostPrices
	{
		public int ProductID { get; set; }
		public decimal AverageCostPrice { get; set; }
		public decimal LastCostPrice { get; set; }
	}

	// A product's stock as the records give it (goods received less what left) against its balance.
	public class StockVerifyDetails
	{
		public int ProductID { get; set; }
		public decimal GoodsReceived { get; set; }
		public decimal Sales { get; set; }
		public decimal Issued { get; set; }
		public decimal StockTakeVariance { get; set; }
		public decimal StockLoss { get; set; }
		public decimal ReversedProcess { get; set; }
		public decimal StockOnHand { get; set; }
	}

	// A transaction (a sale, payment or expense of an account or reservation): the cost of the stock it took.
	public partial class SdhTransaction
	{
		public decimal CostPrice { get; set; }
	}

	// A product of the stock planner with its stock in each storage area (units of the product as it is sold).
	public struct StockPlannerProduct
	{
		public int ProductID { get; set; }
		public string ProductName { get; set; }
		public string ProductDescription { get; set; }
		public string ProductTypeName { get; set; }
		public string MeasurementString { get; set; }
		public int ReOrderLevel { get; set; }
		public decimal ReOrderLevelUnits { get; set; }
		public decimal OrderQty { get; set; }
		public List<StockPlannerStorageAreaInfo> StorageAreas { get; set; }
	}

	// StockOnHand is in units of the product as it is sold, StockOnHandDB as the database keeps it.
	public struct StockPlannerStorageAreaInfo
	{
		public int StorageAreaID { get; set; }
		public string StorageAreaName { get; set; }
		public decimal StockOnHand { get; set; }
		public decimal StockOnHandDB { get; set; }
	}
}

namespace SdlBase.SemperWCF.Structs
{
	// A product's line of goods received. TotalUnits and TotalGoodsOnHand are in the product's own
	// measure (ml, mg or units), UnitsReceived in units as bought.
	public struct DetailsStruct
	{
		[Column("GoodsID")]
		public int GoodsID { get; set; }
		public string OrderNumber { get; set; }
		public int ProductID { get; set; }
		[Column("NumUnitsReceived")]
		public decimal UnitsReceived { get; set; }
		[Column("TotUnitsReceived")]
		public decimal TotalUnits { get; set; }
		[Column("GoodsOnHand")]
		public decimal TotalGoodsOnHand { get; set; }
		public decimal UnitPrice { get; set; }
		[Column("TaxPerc")]
		public double TaxPercentage { get; set; }
		public int MeasurementID { get; set; }
		public decimal Discount { get; set; }
	}

	// Goods returned to the supplier from a line of goods received (from a storage area; -1: not stock).
	public struct GoodsReturnDetailsStruct
	{
		public int GoodsID { get; set; }
		public string OrderNumber { get; set; }
		public int ProductID { get; set; }
		public decimal UnitsReturned { get; set; }
		public decimal UnitPrice { get; set; }
		[Column("TaxPerc")]
		public double TaxPercentage { get; set; }
		public int MeasurementID { get; set; }
		public decimal TotalGoodsOnHand { get; set; }
		public int StorageAreaID { get; set; }
	}

	// What is left of a delivery's product in a storage area, in units as bought.
	public struct UnitsInStorageAreaStruct
	{
		public int StorageAreaID { get; set; }
		public decimal UnitsOnHand { get; set; }
	}

	// Stock issued from a storage area (Quantity in the product's own measure).
	public struct IssueStockStruct
	{
		public int ProductID { get; set; }
		public int StorageAreaID { get; set; }
		public decimal Quantity { get; set; }
		public string Measurement { get; set; }
		public int RecipeID { get; set; }
	}

	// A recipe (a product that is made of others) with its products and cost.
	public struct RecipeStruct
	{
		public int RecipeID { get; set; }
		public string Name { get; set; }
		public int ProductTypeID { get; set; }
		public decimal CostPrice { get; set; }
		public DateTime CostPriceDate { get; set; }
		public List<RecipeProductDetails> Products { get; set; }
	}

	// A product of a recipe: its quantity in the product's own measure (Qty), in units as sold (Units), and its cost a unit.
	public struct RecipeProductDetails
	{
		public int ProductId { get; set; }
		public decimal Qty { get; set; }
		public decimal Units { get; set; }
		public decimal CostPrice { get; set; }
		public int MeasurementTypeId { get; set; }
		public bool IsRecipe { get; set; }
	}
}
