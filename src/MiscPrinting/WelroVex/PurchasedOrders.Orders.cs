// PurchasedOrders: the list of the orders (the first commit fills it from its filters but does not hold
// the filling): written from the list's columns, the colour key of the form and its filters.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;

namespace WelroVex
{
    public partial class PurchasedOrders
    {
        // The orders of the supplier chosen (all where none is), outstanding (not cancelled) or cancelled,
        // the newest first; coloured as the key says: partly received orange, received in full green.
        private void loadOrders()
        {
            int supplierID = SuppliersComboBox.SelectedItem == null ? -1 : ((SdlCache.ComboStruct)SuppliersComboBox.SelectedItem).mID;
            string sql = "SELECT OrderNumber, CaptureDateTime, SupplierID, SupplierContactID, SupplierContacTelNo, SupplierContacCellNo, TotalAmount, DeliveryDateTime, UserID, CompletedIndicator"
                + " FROM SdlPurchaseOrderHeader WHERE CompletedIndicator " + (CancelledRadioBtn.Checked ? "= 3" : "<> 3")
                + (supplierID > 0 ? " AND SupplierID = " + supplierID : "") + " ORDER BY CaptureDateTime DESC, OrderNumber";
            DataTable table = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sql));

            PurchaseOrderListView.BeginUpdate();
            PurchaseOrderListView.Items.Clear();
            foreach (DataRow row in table.Rows)
            {
                string orderNumber = SdlDB.SQLGetString(row["OrderNumber"]);
                int contactID = SdlDB.SQLGetId(row["SupplierContactID"]);
                string contact = contactID > 0 ? SdlCache.DisplayName(SdlCache.GetContact(contactID)) : "";
                string telNo = SdlDB.SQLGetString(row["SupplierContacTelNo"]).Length > 0 ? SdlDB.SQLGetString(row["SupplierContacTelNo"]) : SdlDB.SQLGetString(row["SupplierContacCellNo"]);
                ListViewItem item = new ListViewItem(orderNumber) { Tag = orderNumber };
                item.SubItems.Add(SdlDB.SQLGetDateTime(row["CaptureDateTime"]).ToString("dd/MM/yyyy HH:mm"));
                item.SubItems.Add(SdlCache.GetAccountName(SdlDB.SQLGetId(row["SupplierID"])));
                item.SubItems.Add((contact + " " + telNo).Trim());
                item.SubItems.Add(SdlDB.SQLGetDecimal(row["TotalAmount"]).ToString("0.00"));
                item.SubItems.Add(SdlDB.SQLGetDateTime(row["DeliveryDateTime"]).ToString("dd/MM/yyyy HH:mm"));
                item.SubItems.Add(SdlCache.DisplayName(SdlDB.SQLGetId(row["UserID"])));
                switch (SdlDB.SQLGetId(row["CompletedIndicator"]))
                {
                    case 1: item.ForeColor = labelOrange.BackColor; break;
                    case 2: item.ForeColor = labelGreen.BackColor; break;
                    default: item.ForeColor = labelBlack.BackColor; break;
                }
                PurchaseOrderListView.Items.Add(item);
            }
            PurchaseOrderListView.EndUpdate();
            enableButtons(false);
        }
    }
}
