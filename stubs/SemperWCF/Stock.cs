// Part of the Semper server stand-in: stock, purchasing and recipes. Goods received (SdlGoodsReceivedHeader,
// SdlGoodsReceivedDetail: TotUnitsReceived and GoodsOnHand in the product's own measure) put stock into a
// storage area (SdlGoodsOnHand: BalanceAvail in the product's own measure, a row a delivery and area);
// stock taken out (sold, issued, returned) is taken from the oldest deliveries first, and from what is
// left of their goods received. Purchase orders (SdlPurchaseOrderHeader/Detail), stock moved between
// areas (SdlStockTransfer), issued (SdlIssuedStock) and lost (SdlStockLoss), and the products of recipes
// (SdlRecipeProductsQty). A product's own measure is ml or mg for products sold by volume or weight,
// else units; the forms hand quantities in units as sold (litres or kg for bulk products).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		#region Measures

		// The product whose stock holds the product: the master product of a smaller unit.
		private SdhProduct stockProduct(SdhProduct pProduct)
		{
			return pProduct.IsSmallProduct && pProduct.MasterProductID > 0 ? LoadProduct(pProduct.MasterProductID) : pProduct;
		}

		// A quantity in units as sold, in the product's own measure (that of its master for a smaller unit).
		private static decimal toOwnMeasure(SdhProduct pProduct, decimal pUnits)
		{
			if (pProduct.IsSmallProduct && pProduct.MasterProductID > 0 || pProduct.MeasurementTypeID != (int)MeasurementTypes.e_None && !pProduct.IsBulkProduct)
				return pProduct.SalesQuantity > 0 ? pUnits * pProduct.SalesQuantity : pUnits;
			if (pProduct.IsBulkProduct)
				return pUnits * (pProduct.MeasurementTypeID == (int)MeasurementTypes.e_Volume ? 1000 : 1000000);
			return pUnits;
		}

		private static decimal toUnits(SdhProduct pProduct, decimal pOwnMeasure)
		{
			decimal one = toOwnMeasure(pProduct, 1);
			return one == 0 ? 0 : pOwnMeasure / one;
		}

		private static string sql(decimal pValue)
		{
			return pValue.ToString(CultureInfo.InvariantCulture);
		}

		#endregion

		#region Stock on hand

		// Puts stock into the storage area (pQuantity > 0) or takes it out, in units as sold (in the
		// product's own measure where pOwnMeasure). Stock put in for a delivery (pOrderNumber) is kept as
		// that delivery's; stock taken out comes from the oldest first (that delivery's first, where one is
		// named), and from what is left of their goods received. pTransactionID is the sale it comes from.
		public bool UpdateStockOnHand(int pProductID, int pStorageAreaID, decimal pQuantity, bool pOwnMeasure, int pUserID, int pTransactionID, string pOrderNumber)
		{
			SdhProduct product = LoadProduct(pProductID);
			decimal quantity = pOwnMeasure ? pQuantity : toOwnMeasure(product, pQuantity);
			int productID = stockProduct(product).ProductID;
			string order = string.IsNullOrEmpty(pOrderNumber) ? null : pOrderNumber;
			if (quantity >= 0)
			{
				addOnHand(productID, pStorageAreaID, order, quantity);
				return true;
			}
			quantity = -quantity;
			DataTable rows = GetDataSet1("SELECT GoodsOnHandID, OrderNumber, BalanceAvail FROM SdlGoodsOnHand WHERE ProductID = " + productID + " AND StorageAreaID = " + pStorageAreaID
				+ " AND BalanceAvail > 0 ORDER BY " + (order == null ? "" : "OrderNumber = " + SdlDB.SQLString(order) + " DESC, ") + "DateTimeReceived, GoodsOnHandID").Tables[0];
			foreach (DataRow row in rows.Rows)
			{
				decimal taken = Math.Min(quantity, SdlDB.SQLGetDecimal(row["BalanceAvail"]));
				SetDataSet1("UPDATE SdlGoodsOnHand SET BalanceAvail = BalanceAvail - " + sql(taken) + " WHERE GoodsOnHandID = " + row["GoodsOnHandID"]);
				takeFromGoodsReceived(productID, SdlDB.SQLGetString(row["OrderNumber"]), taken);
				quantity -= taken;
				if (quantity <= 0)
					break;
			}
			// Stock that is not there leaves the area short.
			if (quantity > 0)
				addOnHand(productID, pStorageAreaID, order, -quantity);
			return true;
		}

		private void addOnHand(int pProductID, int pStorageAreaID, string pOrderNumber, decimal pQuantity)
		{
			string where = " WHERE ProductID = " + pProductID + " AND StorageAreaID = " + pStorageAreaID + " AND OrderNumber " + (pOrderNumber == null ? "IS NULL" : "= " + SdlDB.SQLString(pOrderNumber));
			if (SetDataSet1("UPDATE SdlGoodsOnHand SET BalanceAvail = BalanceAvail + " + sql(pQuantity) + where) == 0)
				SetDataSet1("INSERT INTO SdlGoodsOnHand (OrderNumber, ProductID, StorageAreaID, BalanceAvail, DateTimeReceived) VALUES ("
					+ SdlDB.SQLString(pOrderNumber, true) + ", " + pProductID + ", " + pStorageAreaID + ", " + sql(pQuantity) + ", GETDATE())");
		}

		// What is left of the delivery's goods received of the product, less the quantity.
		private void takeFromGoodsReceived(int pProductID, string pOrderNumber, decimal pQuantity)
		{
			foreach (DataRow row in GetDataSet1("SELECT GoodsID, GoodsOnHand FROM SdlGoodsReceivedDetail WHERE ProductID = " + pProductID + " AND OrderNumber = " + SdlDB.SQLString(pOrderNumber)
				+ " AND GoodsOnHand > 0 ORDER BY GoodsID").Tables[0].Rows)
			{
				decimal taken = Math.Min(pQuantity, SdlDB.SQLGetDecimal(row["GoodsOnHand"]));
				SetDataSet1("UPDATE SdlGoodsReceivedDetail SET GoodsOnHand = GoodsOnHand - " + sql(taken) + " WHERE GoodsID = " + row["GoodsID"]);
				pQuantity -= taken;
				if (pQuantity <= 0)
					break;
			}
		}

		// What is left in all the storage areas of the product of one delivery, in the product's own measure.
		public decimal GetGRVProductBalanceInAllStorageAreas(int pProductID, string pOrderNumber)
		{
			return SdlDB.SQLGetDecimal(GetDataSet1("SELECT SUM(BalanceAvail) FROM SdlGoodsOnHand WHERE ProductID = " + pProductID + " AND OrderNumber = " + SdlDB.SQLString(pOrderNumber)).Tables[0].Rows[0][0]);
		}

		// What is left of the product of one delivery in each storage area, in units as bought (of the
		// delivery's lines at that unit price only, where one is given).
		public List<UnitsInStorageAreaStruct> GetGRVProductUnitsInAllStorageAreas(int pProductID, string pOrderNumber, decimal pMatchUnitPrice)
		{
			if (pMatchUnitPrice > 0 && CountRows("SdlGoodsReceivedDetail", "WHERE ProductID = " + pProductID + " AND OrderNumber = " + SdlDB.SQLString(pOrderNumber)
				+ " AND ROUND(UnitPrice, 2) = " + sql(decimal.Round(pMatchUnitPrice, 2))) == 0)
				return new List<UnitsInStorageAreaStruct>();
			SdhProduct product = LoadProduct(pProductID);
			return GetDataSet1("SELECT StorageAreaID, SUM(BalanceAvail) FROM SdlGoodsOnHand WHERE ProductID = " + pProductID + " AND OrderNumber = " + SdlDB.SQLString(pOrderNumber)
				+ " GROUP BY StorageAreaID ORDER BY StorageAreaID").Tables[0].Rows.Cast<DataRow>()
				.Select(r => new UnitsInStorageAreaStruct { StorageAreaID = SdlDB.SQLGetId(r[0]), UnitsOnHand = decimal.Round(toUnits(product, SdlDB.SQLGetDecimal(r[1])), 4) }).ToList();
		}

		// The average cost a unit (as bought) of the stock of each product in the storage area: its deliveries' unit prices
		// weighed by what is left of them; the last price where none is left.
		public Dictionary<int, ProductCostPrices> GetCostPricesForProductInStorageArea(List<int> pProductIDs, int pStorageAreaID)
		{
			Dictionary<int, ProductCostPrices> prices = new Dictionary<int, ProductCostPrices>();
			foreach (int productID in pProductIDs)
			{
				DataRow row = GetDataSet1("SELECT SUM(H.BalanceAvail * D.UnitPrice), SUM(H.BalanceAvail) FROM SdlGoodsOnHand H JOIN (SELECT OrderNumber, ProductID, AVG(UnitPrice) AS UnitPrice FROM SdlGoodsReceivedDetail GROUP BY OrderNumber, ProductID) D"
					+ " ON D.OrderNumber = H.OrderNumber AND D.ProductID = H.ProductID WHERE H.ProductID = " + productID + " AND H.StorageAreaID = " + pStorageAreaID + " AND H.BalanceAvail > 0").Tables[0].Rows[0];
				decimal last = GetProductLastPrice(productID);
				decimal balance = SdlDB.SQLGetDecimal(row[1]);
				prices[productID] = new ProductCostPrices { ProductID = productID, LastCostPrice = last, AverageCostPrice = balance > 0 ? decimal.Round(SdlDB.SQLGetDecimal(row[0]) / balance, 4) : last };
			}
			return prices;
		}

		// The cost a unit as sold of the product's stock that the quantity (in ml, grams or units) would take:
		// the oldest deliveries with stock left first; the last price where none is left.
		public decimal GetProductCurrentCostPrice(SdhProduct pProduct, decimal pQuantity, int pStorageAreaID)
		{
			SdhProduct master = stockProduct(pProduct);
			decimal wanted = pProduct.MeasurementTypeID == (int)MeasurementTypes.e_Weight ? pQuantity * 1000 : pProduct.MeasurementTypeID == (int)MeasurementTypes.e_None ? toOwnMeasure(pProduct, pQuantity) : pQuantity;
			decimal taken = 0, cost = 0;
			foreach (DataRow row in GetDataSet1("SELECT GoodsOnHand, UnitPrice, NumUnitsReceived, TotUnitsReceived FROM SdlGoodsReceivedDetail WHERE ProductID = " + master.ProductID
				+ " AND GoodsOnHand > 0 ORDER BY GoodsID").Tables[0].Rows)
			{
				decimal take = Math.Min(Math.Max(wanted - taken, 0), SdlDB.SQLGetDecimal(row[0]));
				decimal total = SdlDB.SQLGetDecimal(row[3]);
				// A line's unit price is for the units bought: a unit of its own measure costs the price over the measure of one.
				cost += total > 0 ? take * SdlDB.SQLGetDecimal(row[1]) * SdlDB.SQLGetDecimal(row[2]) / total : 0;
				taken += take;
				if (taken >= wanted)
					break;
			}
			if (taken <= 0)
				return pProduct == master ? GetProductLastPrice(master.ProductID) : GetProductLastPrice(master.ProductID) * toOwnMeasure(pProduct, 1) / Math.Max(toOwnMeasure(master, 1), 1);
			return decimal.Round(cost / taken * toOwnMeasure(pProduct, 1), 4);
		}

		#endregion

		#region Goods received

		// A new delivery, to be filled in.
		public GoodsReceivedHeader LoadGoodsReceivedHeader()
		{
			return new GoodsReceivedHeader { UserID = SdlCache.ActiveUserID };
		}

		// The delivery of that number, or null where there is none.
		public GoodsReceivedHeader LoadGoodsReceivedHeader1(string pOrderNumber)
		{
			GoodsReceivedHeader header = select<GoodsReceivedHeader>("SdlGoodsReceivedHeader", "WHERE OrderNumber = " + SdlDB.SQLString(pOrderNumber)).FirstOrDefault();
			if (header != null && header.SupplierID > 0)
				header.Supplier = LoadAccount(header.SupplierID);
			return header;
		}

		// Saves the delivery under its number (pOldOrderNumber: the number it was saved under, where it changes).
		public bool SaveGoodsReceivedHeader(ref GoodsReceivedHeader pHeader, string pOldOrderNumber)
		{
			string old = string.IsNullOrEmpty(pOldOrderNumber) ? pHeader.OrderNumber : pOldOrderNumber;
			SetDataSet1("DELETE FROM SdlGoodsReceivedHeader WHERE OrderNumber = " + SdlDB.SQLString(old));
			insert("SdlGoodsReceivedHeader", pHeader);
			return true;
		}

		// Adds the lines of goods received: each keeps what is left of it (GoodsOnHand) for the stock it put in.
		public bool SaveGoodsReceivedDetails(List<DetailsStruct> pDetails)
		{
			foreach (DetailsStruct detail in pDetails)
			{
				DetailsStruct line = detail;
				line.GoodsID = Math.Max(FirstUserRecordID, Convert.ToInt32(GetDataSet1("SELECT IFNULL(MAX(GoodsID), 0) + 1 FROM SdlGoodsReceivedDetail").Tables[0].Rows[0][0]));
				line.OrderNumber = line.OrderNumber ?? "";
				insert("SdlGoodsReceivedDetail", line);
				SetDataSet1("UPDATE SdlProducts SET Purchased = 1 WHERE ProductID = " + line.ProductID);
			}
			return true;
		}

		// The totals of the delivery, tax included, as the supplier's invoice gives them.
		public bool UpdateOrderTotals(string pOrderNumber, double pInvoiceAmount, double pTaxTotal)
		{
			return SetDataSet2("UPDATE SdlGoodsReceivedHeader SET InvoiceAmount = @Amount, InvTaxTotal = @Tax WHERE OrderNumber = @Order", new List<DBParam>
			{
				new DBParam { Name = "@Amount", Value = Math.Round(pInvoiceAmount, 2) },
				new DBParam { Name = "@Tax", Value = Math.Round(pTaxTotal, 2) },
				new DBParam { Name = "@Order", Value = pOrderNumber },
			}) > 0;
		}

		// Goods sent back to the supplier: the lines' goods left and units returned, and the stock of the
		// storage areas they were taken from (none for products that are not stock items).
		public bool SaveGoodsReturnedDetails(List<GoodsReturnDetailsStruct> pReturns, int pUserID)
		{
			foreach (GoodsReturnDetailsStruct goods in pReturns)
			{
				insert("SdlGoodsReturnedDetail", goods);
				SetDataSet1("UPDATE SdlGoodsReturnedDetail SET UserID = " + pUserID + ", DateReturned = GETDATE() WHERE GoodsReturnedID = (SELECT MAX(GoodsReturnedID) FROM SdlGoodsReturnedDetail)");
				SdhProduct product = LoadProduct(goods.ProductID);
				decimal measure = toOwnMeasure(product, goods.UnitsReturned);
				SetDataSet1("UPDATE SdlGoodsReceivedDetail SET NumUnitsReturned = NumUnitsReturned + " + sql(goods.UnitsReturned) + " WHERE GoodsID = " + goods.GoodsID);
				if (goods.StorageAreaID <= 0)
					continue;
				decimal left = measure;
				foreach (DataRow row in GetDataSet1("SELECT GoodsOnHandID, BalanceAvail FROM SdlGoodsOnHand WHERE ProductID = " + goods.ProductID + " AND StorageAreaID = " + goods.StorageAreaID
					+ " AND OrderNumber = " + SdlDB.SQLString(goods.OrderNumber) + " AND BalanceAvail > 0").Tables[0].Rows)
				{
					decimal taken = Math.Min(left, SdlDB.SQLGetDecimal(row[1]));
					SetDataSet1("UPDATE SdlGoodsOnHand SET BalanceAvail = BalanceAvail - " + sql(taken) + " WHERE GoodsOnHandID = " + row[0]);
					left -= taken;
				}
				if (left > 0)
					UpdateStockOnHand(goods.ProductID, goods.StorageAreaID, -left, true, pUserID, 0, goods.OrderNumber);
				takeFromGoodsReceived(goods.ProductID, goods.OrderNumber, measure - left);
			}
			return AddActivity("User returned goods of the order " + pReturns.Select(r => r.OrderNumber).FirstOrDefault(), ActivityCategory.GoodsReceived, -1, pUserID);
		}

		// Whether the products of the database differ from those the forms hold (their cost prices change as goods come in).
		public bool ReloadProducts()
		{
			Dictionary<int, decimal> held = SdlCache.Products.ToDictionary(p => p.ProductID, p => p.CostPrice);
			return LoadAllProducts().Any(p => !held.ContainsKey(p.ProductID) || held[p.ProductID] != p.CostPrice);
		}

		public List<int> GetTaxIDs(int pProductTypeID)
		{
			return GetProductTypeTaxIDs(pProductTypeID);
		}

		// A new product, as a line of goods received names one where its product is not known.
		public SdhProduct LoadProduct2()
		{
			return LoadProduct(-1);
		}

		// The rows of the table where the date parameter of the condition is the date given.
		public int CountRows1(string pTable, DateTime pDate, string pWhere, string pParameter)
		{
			return Convert.ToInt32(GetDataSet2("SELECT COUNT(*) FROM " + pTable + " " + pWhere, new List<DBParam> { new DBParam { Name = pParameter, Value = pDate } }).Tables[0].Rows[0][0]);
		}

		#endregion

		#region Purchase orders

		// The next internal order number: PO and a number one above the highest.
		public string GenerateNewInternalOrderNumber()
		{
			int highest = GetDataSet1("SELECT InternalOrderNumber FROM SdlPurchaseOrderHeader WHERE InternalOrderNumber LIKE 'PO%'").Tables[0].Rows.Cast<DataRow>()
				.Select(r => { int n; return int.TryParse(SdlDB.SQLGetString(r[0]).Substring(2), out n) ? n : 0; }).DefaultIfEmpty(0).Max();
			return "PO" + (highest + 1).ToString("00000");
		}

		public PurchaseOrderHeader LoadPurchaseOrderHeader(string pOrderNumber)
		{
			return select<PurchaseOrderHeader>("SdlPurchaseOrderHeader", "WHERE OrderNumber = " + SdlDB.SQLString(pOrderNumber)).FirstOrDefault();
		}

		public List<PurchaseOrderDetail> LoadPurchaseOrderDetails(string pOrderNumber)
		{
			return select<PurchaseOrderDetail>("SdlPurchaseOrderDetail", "WHERE OrderNumber = " + SdlDB.SQLString(pOrderNumber) + " ORDER BY PurchaseOrderDetailID");
		}

		public bool SavePurchaseOrderHeader(PurchaseOrderHeader pHeader)
		{
			SetDataSet1("DELETE FROM SdlPurchaseOrderHeader WHERE OrderNumber = " + SdlDB.SQLString(pHeader.OrderNumber));
			insert("SdlPurchaseOrderHeader", pHeader);
			return true;
		}

		// Saves the lines of the order: they replace those it had.
		public bool SavePurchaseOrderDetails(string pOrderNumber, List<PurchaseOrderDetail> pDetails)
		{
			SetDataSet1("DELETE FROM SdlPurchaseOrderDetail WHERE OrderNumber = " + SdlDB.SQLString(pOrderNumber));
			foreach (PurchaseOrderDetail detail in pDetails)
			{
				PurchaseOrderDetail line = detail;
				line.PurchaseOrderDetailID = -1;
				line.OrderNumber = pOrderNumber;
				store("SdlPurchaseOrderDetail", "PurchaseOrderDetailID", ref line);
			}
			return true;
		}

		// Whether the order's lines were received in full (2) or in part (1).
		public bool UpdatePurchaseOrderCompleted(string pOrderNumber)
		{
			bool full = CountRows("SdlPurchaseOrderDetail", "WHERE OrderNumber = " + SdlDB.SQLString(pOrderNumber) + " AND UnitsReceived < UnitsOrdered") == 0;
			return SetDataSet1("UPDATE SdlPurchaseOrderHeader SET CompletedIndicator = " + (full ? 2 : 1) + " WHERE OrderNumber = " + SdlDB.SQLString(pOrderNumber)) == 1;
		}

		// The supplier's reference is the order's number: the order and its lines take the new one.
		public bool UpdatePurchaseOrderSupplierRef(string pOrderNumber, string pNewOrderNumber)
		{
			SetDataSet1("UPDATE SdlPurchaseOrderDetail SET OrderNumber = " + SdlDB.SQLString(pNewOrderNumber) + " WHERE OrderNumber = " + SdlDB.SQLString(pOrderNumber));
			return SetDataSet1("UPDATE SdlPurchaseOrderHeader SET OrderNumber = " + SdlDB.SQLString(pNewOrderNumber) + " WHERE OrderNumber = " + SdlDB.SQLString(pOrderNumber)) > 0;
		}

		public bool CancelPurchaseOrder(string pOrderNumber, int pUserID)
		{
			SetDataSet1("UPDATE SdlPurchaseOrderHeader SET CompletedIndicator = 3 WHERE OrderNumber = " + SdlDB.SQLString(pOrderNumber));
			return AddActivity("User cancelled the purchase order " + pOrderNumber, ActivityCategory.Stock, -1, pUserID);
		}

		#endregion

		#region Stock moved, issued and lost

		// Moves the units (as sold) from one storage area to the other, the oldest deliveries first; they stay those deliveries' stock.
		public bool SaveStockTransferInfo(StockTransferInfo pTransfer)
		{
			if (pTransfer.FromStorageAreaID <= 0 || pTransfer.ToStorageAreaID <= 0 || pTransfer.Units <= 0)
				return false;
			SdhProduct product = LoadProduct(pTransfer.ProductID);
			int productID = stockProduct(product).ProductID;
			decimal left = toOwnMeasure(product, pTransfer.Units);
			foreach (DataRow row in GetDataSet1("SELECT GoodsOnHandID, OrderNumber, BalanceAvail FROM SdlGoodsOnHand WHERE ProductID = " + productID + " AND StorageAreaID = " + pTransfer.FromStorageAreaID
				+ " AND BalanceAvail > 0 ORDER BY DateTimeReceived, GoodsOnHandID").Tables[0].Rows)
			{
				decimal moved = Math.Min(left, SdlDB.SQLGetDecimal(row["BalanceAvail"]));
				SetDataSet1("UPDATE SdlGoodsOnHand SET BalanceAvail = BalanceAvail - " + sql(moved) + " WHERE GoodsOnHandID = " + row["GoodsOnHandID"]);
				addOnHand(productID, pTransfer.ToStorageAreaID, row["OrderNumber"] == DBNull.Value ? null : SdlDB.SQLGetString(row["OrderNumber"]), moved);
				left -= moved;
				if (left <= 0)
					break;
			}
			if (left > 0)
			{
				addOnHand(productID, pTransfer.FromStorageAreaID, null, -left);
				addOnHand(productID, pTransfer.ToStorageAreaID, null, left);
			}
			insert("SdlStockTransfer", pTransfer);
			return true;
		}

		// Records the stock issued to the user (the stock itself is taken out by the caller).
		public bool IssueStock(int pIssuedToUserID, List<IssueStockStruct> pProducts, int pUserID, string pReason)
		{
			foreach (IssueStockStruct issue in pProducts)
				SetDataSet2("INSERT INTO SdlIssuedStock (ProductID, StorageAreaID, Quantity, Measurement, RecipeID, UserID, IssuedByUserID, Reason, DateIssued)"
					+ " VALUES (@ProductID, @StorageAreaID, @Quantity, @Measurement, @RecipeID, @UserID, @IssuedByUserID, @Reason, GETDATE())", new List<DBParam>
				{
					new DBParam { Name = "@ProductID", Value = issue.ProductID }, new DBParam { Name = "@StorageAreaID", Value = issue.StorageAreaID },
					new DBParam { Name = "@Quantity", Value = issue.Quantity }, new DBParam { Name = "@Measurement", Value = issue.Measurement },
					new DBParam { Name = "@RecipeID", Value = SdlDB.SQLSetIdParm(issue.RecipeID) }, new DBParam { Name = "@UserID", Value = pIssuedToUserID },
					new DBParam { Name = "@IssuedByUserID", Value = pUserID }, new DBParam { Name = "@Reason", Value = pReason },
				});
			return true;
		}

		// Stock lost (written off, or found short when stock is verified): from a sale, a storage area, a reservation, by a user.
		public bool SaveStockLoss(int pTransactionID, int pProductID, int pStorageAreaID, int pReservationID, int pUserID, decimal pQuantity, string pReason)
		{
			return SetDataSet1("INSERT INTO SdlStockLoss (TransactionID, ProductID, StorageAreaID, ReservationID, UserID, Quantity, Reason, DateLost) VALUES ("
				+ SdlDB.SQLSetIdStr(pTransactionID) + ", " + pProductID + ", " + SdlDB.SQLSetIdStr(pStorageAreaID) + ", " + SdlDB.SQLSetIdStr(pReservationID) + ", "
				+ SdlDB.SQLSetIdStr(pUserID > 0 ? pUserID : SdlCache.ActiveUserID) + ", " + sql(pQuantity) + ", " + SdlDB.SQLString(pReason) + ", GETDATE())") == 1;
		}

		// The stock items that are bought, with their stock in each storage area that holds it or that the
		// terminal's categories draw it from, and the level at which they are ordered again.
		public List<StockPlannerProduct> LoadStockPlannerProducts(string pTerminalNo)
		{
			SdhTerminal terminal = LoadAllTerminals().FirstOrDefault(t => t.TermNo == pTerminalNo);
			List<StockPlannerProduct> products = new List<StockPlannerProduct>();
			foreach (SdhProduct product in LoadAllProducts().Where(p => p.IsActive && p.IsStockItem && p.CanBePurchased && !p.IsRecipe && !p.IsSmallProduct && p.ProductID >= FirstUserRecordID))
			{
				List<int> areaIDs = GetDataSet1("SELECT DISTINCT StorageAreaID FROM SdlGoodsOnHand WHERE ProductID = " + product.ProductID).Tables[0].Rows.Cast<DataRow>().Select(r => SdlDB.SQLGetId(r[0])).ToList();
				if (terminal != null)
					areaIDs.AddRange(terminal.CategoryStoragePrinterList.Where(c => c.CategoryID == product.ProductTypeID && c.StorageAreaID > 0).Select(c => c.StorageAreaID));
				StockPlannerProduct planned = new StockPlannerProduct
				{
					ProductID = product.ProductID,
					ProductName = product.Name,
					ProductDescription = product.Description,
					ProductTypeName = SdlCache.GetProductTypesName(product.ProductTypeID),
					MeasurementString = SdlCache.GetProductMeasurementString(product),
					ReOrderLevelUnits = product.ReOrderLevel,
					ReOrderLevel = (int)toOwnMeasure(product, product.ReOrderLevel),
					StorageAreas = new List<StockPlannerStorageAreaInfo>(),
				};
				foreach (int areaID in areaIDs.Distinct().OrderBy(a => a))
				{
					decimal balance = GetProductBalanceInStorageArea(product.ProductID, areaID);
					planned.StorageAreas.Add(new StockPlannerStorageAreaInfo { StorageAreaID = areaID, StorageAreaName = SdlCache.GetStorageAreaName(areaID), StockOnHandDB = balance, StockOnHand = decimal.Round(toUnits(product, balance), 4) });
				}
				products.Add(planned);
			}
			return products;
		}

		#endregion

		#region Recipes

		// The recipes (products that are made of others) with their products; the active ones only where asked.
		public List<RecipeStruct> LoadRecipes(bool pActiveOnly, DateTime pDate)
		{
			return LoadAllProducts().Where(p => p.IsRecipe && (p.IsActive || !pActiveOnly)).OrderBy(p => p.Name).Select(p => recipe(p)).ToList();
		}

		// The recipe of that number; one numbered -1 where the product is no recipe (any more).
		public RecipeStruct LoadRecipe(int pRecipeID, DateTime pDate)
		{
			SdhProduct product = LoadProduct(pRecipeID);
			return product.IsRecipe ? recipe(product) : new RecipeStruct { RecipeID = -1, Products = new List<RecipeProductDetails>() };
		}

		private RecipeStruct recipe(SdhProduct pProduct)
		{
			return new RecipeStruct
			{
				RecipeID = pProduct.ProductID,
				Name = pProduct.Name,
				ProductTypeID = pProduct.ProductTypeID,
				CostPrice = pProduct.CostPrice,
				// A recipe never costed has SQL Server's least date, as the forms compare it (SqlDateTime).
				CostPriceDate = pProduct.CostPriceDate < (DateTime)System.Data.SqlTypes.SqlDateTime.MinValue ? (DateTime)System.Data.SqlTypes.SqlDateTime.MinValue : pProduct.CostPriceDate,
				Products = GetDataSet1("SELECT Q.ProductID, Q.Quantity, Q.Units, Q.CostPrice, P.MeasurementTypeID, P.IsRecipe FROM SdlRecipeProductsQty Q JOIN SdlProducts P ON P.ProductID = Q.ProductID WHERE Q.RecipeID = "
					+ pProduct.ProductID + " ORDER BY P.Name").Tables[0].Rows.Cast<DataRow>().Select(r => new RecipeProductDetails
					{
						ProductId = SdlDB.SQLGetId(r[0]), Qty = SdlDB.SQLGetDecimal(r[1]), Units = SdlDB.SQLGetDecimal(r[2]), CostPrice = SdlDB.SQLGetDecimal(r[3]),
						MeasurementTypeId = Convert.ToInt32(r[4]), IsRecipe = SdlDB.SQLGetBoolean(r[5]),
					}).ToList(),
			};
		}

		// Saves the products of the recipe: they replace those it had.
		public bool SaveRecipe(RecipeStruct pRecipe)
		{
			SetDataSet1("DELETE FROM SdlRecipeProductsQty WHERE RecipeID = " + pRecipe.RecipeID);
			foreach (RecipeProductDetails product in pRecipe.Products ?? new List<RecipeProductDetails>())
				SetDataSet1("INSERT INTO SdlRecipeProductsQty (RecipeID, ProductID, Quantity, Units, CostPrice) VALUES (" + pRecipe.RecipeID + ", " + product.ProductId + ", "
					+ sql(product.Qty) + ", " + sql(product.Units) + ", " + sql(product.CostPrice) + ")");
			return true;
		}

		// The product is no recipe any more (its products are taken off with SaveRecipe).
		public bool RemoveRecipeHeader(int pRecipeID)
		{
			return SetDataSet1("UPDATE SdlProducts SET IsRecipe = 0 WHERE ProductID = " + pRecipeID + " AND IsRecipe = 1") == 1;
		}

		// The recipe's cost, as at now.
		public bool UpdateRecipeCost(int pRecipeID, decimal pCostPrice)
		{
			return SetDataSet1("UPDATE SdlProducts SET CostPrice = " + sql(decimal.Round(pCostPrice, 2)) + ", CostPriceDate = GETDATE() WHERE ProductID = " + pRecipeID) == 1;
		}

		// The quantity of the product in the recipe (ml, grams or units).
		public decimal GetRecipeProductQuantity(int pRecipeID, int pProductID, DateTime pDate)
		{
			return SdlDB.SQLGetDecimal(GetDataSet1("SELECT SUM(Quantity) FROM SdlRecipeProductsQty WHERE RecipeID = " + pRecipeID + " AND ProductID = " + pProductID).Tables[0].Rows[0][0]);
		}

		#endregion

		#region Prices of the months (SdlRates, that the forms read as SdMonthRates)

		// Puts the product (or product type) on the rate name for this month and the five after it, at no price, where it is not.
		public bool AddProductMonthRate(int pProductID, int pProductTypeID, int pRateNameID)
		{
			for (int i = 0; i < 6; i++)
			{
				string where = "WHERE RateNameID = " + pRateNameID + " AND RateMonth = " + month(DateTime.Today.AddMonths(i))
					+ (pProductID > 0 ? " AND ProductID = " + pProductID : " AND ProductTypeID = " + pProductTypeID);
				if (CountRows("SdlRates", where) == 0)
					SetDataSet1("INSERT INTO SdlRates (RateNameID, ProductID, ProductTypeID, RateMonth) VALUES (" + pRateNameID + ", " + SdlDB.SQLSetIdStr(pProductID) + ", "
						+ SdlDB.SQLSetIdStr(pProductTypeID) + ", " + month(DateTime.Today.AddMonths(i)) + ")");
			}
			return true;
		}

		// Saves the rates of the month of each row (of that product only, where one is given): a row
		// updates the rate name's row of its product and month, or is added.
		public bool SaveMonthRates(ref SdhMonthRates pRates, bool pPackages, int pProductID)
		{
			foreach (SdhMonthRates.kRateVals rate in pRates.mRateVals ?? new List<SdhMonthRates.kRateVals>())
			{
				if (pProductID > 0 && rate.mProductID != pProductID || rate.mProductTypeID > 0 && !pPackages && rate.mProductID <= 0)
					continue;
				string rateMonth = month(new DateTime(rate.mYear, rate.mMonth, 1));
				string unit = string.Join(",", (rate.mUnit ?? new List<decimal>()).Select(sql));
				string adultpp = string.Join(",", (rate.mAdultpp ?? new List<decimal>()).Select(sql));
				decimal price = rate.mRateType == 1 ? (rate.mAdultpp ?? new List<decimal>()).FirstOrDefault() : (rate.mUnit ?? new List<decimal>()).FirstOrDefault();
				string where = " WHERE RateNameID = " + rate.mRateNameID + " AND RateMonth = " + rateMonth + (rate.mProductID > 0 ? " AND ProductID = " + rate.mProductID : " AND ProductTypeID = " + rate.mProductTypeID);
				string set = "RateType = " + rate.mRateType + ", IsActive = " + SdlDB.SQLBoolean(rate.mIsActive) + ", Unit = '" + unit + "', Adultpp = '" + adultpp + "', Price = " + sql(price);
				if (SetDataSet1("UPDATE SdlRates SET " + set + where) == 0)
					SetDataSet1("INSERT INTO SdlRates (RateNameID, ProductID, ProductTypeID, RateMonth) VALUES (" + rate.mRateNameID + ", " + SdlDB.SQLSetIdStr(rate.mProductID) + ", "
						+ SdlDB.SQLSetIdStr(rate.mProductTypeID) + ", " + rateMonth + "); UPDATE SdlRates SET " + set + where);
			}
			return true;
		}

		#endregion
	}
}
