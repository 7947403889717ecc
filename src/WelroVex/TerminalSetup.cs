/*
 * Edits one POS terminal record: its name, number, active flag, revenue centre, terminal printer,
 * and per-category links to a storage area and up to two printers. The constructor does all the
 * loading. It refreshes the terminal cache, picks the terminal by ID, and locks the name and
 * number where needed. It then fills the revenue centre list, the printers and the category grid,
 * and binds the storage area column. doSave turns the controls and the checked grid rows back into
 * the terminal object, saves it, and reloads the cache. Grid events keep Printer 2 tied to Printer
 * 1, and the Load handler closes the form on any PC that is not the server.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SharedUtils;

namespace WelroVex
{
    public partial class TerminalSetup : FormTemplate
    {
        /// <summary>
        /// Terminal ID that is handled apart in the constructor: for it the name and number boxes
        /// are always disabled.
        /// </summary>
        private readonly int mPOSAdminTerminalID = 1099;

        /// <summary>
        /// Terminal being edited. It starts as a blank record with TermName set to "" so
        /// loadCategories can call ToUpper on it before anything is saved. It stays blank when no
        /// cached terminal matches the ID.
        /// </summary>
        private SdhTerminal mTerminal;

        public TerminalSetup(int pID, int pTerminalID)
        {
            InitializeComponent();

            mTerminal = new SdhTerminal()
            {
                TermName = ""
            };

            // Reloads the cache before the lookup, so the match is made against the database as it
            // is now.
            SdlCache.Terminals = SdlDB.DBServer.LoadAllTerminals();
            if (SdlCache.Terminals != null)
            {
                // Takes the first terminal whose PosTerminalID equals the argument; the break
                // stops at that match.
                foreach (SdhTerminal terminal in SdlCache.Terminals.Where(A => A.PosTerminalID == pTerminalID).ToList())
                {
                    mTerminal = terminal;
                    break;
                }
            }

            if ((pTerminalID > 0) && (pTerminalID != mPOSAdminTerminalID))
            {
                // For an existing terminal, name and number stay editable only while CountRows
                // finds no row matching the query. The query pairs this terminal's ID with a
                // TerminalNo that appears in SdTransactions. IDs of zero or below leave both boxes
                // as the designer set them.
                NameTextBox.Enabled = NumberTextBox.Enabled = (SdlDB.DBServer.CountRows("SdPosTerminals", "WHERE POSTerminalID = " + pTerminalID.ToString() + " AND TerminalNo IN (SELECT POSTerminalIDs FROM SdTransactions)") > 0) ? false : true;
            }
            else if (pTerminalID == mPOSAdminTerminalID)
            {
                NameTextBox.Enabled = NumberTextBox.Enabled = false;
            }

            // Both boxes get the column length of their database field from the cache, along with
            // the same character list.
            SulValidateText.initialise
                (
                    NameTextBox,
                    SdlCache.UIColumnLength("SdPosTerminals", "TerminalName"),
                    "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü",
                    false
                    );

            SulValidateText.initialise
                (
                    NumberTextBox,
                    SdlCache.UIColumnLength("SdPosTerminals", "TerminalNo"),
                    "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü",
                    false
                    );

            // A saved terminal shows its stored values. A new one is forced active and the check
            // box is hidden, so every new terminal is saved as active.
            if (mTerminal.PosTerminalID > 0)
            {
                initTerminal();
            }
            else
            {
                this.IsActiveCheckBox.Checked = true;
                this.IsActiveCheckBox.Visible = false;
            }

            loadPosServices();

            // Printers are loaded before the categories, so the printer columns' lists already
            // hold the "< None >" entry that each new row is given.
            loadPrinters();
            loadCategories();
            loadStorageAreas();
        }

        #region - Storage Area -
        /// <summary>
        /// Builds an ID/name table of active storage areas and binds it to the grid's storage
        /// column. Cells then store the AreaID and show the name.
        /// </summary>
        private void loadStorageAreas()
        {
            DataTable Results = new DataTable();
            Results.Columns.Add(new DataColumn("StorageAreaID", typeof(int)));
            Results.Columns.Add(new DataColumn("Name", typeof(string)));
            foreach (StorageArea storage in SdlCache.StorageAreas.Where(a => a.IsActive))
            {
                Results.Rows.Add(new object[]
                {
                    storage.AreaID,
                    storage.Name
                });
            }

            this.hdrStorageArea.DataSource = Results;
            this.hdrStorageArea.ValueMember = "StorageAreaID";
            this.hdrStorageArea.DisplayMember = "Name";
        }
        #endregion

        #region - Initialisation -
        /// <summary>
        /// Copies the stored name, number and active flag into the controls; only called when the
        /// terminal already has an ID.
        /// </summary>
        private void initTerminal()
        {
            NameTextBox.Text = mTerminal.TermName;
            NumberTextBox.Text = mTerminal.TermNo;
            IsActiveCheckBox.Checked = mTerminal.IsActive;
        }
        #endregion

        #region - DataGridView -
        /// <summary>
        /// Fills the revenue centre list. The "&lt; None &gt;" entry is the first item and its ID
        /// is 0. A loaded entry whose ID equals the terminal's RevGroup becomes the selection.
        /// </summary>
        private void loadPosServices()
        {
            List<SdlPosTerminals.POSItem> terms = SdlPosTerminals.LoadPOSRevenues();
            SdlPosTerminals.POSItem NoneItem = new SdlPosTerminals.POSItem
            {
                ID = 0,
                name = "< None >"
            };
            comboBoxRevGroup.Items.Add(NoneItem);
            comboBoxRevGroup.Text = "< None >";

            foreach (SdlPosTerminals.POSItem item in terms)
            {
                NoneItem.ID = item.ID;
                NoneItem.name = item.name;
                comboBoxRevGroup.Items.Add(NoneItem);
                if (this.mTerminal.RevGroup == NoneItem.ID)
                    comboBoxRevGroup.SelectedItem = NoneItem;
            }
        }

        /// <summary>
        /// Adds one grid row per product type that passes the filter. rowNo counts only the added
        /// rows, so it stays equal to the new row's index. Example: if the first type is skipped
        /// and the second kept, the second type goes into row 0.
        /// </summary>
        private void loadCategories()
        {
            int rowNo = 0;
            foreach (SdhProductType type in SdlCache.ProductTypes)
            {
                // Skips types that are inactive, minibar, numbered below 1000, or of the Services
                // or Stock kind. BlockPOS types are also skipped unless the terminal name,
                // upper-cased, is "TERMINAL 1" or "TERMINAL 2".
                if (!type.IsActive || type.IsMiniBar || type.ProductTypeID < 1000 || type.ProductTypeType == ProductTypeTypes.Services || type.ProductTypeType == ProductTypeTypes.Stock || (type.BlockPOS && mTerminal.TermName.ToUpper() != "TERMINAL 1" && mTerminal.TermName.ToUpper() != "TERMINAL 2"))
                {
                    continue;
                }

                this.LinkDataGridView.Rows.Add();
                this.LinkDataGridView.Rows[rowNo].Cells[this.hdrCheckBox.Index].Value = false;
                // Each row starts unchecked, with the first active storage area and "< None >" for
                // both printers. A saved link for the category then overrides these defaults.
                var defaultStorage = SdlCache.StorageAreas.FirstOrDefault(a => a.IsActive);
                if (defaultStorage != null)
                    this.LinkDataGridView.Rows[rowNo].Cells[this.hdrStorageArea.Index].Value = defaultStorage.AreaID;
                this.LinkDataGridView.Rows[rowNo].Cells[this.hdrCategoryName.Index].Value = type.Name;
                // The cell Tag keeps the ProductTypeID; doSave reads it back as the link's
                // CategoryID.
                this.LinkDataGridView.Rows[rowNo].Cells[this.hdrCategoryName.Index].Tag = type.ProductTypeID;
                this.LinkDataGridView.Rows[rowNo].Cells[this.hdrPrinter.Index].Value = "< None >";
                this.LinkDataGridView.Rows[rowNo].Cells[this.hdrPrinter2.Index].Value = "< None >";
                if (mTerminal.PosTerminalID > 0)
                {
                    // There is no break in this loop, so if several saved links share this
                    // category, the last one sets the row.
                    for (int i = 0; i < mTerminal.CategoryStoragePrinterList.Count; i++)
                    {
                        if (mTerminal.CategoryStoragePrinterList[i].CategoryID == type.ProductTypeID)
                        {
                            this.LinkDataGridView.Rows[rowNo].Cells[this.hdrCheckBox.Index].Value = true;
                            // A saved storage area is used only if it is still active; otherwise
                            // the row keeps the default area.
                            if (SdlCache.StorageAreas.Exists(a => a.IsActive && a.AreaID == mTerminal.CategoryStoragePrinterList[i].StorageAreaID))
                                this.LinkDataGridView.Rows[rowNo].Cells[this.hdrStorageArea.Index].Value = mTerminal.CategoryStoragePrinterList[i].StorageAreaID;
                            if (!string.IsNullOrEmpty(mTerminal.CategoryStoragePrinterList[i].Printer))
                                this.LinkDataGridView.Rows[rowNo].Cells[this.hdrPrinter.Index].Value = mTerminal.CategoryStoragePrinterList[i].Printer;
                            if (!string.IsNullOrEmpty(mTerminal.CategoryStoragePrinterList[i].Printer2))
                                this.LinkDataGridView.Rows[rowNo].Cells[this.hdrPrinter2.Index].Value = mTerminal.CategoryStoragePrinterList[i].Printer2;
                            this.LinkDataGridView.Rows[rowNo].Cells[this.CombinedPrint.Index].Value = mTerminal.CategoryStoragePrinterList[i].CombinedPrint;
                            this.LinkDataGridView.Rows[rowNo].Cells[this.UseRecipeStorageArea.Index].Value = mTerminal.CategoryStoragePrinterList[i].UseRecipeStorageArea;
                        }
                    }
                }

                rowNo++;
            }
        }
        #endregion

        #region - Save / Close -
        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SaveCloseButton_Click(object sender, EventArgs e)
        {
            if (doSave())
                this.Close();
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            doSave();
        }

        /// <summary>
        /// Returns false and focuses the box when the trimmed name or number is empty; nothing is
        /// written in that case. After that it copies the controls into mTerminal and saves it. It
        /// refreshes SdlCache.Terminals only when SaveTerminal reports success.
        /// </summary>
        private bool doSave()
        {
            if (NameTextBox.Text.Trim().Length <= 0)
            {
                MessageBox.Show(this, "Please enter a name for the terminal !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                NameTextBox.Focus();
                return false;
            }

            if (NumberTextBox.Text.Trim().Length <= 0)
            {
                MessageBox.Show(this, "Please enter a number for the terminal !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                NumberTextBox.Focus();
                return false;
            }

            mTerminal.TermName = NameTextBox.Text.Trim();
            mTerminal.TermNo = NumberTextBox.Text.Trim();
            mTerminal.IsActive = IsActiveCheckBox.Checked;
            // No selection gives RevGroup 0, the same ID as the "< None >" entry.
            mTerminal.RevGroup = comboBoxRevGroup.SelectedItem == null ? 0 : ((SdlPosTerminals.POSItem)comboBoxRevGroup.SelectedItem).ID;
            // Index 0 is "< None >" and -1 is no selection; both store an empty printer name.
            mTerminal.Printer = PrinterComboBox.SelectedIndex > 0 ? PrinterComboBox.SelectedItem.ToString() : "";

            // The link list is rebuilt from scratch, so unchecked rows drop any link they had
            // before.
            mTerminal.CategoryStoragePrinterList = new List<CategoryStoragePrinter>();
            foreach (DataGridViewRow row in LinkDataGridView.Rows)
            {
                if (!Convert.ToBoolean(row.Cells[this.hdrCheckBox.Index].Value))
                    continue;

                // Empty cells become -1 for the storage area, and false for the check boxes
                // through Convert.ToBoolean(null). Printer cells left at "< None >" are stored as
                // that text.
                mTerminal.CategoryStoragePrinterList.Add(new CategoryStoragePrinter()
                {
                    CategoryID = (int)row.Cells[this.hdrCategoryName.Index].Tag,
                    StorageAreaID = row.Cells[this.hdrStorageArea.Index].Value == null ? -1 : Convert.ToInt32(row.Cells[this.hdrStorageArea.Index].Value),
                    Printer = Convert.ToString(row.Cells[this.hdrPrinter.Index].Value),
                    Printer2 = Convert.ToString(row.Cells[this.hdrPrinter2.Index].Value),
                    CombinedPrint = Convert.ToBoolean(row.Cells[this.CombinedPrint.Index].Value),
                    UseRecipeStorageArea = Convert.ToBoolean(row.Cells[this.UseRecipeStorageArea.Index].Value)
                });
            }

            // SaveTerminal takes mTerminal by ref, so the form goes on with whatever object it
            // hands back.
            if (!SdlDB.DBServer.SaveTerminal(ref mTerminal, SdlCache.ActiveUserID))
                return false;

            SdlCache.Terminals = SdlDB.DBServer.LoadAllTerminals();
            return true;
        }
        #endregion

        #region - Select / Deselect -
        /// <summary>
        /// Only the include box of every row is changed; storage and printer cells keep their
        /// values.
        /// </summary>
        private void selectAllButton_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in LinkDataGridView.Rows)
                row.Cells[this.hdrCheckBox.Index].Value = true;
        }

        private void deselectAllButton_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in LinkDataGridView.Rows)
                row.Cells[this.hdrCheckBox.Index].Value = false;
        }
        #endregion

        #region - Printers -
        /// <summary>
        /// Lists the installed printers in two places: the terminal printer box and a table shared
        /// by both grid printer columns. Both start with "&lt; None &gt;". The box selects the name
        /// that exactly equals the terminal's saved printer, else index 0.
        /// </summary>
        private void loadPrinters()
        {
            try
            {
                PrinterComboBox.BeginUpdate();
                PrinterComboBox.Items.Clear();
                PrinterComboBox.Items.Add("< None >");
                var tbl = new DataTable();
                tbl.Columns.Add(new DataColumn("PrinterName"));
                tbl.Rows.Add(new object[]
                {
                    "< None >"
                });
                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                {
                    PrinterComboBox.Items.Add(PrinterSettings.InstalledPrinters[i]);
                    tbl.Rows.Add(new object[]
                    {
                        PrinterSettings.InstalledPrinters[i]
                    });
                    if (mTerminal.Printer == PrinterSettings.InstalledPrinters[i])
                        PrinterComboBox.SelectedItem = PrinterSettings.InstalledPrinters[i];
                }

                if (PrinterComboBox.SelectedItem == null)
                    PrinterComboBox.SelectedIndex = 0;
                PrinterComboBox.EndUpdate();

                hdrPrinter.DataSource = tbl;
                hdrPrinter.ValueMember = "PrinterName";
                hdrPrinter.DisplayMember = "PrinterName";

                hdrPrinter2.DataSource = tbl;
                hdrPrinter2.ValueMember = "PrinterName";
                hdrPrinter2.DisplayMember = "PrinterName";
            }
            catch
            {
                // Balances BeginUpdate when listing printers throws. The grid printer columns are
                // then left without a data source.
                PrinterComboBox.EndUpdate();
            }
        }
        #endregion

        #region - Grid Events -
        /// <summary>
        /// Handling DataError stops the grid showing its default error dialog. For Printer 1 a
        /// value that is not in the list is reset to "&lt; None &gt;". Errors in any other column
        /// are dropped with no change.
        /// </summary>
        private void LinkDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex != hdrPrinter.Index)
                return;
            LinkDataGridView.Rows[e.RowIndex].Cells[hdrPrinter.Index].Value = "< None >";
        }

        /// <summary>
        /// A negative RowIndex is the header row. When Printer 1 is "&lt; None &gt;", Printer 2 is
        /// cleared to "&lt; None &gt;" and made read-only; any other Printer 1 value unlocks it
        /// again.
        /// </summary>
        private void LinkDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != hdrPrinter.Index || e.RowIndex < 0)
                return;
            if (LinkDataGridView.Rows[e.RowIndex].Cells[hdrPrinter.Index].Value.ToString() == "< None >")
            {
                LinkDataGridView.Rows[e.RowIndex].Cells[hdrPrinter2.Index].Value = "< None >";
                LinkDataGridView.Rows[e.RowIndex].Cells[hdrPrinter2.Index].ReadOnly = true;
            }
            else
                LinkDataGridView.Rows[e.RowIndex].Cells[hdrPrinter2.Index].ReadOnly = false;
        }
        #endregion

        /// <summary>
        /// The printer lists come from this PC's installed printers, so on any PC but the server
        /// the form explains this and closes.
        /// </summary>
        private void TerminalSetup_Load(object sender, EventArgs e)
        {
            if (!SdlCache.IsServerPC())
            {
                MessageBox.Show(this, 
                    "Terminal Settings must be opened from the Semper Server computer due to the printer setup !",
                    "Semper", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Hand);
                this.Close();
            }
        }
    }
}
