// SulStockStatus: the storage area given to sales that have none (the first commit wires the button
// but does not hold its handler): written from the tab's list and getUnProcessedSQL.
using System;
using System.Windows.Forms;

using SdlBase;

using SemperWCFEnums = SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	public partial class SulStockStatus
	{
		// The unprocessed sales of the products checked take the storage area chosen: their stock can then be processed.
		private void buttonStorageArea_Click(object sender, EventArgs e)
		{
			if (!radioButtonStorageArea.Checked || StockListView.CheckedItems.Count <= 0 || StorageAreaComboBox.SelectedItem == null) return;
			int lStorageAreaID = ((SdlCache.ComboStruct)StorageAreaComboBox.SelectedItem).mID;
			foreach (ListViewItem lItem in StockListView.CheckedItems)
			{
				StockItem lSi = (StockItem)lItem.Tag;
				string lSql = "UPDATE SdTransactions SET StorageAreaID=" + SdlDB.SQLSetIdStr(lStorageAreaID) + " WHERE TransactionID IN (SELECT TransactionID FROM SdTransactions WHERE" + this.getUnProcessedSQL(false, false)
					+ " AND (SdTransactions.Cancel_TransactionID IS NULL) AND (SdTransactions.DateEffective<=GETDATE()) AND ProductID = " + lSi.ProductID.ToString() + ")";
				SdlDB.DBServer.SetDataSet1(lSql);
			}
			SdlDB.DBServer.AddActivity("User gave sales the storage area " + SdlCache.GetStorageAreaName(lStorageAreaID), SemperWCFEnums.ActivityCategory.Warning, -1, SdlCache.ActiveUserID);
			this.load();
		}
	}
}
