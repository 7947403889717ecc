/*
 * A dialog that folds one or more products into a single destination product and then removes
 * them. At Load the mode comes from Tag or the constructor: accommodation mode covers 24-hour
 * accommodation product types, and the other mode covers non-accommodation ones. Load fills the
 * source list and the destination combo from SdlCache. Add and Remove edit the merge list, and in
 * accommodation mode CalcTimes stamps each row with a half-hour time slot. Merge first validates,
 * then, for each row, moves reservation dates and times in accommodation mode, repoints product id
 * columns to the destination, deletes the product row, runs the database meta update and closes
 * the form.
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
    public class SolberexMergeProducts : SdlBase.FormTemplate
    {
        private ListView ProductListView;
        private Button AddButton;
        private Button RemoveButton;
        private ColumnHeader ProductNamesHeader;
        private ColumnHeader DescriptionHeader;
        private ColumnHeader NameHeader;
        private ColumnHeader TimeHeader;
        private Button CloseButton;
        private Button MergeButton;
        private ListView MergeListView;
        private ComboBox DefaultComboBox;
        /// <summary>
        /// Chooses which product types the lists show and whether reservations get time slots. It
        /// defaults to true, and the Load handler overrides it whenever Tag is set.
        /// </summary>
        private bool mIsAccommodation = true;
        private Container components = null;

        // Empty Constructor
        public SolberexMergeProducts()
        {
            InitializeComponent();
            if (!SdlDB.Active)
            { return; }
        }

        /// <summary>
        /// The mode argument is kept only when SdlDB.Active is true; otherwise the form stays in
        /// accommodation mode unless Tag sets the mode at Load.
        /// </summary>
        public SolberexMergeProducts(bool isAccomm)
        {
            InitializeComponent();
            if (!SdlDB.Active)
            { return; }
            mIsAccommodation = isAccomm;
        }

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
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexMergeProducts));
            ProductListView = new System.Windows.Forms.ListView();
            ProductNamesHeader = new System.Windows.Forms.ColumnHeader();
            DescriptionHeader = new System.Windows.Forms.ColumnHeader();
            MergeListView = new System.Windows.Forms.ListView();
            NameHeader = new System.Windows.Forms.ColumnHeader();
            TimeHeader = new System.Windows.Forms.ColumnHeader();
            AddButton = new System.Windows.Forms.Button();
            RemoveButton = new System.Windows.Forms.Button();
            CloseButton = new System.Windows.Forms.Button();
            MergeButton = new System.Windows.Forms.Button();
            DefaultComboBox = new System.Windows.Forms.ComboBox();
            SuspendLayout();
            // 
            // ProductListView
            // 
            resources.ApplyResources(ProductListView, "ProductListView");
            ProductListView.Columns.AddRange(new ColumnHeader[] {
            ProductNamesHeader,
            DescriptionHeader});
            ProductListView.FullRowSelect = true;
            ProductListView.GridLines = true;
            ProductListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            ProductListView.HideSelection = false;
            ProductListView.Name = "ProductListView";
            ProductListView.UseCompatibleStateImageBehavior = false;
            ProductListView.View = System.Windows.Forms.View.Details;
            // 
            // ProductNamesHeader
            // 
            resources.ApplyResources(ProductNamesHeader, "ProductNamesHeader");
            // 
            // DescriptionHeader
            // 
            resources.ApplyResources(DescriptionHeader, "DescriptionHeader");
            // 
            // MergeListView
            // 
            resources.ApplyResources(MergeListView, "MergeListView");
            MergeListView.Columns.AddRange(new ColumnHeader[] {
            NameHeader,
            TimeHeader});
            MergeListView.FullRowSelect = true;
            MergeListView.GridLines = true;
            MergeListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            MergeListView.HideSelection = false;
            MergeListView.Name = "MergeListView";
            MergeListView.UseCompatibleStateImageBehavior = false;
            MergeListView.View = System.Windows.Forms.View.Details;
            // 
            // NameHeader
            // 
            resources.ApplyResources(NameHeader, "NameHeader");
            // 
            // TimeHeader
            // 
            resources.ApplyResources(TimeHeader, "TimeHeader");
            // 
            // AddButton
            // 
            resources.ApplyResources(AddButton, "AddButton");
            AddButton.Name = "AddButton";
            AddButton.Click += new EventHandler(AddButton_Click);
            // 
            // RemoveButton
            // 
            resources.ApplyResources(RemoveButton, "RemoveButton");
            RemoveButton.Name = "RemoveButton";
            RemoveButton.Click += new EventHandler(RemoveButton_Click);
            // 
            // CloseButton
            // 
            resources.ApplyResources(CloseButton, "CloseButton");
            CloseButton.Name = "CloseButton";
            CloseButton.Click += new System.EventHandler(CloseButton_Click);
            // 
            // MergeButton
            // 
            resources.ApplyResources(MergeButton, "MergeButton");
            MergeButton.Name = "MergeButton";
            MergeButton.Click += new EventHandler(MergeButton_Click);
            // 
            // DefaultComboBox
            // 
            resources.ApplyResources(DefaultComboBox, "DefaultComboBox");
            DefaultComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            DefaultComboBox.Name = "DefaultComboBox";
            // 
            // SolberexMergeProducts
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(MergeButton);
            Controls.Add(DefaultComboBox);
            Controls.Add(CloseButton);
            Controls.Add(MergeListView);
            Controls.Add(RemoveButton);
            Controls.Add(ProductListView);
            Controls.Add(AddButton);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SolberexMergeProducts";
            Load += new EventHandler(SolberexMergeProducts_Load);
            ResumeLayout(false);

        }
        #endregion
        #region Functions
        /// <summary>
        /// Locks or unlocks every input control together, so the user cannot change either list or
        /// the destination while MergeButton_Click is running its database updates.
        /// </summary>
        private void enableControls(bool enabled)
        {
            AddButton.Enabled = enabled;
            RemoveButton.Enabled = enabled;
            CloseButton.Enabled = enabled;
            MergeButton.Enabled = enabled;
            ProductListView.Enabled = enabled;
            MergeListView.Enabled = enabled;
            DefaultComboBox.Enabled = enabled;
        }

        #endregion
        #region Button Events
        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Close form
            Close();
        }
        #endregion

        /// <summary>
        /// Fills the source list from SdlCache.Products and stops at once if the cache is null.
        /// Accommodation mode keeps only accommodation types flagged Is24Hours; the other mode
        /// keeps only non-accommodation types. Each row's Tag holds the product id that
        /// AddButton_Click reads back.
        /// </summary>
        private void loadProducts()
        {
            const int imageIndex = 0;
            if (SdlCache.Products == null)
            { return; }
            ProductListView.BeginUpdate();
            ProductListView.Items.Clear();
            foreach (var p in SdlCache.Products)
            {
                if (mIsAccommodation)
                {
                    if (SdlCache.GetProductType(p.ProductTypeID).ProductTypeType == ProductTypeTypes.Accommodation)
                    {
                        if (SdlCache.GetProductType(p.ProductTypeID).Is24Hours)
                        {
                            var item = new ListViewItem(p.Name, imageIndex);
                            item.SubItems.Add(p.Description);
                            item.Tag = p.ProductID;
                            ProductListView.Items.Add(item);
                        }
                    }
                }
                else
                {
                    if (SdlCache.GetProductType(p.ProductTypeID).ProductTypeType == ProductTypeTypes.NonAccommodation)
                    {
                        var item = new ListViewItem(p.Name, imageIndex);
                        item.SubItems.Add(p.Description);
                        item.Tag = p.ProductID;
                        ProductListView.Items.Add(item);
                    }
                }
            }
            ProductListView.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the destination combo and re-selects the product id chosen before the rebuild.
        /// The sentinel id of -1 matches no product, so nothing is selected when there was no
        /// earlier choice.
        /// </summary>
        private void loadDefaults()
        {
            defaultItem item;
            item.name = "";
            item.productID = -1;
            if (DefaultComboBox.SelectedItem != null)
            {
                item = (defaultItem)DefaultComboBox.SelectedItem;
            }
            // The combo is not cleared when the cache is null, so any earlier entries stay in
            // place.
            if (SdlCache.Products == null)
            { return; }
            DefaultComboBox.BeginUpdate();
            DefaultComboBox.Items.Clear();
            foreach (var p in SdlCache.Products)
            {
                if (mIsAccommodation)
                {
                    if (SdlCache.GetProductType(p.ProductTypeID).ProductTypeType == ProductTypeTypes.Accommodation)
                    {
                        if (SdlCache.GetProductType(p.ProductTypeID).Is24Hours)
                        {
                            // In accommodation mode a product can be a destination only if
                            // SdReservations has no rows for it, which is one database count per
                            // candidate product.
                            if (SdlDB.DBServer.CountRows("SdReservations", "WHERE ProductID=" + p.ProductID.ToString()) <= 0)
                            {
                                var tempDefaultItem = new defaultItem();
                                tempDefaultItem.productID = p.ProductID;
                                tempDefaultItem.name = p.Name;
                                DefaultComboBox.Items.Add(tempDefaultItem);
                                if (tempDefaultItem.productID == item.productID)
                                {
                                    DefaultComboBox.SelectedItem = tempDefaultItem;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (SdlCache.GetProductType(p.ProductTypeID).ProductTypeType == ProductTypeTypes.NonAccommodation)
                    {
                        var tempDefaultItem = new defaultItem();
                        tempDefaultItem.productID = p.ProductID;
                        tempDefaultItem.name = p.Name;
                        DefaultComboBox.Items.Add(tempDefaultItem);
                        if (tempDefaultItem.productID == item.productID)
                        {
                            DefaultComboBox.SelectedItem = tempDefaultItem;
                        }
                    }
                }
            }
            DefaultComboBox.EndUpdate();
        }

        /// <summary>
        /// Gives the rows of the merge list consecutive hourly slots of 30 minutes, in list order.
        /// For example, three rows get "00:00 - 00:30", "01:00 - 01:30" and "02:00 - 02:30".
        /// MergeButton_Click later cuts this text at fixed positions, so the format must stay in
        /// this exact shape.
        /// </summary>
        private void CalcTimes()
        {
            var time = 0;
            var endTime = "";
            for (var i = 0; i < MergeListView.Items.Count; i++)
            {
                // The first row keeps hour 0, and every later row moves one hour on.
                if (i != 0)
                {
                    time++;
                }
                endTime = time.ToString("00");
                endTime += ":00 - ";
                endTime += time.ToString("00");
                endTime += ":30";
                MergeListView.Items[i].SubItems[1].Text = endTime;
            }
        }

        /// <summary>
        /// Copies each selected source row into the merge list and skips ids of zero or less. The
        /// list does not check whether a product is already present.
        /// </summary>
        private void AddButton_Click(object sender, System.EventArgs e)
        {
            var productID = 0;
            MergeListView.BeginUpdate();
            foreach (ListViewItem item in ProductListView.SelectedItems)
            {
                productID = (int)item.Tag;
                if (productID > 0)
                {
                    // The image index is the current row count, and the empty second cell is
                    // filled by CalcTimes in accommodation mode.
                    var addItem = new ListViewItem(SdlCache.GetProductName(productID), MergeListView.Items.Count);
                    addItem.SubItems.Add("");
                    addItem.Tag = productID;
                    MergeListView.Items.Add(addItem);
                }
            }
            MergeListView.EndUpdate();
            if (mIsAccommodation)
            {
                CalcTimes();
            }
        }

        /// <summary>
        /// Removing rows shifts the later rows up, so CalcTimes runs again to renumber their slots.
        /// </summary>
        private void RemoveButton_Click(object sender, System.EventArgs e)
        {
            if (MergeListView.SelectedItems.Count > 0)
            {
                MergeListView.BeginUpdate();
                foreach (ListViewItem item in MergeListView.SelectedItems)
                {
                    MergeListView.Items.Remove(item);
                }
                MergeListView.EndUpdate();
                if (mIsAccommodation)
                {
                    CalcTimes();
                }
            }
        }

        /// <summary>
        /// Returns true only when every merge row has the same accommodation status as the
        /// destination. It returns false if no destination is chosen or the list is empty. For
        /// example, with an accommodation destination, rows [accommodation, non-accommodation] set
        /// the flag true and then false, and the loop stops.
        /// </summary>
        private bool checkAccomTypes()
        {
            var defID = -1;
            var accomMatch = false;
            if (DefaultComboBox.SelectedItem == null)
            { return accomMatch; }
            if (MergeListView.Items.Count <= 0)
            {
                return accomMatch;
            }
            var tempItem = (defaultItem)DefaultComboBox.SelectedItem;
            defID = tempItem.productID;
            foreach (ListViewItem item in MergeListView.Items)
            {
                if (SdlCache.IsAccommodation((int)item.Tag) && SdlCache.IsAccommodation(defID))
                {
                    accomMatch = true;
                }
                else if (!SdlCache.IsAccommodation((int)item.Tag) && !SdlCache.IsAccommodation(defID))
                {
                    accomMatch = true;
                }
                else
                {
                    accomMatch = false;
                    break;
                }
            }
            return accomMatch;
        }

        /// <summary>
        /// Runs the checks in order: the merge list must be non-empty, a destination must be
        /// chosen, the accommodation status must match, and the destination id must be positive.
        /// Each failure only shows a message. The whole merge then runs inside try/finally, so the
        /// controls and the cursor are restored even if a database call throws. In that case the
        /// exception propagates, and the success message and close are skipped.
        /// </summary>
        private void MergeButton_Click(object sender, EventArgs e)
        {
            var defID = -1;
            var mergeID = -1;
            if (MergeListView.Items.Count <= 0)
            {
                MessageBox.Show(this, SdlResources.getValue("strFirstSelProdMerge"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (DefaultComboBox.SelectedItem == null)
            {
                MessageBox.Show(this, SdlResources.getValue("strFirstSelDestProd"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DefaultComboBox.Select();
                DefaultComboBox.Focus();
            }
            else if (!checkAccomTypes())
            {
                MessageBox.Show(this, SdlResources.getValue("strProdSameAccom") + "\n" + SdlResources.getValue("strOnAccomType"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                var tempItem = (defaultItem)DefaultComboBox.SelectedItem;
                defID = tempItem.productID;
                if (defID <= 0)
                {
                    MessageBox.Show(this, SdlResources.getValue("strInvalidDestProd"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    Cursor.Current = Cursors.WaitCursor;
                    enableControls(false);
                    try
                    {
                        foreach (ListViewItem item in MergeListView.Items)
                        {
                            mergeID = (int)item.Tag;
                            if (mergeID > 0)
                            {
                                // A row that is the destination itself is left alone, so the
                                // destination product is never deleted.
                                if (mergeID != defID)
                                {

                                    // Reservations of the merged product are rewritten before
                                    // their ProductID is repointed, because both updates select
                                    // rows by the old id.
                                    if (mIsAccommodation)
                                    {
                                        changeDates(mergeID);
                                        // Characters 0 to 4 and 8 to 12 of the CalcTimes text are
                                        // the start and end times. For example, "01:00 - 01:30"
                                        // gives "01:00" and "01:30".
                                        changeTimes(mergeID, item.SubItems[1].Text.Substring(0, 5), item.SubItems[1].Text.Substring(8, 5));
                                    }
                                    foreach (Table table in SdlCache.DatabaseTables)
                                    {
                                        // Tables whose trimmed, upper-cased name starts with "SV"
                                        // are skipped.
                                        if (table.mName.Trim().ToUpper().Substring(0, 2) != "SV")
                                        {
                                            var tempColumns = SdlDB.DBServer.TableColumns(table.mName);
                                            foreach (var column in tempColumns)
                                            {
                                                // The match is exact and case-sensitive, either the
                                                // column "PRODUCTID" or any column whose name
                                                // contains "_PRODUCTID".
                                                if (column.mName == "PRODUCTID" || column.mName.IndexOf("_PRODUCTID") >= 0)
                                                {
                                                    if (table.mName != "SDLPRODUCTS")
                                                    {
                                                        changeID(table.mName, column.mName, defID, mergeID);
                                                    }
                                                    else
                                                    {
                                                        if (column.mName.IndexOf("_PRODUCTID") >= 0)
                                                        {
                                                            if (changeID(table.mName, column.mName, defID, mergeID))
                                                            {
                                                                // An activity entry is written only when this
                                                                // SDLPRODUCTS update reports affected rows.
                                                                SdlDB.DBServer.AddActivity("User merged two products: " + SdlCache.GetProductName(mergeID) + " and " + SdlCache.GetProductName(defID), ActivityCategory.UserPreference, -1, SdlCache.ActiveUserID);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    deleteID("SDLPRODUCTS", "PRODUCTID", mergeID);
                                }
                            }
                        }
                        // After all the rows are processed, the database scripts are loaded and
                        // passed by reference to DoMetaUpdate.
                        var tempDBScript = SdlDB.DBServer.LoadDBScripts();
                        SdlDB.DBServer.DoMetaUpdate(ref tempDBScript);
                    }
                    finally
                    {
                        enableControls(true);
                        Cursor.Current = Cursors.Default;
                    }
                    MessageBox.Show(this, SdlResources.getValue("strMergeComp"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Closes through Invoke when called from a thread other than the form's UI
                    // thread, and closes directly otherwise.
                    if (InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(() => { this.Close(); }));
                    }
                    else
                    {
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Sets DateArrival to DateDepart on every reservation of the given product. Like the other
        /// helpers below, it returns false without querying when the database is inactive. It
        /// returns true only when SetDataSet1 reports more than zero, and it wraps any failure in a
        /// new exception with the cause kept as the inner exception.
        /// </summary>
        private bool changeDates(int oldID)
        {
            var rowsAffected = false;
	    if (!SdlDB.Active) { return rowsAffected; } 
            try
            {
                var query = "UPDATE SdReservations SET DateArrival=DateDepart WHERE ProductID=" + oldID.ToString();
                var dataTables = SdlDB.DBServer.SetDataSet1(query);
                rowsAffected = (dataTables > 0);
            }
            catch (Exception e)
            {
                throw new Exception("Could not update dates", e);
            }
            return rowsAffected;
        }

        /// <summary>
        /// Sets ETA and StartTime to the start value, sets ETD and EndTime to the end value, and
        /// clears Is24Hours on every reservation of the given product. The SQLStringTables calls
        /// format each value for its target column.
        /// </summary>
        private bool changeTimes(int oldID, string start, string end)
        {
            var rowsAffected = false;
	    if (!SdlDB.Active) { return rowsAffected; } 
            try
            {
                var query = "UPDATE SdReservations SET ETA=" + SdlDB.DBServer.SQLStringTables("SdReservations", "ETA", start, true) + 
                    ",StartTime=" + SdlDB.DBServer.SQLStringTables("SdReservations", "StartTime", start, true) +
                    ",ETD=" + SdlDB.DBServer.SQLStringTables("SdReservations", "ETD", end, true) +
                    ",EndTime=" + SdlDB.DBServer.SQLStringTables("SdReservations", "EndTime", end, true) +
                    ",Is24Hours=" + SdlDB.SQLBoolean(false) + " WHERE ProductID=" + oldID.ToString();
                var dataTables = SdlDB.DBServer.SetDataSet1(query);
                rowsAffected = (dataTables > 0);
            }
            catch (Exception e)
            {
                throw new Exception("Could not update times", e);
            }
            return rowsAffected;
        }

        /// <summary>
        /// Rewrites every value equal to oldID in the given column to newID. The caller passes the
        /// destination first and the merged product second. The new id goes through SQLSetIdStr,
        /// while the old id is written as a plain number.
        /// </summary>
        private bool changeID(string tableName, string columnName, int newID, int oldID)
        {
            var rowsAffected = false;
	    if (!SdlDB.Active) { return rowsAffected; } 
            try
            {
                var query = "UPDATE " + tableName + " SET " + columnName + "=" + SdlDB.SQLSetIdStr(newID) + " WHERE " + columnName + "=" + oldID.ToString();
                var dataTables = SdlDB.DBServer.SetDataSet1(query);
                rowsAffected = (dataTables > 0);
            }
            catch (Exception e)
            {
                throw new Exception("Could not change ID", e);
            }
            return rowsAffected;
        }

        private bool deleteID(string tableName, string columnName, int delID)
        {
            var rowsAffected = false;
	    if (!SdlDB.Active) { return rowsAffected; } 
            try
            {
                var query = "DELETE FROM " + tableName + " WHERE " + columnName + "=" + delID.ToString();
                var dataTables = SdlDB.DBServer.SetDataSet1(query);
                rowsAffected = (dataTables > 0);
            }
            catch (Exception e)
            {
                throw new Exception("Could not delete ID", e);
            }
            return rowsAffected;
        }
        #region Form events
        /// <summary>
        /// Tag, when set, must hold a bool because it is cast directly. It overrides the
        /// constructor's mode before either list is loaded.
        /// </summary>
        private void SolberexMergeProducts_Load(object sender, System.EventArgs e)
        {
            if (this.Tag != null)
            {
                mIsAccommodation = (bool)this.Tag;
            }
            if (!mIsAccommodation)
            {
                // Hiding the time column by setting its width to zero keeps the column, so
                // SubItems[1] still exists in non-accommodation mode.
                TimeHeader.Width = 0;
            }
            loadProducts();
            loadDefaults();
        }
        #endregion
        /// <summary>
        /// Used as a combo entry: ToString returns name, so the combo shows the product name while
        /// productID stays available to loadDefaults, checkAccomTypes and MergeButton_Click.
        /// </summary>
        private struct defaultItem
        {
            public int productID;
            public string name;

            public override string ToString()
            {
                return name;
            }
        }
        private void ds()
        {
            Close();
        }
    }
}
