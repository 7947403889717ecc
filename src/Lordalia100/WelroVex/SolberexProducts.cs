/*
 * Hosts one of two product editors in a dialog: SulProduct for non-accommodation products or
 * SulAccomProduct for rooms, created at runtime by the constructors and sized to fit. Save & Close
 * asks the hosted editor to save and writes an activity-log entry. It also records the saved name
 * and, for new items, the new ID, which the caller reads through the public properties after the
 * form closes. Close can be vetoed by the product editor's check and otherwise reloads the product
 * cache. mIsNonAccommodation, fixed at construction, decides which editor every later call uses.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using SdlBase;
using SdlBase.SemperWCF;
using LordaliaWCF = SdlBase.SemperWCF;

namespace WelroVex 
{
	/// <summary>
	/// Summary description for SolberexProduct.
	/// </summary>
	/// 
	public class SolberexProduct : SdlBase.FormTemplate
	{
		/// <summary>
		/// Name of the last successfully saved product; empty until a save succeeds.
		/// </summary>
		public string AddedProductStr
		{
			get { return mSavedText; }
		}

		/// <summary>
		/// Stays -1 unless a new product or room was saved in this dialog.
		/// </summary>
		public int NewAddedProductID
		{
			get { return mNewAddedProductID; }
			private set { mNewAddedProductID = value; }
		}

		/// <summary>
		/// Set only after a successful non-accommodation save, copied from SulProduct.
		/// </summary>
		public bool RefreshProductsList
		{
			get { return mRefreshProductsList; }
		}

		/// <summary>
		/// A positive value means an existing product is being edited: OK_Clicked then logs an
		/// update against this ID instead of an addition.
		/// </summary>
		int mProductId = -1; //saved for reloading labels...more efficient than passing complete objects back and forth.
		/// <summary>
		/// Shared by InitializeComponent and both initialize methods; as a field initializer it is
		/// ready before any constructor calls InitializeComponent.
		/// </summary>
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexProduct));
		string mSavedText = "";
		int mNewAddedProductID = -1;
		SulProduct SulProduct;
		SulAccomProduct SulAccomProduct;
		bool mRefreshProductsList;
		private Button SaveCloseButton;
		private Button CloseButton;
		bool mIsNonAccommodation;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SolberexProduct()
		{
			InitializeComponent();
			if (!SdlDB.Active) return;
			mIsNonAccommodation = true;
			initializeSulProduct();
			this.SulProduct.initialise();
			this.Size = new System.Drawing.Size(708, 570);
		}

		public SolberexProduct(int prodTypeID, int prodID)
		{
			InitializeComponent();
			if (!SdlDB.Active) return;
			mProductId = prodID;

			// With no product but a type, the type's kind decides, e.g. (5, 0) uses the type
			// lookup. With a product ID the cache decides, e.g. (3, 42) asks about product 42.
			// With neither, e.g. (0, 0), the non-accommodation editor is used.
			if (prodID <= 0 && prodTypeID > 0)
				mIsNonAccommodation = SdlCache.GetProductTypesType(prodTypeID) == LordaliaWCF.Enums.ProductTypeTypes.NonAccom;
			else
				mIsNonAccommodation = prodID > 0 ? SdlCache.IsNonAccommodation(prodID) : true;
			
			if (mIsNonAccommodation)
			{
				initializeSulProduct();
				this.SulProduct.initialise(prodTypeID, prodID, true);
				this.Size = new System.Drawing.Size(708, 570);
			}
			else
			{
				initializeSulAccomProduct();
				this.SulAccomProduct.initialise(prodTypeID, prodID, true);
				// Rooms get the shorter 256-pixel height only when the loaded product has a type
				// and the passed type is an accommodation type; otherwise 332 is used.
				if (this.SulAccomProduct.mProduct.ProductTypeID > 0  && SdlCache.GetProductTypesType(prodTypeID) == LordaliaWCF.Enums.ProductTypeTypes.Accom)
					this.Size = new System.Drawing.Size(363, 256);
				else
					this.Size = new System.Drawing.Size(363, 332);
			}

			// The buttons are moved after resizing so they sit 60 pixels above the new bottom
			// edge, e.g. at 272 for a height of 332.
			CloseButton.Location = new Point(CloseButton.Location.X, this.Size.Height - 60);
			SaveCloseButton.Location = new Point(SaveCloseButton.Location.X, this.Size.Height - 60);
		}

		public SolberexProduct(int prodTypeID, int prodID, int pSubCategoryID)
		{
			InitializeComponent();
			if (!SdlDB.Active) return;
			mProductId = prodID;
			mIsNonAccommodation = true;
			initializeSulProduct();
			this.SulProduct.initialise(prodTypeID, prodID, pSubCategoryID);
			this.Size = new System.Drawing.Size(708, 570);
		}

		public SolberexProduct(bool pIsRecipe) 
		{
			InitializeComponent();
			if (!SdlDB.Active) return;
			mIsNonAccommodation = true;
			initializeSulProduct();
			this.SulProduct.initialise(pIsRecipe);
			this.Size = new System.Drawing.Size(708, 570);
		}

		public SolberexProduct(SdhProduct product)
		{
			InitializeComponent();
			if (!SdlDB.Active) return;
			mProductId = product.ProductID;

			// Only the product's ID decides the editor here; a product with ID zero or less gets
			// the non-accommodation editor.
			mIsNonAccommodation = product.ProductID > 0 ? SdlCache.IsNonAccommodation(product.ProductID) : true;

			if (mIsNonAccommodation)
			{
				initializeSulProduct();
				this.SulProduct.initialise(product);
				this.Size = new System.Drawing.Size(708, 510);
			}
			else
			{
				initializeSulAccomProduct();
				this.SulAccomProduct.initialise(product);
				this.Size = new System.Drawing.Size(363, 332);
			}

			CloseButton.Location = new Point(CloseButton.Location.X, this.Size.Height - 60);
			SaveCloseButton.Location = new Point(SaveCloseButton.Location.X, this.Size.Height - 60);

		}

		private void initializeSulProduct()
		{
			this.SulProduct = new SulProduct();
			resources.ApplyResources(this.SulProduct, "SulProduct");
			this.SulProduct.Name = "SulProduct";
			this.Controls.Add(this.SulProduct);
		}
		private void initializeSulAccomProduct()
		{
			this.SulAccomProduct = new SulAccomProduct();
			resources.ApplyResources(this.SulAccomProduct, "SulAccomProduct");
			this.SulAccomProduct.Name = "SulAccomProduct";
			// 363 by 256 is the smaller of the two room sizes the constructors set, so either size
			// fits.
			this.MinimumSize = new Size(363, 256);
			this.Controls.Add(this.SulAccomProduct);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SulProduct = null;
			this.SulAccomProduct = null;
			this.SaveCloseButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// SaveCloseButton
			// 
            resources.ApplyResources(this.SaveCloseButton, "SaveCloseButton");
			this.SaveCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.SaveCloseButton.Name = "SaveCloseButton";
			this.SaveCloseButton.UseVisualStyleBackColor = true;
			this.SaveCloseButton.Click += new System.EventHandler(this.SaveCloseButton_Click);
			// 
			// CloseButton
			// 
            resources.ApplyResources(this.CloseButton, "CloseButton");
			this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// SolberexProduct
			// 
            resources.ApplyResources(this, "$this");
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.SaveCloseButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "SolberexProduct";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A failed save leaves the dialog open with nothing logged or recorded; pDoClose only
		/// matters after success.
		/// </summary>
		private void OK_Clicked(bool pDoClose)
		{
			if (mIsNonAccommodation)
			{
				if (this.SulProduct.Save(true))
				{
					mSavedText = this.SulProduct.mProduct.Name;
					mRefreshProductsList = SulProduct.RefreshProductsList;

					// Existing products are logged against mProductId; new ones are logged with
					// -1, and the new ID is read from the saved product afterwards.
					if (mProductId > 0)
						SdlDB.DBServer.AddActivity("User changed product properties for " + this.SulProduct.mProduct.Name, LordaliaWCF.Enums.ActivityCategory.PRODUCTUPD, mProductId, SdlCache.ActiveUserID);
					else
					{
						SdlDB.DBServer.AddActivity("User added a new product - "+ this.SulProduct.mProduct.Name + " in the category " + SdlCache.GetProductTypesName(this.SulProduct.mProduct.ProductTypeID), LordaliaWCF.Enums.ActivityCategory.PRODUCTADD, -1, SdlCache.ActiveUserID);
						NewAddedProductID = this.SulProduct.mProduct.ProductID;
					}
					if (pDoClose)
						this.Close();
				}
			}
			else
			{
				if (this.SulAccomProduct.Save(true))
				{
					mSavedText = this.SulAccomProduct.mProduct.Name;

					if (mProductId > 0)
					{
						SdlDB.DBServer.AddActivity("User changed room properties for " + this.SulAccomProduct.mProduct.Name + "in room type " + SdlCache.GetProductTypesName(this.SulAccomProduct.mProduct.ProductTypeID), LordaliaWCF.Enums.ActivityCategory.PRODUCTUPD, mProductId, SdlCache.ActiveUserID);
						// A second entry is logged when the room changed type, naming the old and
						// new types.
						if (this.SulAccomProduct.ProductTypeIDChanged)
						{
							SdlDB.DBServer.AddActivity("User moved room " + this.SulAccomProduct.mProduct.Name + " from room type " + SdlCache.GetProductTypesName(this.SulAccomProduct.OldProductID)+ " to room type " + SdlCache.GetProductTypesName(this.SulAccomProduct.mProduct.ProductTypeID), LordaliaWCF.Enums.ActivityCategory.PRODUCTUPD, mProductId, SdlCache.ActiveUserID);
						}
					}
					else
					{
						SdlDB.DBServer.AddActivity("User added a new room - " + this.SulAccomProduct.mProduct.Name + " - in room type " + SdlCache.GetProductTypesName(this.SulAccomProduct.mProduct.ProductTypeID), LordaliaWCF.Enums.ActivityCategory.PRODUCTUPD, -1, SdlCache.ActiveUserID);
						NewAddedProductID = this.SulAccomProduct.mProduct.ProductID;
					}
					if (pDoClose)
						this.Close();
				}
			}
		}

		private void Cancel_Clicked()
		{
			// For non-accommodation products a failed DoSmallProductCheck cancels the close,
			// leaving the dialog open without reloading the cache.
			if (mIsNonAccommodation && !this.SulProduct.DoSmallProductCheck()) return;
			// Otherwise the product cache is reloaded from the server on every close, whether or
			// not anything was saved.
			SdlCache.Products = SdlDB.DBServer.LoadAllProducts();
			this.Close();
		}

		private void SaveButton_Click(object sender, EventArgs e)
		{
			this.OK_Clicked(false);
		}

		private void SaveCloseButton_Click(object sender, EventArgs e)
		{
			this.OK_Clicked(true);
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Cancel_Clicked();
		}
	}
}
