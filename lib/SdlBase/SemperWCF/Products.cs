// Data types of the Semper server (SdlBase.SemperWCF): product types and products.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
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
		public bool Is24Hours { get; set; }
		public bool PlateControl { get; set; }
		public bool UseCustomReport { get; set; }
		public string CustomReportPath { get; set; } = "";
		public int MaxPax { get; set; }
		// The room class: the index of Doubles, Twins, Units, Singles, Suites, SpecialSuites.
		public int Grading { get; set; } = 2;
		public int ImageIndex { get; set; }
		// H. Internet: a room type as the internet shows it (from DisplayDateTime's time of day, or always).
		public string InternetDescription { get; set; } = "";
		public DateTime DisplayDateTime { get; set; } = new DateTime(2000, 1, 1, 6, 0, 0);
		public bool AlwaysVisible { get; set; }
		public string ChildPolicy { get; set; } = "";
		public string VideoLink { get; set; } = "";
		public int Image1ID { get; set; } = -1;
		public int Image2ID { get; set; } = -1;
		public int Image3ID { get; set; } = -1;
		public int Image4ID { get; set; } = -1;
		// Its codes at the In1 and eRes reservation systems.
		public string In1RoomCode { get; set; } = "";
		public string eResRoomCode { get; set; } = "";

		public bool IsAccommodation { get { return ProductTypeType == ProductTypeTypes.Accommodation; } }
		public bool IsConference { get { return ProductTypeType == ProductTypeTypes.Conference; } }
	}

	public class SdhProduct
	{
		public int ProductID { get; set; }
		public int VenueID { get; set; }
		public int ProductTypeID { get; set; }
		public int SubCategoryID { get; set; } = -1;
		public int CategoryID2 { get; set; } = -1;
		public int SubCategoryID2 { get; set; } = -1;
		public int CategoryID3 { get; set; } = -1;
		public int SubCategoryID3 { get; set; } = -1;
		public int CategoryID4 { get; set; } = -1;
		public int SubCategoryID4 { get; set; } = -1;
		public int CategoryID5 { get; set; } = -1;
		public int SubCategoryID5 { get; set; } = -1;
		public string Name { get; set; } = "";
		public string Description { get; set; } = "";
		public string BarCode { get; set; } = "";
		public bool IsActive { get; set; } = true;
		public int ResponsibleEmployee1ID { get; set; } = -1;
		public int ResponsibleEmployee2ID { get; set; } = -1;
		public int Responsible_UserID { get; set; } = -1;
		public int ImageIndex { get; set; }
		// A product is taxed by the taxes of its product type.
		public bool IsTaxable { get; set; } = true;
		public decimal Price { get; set; }
		public decimal CostPrice { get; set; }
		// When the cost price was last worked out (recipes: from the costs of their products).
		public System.DateTime CostPriceDate { get; set; }
		public double ProfitMargin { get; set; }
		public decimal RRP { get; set; }
		public int ReOrderLevel { get; set; }
		public bool IsStockItem { get; set; }
		public bool IsRecipe { get; set; }
		public bool PermitWithinRecipe { get; set; }
		public bool IsBulkProduct { get; set; }
		public bool SoldViaScale { get; set; }
		public bool CanBePurchased { get; set; }
		public bool NeverSold { get; set; }
		public bool NeverIssued { get; set; }
		// Whether transactions or purchases of the product exist: the server works them out.
		public bool TransExist { get; set; }
		public bool Purchased { get; set; }
		public bool OwnWebsiteProduct { get; set; }
		public bool IsCustomRatePackage { get; set; }
		public bool MaySwopInPos { get; set; }
		public bool CanBeSoldAsDouble { get; set; }
		public int MealCategoryID { get; set; } = -1;
		// Units, volume or weight (MeasurementTypes), and the size sold: millilitres or milligrams.
		public int MeasurementTypeID { get; set; }
		public decimal SalesQuantity { get; set; }
		public bool CanBeSoldSmallerUnits { get; set; }
		public bool NeverSoldSmallerUnits { get; set; } = true;
		public bool OnlySoldSmallerUnits { get; set; }
		// A smaller unit is a product of its own (IsSmallProduct) linked to its master product.
		public int SmallUnitsProductID { get; set; } = -1;
		public int MasterProductID { get; set; } = -1;
		public bool IsSmallProduct { get; set; }
		public bool IsPortioned { get; set; }
		public int PortionedProductID { get; set; } = -1;
		public int ScaleProductID { get; set; } = -1;
		public decimal ScaleProductPrice { get; set; }
		public int MiniBarCategoryID { get; set; } = -1;
		public int MiniBarStorageAreaID { get; set; } = -1;
		// Rooms: hidden from the room charts, left out of the surveys, their status and colours.
		public bool IsHidden { get; set; }
		public bool ExcludeFromSurveys { get; set; }
		public int ProductStatusID { get; set; } = -1;
		public int ForeColorR { get; set; }
		public int ForeColorG { get; set; }
		public int ForeColorB { get; set; }
		public int BackColorR { get; set; } = 255;
		public int BackColorG { get; set; } = 255;
		public int BackColorB { get; set; } = 255;
		// Conference venues: the times they are booked between and the booking interval (minutes).
		public string StartTime { get; set; }
		public string EndTime { get; set; }
		public int BookingIntervalID { get; set; }
		// The selling options (SdlPOSComments) offered with it, kept in SxProductSellingOptions.
		public List<int> SellingOptions { get; set; } = new List<int>();
		// H. Internet: the images of an extra product, and the order rooms are shown in.
		public int Image1ID { get; set; } = -1;
		public int Image2ID { get; set; } = -1;
		public int Image3ID { get; set; } = -1;
		public int Image4ID { get; set; } = -1;
		public int DisplaySequence { get; set; }
	}

	// A sub-category of a product type (category).
	public class SubCategory
	{
		public int SubCategoryID { get; set; }
		public int ProductTypeID { get; set; } = -1;
		public string Name { get; set; } = "";
		public string Description { get; set; } = "";
		public bool IsActive { get; set; } = true;
	}

	// A modifier rule (SdlModifierRules: ModifierRuleID, Description with its (x), (y), (From), (To)
	// places) and, where it is applied to a product, the applied rule (SxModifierRules: LinkID).
	public class SdlModifierRules
	{
		[Column("LinkID")]
		public int ActiveRuleID { get; set; }
		public int ModifierRuleID { get; set; }
		public int ProductID { get; set; } = -1;
		public string Description { get; set; } = "";
		public string ReplaceValueX { get; set; }
		public string ReplaceValueY { get; set; }
		public string ValueFrom { get; set; }
		public string ValueTo { get; set; }
		public string WeekDays { get; set; } = "";
		public bool IsActive { get; set; } = true;
	}

	public class SdlMealCategory
	{
		public int MealCategoryID { get; set; }
		public string Description { get; set; } = "";
		public bool IsActive { get; set; } = true;
	}

	// The sizes a product is sold in: volumes in millilitres, weights in milligrams.
	public class ProductVolume
	{
		public int VolumeID { get; set; }
		public string Name { get; set; } = "";
		public int AmountInML { get; set; }
		public bool IsActive { get; set; } = true;
	}

	public class ProductWeight
	{
		public int WeightID { get; set; }
		public string Name { get; set; } = "";
		public int AmountInMG { get; set; }
		public bool IsActive { get; set; } = true;
	}

	// A status of a room (clean, dirty, ...) with its colours.
	public class SdhProductStatus
	{
		public int ProductStatusID { get; set; }
		public string Name { get; set; } = "";
		public string Description { get; set; } = "";
		public bool IsActive { get; set; } = true;
		public int ForeColorR { get; set; }
		public int ForeColorG { get; set; }
		public int ForeColorB { get; set; }
		public int BackColorR { get; set; } = 255;
		public int BackColorG { get; set; } = 255;
		public int BackColorB { get; set; } = 255;
		// The status a room is given when its guest checks in, or out.
		public bool OnCheckIn { get; set; }
		public bool OnCheckOut { get; set; }
	}

	// A rate name (a price list) and the products on it; their prices are kept by month in SdlRates.
	public class SdhRateName
	{
		public int RateNameID { get; set; }
		public string Name { get; set; } = "";
		public bool IsActive { get; set; } = true;
		public bool IsPackage { get; set; }
		// Its rates are kept by month (SdlRates).
		public bool IsMonthRate { get; set; } = true;
		public string Description { get; set; } = "";
		public bool IsConference { get; set; }
		// A rate of conferences only: the internet forms' name of IsConference.
		public bool ConfOnlyRate { get { return IsConference; } }
		// A rate of the venue's own website and the channels only.
		public bool IsInternet { get; set; }
		public List<int> ProductIDs { get; set; } = new List<int>();

		public override string ToString()
		{
			return Name;
		}
	}
}
