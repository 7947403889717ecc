/*
 * Shows the rows of a guest DataTable as checkable list items and runs the SMS, email and CSV
 * actions on the checked items only. The constructor stores the table, then loadGuests fills the
 * list view. Each item's Tag keeps the row id. The first subitem's Tag keeps the communication
 * flags, which the SMS and email handlers test against CommunicationType. isSelected guards all
 * three actions and warns when nothing is checked.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using SdlBase;
using SdlBase.SemperWCF.Enums;
using ShMSOffice;
using SharedUtils;

namespace WelroVex
{
    public partial class Marketing : SdlBase.FormTemplate
    {
        public Marketing(DataTable pDataTable)
        {
            InitializeComponent();
            mDataTable = pDataTable;
            // Needs mDataTable set first, because loadGuests reads the field rather than the
            // parameter.
            loadGuests();
        }

      /// <summary>
      /// Load guest to list view
      /// </summary>
      private void loadGuests()
        {
            // BeginUpdate and EndUpdate hold back redrawing while the list is cleared and
            // refilled, so the view repaints once. A null table leaves the list empty.
            listViewGuests.BeginUpdate();
            listViewGuests.Items.Clear();
            if (mDataTable != null)
            {
                foreach (DataRow dataRow in mDataTable.Rows)
                {
                    // Column 0 is the id and is not displayed. Columns 1 to 10 fill the ten
                    // visible columns in order, so subitem index n holds table column n+1. For
                    // example, subitem 3 is Email and subitem 4 is Mobile.
                    int pid = SdlDB.SQLGetId(dataRow[0]);

                    ListViewItem listViewItem = new ListViewItem(SdlDB.SQLGetString(dataRow[1]));
                    listViewItem.SubItems.Add(SdlDB.SQLGetString(dataRow[2]));
                    listViewItem.SubItems.Add(SdlDB.SQLGetString(dataRow[3]));
                    listViewItem.SubItems.Add(SdlDB.SQLGetString(dataRow[4]));
                    listViewItem.SubItems.Add(SdlDB.SQLGetString(dataRow[5]));
                    listViewItem.SubItems.Add(SdlDB.SQLGetString(dataRow[6]));
                    listViewItem.SubItems.Add(SdlDB.SQLGetString(dataRow[7]));
                    listViewItem.SubItems.Add(SdlDB.SQLGetString(dataRow[8]));
                    listViewItem.SubItems.Add(SdlDB.SQLGetString(dataRow[9]));
                    listViewItem.SubItems.Add(SdlDB.SQLGetString(dataRow[10]));

                    // Column 11 holds the communication flags. A DBNull or null value stores 0,
                    // which clears every flag, so that guest is skipped by both SMS and email.
                    listViewItem.SubItems[0].Tag = (dataRow[11] != DBNull.Value && dataRow[11] != null) ? Convert.ToByte(dataRow[11]) : 0;
                    listViewItem.Tag = pid;
                    listViewGuests.Items.Add(listViewItem);
                }
            }
            listViewGuests.EndUpdate();
        }

      /// <summary>
      /// Is anything selected
      /// </summary>
      /// <returns></returns>
      private bool isSelected()
        {
            if (listViewGuests.CheckedItems.Count == 0)
            {
                MessageBox.Show(this, "Please select one or more guest !", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

      /// <summary>
      /// SMS Guests
      /// </summary>
      private void buttonSMS_Click(object sender, EventArgs e)
        {
            if (!isSelected())
            { return; }

            // Each checked guest is added by id, but only if it has a mobile value and its flags
            // include SMS.
            SulSendSMS sulSendSMS = new SulSendSMS(-1, "Dear #Firstname #Lastname");
            foreach (ListViewItem item in listViewGuests.CheckedItems)
            {
                if (string.IsNullOrEmpty(item.SubItems[4].Text))
                { continue; }
                if (((CommunicationType)item.SubItems[0].Tag & CommunicationType.SMS) != CommunicationType.SMS)
                { continue; }
                sulSendSMS.AddContact((int)item.Tag);
            }

            // If no checked guest qualifies, nothing happens and no message is shown.
            if (sulSendSMS.mContacts.Count > 0)
            { 
                if (MessageBox.Show(this, "The number of sms's selected are " + sulSendSMS.mContacts.Count + ".\n\nWould you like to continue?", "Lordalia",
                    MessageBoxButtons.YesNo) != DialogResult.Yes)
                { return; }

                // loadContacts runs after the user confirms the count and before the dialog opens.
                sulSendSMS.loadContacts();
                sulSendSMS.ShowDialog(this);
            }
        }

      /// <summary>
      /// Email Guests
      /// </summary>
      private void buttonEmail_Click(object sender, EventArgs e)
        {
            if (!isSelected())
            { return; }

            // Send emails to all selected
            List<string> addressList = new List<string>();
            foreach (ListViewItem item in listViewGuests.CheckedItems)
            {
                // Subitem 3 is the Email column. An address is kept only if it is non-empty, its
                // flags include Mail, and it contains both "@" and ".". Others are dropped without
                // notice.
                if (string.IsNullOrEmpty(item.SubItems[3].Text))
                { continue; }
                if (((CommunicationType)item.SubItems[0].Tag & CommunicationType.Mail) != CommunicationType.Mail)
                { continue; }
                if (item.SubItems[3].Text.Contains("@") && item.SubItems[3].Text.Contains("."))
                { addressList.Add(item.SubItems[3].Text); }
            }

            if (addressList.Count > 0)
            {
                SdlMapiEmail email = new SdlMapiEmail();
                // The addresses are handed to the mail client in one call. If none qualify, the
                // client is not opened.
                email.sendClient("", null, null, addressList.ToArray(), null);
            }
        }

      /// <summary>
      /// Excel Export
      /// </summary>
      private void buttonExcel_Click(object sender, EventArgs e)
        {
            if (!isSelected())
            { return; }

            // Save original cursor
            Cursor saveCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            // Save as CSV
            ShMSOffice.SulExcelApplication1.mReportFormatType = ReportFormatTypes.mCSV;

            SulExcelApplication1 sulExcelApplication1 = new SulExcelApplication1("Marketing");
            int startColumn = 1;
            int startRow = 1;
            // Each checked item fills one row, columns 1 to 10. startColumn is reset per item, and
            // startRow advances only on the tenth cell. For example, the second item's Email lands
            // at row 2, column 4.
            foreach (ListViewItem item in listViewGuests.CheckedItems)
            {
                startColumn = 1;
                sulExcelApplication1.setCellValue(startRow, startColumn++, getString(item.SubItems[0].Text));
                sulExcelApplication1.setCellValue(startRow, startColumn++, getString(item.SubItems[1].Text));
                sulExcelApplication1.setCellValue(startRow, startColumn++, getString(item.SubItems[2].Text));
                sulExcelApplication1.setCellValue(startRow, startColumn++, getString(item.SubItems[3].Text));
                sulExcelApplication1.setCellValue(startRow, startColumn++, getString(item.SubItems[4].Text));
                sulExcelApplication1.setCellValue(startRow, startColumn++, getString(item.SubItems[5].Text));
                sulExcelApplication1.setCellValue(startRow, startColumn++, getString(item.SubItems[6].Text));
                sulExcelApplication1.setCellValue(startRow, startColumn++, getString(item.SubItems[7].Text));
                sulExcelApplication1.setCellValue(startRow, startColumn++, getString(item.SubItems[8].Text));
                sulExcelApplication1.setCellValue(startRow++, startColumn++, getString(item.SubItems[9].Text));
            }

            sulExcelApplication1.showExcel();
            ShMSOffice.SulExcelApplication1.mReportFormatType = ReportFormatTypes.mUnknown;
            this.Cursor = saveCursor;
        }

      /// <summary>
      /// Wraps the value in double quotes and turns empty or null into n/a. For example, Cape
      /// becomes "Cape" with quotes, and an empty string becomes "n/a" with quotes.
      /// </summary>
      private string getString(string pString)
        {
            string myString = "\"";
            if (string.IsNullOrEmpty(pString))
            { myString += "n/a"; }
            else
            { myString += pString; }
            myString += "\"";

            return myString;
        }

      /// <summary>
      /// Close form
      /// </summary>
      private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

      /// <summary>
      /// Sort by column
      /// </summary>
      private void listViewGuests_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Every column is compared as a string, so Visits sorts as text: 10 comes before 9.
            SulListViewSorterClass.dataType dataType = SulListViewSorterClass.dataType.mString;
            SulListViewSorterClass.SortListView(sender, e.Column, dataType);
        }

      /// <summary>
      /// Select all items
      /// </summary>
      private void buttonSelect_Click(object sender, EventArgs e)
        {
            // ToList copies the items before setting Checked, so the changes are not made while
            // enumerating the list view's own collection.
            listViewGuests.Items.OfType<ListViewItem>().ToList().ForEach(item => item.Checked = true);
        }

      /// <summary>
      /// Deselect all items
      /// </summary>
      private void buttonDeselect_Click(object sender, EventArgs e)
        {
            listViewGuests.Items.OfType<ListViewItem>().ToList().ForEach(item => item.Checked = false);
        }
    }
}
