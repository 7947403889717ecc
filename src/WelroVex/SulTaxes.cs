using System.Collections.Generic;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF.Structs;

namespace WelroVex
{
	// The active taxes, each with a tick: which of them are included (in a levy's amount, ...).
	public class SulTaxes : UserControl
	{
		private CheckedListBox TaxesListBox;

		public SulTaxes()
		{
			TaxesListBox = new CheckedListBox();
			TaxesListBox.Name = "TaxesListBox";
			TaxesListBox.Dock = DockStyle.Fill;
			TaxesListBox.CheckOnClick = true;
			TaxesListBox.DisplayMember = "mName";
			Controls.Add(TaxesListBox);

			if (SdlCache.Taxes != null)
				foreach (TaxInfo tax in SdlCache.Taxes)
					if (tax.mIsActive)
						TaxesListBox.Items.Add(tax);
		}

		public void setChecked(List<int> pTaxIDs)
		{
			for (int i = 0; i < TaxesListBox.Items.Count; i++)
				TaxesListBox.SetItemChecked(i, pTaxIDs.Contains(((TaxInfo)TaxesListBox.Items[i]).mTaxID));
		}

		public void checkAll()
		{
			for (int i = 0; i < TaxesListBox.Items.Count; i++)
				TaxesListBox.SetItemChecked(i, true);
		}

		// The taxes of the product type ticked.
		public void initialise(int pProductTypeID)
		{
			setChecked(SdlDB.DBServer.GetProductTypeTaxIDs(pProductTypeID));
		}

		// The ticked taxes become those of the product type.
		public void save(int pProductTypeID)
		{
			SdlDB.DBServer.PutProductTypeTaxes(pProductTypeID, getChecked());
		}

		public List<int> getChecked()
		{
			List<int> taxIDs = new List<int>();
			foreach (TaxInfo tax in TaxesListBox.CheckedItems)
				taxIDs.Add(tax.mTaxID);
			return taxIDs;
		}
	}
}
