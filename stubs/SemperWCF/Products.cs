// Part of the Semper server stand-in: product types and products.
using System.Collections.Generic;

namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		public List<SdhProductType> LoadAllProductTypes1()
		{
			return select<SdhProductType>("SdlProductTypes", "");
		}

		public List<SdhProduct> LoadAllProducts()
		{
			return select<SdhProduct>("(SELECT *, EXISTS(SELECT 1 FROM SdTransactions T WHERE T.ProductID = P.ProductID) AS TransExist FROM SdlProducts P)", "");
		}

		public bool SaveProduct(ref SdhProduct pProduct)
		{
			return store("SdlProducts", "ProductID", ref pProduct);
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
