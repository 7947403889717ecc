/*
 * A dialog that lists the file attachments linked to one reservation, account and contact, and
 * lets the user add, remove, open and inspect them. The constructor fills the list either from one
 * supplied attachment or from the database. Each row keeps its SdlAttachment in Tag, and the
 * Remove, Open and Details handlers read it back from there. Adding a file goes through the file
 * dialog's FileOk handler, which reads the whole file into memory, saves it and only then appends
 * a row. doEnable runs after every list change and every selection change, so the buttons always
 * match the current selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using SdlBase;
using SdlBase.SdlPhone;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
    public class SulAttachments : SdlBase.FormTemplate
    {
        private System.Windows.Forms.Button button_Add;
        private System.Windows.Forms.Button button_Remove;
        private System.Windows.Forms.Button button_Open;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ListView ListViewAttachments;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private Button button_Details;

        /// <summary>
        /// These ids are copied onto every new attachment, and the reservation id is also written
        /// with each activity entry; -1 is only the starting value before the constructor assigns
        /// them.
        /// </summary>
        private int mReservationID = -1;
        private int mAccountID = -1;
        private int mContactID = -1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public SulAttachments(int pReservationID, int pAccountID, int pContactID, SdlAttachment pAtt = null)
        {
            InitializeComponent();

            mReservationID = pReservationID;
            mAccountID = pAccountID;
            mContactID = pContactID;

            // load the attachments for the reservation
            ListViewAttachments.BeginUpdate();
            ListViewAttachments.Items.Clear();

            // When an attachment is passed in, only that one row is shown and the database is not
            // queried at all.
            if (pAtt != null)
            {
                addItem(pAtt);
            }
            else
            {
                List<SdlAttachment> lst = SdlDB.DBServer.LoadAttachments(mReservationID, mAccountID, mContactID);

                foreach (SdlAttachment att in lst)
                    addItem(att);
            }

            // Paired with BeginUpdate so the list repaints once after all rows are in, not once
            // per row.
            ListViewAttachments.EndUpdate();

            // Nothing is selected yet, so this leaves Remove, Open and Details disabled.
            doEnable();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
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
            this.button_Add = new System.Windows.Forms.Button();
            this.button_Remove = new System.Windows.Forms.Button();
            this.button_Open = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.ListViewAttachments = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.button_Details = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_Add
            // 
            this.button_Add.Location = new System.Drawing.Point(12, 327);
            this.button_Add.Name = "button_Add";
            this.button_Add.Size = new System.Drawing.Size(66, 25);
            this.button_Add.TabIndex = 1;
            this.button_Add.Text = "Add";
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // button_Remove
            // 
            this.button_Remove.Enabled = false;
            this.button_Remove.Location = new System.Drawing.Point(84, 327);
            this.button_Remove.Name = "button_Remove";
            this.button_Remove.Size = new System.Drawing.Size(66, 25);
            this.button_Remove.TabIndex = 2;
            this.button_Remove.Text = "Remove";
            this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
            // 
            // button_Open
            // 
            this.button_Open.Enabled = false;
            this.button_Open.Location = new System.Drawing.Point(156, 327);
            this.button_Open.Name = "button_Open";
            this.button_Open.Size = new System.Drawing.Size(66, 25);
            this.button_Open.TabIndex = 3;
            this.button_Open.Text = "Open";
            this.button_Open.Click += new System.EventHandler(this.button_Open_Click);
            // 
            // button_Close
            // 
            this.button_Close.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Close.Location = new System.Drawing.Point(337, 327);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(80, 25);
            this.button_Close.TabIndex = 4;
            this.button_Close.Text = "Close";
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_FileOk);
            // 
            // ListViewAttachments
            // 
            this.ListViewAttachments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader5});
            this.ListViewAttachments.FullRowSelect = true;
            this.ListViewAttachments.GridLines = true;
            this.ListViewAttachments.HideSelection = false;
            this.ListViewAttachments.Location = new System.Drawing.Point(12, 12);
            this.ListViewAttachments.Name = "ListViewAttachments";
            this.ListViewAttachments.Size = new System.Drawing.Size(405, 309);
            this.ListViewAttachments.TabIndex = 0;
            this.ListViewAttachments.UseCompatibleStateImageBehavior = false;
            this.ListViewAttachments.View = System.Windows.Forms.View.Details;
            this.ListViewAttachments.SelectedIndexChanged += new System.EventHandler(this.ListViewAttachments_SelectedIndexChanged);
            this.ListViewAttachments.DoubleClick += new System.EventHandler(this.ListViewAttachments_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Filename";
            this.columnHeader1.Width = 91;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Username";
            this.columnHeader2.Width = 99;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Date Added";
            this.columnHeader3.Width = 105;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Table Name";
            this.columnHeader5.Width = 105;
            // 
            // button_Details
            // 
            this.button_Details.Location = new System.Drawing.Point(228, 327);
            this.button_Details.Name = "button_Details";
            this.button_Details.Size = new System.Drawing.Size(66, 25);
            this.button_Details.TabIndex = 5;
            this.button_Details.Text = "Details";
            this.button_Details.UseVisualStyleBackColor = true;
            this.button_Details.Click += new System.EventHandler(this.button_Details_Click);
            // 
            // SulAttachments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(429, 362);
            this.Controls.Add(this.button_Details);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.ListViewAttachments);
            this.Controls.Add(this.button_Remove);
            this.Controls.Add(this.button_Open);
            this.Controls.Add(this.button_Add);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(435, 390);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(435, 390);
            this.Name = "SulAttachments";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Attachments";
            this.ResumeLayout(false);

        }
        #endregion

        private void button_Add_Click(object sender, System.EventArgs e)
        {
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = "All files (*.*)|*.*";
            openFileDialog.Title = "Select a file to attach";
            // The dialog result is ignored here; the attaching happens in openFileDialog_FileOk,
            // which fires only when the user confirms a file.
            openFileDialog.ShowDialog();
        }

        private void openFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            // Duplicates are judged by bare file name only, so "C:\a\x.pdf" and "D:\b\x.pdf" count
            // as the same file.
            string fileName = Path.GetFileName(openFileDialog.FileName);

            // first check to make sure the file name doesn't already exist
            if (ListViewAttachments.Items.Count > 0)
            {
                foreach (ListViewItem item in ListViewAttachments.Items)
                {
                    // The check uses ==, which is case-sensitive, so "X.pdf" is not treated as a
                    // duplicate of "x.pdf".
                    if (item.SubItems[0].Text == fileName)
                    {
                        MessageBox.Show(this, SdlResources.getValue("strFileNameExists"), SdlResources.getValue("strDupFileName"), MessageBoxButtons.OK);
                        // e.Cancel is left unset, so the dialog still closes; the file is just not
                        // attached.
                        return;
                    }
                }
            }


            // LoadAttachment(-1) supplies an attachment object whose fields are overwritten below.
            SdlAttachment att = SdlDB.DBServer.LoadAttachment(-1);
            FileStream stream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read);

            BinaryReader reader = new BinaryReader(stream);
            // The whole file is held in memory as a byte array, and FileDataLength records the
            // same byte count.
            att.FileData = reader.ReadBytes((int)stream.Length);
            att.FileDataLength = (int)stream.Length;
            att.FileName = Path.GetFileName(openFileDialog.FileName);
            reader.Close();

            // AttachmentID -1 marks the record as new. SaveAttachment takes att by ref, so the row
            // added below shows the object as the save left it.
            att.AttachmentID = -1;
            att.ReservationID = mReservationID;
            att.AccountID = mAccountID;
            att.DateCreated = DateTime.Now;
            att.UserID = SdlCache.ActiveUser.UserID;
            att.ContactID = mContactID;

            // If the save reports failure, nothing is shown, nothing is logged and the buttons
            // stay unchanged.
            if (SdlDB.DBServer.SaveAttachment(ref att))
            {
                addItem(att);
                SdlDB.DBServer.AddActivity("User added an attachment to a reservation", ActivityCategory.Business, mReservationID, SdlCache.ActiveUserID);
                doEnable();
            }
        }

        /// <summary>
        /// Builds one row whose cells follow the four column headers: file name, user name,
        /// creation time and table name. The user name cell is "" when the lookup returns null or
        /// empty. The date uses the current culture's default format. The attachment itself goes
        /// into Tag, where the button handlers read it back.
        /// </summary>
        private void addItem(SdlAttachment pAtt)
        {
            string userName = SdlCache.GetUserFirstLastName(pAtt.UserID);
            ListViewItem item = new ListViewItem(pAtt.FileName);
            item.SubItems.Add(string.IsNullOrEmpty(userName) ? "" : userName);
            item.SubItems.Add(pAtt.DateCreated.ToString());

            // A PosTabID of -1 or lower means no linked table, and the cell is left empty. Any
            // other value costs one database load for that row.
            if (pAtt.PosTabID > -1)
            {
                SdhPosTab att = new SdhPosTab();
                SdlDB.DBServer.LoadPosTab1(ref att, pAtt.PosTabID);
                item.SubItems.Add(att.Name.ToString());
            }
            else 
                item.SubItems.Add(""); 
            
            item.Tag = pAtt;
            ListViewAttachments.Items.Add(item);
        }

        /// <summary>
        /// Only the first selected row is acted on.
        /// </summary>
        private void button_Remove_Click(object sender, System.EventArgs e)
        {
            if (ListViewAttachments.SelectedItems.Count <= 0)
                return;

            if (MessageBox.Show(this, SdlResources.getValue("strRemFile"), SdlResources.getValue("strConfRem"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                SdlAttachment att = (SdlAttachment)ListViewAttachments.SelectedItems[0].Tag;
                // The row is removed and the activity logged only when the delete reports success,
                // so a failed delete leaves the list unchanged.
                if (SdlDB.DBServer.DeleteAttachment(att.AttachmentID, att.ReservationID, att.FileName, SdlCache.ActiveUserID))
                {
                    ListViewAttachments.Items.Remove(ListViewAttachments.SelectedItems[0]);
                    SdlDB.DBServer.AddActivity("User removed an attachment from a reservation", ActivityCategory.Business, mReservationID, SdlCache.ActiveUserID);
                    doEnable();
                }
            }
        }

        /// <summary>
        /// Writes the selected attachment's bytes into an Attachments folder under the
        /// application's startup path, then starts the written file.
        /// </summary>
        private void button_Open_Click(object sender, System.EventArgs e)
        {
           try
            {
                if (ListViewAttachments.SelectedItems.Count <= 0)
                    return;

                if (!Directory.Exists(Application.StartupPath + "\\Attachments\\"))
                    Directory.CreateDirectory(Application.StartupPath + "\\Attachments\\");

                SdlAttachment att = (SdlAttachment)ListViewAttachments.SelectedItems[0].Tag;
                string folder = Path.GetFullPath(Application.StartupPath + "\\Attachments\\");
                // GetFileName drops any directory part stored with the name, and a null name
                // becomes "" and stops here.
                string name = Path.GetFileName(att.FileName ?? "");
                if (string.IsNullOrEmpty(name))
                    return;

                string filePath = Path.GetFullPath(Path.Combine(folder, name));
                // The resolved path must begin with the folder path and be longer than it. For
                // example, folder "C:\App\Attachments\" with name "r.pdf" gives
                // "C:\App\Attachments\r.pdf" and passes, while a resolved path outside that folder
                // returns without writing.
                if (!filePath.StartsWith(folder, StringComparison.OrdinalIgnoreCase) || filePath.Length <= folder.Length)
                    return;

                // FileMode.Create overwrites any earlier copy with the same name.
                FileStream stream = new FileStream(filePath, FileMode.Create);

                stream.Write(att.FileData, 0, att.FileData.Length);
                stream.Close();

                if (!File.Exists(filePath))
                    return;

                System.Diagnostics.Process process = new System.Diagnostics.Process();
                // With only a path given, the process is started through the shell, so the file
                // opens in whatever program is associated with its extension.
                process.StartInfo = new System.Diagnostics.ProcessStartInfo(filePath);
                process.Start();
            }
            catch (Exception ex)
            {
                // Any failure in the steps above, from creating the folder to starting the
                // process, ends here with the exception text shown.
                MessageBox.Show(this, "Could not load attachment!\n\n" + ex.Message, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void button_Close_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void doEnable()
        {
            // All three buttons need exactly one selected row; with zero or several rows selected,
            // they are disabled.
            button_Remove.Enabled = button_Open.Enabled = button_Details.Enabled = ListViewAttachments.SelectedItems.Count == 1;

            if (button_Details.Enabled)
            {
                SdlAttachment att = (SdlAttachment)ListViewAttachments.SelectedItems[0].Tag;
                // Details stays disabled for attachments with no linked table, which matches the
                // empty cell that addItem writes for them.
                if (att.PosTabID < 0)
                    button_Details.Enabled = false;
            }
        }

        private void ListViewAttachments_SelectedIndexChanged(object sender, EventArgs e)
        {
            doEnable();
        }

        private void ListViewAttachments_DoubleClick(object sender, EventArgs e)
        {
            // A double-click goes through the Open button, so it runs the same handler and the
            // same checks.
            button_Open.PerformClick();
        }

        private void button_Details_Click(object sender, EventArgs e)
        {
            // No selection check is made here; this relies on doEnable enabling Details only when
            // exactly one row with a linked table is selected.
            SdlAttachment att = (SdlAttachment)ListViewAttachments.SelectedItems[0].Tag;
            SulAttachmentDetails details = new SulAttachmentDetails(att);
            details.ShowDialog(this);
        }
    }
}
