// Data types of the Semper server (SdlBase.SemperWCF): product types and products.
using SdlBase.SemperWCF.Enums;

namespace SdlBase.SemperWCF
{
	public class SdhProductType
	{
		public int ProductTypeID { get; set; }
		public int VenueID { get; set; }
		public string Name { get; set; } = "";
		public string Description { get; set; } = "";
		public ProductTypeTypes ProductTypeType { get; set; } = ProductTypeTypes.Other;
		public bool IsActive { get; set; } = true;
		public bool IsMiniBar { get; set; }
		public bool BlockPOS { get; set; }

		public bool IsAccommodation { get { return ProductTypeType == ProductTypeTypes.Accommodation; } }
		public bool IsConference { get { return ProductTypeType == ProductTypeTypes.Conference; } }
	}

	public class SdhProduct
	{
		public int ProductID { get; set; }
		public int ProductTypeID { get; set; }
		public int SubCategoryID { get; set; } = -1;
		public string Name { get; set; } = "";
		public string Description { get; set; } = "";
		public bool IsActive { get; set; } = true;
		public int ResponsibleEmployee1ID { get; set; } = -1;
		public int ResponsibleEmployee2ID { get; set; } = -1;
		public int Responsible_UserID { get; set; } = -1;
		public bool IsTaxable { get; set; }
		public bool NeverSold { get; set; }
		public bool CanBePurchased { get; set; }
		// Whether transactions or purchases of the product exist: the server works them out.
		public bool TransExist { get; set; }
		public bool Purchased { get; set; }
	}
}
