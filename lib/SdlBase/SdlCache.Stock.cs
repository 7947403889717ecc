// The maker's base library SdlBase: the cache of the stock and purchasing area (taxes, sizes and
// measurements of the products, the units of stock shown in the grids) and the look-ups its forms choose from.
using System;
using System.Globalization;
using System.Linq;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace SdlBase
{
	public static partial class SdlCache
	{
		// An employee (a user) as the combo boxes of the forms list them.
		public struct EmployeeInfo
		{
			public int mUserID;
			public string mName;

			public override string ToString()
			{
				return mName;
			}
		}

		// The account types under the maker's older names.
		public enum enumAccountType
		{
			atSupplier = AccountType.Supplier,
		}

		public static TaxInfo GetTaxInfo(int pTaxID)
		{
			return Taxes.FirstOrDefault(t => t.mTaxID == pTaxID);
		}

		public static int GetProductID(string pName)
		{
			SdhProduct product = Products.FirstOrDefault(p => p.Name == pName);
			return product == null ? -1 : product.ProductID;
		}

		public static string GetSubCategoryName(int pSubCategoryID)
		{
			SubCategory subCategory = GetSubCategory(pSubCategoryID);
			return subCategory == null ? "Unknown" : subCategory.Name;
		}

		public static MeasurementTypes GetProductMeasurementType(int pProductID)
		{
			SdhProduct product = GetProduct(pProductID);
			return product == null ? MeasurementTypes.e_None : (MeasurementTypes)product.MeasurementTypeID;
		}

		// The size a product is sold in: "Units", the name of its volume or weight, or "Unspecified" (bulk products).
		public static string GetProductMeasurementString(SdhProduct pProduct)
		{
			switch ((MeasurementTypes)pProduct.MeasurementTypeID)
			{
				case MeasurementTypes.e_Volume:
					ProductVolume volume = ProductVolumes.FirstOrDefault(v => v.AmountInML == pProduct.SalesQuantity && v.AmountInML > 0);
					return volume == null ? "Unspecified" : volume.Name;
				case MeasurementTypes.e_Weight:
					ProductWeight weight = ProductWeights.FirstOrDefault(w => w.AmountInMG == pProduct.SalesQuantity && w.AmountInMG > 0);
					return weight == null ? "Unspecified" : weight.Name;
				default:
					return "Units";
			}
		}

		public static int GetProductVolumeID(string pName)
		{
			ProductVolume volume = ProductVolumes.FirstOrDefault(v => v.Name == pName);
			return volume == null ? -1 : volume.VolumeID;
		}

		public static int GetProductWeightID(string pName)
		{
			ProductWeight weight = ProductWeights.FirstOrDefault(w => w.Name == pName);
			return weight == null ? -1 : weight.WeightID;
		}

		public static ProductVolume GetProductVolume(int pVolumeID)
		{
			return ProductVolumes.FirstOrDefault(v => v.VolumeID == pVolumeID);
		}

		public static ProductWeight GetProductWeight(int pWeightID)
		{
			return ProductWeights.FirstOrDefault(w => w.WeightID == pWeightID);
		}

		// The number of units a stock cell shows ("2.5 x 750 ml" is 2.5).
		public static decimal GetStockCellAmount(string pCellText)
		{
			string amount = pCellText.Split(new[] { " x " }, StringSplitOptions.None)[0].Trim();
			decimal value;
			return decimal.TryParse(amount, NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		// Splits a balance of full units (2.25 bottles) into the whole units (2) and the smaller units of
		// the product's smaller product that the rest makes up (a quarter litre is one 250 ml unit).
		public static void doStockProductFractionUnits(SdhProduct pProduct, ref decimal pBalance, ref decimal pSmallBalance, ref SdhProduct pSmallProduct)
		{
			pSmallBalance = 0;
			if (pSmallProduct == null || pSmallProduct.SalesQuantity <= 0)
				return;
			decimal whole = decimal.Truncate(pBalance);
			decimal masterQuantity = pProduct.SalesQuantity > 0 ? pProduct.SalesQuantity : (pProduct.MeasurementTypeID == (int)MeasurementTypes.e_Volume ? 1000 : 1000000);
			pSmallBalance = decimal.Round((pBalance - whole) * masterQuantity / pSmallProduct.SalesQuantity, 4);
			pBalance = whole;
		}
	}
}
