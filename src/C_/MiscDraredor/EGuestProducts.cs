using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
	// The products that guests may buy when they register online (eGuest): the venue's active products
	// other than rooms and conference venues, ticked. eGuestProducts holds those ticked when the form
	// was left with OK, else those it was given.
	public class EGuestProducts : SdlBase.FormTemplate
	{
		private CheckedListBox ProductsCheckedListBox;
		private SulOkCancel SulOkCancel;

		public List<int> eGuestProducts { get; private set; }

		public EGuestProducts(List<int> pProducts)
		{
			eGuestProducts = new List<int>(pProducts);
			this.ProductsCheckedListBox = new CheckedListBox { Name = "ProductsCheckedListBox", Location = new Point(12, 12), Size = new Size(360, 300), CheckOnClick = true };
			this.SulOkCancel = new SulOkCancel { Name = "SulOkCancel", Location = new Point(202, 320), Size = new Size(170, 25) };
			this.Controls.Add(this.ProductsCheckedListBox);
			this.Controls.Add(this.SulOkCancel);
			this.ClientSize = new Size(384, 357);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "eGuest Products";
			this.SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
			this.SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(Close);

			foreach (SdhProduct product in SdlCache.Products)
				if (product.IsActive && SdlCache.IsNonAccommodation(product.ProductID))
				{
					SdlCache.ComboStruct item = new SdlCache.ComboStruct { mID = product.ProductID, mDesc = product.Name };
					this.ProductsCheckedListBox.Items.Add(item, pProducts.Contains(product.ProductID));
				}
		}

		private void OK_Clicked()
		{
			eGuestProducts = new List<int>();
			foreach (SdlCache.ComboStruct item in this.ProductsCheckedListBox.CheckedItems)
				eGuestProducts.Add(item.mID);
			Close();
		}
	}
}
