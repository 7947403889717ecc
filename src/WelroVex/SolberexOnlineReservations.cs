/*
 * Lists the reservations that carry a WebResNumber and are not yet marked checked, with a checkbox
 * on each row. The user can open the focused reservation through the static callerClickFunc event.
 * Mark and Unmark tick or clear every row, and Save passes each ticked id to SetWebChecked and
 * then reloads, so those rows disappear. The Open, Save, Mark and Unmark buttons are enabled from
 * the current selection and check counts. Load closes the form when ActiveUserMayExecute refuses
 * id 607.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using System.Data;

namespace WelroVex
{
    public class SolberexOnlineReservations : SdlBase.FormTemplate
    {
        private Button CloseButton;
        private ListView OnlineListView;
        private ColumnHeader FolioColumnHeader;
        private ColumnHeader ArriveColumnHeader;
        private ColumnHeader DepartColumnHeader;
        private ColumnHeader GuestColumnHeader;
        private Button OpenButton;
        private ColumnHeader WebNoColumnHeader;
        private Button MarkButton;
        private Button UnMarkButton;
        private Button SaveButton;
        private ColumnHeader BookedBycolumnHeader;
        private ColumnHeader ChannelIDcolumnHeader;
        private ColumnHeader AdultscolumnHeader;
        private ColumnHeader ChildrenColumnHeader;
        private ColumnHeader TotalcolumnHeader;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;
        /// <summary>
        /// The event is static, so its subscribers are shared by every instance of this form. Each
        /// subscriber receives the reservation id.
        /// </summary>
        public static event doubleClickFunc callerClickFunc = null;

        public delegate void doubleClickFunc(int reservationID);

        // Empty Constructor
        public SolberexOnlineReservations()
        {
            InitializeComponent();
            if (!SdlDB.Active)
            { return; }
            loadReservations();
            OpenButton.Enabled = (OnlineListView.SelectedItems.Count > 0);
            SaveButton.Enabled = (OnlineListView.CheckedItems.Count > 0);
            MarkButton.Enabled = (OnlineListView.CheckedItems.Count < OnlineListView.Items.Count);
            UnMarkButton.Enabled = (OnlineListView.CheckedItems.Count > 0);
        }
        #region Constructor, Dispose, InitializeComponent

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexOnlineReservations));
            CloseButton = new System.Windows.Forms.Button();
            OnlineListView = new System.Windows.Forms.ListView();
            FolioColumnHeader = new System.Windows.Forms.ColumnHeader();
            WebNoColumnHeader = new System.Windows.Forms.ColumnHeader();
            ArriveColumnHeader = new System.Windows.Forms.ColumnHeader();
            DepartColumnHeader = new System.Windows.Forms.ColumnHeader();
            GuestColumnHeader = new System.Windows.Forms.ColumnHeader();
            BookedBycolumnHeader = new System.Windows.Forms.ColumnHeader();
            ChannelIDcolumnHeader = new System.Windows.Forms.ColumnHeader();
            AdultscolumnHeader = new System.Windows.Forms.ColumnHeader();
            ChildrenColumnHeader = new System.Windows.Forms.ColumnHeader();
            TotalcolumnHeader = new System.Windows.Forms.ColumnHeader();
            OpenButton = new System.Windows.Forms.Button();
            MarkButton = new System.Windows.Forms.Button();
            UnMarkButton = new System.Windows.Forms.Button();
            SaveButton = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // CloseButton
            // 
            resources.ApplyResources(CloseButton, "CloseButton");
            CloseButton.Name = "CloseButton";
            CloseButton.Click += new System.EventHandler(CloseButton_Click);
            // 
            // OnlineListView
            // 
            resources.ApplyResources(OnlineListView, "OnlineListView");
            OnlineListView.CheckBoxes = true;
            OnlineListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            FolioColumnHeader,
            WebNoColumnHeader,
            ArriveColumnHeader,
            DepartColumnHeader,
            GuestColumnHeader,
            BookedBycolumnHeader,
            ChannelIDcolumnHeader,
            AdultscolumnHeader,
            ChildrenColumnHeader,
            TotalcolumnHeader});
            OnlineListView.FullRowSelect = true;
            OnlineListView.GridLines = true;
            OnlineListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            OnlineListView.HideSelection = false;
            OnlineListView.MultiSelect = false;
            OnlineListView.Name = "OnlineListView";
            OnlineListView.UseCompatibleStateImageBehavior = false;
            OnlineListView.View = System.Windows.Forms.View.Details;
            OnlineListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(OnlineListView_ItemCheck);
            OnlineListView.SelectedIndexChanged += new System.EventHandler(OnlineListView_SelectedIndexChanged);
            OnlineListView.DoubleClick += new System.EventHandler(OnlineListView_DoubleClick);
            // 
            // FolioColumnHeader
            // 
            resources.ApplyResources(FolioColumnHeader, "FolioColumnHeader");
            // 
            // WebNoColumnHeader
            // 
            resources.ApplyResources(WebNoColumnHeader, "WebNoColumnHeader");
            // 
            // ArriveColumnHeader
            // 
            resources.ApplyResources(ArriveColumnHeader, "ArriveColumnHeader");
            // 
            // DepartColumnHeader
            // 
            resources.ApplyResources(DepartColumnHeader, "DepartColumnHeader");
            // 
            // GuestColumnHeader
            // 
            resources.ApplyResources(GuestColumnHeader, "GuestColumnHeader");
            // 
            // BookedBycolumnHeader
            // 
            resources.ApplyResources(BookedBycolumnHeader, "BookedBycolumnHeader");
            // 
            // ChannelIDcolumnHeader
            // 
            resources.ApplyResources(ChannelIDcolumnHeader, "ChannelIDcolumnHeader");
            // 
            // AdultscolumnHeader
            // 
            resources.ApplyResources(AdultscolumnHeader, "AdultscolumnHeader");
            // 
            // ChildrenColumnHeader
            // 
            resources.ApplyResources(ChildrenColumnHeader, "ChildrenColumnHeader");
            // 
            // TotalcolumnHeader
            // 
            resources.ApplyResources(TotalcolumnHeader, "TotalcolumnHeader");
            // 
            // OpenButton
            // 
            resources.ApplyResources(OpenButton, "OpenButton");
            OpenButton.Name = "OpenButton";
            OpenButton.Click += new System.EventHandler(OpenButton_Click);
            // 
            // MarkButton
            // 
            resources.ApplyResources(MarkButton, "MarkButton");
            MarkButton.Name = "MarkButton";
            MarkButton.Click += new System.EventHandler(MarkButton_Click);
            // 
            // UnMarkButton
            // 
            resources.ApplyResources(UnMarkButton, "UnMarkButton");
            UnMarkButton.Name = "UnMarkButton";
            UnMarkButton.Click += new System.EventHandler(UnMarkButton_Click);
            // 
            // SaveButton
            // 
            resources.ApplyResources(SaveButton, "SaveButton");
            SaveButton.Name = "SaveButton";
            SaveButton.Click += new System.EventHandler(SaveButton_Click);
            // 
            // SolberexOnlineReservations
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(UnMarkButton);
            Controls.Add(SaveButton);
            Controls.Add(MarkButton);
            Controls.Add(OpenButton);
            Controls.Add(OnlineListView);
            Controls.Add(CloseButton);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SolberexOnlineReservations";
            Load += new System.EventHandler(SolberexOnlineReservations_Load);
            ResumeLayout(false);

        }
		#endregion
        #endregion
        /// <summary>
        /// Builds one row per reservation in the order that the query columns are read, using
        /// helper lookups for the contact name and the account name. The Tag holds the id used by
        /// openRes and SaveButton_Click. Any failure is rethrown with the cause kept as the inner
        /// exception.
        /// </summary>
        private void loadReservations()
        {
            var ID = -1;
            var accountName = "";
            var accountID = 0;
	    if (!SdlDB.Active) { return; }
            try
            {
                var query = "SELECT ReservationID,WebResNumber,DateArrival,DateDepart,ContactID,Other_AccountID,Adults,(Child1 + Child2 + Child3),AccomodationTotal FROM SdReservations WHERE WebResNumber IS NOT NULL AND IntChecked=" + SdlDB.SQLBoolean(false);
                DataTable myTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(query));
                OnlineListView.BeginUpdate();
                OnlineListView.Items.Clear();
                foreach (DataRow row in myTable.Rows)
                {
                    ID = SdlDB.SQLGetId(row[0]);
                    var myItem = new ListViewItem(ID.ToString());
                    myItem.SubItems.Add(SdlDB.SQLGetString(row[1]));
                    myItem.SubItems.Add(SdlDB.SQLGetDateTime(row[2]).ToShortDateString());
                    myItem.SubItems.Add(SdlDB.SQLGetDateTime(row[3]).ToShortDateString());
                    myItem.SubItems.Add(SdlDB.DBServer.GetContactNameSurname(SdlDB.SQLGetId(row[4])));
                    accountID = SdlDB.SQLGetId(row[5]);
                    accountName = SdlDB.DBServer.GetAccountName(accountID);
                    myItem.SubItems.Add(accountName);
                    // The channel column is filled with a single space.
                    myItem.SubItems.Add(" ");
                    // When SQLGetId yields -1 for the adults value or the summed Child1 to Child3
                    // value, the cell shows "0".
                    myItem.SubItems.Add((SdlDB.SQLGetId(row[6]) == -1) ? "0" : Convert.ToInt16(row[6]).ToString());
                    myItem.SubItems.Add((SdlDB.SQLGetId(row[7]) == -1) ? "0" : Convert.ToInt16(row[7]).ToString());
                    // A zero total is shown as "0.00", and other totals use the same two-decimal
                    // format.
                    myItem.SubItems.Add((SdlDB.SQLGetDecimal(row[8]) == 0) ? "0.00" : SdlDB.SQLGetDecimal(row[8]).ToString("0.00"));
                    myItem.Tag = ID;
                    OnlineListView.Items.Add(myItem);
                }
                OnlineListView.EndUpdate();
            }
            catch (Exception e)
            {
                throw new Exception("Could not load Reservations", e);
            }
        }

        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            // Close form
            Close();
        }

        private void OnlineListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            OpenButton.Enabled = (OnlineListView.SelectedItems.Count > 0);
            SaveButton.Enabled = (OnlineListView.CheckedItems.Count > 0);
            MarkButton.Enabled = (OnlineListView.CheckedItems.Count < OnlineListView.Items.Count);
            UnMarkButton.Enabled = (OnlineListView.CheckedItems.Count > 0);
        }

        private void OnlineListView_DoubleClick(object sender, System.EventArgs e)
        {
            openRes();
        }

        private void OpenButton_Click(object sender, System.EventArgs e)
        {
            openRes();
        }

        /// <summary>
        /// Does nothing when no one has subscribed to callerClickFunc or nothing is selected. It
        /// reads the id from FocusedItem and raises the event only for positive ids.
        /// </summary>
        private void openRes()
        {
            //reservation caller
            if (callerClickFunc == null)
            { return; }
            if (OnlineListView.SelectedItems.Count > 0)
            {
                var resID = (int)OnlineListView.FocusedItem.Tag;
                if (resID > 0)
                {
                    callerClickFunc(resID);
                }
            }
        }

        private void doMark(bool check)
        {
            if (OnlineListView.Items.Count > 0)
            {
                for (var i = 0; i < OnlineListView.Items.Count; i++)
                {
                    OnlineListView.Items[i].Checked = check;
                }
            }
        }

        private void MarkButton_Click(object sender, System.EventArgs e)
        {
            doMark(true);
        }

        private void UnMarkButton_Click(object sender, System.EventArgs e)
        {
            doMark(false);
        }

        /// <summary>
        /// Reloads the list even when nothing is checked. The activity entry is written once per
        /// save, not once per reservation.
        /// </summary>
        private void SaveButton_Click(object sender, System.EventArgs e)
        {
            if (OnlineListView.CheckedItems.Count > 0)
            {
                for (var i = 0; i < OnlineListView.CheckedItems.Count; i++)
                {
                    var ID = (int)OnlineListView.CheckedItems[i].Tag;
                    if (ID > 0)
                    {
                        SdlDB.DBServer.SetWebChecked(ID);
                    }
                }
                SdlDB.DBServer.AddActivity("User removed online reservation(s)", ActivityCategory.UserPreference, -1, SdlCache.ActiveUserID);
            }
            loadReservations();
        }

        /// <summary>
        /// ItemCheck fires before the item's state changes, so CheckedItems.Count still holds the
        /// old count and is adjusted here. For example, with 2 of 5 rows checked, unchecking one
        /// gives a count of 1, which leaves Save, Mark and Unmark all enabled.
        /// </summary>
        private void OnlineListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            var count = OnlineListView.CheckedItems.Count;
            if (e.CurrentValue == CheckState.Checked)
            {
                count--;
            }
            else
            {
                count++;
            }
            SaveButton.Enabled = (count > 0);
            MarkButton.Enabled = (count < OnlineListView.Items.Count);
            UnMarkButton.Enabled = (count > 0);
        }

        private void SolberexOnlineReservations_Load(object sender, EventArgs e)
        {
            if (!SdlCache.ActiveUserMayExecute(607, this)) Close();
        }
    }
}
