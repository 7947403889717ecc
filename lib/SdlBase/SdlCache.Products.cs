// The maker's base library SdlBase: the cache of the products area (sub-categories, rate names,
// sizes, room statuses, the venue's product settings) and the price calculations of the forms.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace SdlBase
{
	public static partial class SdlCache
	{
		// A price: excluding and including tax, and the gross profit on the cost price (amount and % of the price excluding tax).
		public struct CalculationType
		{
			public decimal mPriceExcl;
			public decimal mPriceIncl;
			public decimal mGpAmount;
			public decimal mGpPercentage;
		}

		// The interfaces that the venue runs.
		public static List<SubCategory> SubCategories;
		public static List<SdhRateName> RateNames;
		public static List<SdlMealCategory> MealCategory;
		public static List<ProductVolume> ProductVolumes;
		public static List<ProductWeight> ProductWeights;
		public static List<SdhProductStatus> ProductStatuses;
		public static List<Table> DatabaseTables;

		private static ImageList mImageList;

		// The icons that product types and products are shown with: blank places, the maker's images are not here.
		public static ImageList ImageList
		{
			get
			{
				if (mImageList == null)
				{
					mImageList = new ImageList { ImageSize = new Size(16, 16) };
					for (int i = 0; i < 20; i++)
						mImageList.Images.Add(new Bitmap(16, 16));
				}
				return mImageList;
			}
		}

		public static int ActiveVenueDefaultRateNameID
		{
			get { return SdlDB.DBServer.GetActiveVenue().DefaultRateNameID; }
		}

		public static string ActiveVenueCurrencySymbol
		{
			get { return SdlDB.DBServer.GetActiveVenue().CurrencySymbol; }
		}

		public static string GetProductName(int pProductID)
		{
			SdhProduct product = GetProduct(pProductID);
			return product == null ? "" : product.Name;
		}

		public static string GetProductTypesName(int pProductTypeID)
		{
			SdhProductType type = GetProductType(pProductTypeID);
			return type == null ? "" : type.Name;
		}

		public static string GetProductTypeNameFromProductTypeID(int pProductTypeID)
		{
			return GetProductTypesName(pProductTypeID);
		}

		public static ProductTypeTypes GetProductTypesType(int pProductTypeID)
		{
			SdhProductType type = GetProductType(pProductTypeID);
			return type == null ? ProductTypeTypes.Other : type.ProductTypeType;
		}

		public static int GetProductSubCategory(int pProductID)
		{
			SdhProduct product = GetProduct(pProductID);
			return product == null ? -1 : product.SubCategoryID;
		}

		public static SubCategory GetSubCategory(int pSubCategoryID)
		{
			return SubCategories.Find(s => s.SubCategoryID == pSubCategoryID);
		}

		public static string GetStorageAreaName(int pStorageAreaID)
		{
			StorageArea area = StorageAreas.Find(a => a.AreaID == pStorageAreaID);
			return area == null ? "" : area.Name;
		}

		public static decimal GetProductProfitMargin(int pProductID)
		{
			SdhProduct product = GetProduct(pProductID);
			return product == null ? 0 : (decimal)product.ProfitMargin;
		}

		// From the price including tax (pTaxPercentage where the product is taxable) and the cost price.
		public static CalculationType CalculateAmountsFromPriceIncl(decimal pPriceIncl, decimal pCostPrice, decimal pTaxPercentage, bool pIsTaxable)
		{
			return calculate(pIsTaxable ? pPriceIncl / (1 + pTaxPercentage / 100) : pPriceIncl, pCostPrice, pTaxPercentage, pIsTaxable);
		}

		public static CalculationType CalculateAmountsFromPriceExcl(decimal pPriceExcl, decimal pCostPrice, decimal pTaxPercentage, bool pIsTaxable)
		{
			return calculate(pPriceExcl, pCostPrice, pTaxPercentage, pIsTaxable);
		}

		// From the gross profit as a % of the price excluding tax.
		public static CalculationType CalculateAmountsFromGpPercent(decimal pGpPercentage, decimal pCostPrice, decimal pTaxPercentage, bool pIsTaxable)
		{
			return calculate(pGpPercentage < 100 ? pCostPrice / (1 - pGpPercentage / 100) : pCostPrice, pCostPrice, pTaxPercentage, pIsTaxable);
		}

		public static CalculationType CalculateAmountsFromGpAmount(decimal pGpAmount, decimal pCostPrice, decimal pTaxPercentage, bool pIsTaxable)
		{
			return calculate(pCostPrice + pGpAmount, pCostPrice, pTaxPercentage, pIsTaxable);
		}

		private static CalculationType calculate(decimal pPriceExcl, decimal pCostPrice, decimal pTaxPercentage, bool pIsTaxable)
		{
			CalculationType result = new CalculationType();
			result.mPriceExcl = decimal.Round(pPriceExcl, 2);
			result.mPriceIncl = decimal.Round(pIsTaxable ? pPriceExcl * (1 + pTaxPercentage / 100) : pPriceExcl, 2);
			result.mGpAmount = decimal.Round(pPriceExcl - pCostPrice, 2);
			result.mGpPercentage = pPriceExcl > 0 ? decimal.Round((pPriceExcl - pCostPrice) / pPriceExcl * 100, 2) : 0;
			return result;
		}
	}
}
