using System;
using SdlBase;

namespace WelroVex
{
	// The choices of the rule's rate, category and product: the category chosen limits the products offered.
	public partial class SulPosRateRules
	{
		private void RateComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			mRateNameID = RateComboBox.SelectedIndex >= 0 ? ((SdlCache.ComboStruct)RateComboBox.SelectedItem).mID : -1;
		}

		private void CatogaryComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			mProductTypeID = CategoryComboBox.SelectedIndex >= 0 ? ((SdlCache.ComboStruct)CategoryComboBox.SelectedItem).mID : -1;
			loadProductComboBox();
		}

		private void ProductComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			mProductID = ProductComboBox.SelectedIndex >= 0 ? ((SdlCache.ComboStruct)ProductComboBox.SelectedItem).mID : -1;
		}
	}
}
