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
			return select<SdhProduct>("SdlProducts", "");
		}

		public bool SaveProduct(ref SdhProduct pProduct)
		{
			return store("SdlProducts", "ProductID", ref pProduct);
		}
	}
}
