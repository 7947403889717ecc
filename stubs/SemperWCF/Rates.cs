// Part of the Semper server stand-in: the rates of the rate names by month (SdlRates: a row a rate
// name, month and room type or product, its amounts a list of the days' values), the rate names asked
// for by what they hold, custom rates (SdCustomRates), POS rate rules, the nodes of the venue's tree
// (SdTreeNodes), and the terminal and stock look-ups of the charge tree.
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
		#region Rate names

		public List<int> GetRateNames(int pProductID, int pAccountID, RateConsts pRate, bool pAccommOnly, bool pForConference, ShAppTypes pApp)
		{
			return GetRateNames1(pProductID, pAccountID, pRate, pAccommOnly, pForConference, pApp, DateTime.MinValue, DateTime.MinValue);
		}

		// The active rate names of the kind asked for (rates, packages, or both), by name (of the account's rates, where it has its own): of a product,
		// those that hold it or its room type; for rooms (or conferences), those with rates of a room type
		// (or a conference venue) in the months of the dates, where they are given.
		public List<int> GetRateNames1(int pProductID, int pAccountID, RateConsts pRate, bool pAccommOnly, bool pForConference, ShAppTypes pApp, DateTime pStartDate, DateTime pEndDate)
		{
			string where = "WHERE n.IsActive = 1";
			if (pRate == RateConsts.Rates)
				where += " AND n.IsPackage = 0";
			else if (pRate == RateConsts.Packages)
				where += " AND n.IsPackage = 1";
			string months = pStartDate > DateTime.MinValue ? " AND r.RateMonth BETWEEN " + month(pStartDate) + " AND " + month(pEndDate > pStartDate ? pEndDate : pStartDate) : "";
			// An account that books at rates of its own (SxAccountRates) books at those only.
			if (pAccountID > 0 && CountRows("SxAccountRates", "WHERE AccountID = " + pAccountID) > 0)
				where += " AND n.RateNameID IN (SELECT RateNameID FROM SxAccountRates WHERE AccountID = " + pAccountID + ")";
			if (pAccommOnly || pForConference || pRate == RateConsts.Accommodation)
				where += " AND EXISTS (SELECT 1 FROM SdlRates r JOIN SdlProductTypes t ON t.ProductTypeID = r.ProductTypeID WHERE r.RateNameID = n.RateNameID AND t.ProductTypeType = "
					+ (int)(pForConference ? ProductTypeTypes.Conference : ProductTypeTypes.Accommodation) + months + ")";
			List<int> rateNameIDs = new List<int>();
			foreach (DataRow row in GetDataSet1("SELECT n.RateNameID, n.ProductIDs FROM SdlRateNames n " + where + " ORDER BY n.Name").Tables[0].Rows)
			{
				int rateNameID = SdlDB.SQLGetId(row[0]);
				if (pProductID > 0 && !SdlDB.SQLGetString(row[1]).Split(',').Contains(pProductID.ToString())
					&& CountRows("SdlRates", "WHERE RateNameID = " + rateNameID + " AND (ProductID = " + pProductID + " OR ProductTypeID = " + SdlCache.GetProductTypeID(pProductID) + ")") == 0)
					continue;
				rateNameIDs.Add(rateNameID);
			}
			return rateNameIDs;
		}

		// The rooms of the room types that the rate name has rates for in the months of the dates; null where it has none.
		public List<int> GetAccommodationProducts(int pRateNameID, DateTime pStartDate, DateTime pEndDate)
		{
			List<int> productIDs = GetDataSet1("SELECT p.ProductID FROM SdlProducts p JOIN SdlProductTypes t ON t.ProductTypeID = p.ProductTypeID WHERE t.ProductTypeType = " + (int)ProductTypeTypes.Accommodation
				+ " AND p.ProductTypeID IN (SELECT ProductTypeID FROM SdlRates WHERE RateNameID = " + pRateNameID + " AND RateMonth BETWEEN " + month(pStartDate) + " AND " + month(pEndDate) + ")")
				.Tables[0].Rows.Cast<DataRow>().Select(r => SdlDB.SQLGetId(r[0])).ToList();
			return productIDs.Count > 0 ? productIDs : null;
		}

		#endregion

		#region Rates by month

		private static string month(DateTime pDate)
		{
			return "'" + new DateTime(pDate.Year, pDate.Month, 1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
		}

		// The amounts of the days of the month, a value a day, separated by commas: 31 of them, 0 where none is kept.
		private static List<decimal> days(object pValues, decimal pEach)
		{
			List<decimal> values = SdlDB.SQLGetString(pValues).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => decimal.Parse(v, CultureInfo.InvariantCulture)).ToList();
			while (values.Count < 31)
				values.Add(pEach);
			return values;
		}

		// The rates of the rate name in the month. A product's price of the month (SdlRates.Price) is its
		// amount a unit each day where the days' amounts are not kept.
		public SdhMonthRates LoadAllMonthRates1(int pMonth, int pYear, int pRateNameID)
		{
			SdhMonthRates rates = new SdhMonthRates();
			DataTable table = GetDataSet1("SELECT r.*, n.IsPackage FROM SdlRates r JOIN SdlRateNames n ON n.RateNameID = r.RateNameID WHERE r.RateNameID = " + pRateNameID
				+ " AND r.RateMonth = " + month(new DateTime(pYear, pMonth, 1)) + " ORDER BY r.RateID").Tables[0];
			foreach (DataRow row in table.Rows)
			{
				decimal price = SdlDB.SQLGetDecimal(row["Price"]);
				SdhMonthRates.kRateVals rate = new SdhMonthRates.kRateVals
				{
					mMonthRateID = SdlDB.SQLGetId(row["RateID"]), mRateNameID = pRateNameID, mVenueID = SdlCache.ActiveVenueID,
					mProductID = SdlDB.SQLGetId(row["ProductID"]), mProductTypeID = SdlDB.SQLGetId(row["ProductTypeID"]),
					mIsActive = SdlDB.SQLGetBoolean(row["IsActive"]), mIsPackage = SdlDB.SQLGetBoolean(row["IsPackage"]),
					mMonth = pMonth, mYear = pYear, mRateType = Convert.ToInt32(row["RateType"]),
					mQuantity = days(row["Quantity"], 0).Select(q => (int)q).ToList(),
					mAdult1 = days(row["Adult1"], 0), mAdult2 = days(row["Adult2"], 0), mAdult3 = days(row["Adult3"], 0), mAdult4 = days(row["Adult4"], 0),
					mAdult5 = days(row["Adult5"], 0), mAdult6 = days(row["Adult6"], 0), mAdult7 = days(row["Adult7"], 0), mAdult8 = days(row["Adult8"], 0),
					mAdult9p = days(row["Adult9p"], 0), mChild1 = days(row["Child1"], 0), mChild2 = days(row["Child2"], 0), mChild3 = days(row["Child3"], 0),
					mUnit = days(row["Unit"], price), mAdultpp = days(row["Adultpp"], 0),
					mChild1pp = days(row["Child1pp"], 0), mChild2pp = days(row["Child2pp"], 0), mChild3pp = days(row["Child3pp"], 0),
				};
				(rates.mRateVals = rates.mRateVals ?? new List<SdhMonthRates.kRateVals>()).Add(rate);
			}
			return rates;
		}

		// The rates of the rate name in that month into pRates; whether it has any.
		public bool LoadMonthRates(ref SdhMonthRates pRates, int pRateNameID, int pMonth, int pYear)
		{
			pRates = LoadAllMonthRates1(pMonth, pYear, pRateNameID);
			return pRates.mRateVals != null;
		}

		#endregion

		#region Custom rates

		// The custom rate of that number with its extra products, or a new one where there is none.
		public SdhCustomRate LoadCustomRates(int pCustomRateID)
		{
			SdhCustomRate rate = select<SdhCustomRate>("SdCustomRates", "WHERE CustomRateID = " + pCustomRateID).FirstOrDefault() ?? new SdhCustomRate { CustomRateID = -1 };
			rate.ExtraProducts = select<ExtraProduct>("SxCustomRateProducts", "WHERE CustomRateID = " + rate.CustomRateID);
			return rate;
		}

		// Saves the custom rate and its extra products: the list replaces those it had.
		public bool SaveCustomRates(ref SdhCustomRate pRate)
		{
			store("SdCustomRates", "CustomRateID", ref pRate);
			SetDataSet1("DELETE FROM SxCustomRateProducts WHERE CustomRateID = " + pRate.CustomRateID);
			foreach (ExtraProduct product in pRate.ExtraProducts)
				SetDataSet1("INSERT INTO SxCustomRateProducts (CustomRateID, ProductID, Unit) VALUES (" + pRate.CustomRateID + ", " + product.ProductID + ", "
					+ product.Unit.ToString(CultureInfo.InvariantCulture) + ")");
			return true;
		}

		public bool ProductExistCustomRate(SdhCustomRate pRate, int pProductID)
		{
			return pRate.ExtraProducts.Any(p => p.ProductID == pProductID);
		}

		// The amount of the extra product on the custom rate; 0 where it is not on it.
		public decimal GetExtraProductRate(SdhCustomRate pRate, int pProductID)
		{
			return pRate.ExtraProducts.Where(p => p.ProductID == pProductID).Select(p => p.Unit).FirstOrDefault();
		}

		#endregion

		#region POS rate rules

		// The POS rate rules that may be applied.
		public List<SdlPOSRateRules> LoadPOSRateRules()
		{
			return select<SdlPOSRateRules>("SdlPOSRateRules", "WHERE IsActive = 1");
		}

		// The applied rules with the description of their rule, its places still to fill, and the names of their product and category.
		private const string AppliedPOSRateRules = "(SELECT x.LinkID, x.POSRateRuleID, r.Description, x.RateID, x.ProductID, IFNULL(p.Name, '') AS ProductName, x.ProductTypeID, IFNULL(t.Name, '') AS CategoryName, "
			+ "x.ReplaceValue1, x.ReplaceValue2, x.ReplaceValue3, x.ReplaceValue4, x.ValueFrom, x.ValueTo, x.WeekDays, x.TerminalNo, x.IsActive "
			+ "FROM SxPOSRateRules x JOIN SdlPOSRateRules r ON r.POSRateRuleID = x.POSRateRuleID LEFT JOIN SdlProducts p ON p.ProductID = x.ProductID LEFT JOIN SdlProductTypes t ON t.ProductTypeID = x.ProductTypeID)";

		// The applied rules: the removed ones where pRemoved, else those in force; of a terminal only where one is named.
		public List<SdlPOSRateRules> LoadAllPOSRateRules(bool pRemoved, string pTerminalNo)
		{
			return select<SdlPOSRateRules>(AppliedPOSRateRules, "WHERE IsActive = " + SdlDB.SQLBoolean(!pRemoved)
				+ (string.IsNullOrEmpty(pTerminalNo) ? "" : " AND TerminalNo = " + SdlDB.SQLString(pTerminalNo)) + " ORDER BY LinkID");
		}

		// The applied rule of that number, or a new one where there is none.
		public SdlPOSRateRules LoadPOSRateRule(int pActiveRuleID)
		{
			return select<SdlPOSRateRules>(AppliedPOSRateRules, "WHERE LinkID = " + pActiveRuleID).FirstOrDefault() ?? new SdlPOSRateRules();
		}

		public bool SavePOSRateRule(ref SdlPOSRateRules pRule, int pUserID)
		{
			return store("SxPOSRateRules", "LinkID", ref pRule)
				&& AddActivity("User " + (pRule.IsActive ? "applied" : "removed") + " the POS rate rule " + pRule.Description, ActivityCategory.Rates, pRule.ActiveRuleID, pUserID);
		}

		#endregion

		#region The venue's tree

		// A new node of the venue's tree.
		public SdlTreeNode LoadTreeNode(int pVenueID)
		{
			return new SdlTreeNode { mTreeNodeID = -1, mVenueID = pVenueID, mName = "", mDescription = "", mProductTypeID = -1, mProductID = -1, mPackageRateNameID = -1 };
		}

		public List<SdlTreeNode> LoadTreeNodes(int pVenueID)
		{
			return select<SdlTreeNode>("SdTreeNodes", "WHERE VenueID = " + pVenueID + " ORDER BY TreeNodeID");
		}

		public bool SaveTreeNode(ref SdlTreeNode pNode)
		{
			return store("SdTreeNodes", "TreeNodeID", ref pNode);
		}

		#endregion

		#region The charge tree: the terminal and the stock

		// The terminal of that number with its categories, or a new one where there is none.
		public SdhTerminal LoadTerminal(int pPosTerminalID)
		{
			return LoadAllTerminals().FirstOrDefault(t => t.PosTerminalID == pPosTerminalID) ?? new SdhTerminal { PosTerminalID = -1 };
		}

		public decimal GetProductBalance(int pProductID)
		{
			return GetProductBalanceInAllStorageAreas(pProductID);
		}

		public decimal GetProductBalanceInStorageArea(int pProductID, int pStorageAreaID)
		{
			return SdlDB.SQLGetDecimal(GetDataSet1("SELECT SUM(BalanceAvail) FROM SdlGoodsOnHand WHERE ProductID = " + pProductID + " AND StorageAreaID = " + pStorageAreaID).Tables[0].Rows[0][0]);
		}

		#endregion
	}
}
