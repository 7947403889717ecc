/*
 * A read-only dialog that lists an attachment's details as name and value rows: its file name, its
 * size, who added it, when, and the name of the POS tab it was made at.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
    /// <summary>
    /// The details of an attachment made at a POS tab: the file, who attached it when, and the tab.
    /// </summary>
    public class SulAttachmentDetails : FormTemplate
    {
        private ListView DetailsListView;
        private Button CloseButton;

        public SulAttachmentDetails(SdlAttachment pAttachment)
        {
            // The header is hidden, leaving two columns, 110 wide for the names and 240 for the
            // values.
            DetailsListView = new ListView { Name = "DetailsListView", Location = new Point(10, 10), Size = new Size(360, 130), View = View.Details, FullRowSelect = true, GridLines = true, HeaderStyle = ColumnHeaderStyle.None };
            DetailsListView.Columns.Add("", 110);
            DetailsListView.Columns.Add("", 240);
            CloseButton = new Button { Name = "CloseButton", Text = "Close", Location = new Point(290, 150), Size = new Size(80, 25) };
            CloseButton.Click += new EventHandler(CloseButton_Click);
            Controls.Add(DetailsListView);
            Controls.Add(CloseButton);
            ClientSize = new Size(380, 185);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Attachment Details";
            // Escape closes the dialog through CancelButton.
            CancelButton = CloseButton;

            SdhPosTab tab = new SdhPosTab();
            // A new SdhPosTab is filled by the attachment's PosTabID, and only its Name is shown.
            SdlDB.DBServer.LoadPosTab1(ref tab, pAttachment.PosTabID);
            addDetail("Filename", pAttachment.FileName);
            // The size is FileDataLength with "bytes", for example "2048 bytes".
            addDetail("Size", pAttachment.FileDataLength + " bytes");
            addDetail("Added by", SdlCache.GetUserFirstLastName(pAttachment.UserID));
            addDetail("Date Added", pAttachment.DateCreated.ToString());
            addDetail("Table", tab.Name);
        }

        private void addDetail(string pName, string pValue)
        {
            ListViewItem item = new ListViewItem(pName);
            item.SubItems.Add(pValue);
            DetailsListView.Items.Add(item);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
