// Part of the Semper server stand-in: product types, sub-categories, products (with their selling
// options, stock, recipes and prices by rate name), room statuses, modifier rules, the merge of
// products (the database's tables and meta-data scripts) and the VAT change (ChangeVat).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SdlBase.SemperWCF.Structs;

namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		#region Product types and sub-categories

		public List<SdhProductType> LoadAllProductTypes1()
		{
			return select<SdhProductType>("SdlProductTypes", "");
		}

		public List<SdhProductType> LoadAllProductTypes()
		{
			return LoadAllProductTypes1();
		}

		// The product types as the database now has them (the forms reload them after a cancel).
		public List<SdhProductType> ReloadProductTypes()
		{
			return LoadAllProductTypes1();
		}

		public SdhProductType LoadProductType()
		{
			return new SdhProductType { VenueID = SdlCache.ActiveVenueID };
		}

		public bool SaveProductType(ref SdhProductType pType)
		{
			return store("SdlProductTypes", "ProductTypeID", ref pType);
		}

		public List<int> GetProductTypeTaxIDs(int pProductTypeID)
		{
			return GetDataSet1("SELECT TaxID FROM SxProductTypeTax WHERE ProductTypeID = " + pProductTypeID).Tables[0].Rows.Cast<DataRow>().Select(r => SdlDB.SQLGetId(r[0])).ToList();
		}

		// The taxes of the product type: the list replaces those it had.
		public bool PutProductTypeTaxes(int pProductTypeID, List<int> pTaxIDs)
		{
			SetDataSet1("DELETE FROM SxProductTypeTax WHERE ProductTypeID = " + pProductTypeID);
			foreach (int taxID in pTaxIDs)
				SetDataSet1("INSERT INTO SxProductTypeTax (ProductTypeID, TaxID) VALUES (" + pProductTypeID + ", " + taxID + ")");
			return true;
		}

		public List<SubCategory> LoadAllSubCategories()
		{
			return select<SubCategory>("SdlSubCategories", "");
		}

		public SubCategory LoadSubCategory()
		{
			return new SubCategory();
		}

		public bool SaveSubCategory(ref SubCategory pSubCategory)
		{
			return store("SdlSubCategories", "SubCategoryID", ref pSubCategory);
		}

		#endregion

		#region Products

		public List<SdhProduct> LoadAllProducts()
		{
			List<SdhProduct> products = select<SdhProduct>("(SELECT *, EXISTS(SELECT 1 FROM SdTransactions T WHERE T.ProductID = P.ProductID) AS TransExist FROM SdlProducts P)", "");
			ILookup<int, int> options = GetDataSet1("SELECT ProductID, POSCommentID FROM SxProductSellingOptions").Tables[0].Rows.Cast<DataRow>()
				.ToLookup(r => SdlDB.SQLGetId(r[0]), r => SdlDB.SQLGetId(r[1]));
			foreach (SdhProduct product in products)
				product.SellingOptions = options[product.ProductID].ToList();
			return products;
		}

		// Products as the server hands them to the forms that add them (not in the cache until saved).
		public List<SdhProduct> ResetProductCache()
		{
			return LoadAllProducts();
		}

		// The product of that number, or a new one of the active venue where there is none.
		public SdhProduct LoadProduct(int pProductID)
		{
			return LoadAllProducts().FirstOrDefault(p => p.ProductID == pProductID && pProductID > 0) ?? new SdhProduct { ProductID = -1, VenueID = SdlCache.ActiveVenueID };
		}

		// As LoadProduct, a new product in that product type.
		public SdhProduct LoadProduct1(int pProductTypeID, int pProductID)
		{
			SdhProduct product = LoadProduct(pProductID);
			if (pProductID <= 0)
				product.ProductTypeID = pProductTypeID;
			return product;
		}

		// A copy of the product as it stands, to put back (ResetProduct) where its changes are dropped.
		public SdhProduct ShallowCloseProduct(ref SdhProduct pProduct)
		{
			SdhProduct copy = new SdhProduct();
			foreach (var p in typeof(SdhProduct).GetProperties())
				p.SetValue(copy, p.GetValue(pProduct));
			copy.SellingOptions = new List<int>(pProduct.SellingOptions);
			return copy;
		}

		// Puts the copy back in the place of the changed product of the cache.
		public bool ResetProduct(SdhProduct pProduct)
		{
			int index = SdlCache.Products.FindIndex(p => p.ProductID == pProduct.ProductID);
			if (index >= 0)
				SdlCache.Products[index] = pProduct;
			return index >= 0;
		}

		// Saves the product and its selling options: the list replaces those it had (none given, they stay).
		public bool SaveProduct(ref SdhProduct pProduct)
		{
			store("SdlProducts", "ProductID", ref pProduct);
			if (pProduct.SellingOptions == null)
				return true;
			SetDataSet1("DELETE FROM SxProductSellingOptions WHERE ProductID = " + pProduct.ProductID);
			foreach (int optionID in pProduct.SellingOptions)
				SetDataSet1("INSERT INTO SxProductSellingOptions (ProductID, POSCommentID) VALUES (" + pProduct.ProductID + ", " + optionID + ")");
			return true;
		}

		// A product may be made inactive when no recipe holds it: it is then marked so (saved with the form).
		public bool MayDeactivateProduct(ref SdhProduct pProduct)
		{
			if (LoadRecipeProductsContainingProduct(pProduct.ProductID, DateTime.Now).Count > 0)
				return false;
			pProduct.IsActive = false;
			return true;
		}

		// The products of the recipe (SdlRecipeProductsQty keeps recipes as they stand now, not by date).
		public List<int> GetRecipeProducts(int pRecipeID, DateTime pDate)
		{
			return GetDataSet1("SELECT ProductID FROM SdlRecipeProductsQty WHERE RecipeID = " + pRecipeID).Tables[0].Rows.Cast<DataRow>().Select(r => SdlDB.SQLGetId(r[0])).ToList();
		}

		// The recipes that hold the product.
		public List<SdhProduct> LoadRecipeProductsContainingProduct(int pProductID, DateTime pDate)
		{
			List<int> recipeIDs = GetDataSet1("SELECT RecipeID FROM SdlRecipeProductsQty WHERE ProductID = " + pProductID).Tables[0].Rows.Cast<DataRow>().Select(r => SdlDB.SQLGetId(r[0])).ToList();
			return LoadAllProducts().Where(p => recipeIDs.Contains(p.ProductID)).ToList();
		}

		// The unit price of the product's last goods received; 0 where it was never received.
		public decimal GetProductLastPrice(int pProductID)
		{
			DataTable table = GetDataSet1("SELECT UnitPrice FROM SdlGoodsReceivedDetail WHERE ProductID = " + pProductID + " ORDER BY GoodsID DESC LIMIT 1").Tables[0];
			return table.Rows.Count > 0 ? SdlDB.SQLGetDecimal(table.Rows[0][0]) : 0;
		}

		public decimal GetProductBalanceInAllStorageAreas(int pProductID)
		{
			return SdlDB.SQLGetDecimal(GetDataSet1("SELECT SUM(BalanceAvail) FROM SdlGoodsOnHand WHERE ProductID = " + pProductID).Tables[0].Rows[0][0]);
		}

		// The next number for a product sold by a scale.
		public string GetNextScaleProdID()
		{
			return (SdlDB.SQLGetId(GetDataSet1("SELECT MAX(ScaleProductID) FROM SdlProducts").Tables[0].Rows[0][0]) is int last && last > 0 ? last + 1 : 1).ToString();
		}

		#endregion

		#region Rate names and prices

		public List<SdhRateName> LoadAllRateNames()
		{
			List<SdhRateName> rateNames = new List<SdhRateName>();
			foreach (DataRow row in GetDataSet1("SELECT RateNameID, Name, IsActive, IsPackage, ProductIDs, IsMonthRate, Description FROM SdlRateNames").Tables[0].Rows)
				rateNames.Add(new SdhRateName
				{
					RateNameID = SdlDB.SQLGetId(row[0]), Name = SdlDB.SQLGetString(row[1]), IsActive = SdlDB.SQLGetBoolean(row[2]), IsPackage = SdlDB.SQLGetBoolean(row[3]),
					ProductIDs = SdlDB.SQLGetString(row[4]).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList(),
					IsMonthRate = SdlDB.SQLGetBoolean(row[5]), Description = SdlDB.SQLGetString(row[6]),
				});
			return rateNames;
		}

		public SdhRateName LoadRateName()
		{
			return new SdhRateName { RateNameID = -1 };
		}

		// Saves the rate name with its products (kept as a list of numbers in ProductIDs).
		public bool SaveRateName(ref SdhRateName pRateName)
		{
			if (pRateName.RateNameID <= 0)
			{
				pRateName.RateNameID = Math.Max(FirstUserRecordID, SdlDB.SQLGetId(GetDataSet1("SELECT IFNULL(MAX(RateNameID), 0) + 1 FROM SdlRateNames").Tables[0].Rows[0][0]));
				SetDataSet1("INSERT INTO SdlRateNames (RateNameID, Name, IsActive) VALUES (" + pRateName.RateNameID + ", '', 1)");
			}
			return 1 == SetDataSet2("UPDATE SdlRateNames SET Name = @Name, IsActive = @IsActive, IsPackage = @IsPackage, ProductIDs = @ProductIDs WHERE RateNameID = " + pRateName.RateNameID,
				new List<DBParam>
				{
					new DBParam { Name = "@Name", Value = pRateName.Name },
					new DBParam { Name = "@IsActive", Value = pRateName.IsActive },
					new DBParam { Name = "@IsPackage", Value = pRateName.IsPackage },
					new DBParam { Name = "@ProductIDs", Value = string.Join(",", pRateName.ProductIDs) },
				});
		}

		// The price of the product on the rate name this month; 0 where it has none.
		public decimal GetProductPriceWeb(int pRateNameID, int pProductID)
		{
			DataTable table = GetDataSet1("SELECT Price FROM SdlRates WHERE RateNameID = " + pRateNameID + " AND ProductID = " + pProductID
				+ " AND RateMonth = '" + DateTime.Today.ToString("yyyy-MM-01") + "'").Tables[0];
			return table.Rows.Count > 0 ? SdlDB.SQLGetDecimal(table.Rows[0][0]) : 0;
		}

		// Sets the product's price on the rate name for the months from this one on (a rate of that
		// number only, where pRateID is one).
		public bool UpdateProductMonthRate(int pProductID, int pRateID, int pRateNameID, int pMonths, decimal pPrice)
		{
			for (int i = 0; i < pMonths; i++)
			{
				string month = "'" + DateTime.Today.AddMonths(i).ToString("yyyy-MM-01") + "'";
				string where = pRateID > 0 ? " WHERE RateID = " + pRateID : " WHERE RateNameID = " + pRateNameID + " AND ProductID = " + pProductID + " AND RateMonth = " + month;
				if (SetDataSet1("UPDATE SdlRates SET Price = " + pPrice.ToString(System.Globalization.CultureInfo.InvariantCulture) + where) == 0 && pRateID <= 0)
					SetDataSet1("INSERT INTO SdlRates (RateNameID, ProductID, RateMonth, Price) VALUES (" + pRateNameID + ", " + pProductID + ", " + month + ", "
						+ pPrice.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")");
			}
			return true;
		}

		// Takes the product's prices off the rate name (a rate of that number only, where pRateID is one).
		public bool RemoveMonthRate(int pProductID, int pRateID, int pRateNameID)
		{
			return SetDataSet1("DELETE FROM SdlRates" + (pRateID > 0 ? " WHERE RateID = " + pRateID : " WHERE RateNameID = " + pRateNameID + " AND ProductID = " + pProductID)) >= 0;
		}

		#endregion

		#region Look-ups of products: meal categories, sizes, room statuses, modifier rules

		public List<SdlMealCategory> LoadAllMealCategories()
		{
			return select<SdlMealCategory>("SdlMealCategories", "");
		}

		public List<ProductVolume> LoadAllProductVolumes()
		{
			return select<ProductVolume>("SdlProductVolumes", "ORDER BY AmountInML");
		}

		public List<ProductWeight> LoadAllProductWeights()
		{
			return select<ProductWeight>("SdlProductWeights", "ORDER BY AmountInMG");
		}

		public List<SdhProductStatus> LoadAllProductStatuses()
		{
			return select<SdhProductStatus>("SdlProductStatuses", "");
		}

		// The active modifier rules that may be applied.
		public List<SdlModifierRules> LoadModifierRules()
		{
			return select<SdlModifierRules>("SdlModifierRules", "WHERE IsActive = 1");
		}

		// The applied rules with the description of their rule, its places (x), (y), (From), (To) still to fill.
		private const string AppliedRules = "(SELECT x.LinkID, x.ModifierRuleID, x.ProductID, m.Description, x.ReplaceValueX, x.ReplaceValueY, x.ValueFrom, x.ValueTo, x.WeekDays, x.IsActive "
			+ "FROM SxModifierRules x JOIN SdlModifierRules m ON m.ModifierRuleID = x.ModifierRuleID)";

		// The rules applied to the product: the removed ones where pRemoved, else those in force.
		public List<SdlModifierRules> LoadProductModifierRules(int pProductID, bool pRemoved)
		{
			return select<SdlModifierRules>(AppliedRules, "WHERE ProductID = " + pProductID + " AND IsActive = " + SdlDB.SQLBoolean(!pRemoved));
		}

		// The applied rule of that number, or a new one where there is none.
		public SdlModifierRules LoadModifierRule(int pActiveRuleID)
		{
			return select<SdlModifierRules>(AppliedRules, "WHERE LinkID = " + pActiveRuleID).FirstOrDefault() ?? new SdlModifierRules();
		}

		public bool SaveModifierRule(ref SdlModifierRules pRule, int pUserID)
		{
			return store("SxModifierRules", "LinkID", ref pRule)
				&& AddActivity("User applied the modifier rule " + pRule.Description, Enums.ActivityCategory.Product, pRule.ProductID, pUserID);
		}

		#endregion

		#region The database's tables and meta-data



		// The text as an SQL literal for that column: cut to the column's length.
		public string SQLStringTables(string pTable, string pColumn, string pValue, bool pNullIfEmpty)
		{
			int length = UIColumnLength(pTable, pColumn);
			return SdlDB.SQLString(length > 0 && pValue != null && pValue.Length > length ? pValue.Substring(0, length) : pValue, pNullIfEmpty);
		}



		#endregion

		// The stored procedures that the forms call. ChangeVat: the taxes of the old percentage get
		// the new one, those of the old long-stay percentage (RulePercentage) the new long-stay one;
		// its one row says "Success", or "No Tax" where no tax had an old percentage.
		public DataSet GetDataSetStoredProcedure2(string pProcedure, List<DBParam> pParams)
		{
			switch (pProcedure)
			{
				case "ChangeVat":
					int changed = SetDataSet2("UPDATE SdlTaxes SET Percentage = CASE WHEN Percentage = @OldTaxPerc THEN @TaxPerc ELSE Percentage END, RulePercentage = CASE WHEN RulePercentage = @OldLongTaxPerc THEN @LongTaxPerc ELSE RulePercentage END WHERE Percentage = @OldTaxPerc OR RulePercentage = @OldLongTaxPerc",
						pParams.Where(p => p.Name != "@Date" && p.Name != "@ReturnValue").ToList());
					return GetDataSet1("SELECT '" + (changed > 0 ? "Success" : "No Tax") + "' AS ReturnValue");
				default:
					throw new NotSupportedException("No stored procedure " + pProcedure);
			}
		}

		// The tax of the product's type (the first where it has several), -1 where it has none.
		public int GetProductTypeTaxIDNumber(int pProductID)
		{
			SdhProduct product = SdlCache.GetProduct(pProductID);
			if (product == null)
				return -1;
			return SdlDB.SQLGetId(GetDataSet1("SELECT MIN(TaxID) FROM SxProductTypeTax WHERE ProductTypeID = " + product.ProductTypeID).Tables[0].Rows[0][0]);
		}
	}
}
