/*
 * Shows a fixed-size dialog for creating or editing one expense type record. The constructor
 * either loads a fresh record or finds the requested one in a reloaded cache list. It then wires
 * the OK and Cancel handlers, locks some controls by ID or name, and data-binds the controls to
 * the record, so edits go straight into it. OK runs doSave, which checks the name, description and
 * tax choice, copies the unbound values across, saves through the server, refreshes the cache and
 * logs an activity before closing. Cancel closes without saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace WelroVex
{
    public class SolberexExpenseTypes : FormTemplate
    {
        #region Class Member Declarations

        #region Component Class Objects

        private SulOkCancel SulOkCancel;
        private System.Windows.Forms.CheckBox IsActiveCheckBox;
        private System.Windows.Forms.TextBox DescTextBox;
        private System.Windows.Forms.TextBox NameTextBox;
        private System.Windows.Forms.Label DescLabel;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.CheckBox CreditCheckBox;
        private GroupBox grbReportBy;
        private RadioButton rdoEffective;
        private RadioButton rdoCapture;
        private System.Windows.Forms.CheckBox RefundCheckBox;
        private System.Windows.Forms.ComboBox TaxComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox TaxCheckBox;
        private GroupBox groupBoxCheckBoxes;
        #endregion //Component Class Objects

        /// <summary>
        /// Record being edited, shared by the bindings, doSave and the tax handlers. It stays null
        /// when the database is inactive or no cached entry has the requested ID; doSave then
        /// closes without saving.
        /// </summary>
        private SdlExpenseType mExpenseType = null;
        /// <summary>
        /// When true, unchecking TaxCheckBox leaves the tax combo enabled and its selection intact.
        /// </summary>
        private bool mIgnore = false;

        // Required designer variable.
        private System.ComponentModel.Container components = null;

        #endregion //Class Member Declarations

        #region Instantiation / Dispose

        /// <summary>
        /// Only expenseID decides which record is loaded; see initialise.
        /// </summary>
        public SolberexExpenseTypes(int typeID, int expenseID)
        {
            initialise(expenseID);
        }

        private void initialise(int expenseID)
        {
            mExpenseType = null;
            // Controls must exist before anything below touches them. The early return leaves them
            // empty and unbound, with nothing attached to OK or Cancel.
            InitializeComponent();

            if (!SdlDB.Active) return;

            // An ID of zero or less asks the server for a new record; for example, 0 takes this
            // branch while 25 searches the reloaded list.
            if (expenseID <= 0)
            {
                mExpenseType = SdlDB.DBServer.LoadExpenseType();
            }
            else
            {
                // Load all the expense types from the database
                SdlCache.ExpenseTypes = SdlDB.DBServer.LoadAllExpenseTypes();

                // Find expense type record associated with the expense type ID
                foreach (SdlExpenseType expense in SdlCache.ExpenseTypes)
                {
                    // The first entry whose ID matches wins; if none matches, mExpenseType stays
                    // null and the form shows no data.
                    if (expense.ExpenseTypeID == expenseID)
                    {
                        mExpenseType = expense;
                        break;
                    }
                }
            }

            // These are attached even when mExpenseType is null, so OK still reaches Close through
            // doSave.
            this.SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(doSave);
            this.SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(doCancel);

            // Lets Enter trigger OK and Escape trigger Cancel.
            this.AcceptButton = this.SulOkCancel.OKButton;
            this.CancelButton = this.SulOkCancel.CancelButton;

            if (mExpenseType != null)
            {
                if (mExpenseType.Name == "Credit Note Sales")
                    CreditCheckBox.Enabled = false;

                if (mExpenseType.Name == "Bad Debt")
                    IsActiveCheckBox.Enabled = false;

                // IDs from 1 through 999 keep the name, description, active, credit and refund
                // fields read-only. For example, ID 999 is locked and 1000 is not. The tax box is
                // also locked when the record shows as a refund.
                if ((mExpenseType.ExpenseTypeID > 0) && (mExpenseType.ExpenseTypeID < 1000))
                {
                    NameTextBox.Enabled = DescTextBox.Enabled = IsActiveCheckBox.Enabled =
                    CreditCheckBox.Enabled = RefundCheckBox.Enabled = false;

                    if (mExpenseType.ShowAsRefund)
                        TaxCheckBox.Enabled = false;
                }

                // For IDs 6 and 14 the record is forced to non-taxable before the tax box is set
                // below, so that box always ends up unchecked and locked.
                if (mExpenseType.ExpenseTypeID == 6 || mExpenseType.ExpenseTypeID == 14)
                {
                    mExpenseType.IsTaxable = false;
                    TaxCheckBox.Enabled = false;
                }
               
                // Fills the tax combo and binds its selected value to TaxID. This happens before
                // the other bindings and before TaxCheckBox is set.
                loadTaxes();

                // Bind data to controls
                NameTextBox.DataBindings.Add("Text", mExpenseType, "Name");
                DescTextBox.DataBindings.Add("Text", mExpenseType, "Description");
                CreditCheckBox.DataBindings.Add("Checked", mExpenseType, "IsCredit");
                IsActiveCheckBox.DataBindings.Add("Checked", mExpenseType, "IsActive");
                // Only rdoEffective is bound, and rdoCapture is hidden. doSave also copies
                // rdoEffective.Checked back, so the radio state wins on save.
                rdoEffective.DataBindings.Add("Checked", mExpenseType, "RepByEffDate");
                RefundCheckBox.DataBindings.Add("Checked", mExpenseType, "ShowAsRefund");

                // TaxCheckBox is not data-bound and is set by hand. Setting it to true raises
                // CheckedChanged, which enables the combo, which starts disabled from the
                // designer. ID 14 additionally has its TaxID cleared to -1.
                if (mExpenseType.ExpenseTypeID == 14)
                {
                    TaxCheckBox.Checked = false;
                    mExpenseType.TaxID = -1;
                }
                else
                    TaxCheckBox.Checked = mExpenseType.IsTaxable;

                NameTextBox.Focus();

                // Limits Name input to the column length from the cache and to the listed
                // characters.
                SulValidateText.initialise(NameTextBox,
                        SdlCache.UIColumnLength("SdlExpenseTypes", "Name"),
                        "a-z," +
                        "A-Z," +
                        "0-9," +
                        "&," +
                        " ," +
                        "’," +
                        "`," +
                        "´," +
                        "'," +
                        ".," +
                        "-," +
                        "+," +
                        "(," +
                        ")," +
                        "/," +
                        "ß," +
                        "ê," +
                        "é," +
                        "ë," +
                        "è," +
                        "ê," +
                        "â," +
                        "ä," +
                        "à," +
                        "å," +
                        "Ä," +
                        "ô," +
                        "ö," +
                        "ò," +
                        "Å," +
                        "á," +
                        "ó," +
                        "ú," +
                        "û," +
                        "ù," +
                        "ü," +
                        "Ö," +
                        "Ü", false);

                // Same restriction for Description, with a wider character list that includes
                // punctuation and currency signs.
                SulValidateText.initialise(DescTextBox,
                    SdlCache.UIColumnLength("SdlExpenseTypes", "Description"),
                    "a-z," +
                    "A-Z," +
                    "0-9," +
                    "\"," +
                    "/," +
                    "\\," +
                    "+," +
                    "-," +
                    "±," +
                    "½," +
                    "¼," +
                    "°," +
                    "=," +
                    "_," +
                    "(," +
                    ")," +
                    "{," +
                    "}," +
                    "[," +
                    "]," +
                    "<," +
                    ">," +
                    "*," +
                    "&," +
                    "%," +
                    "$," +
                    "£," +
                    "€," +
                    "¥," +
                    "#," +
                    "@," +
                    "!," +
                    ":," +
                    ";," +
                    "’," +
                    "'," +
                    "`," +
                    "´," +
                    "“," +
                    "”," +
                    ".," +
                    " ," +
                    ",," +
                    "?," +
                    "|," +
                    "ß," +
                    "ê," +
                    "é," +
                    "ë," +
                    "è," +
                    "ê," +
                    "É," +
                    "â," +
                    "ä," +
                    "à," +
                    "å," +
                    "Ä," +
                    "ô," +
                    "ö," +
                    "ò," +
                    "Å," +
                    "á," +
                    "ó," +
                    "ú," +
                    "û," +
                    "ù," +
                    "ü," +
                    "Ö," +
                    "Ü", false);
            }

        }

        /// <summary>
        /// Only active taxes are offered. If the record's TaxID refers to an inactive tax, the
        /// combo has no matching item to select.
        /// </summary>
        private void loadTaxes()
        {
            TaxComboBox.DataSource = SdlCache.Taxes.Where(T => T.mIsActive).ToList();
            TaxComboBox.ValueMember = "mTaxID";
            TaxComboBox.DisplayMember = "mName";
            // SelectedValue is matched against mTaxID because ValueMember is set first; a
            // selection writes that ID back into TaxID.
            TaxComboBox.DataBindings.Add("SelectedValue", mExpenseType, "TaxID");
        }

        /// <summary>
        /// Releases designer components, then lets the base form dispose the controls.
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
        #endregion //Instantiation / Dispose

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.IsActiveCheckBox = new System.Windows.Forms.CheckBox();
            this.DescTextBox = new System.Windows.Forms.TextBox();
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.DescLabel = new System.Windows.Forms.Label();
            this.NameLabel = new System.Windows.Forms.Label();
            this.CreditCheckBox = new System.Windows.Forms.CheckBox();
            this.grbReportBy = new System.Windows.Forms.GroupBox();
            this.rdoEffective = new System.Windows.Forms.RadioButton();
            this.rdoCapture = new System.Windows.Forms.RadioButton();
            this.RefundCheckBox = new System.Windows.Forms.CheckBox();
            this.SulOkCancel = new WelroVex.SulOkCancel();
            this.TaxComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TaxCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBoxCheckBoxes = new System.Windows.Forms.GroupBox();
            this.grbReportBy.SuspendLayout();
            this.groupBoxCheckBoxes.SuspendLayout();
            this.SuspendLayout();
            // 
            // IsActiveCheckBox
            // 
            this.IsActiveCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.IsActiveCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IsActiveCheckBox.ForeColor = System.Drawing.Color.Red;
            this.IsActiveCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.IsActiveCheckBox.Location = new System.Drawing.Point(278, 12);
            this.IsActiveCheckBox.Name = "IsActiveCheckBox";
            this.IsActiveCheckBox.Size = new System.Drawing.Size(78, 20);
            this.IsActiveCheckBox.TabIndex = 1;
            this.IsActiveCheckBox.Text = "Is Active";
            // 
            // DescTextBox
            // 
            this.DescTextBox.Location = new System.Drawing.Point(91, 41);
            this.DescTextBox.Name = "DescTextBox";
            this.DescTextBox.Size = new System.Drawing.Size(250, 20);
            this.DescTextBox.TabIndex = 2;
            // 
            // NameTextBox
            // 
            this.NameTextBox.Location = new System.Drawing.Point(91, 12);
            this.NameTextBox.MaxLength = 15;
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(165, 20);
            this.NameTextBox.TabIndex = 0;
            // 
            // DescLabel
            // 
            this.DescLabel.AutoSize = true;
            this.DescLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DescLabel.Location = new System.Drawing.Point(19, 41);
            this.DescLabel.Name = "DescLabel";
            this.DescLabel.Size = new System.Drawing.Size(66, 13);
            this.DescLabel.TabIndex = 59;
            this.DescLabel.Text = "Description :";
            this.DescLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // NameLabel
            // 
            this.NameLabel.AutoSize = true;
            this.NameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.NameLabel.Location = new System.Drawing.Point(44, 15);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(41, 13);
            this.NameLabel.TabIndex = 58;
            this.NameLabel.Text = "Name :";
            this.NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CreditCheckBox
            // 
            this.CreditCheckBox.Location = new System.Drawing.Point(6, 10);
            this.CreditCheckBox.Name = "CreditCheckBox";
            this.CreditCheckBox.Size = new System.Drawing.Size(244, 18);
            this.CreditCheckBox.TabIndex = 3;
            this.CreditCheckBox.Text = "Credit (Amounts are by default negative)";
            // 
            // grbReportBy
            // 
            this.grbReportBy.Controls.Add(this.rdoEffective);
            this.grbReportBy.Controls.Add(this.rdoCapture);
            this.grbReportBy.Location = new System.Drawing.Point(92, 193);
            this.grbReportBy.Name = "grbReportBy";
            this.grbReportBy.Size = new System.Drawing.Size(260, 73);
            this.grbReportBy.TabIndex = 6;
            this.grbReportBy.TabStop = false;
            this.grbReportBy.Text = "Allocate to Dayend / Monthend using :";
            this.grbReportBy.Visible = false;
            // 
            // rdoEffective
            // 
            this.rdoEffective.AutoSize = true;
            this.rdoEffective.Location = new System.Drawing.Point(6, 19);
            this.rdoEffective.Name = "rdoEffective";
            this.rdoEffective.Size = new System.Drawing.Size(158, 17);
            this.rdoEffective.TabIndex = 7;
            this.rdoEffective.Text = "Effective date of transaction";
            // 
            // rdoCapture
            // 
            this.rdoCapture.AutoSize = true;
            this.rdoCapture.Location = new System.Drawing.Point(6, 42);
            this.rdoCapture.Name = "rdoCapture";
            this.rdoCapture.Size = new System.Drawing.Size(153, 17);
            this.rdoCapture.TabIndex = 8;
            this.rdoCapture.Text = "Capture date of transaction";
            this.rdoCapture.Visible = false;
            // 
            // RefundCheckBox
            // 
            this.RefundCheckBox.Location = new System.Drawing.Point(6, 34);
            this.RefundCheckBox.Name = "RefundCheckBox";
            this.RefundCheckBox.Size = new System.Drawing.Size(244, 18);
            this.RefundCheckBox.TabIndex = 5;
            this.RefundCheckBox.Text = "Refund (Will appear in the refund list)";
            // 
            // SulOkCancel
            // 
            this.SulOkCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SulOkCancel.Changed = false;
            this.SulOkCancel.Location = new System.Drawing.Point(183, 231);
            this.SulOkCancel.Name = "SulOkCancel";
            this.SulOkCancel.Size = new System.Drawing.Size(170, 25);
            this.SulOkCancel.TabIndex = 9;
            // 
            // TaxComboBox
            // 
            this.TaxComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TaxComboBox.Enabled = false;
            this.TaxComboBox.FormattingEnabled = true;
            this.TaxComboBox.Location = new System.Drawing.Point(91, 67);
            this.TaxComboBox.Name = "TaxComboBox";
            this.TaxComboBox.Size = new System.Drawing.Size(121, 21);
            this.TaxComboBox.TabIndex = 61;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 62;
            this.label1.Text = "Tax Type :";
            // 
            // TaxCheckBox
            // 
            this.TaxCheckBox.Location = new System.Drawing.Point(6, 55);
            this.TaxCheckBox.Name = "TaxCheckBox";
            this.TaxCheckBox.Size = new System.Drawing.Size(211, 34);
            this.TaxCheckBox.TabIndex = 4;
            this.TaxCheckBox.Text = "Taxed (Tax must be raised on amounts)";
            this.TaxCheckBox.CheckedChanged += new System.EventHandler(this.TaxCheckBox_CheckedChanged);
            // 
            // groupBoxCheckBoxes
            // 
            this.groupBoxCheckBoxes.Controls.Add(this.CreditCheckBox);
            this.groupBoxCheckBoxes.Controls.Add(this.TaxCheckBox);
            this.groupBoxCheckBoxes.Controls.Add(this.RefundCheckBox);
            this.groupBoxCheckBoxes.Location = new System.Drawing.Point(91, 94);
            this.groupBoxCheckBoxes.Name = "groupBoxCheckBoxes";
            this.groupBoxCheckBoxes.Size = new System.Drawing.Size(260, 99);
            this.groupBoxCheckBoxes.TabIndex = 63;
            this.groupBoxCheckBoxes.TabStop = false;
            // 
            // SolberexExpenseTypes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(370, 278);
            this.Controls.Add(this.SulOkCancel);
            this.Controls.Add(this.groupBoxCheckBoxes);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TaxComboBox);
            this.Controls.Add(this.grbReportBy);
            this.Controls.Add(this.DescTextBox);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.DescLabel);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.IsActiveCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(376, 306);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(376, 306);
            this.Name = "SolberexExpenseTypes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Expense Type";
            this.grbReportBy.ResumeLayout(false);
            this.grbReportBy.PerformLayout();
            this.groupBoxCheckBoxes.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion//Component Designer generated code

        #region Button clicks event handling

        /// <summary>
        /// The checks run in order and each one returns early, leaving the dialog open with focus
        /// on the field at fault. Only a successful save, or a null record, reaches Close.
        /// </summary>
        private void doSave()
        {
            if (mExpenseType != null)
            {
                if (mExpenseType.Name.Length <= 0)
                {
                    MessageBox.Show(this, SdlResources.getValue("strMayNotEmpty"), SdlResources.getValue("strHExpType"));
                    NameTextBox.Focus();
                    return;
                }

                if (mExpenseType.Description.Length <= 0)
                {
                    MessageBox.Show(this, SdlResources.getValue("strDescNotEmpty"), SdlResources.getValue("strHExpType"));
                    DescTextBox.Focus();
                    return;
                }

                // A taxed record needs a tax type. Opening the dropdown shows the user the list to
                // pick from.
                if (TaxComboBox.SelectedIndex == -1 && TaxCheckBox.Checked)
                {
                    MessageBox.Show(this, "Please select a Tax Type.", SdlResources.getValue("strHExpType"));
                    TaxComboBox.DroppedDown = true;
                    return;
                }

                // These values are not bound, so they are copied here. With no combo selection
                // TaxID becomes -1. For example, unchecking Taxed clears the selection in the
                // handler below, so the record is saved with IsTaxable false and TaxID -1.
                mExpenseType.RepByEffDate = rdoEffective.Checked;
                mExpenseType.IsTaxable = TaxCheckBox.Checked;
                if (TaxComboBox.SelectedIndex == -1) mExpenseType.TaxID = -1;

                // Save the expense type
                if (SdlDB.DBServer.SaveExpenseType(ref mExpenseType))
                {
                    // re-load all the expense types from the database
                    SdlCache.ExpenseTypes = SdlDB.DBServer.LoadAllExpenseTypes();

                    // Add entry to the activity log 
                    SdlDB.DBServer.AddActivity("User added new expense type named " + mExpenseType.Name, ActivityCategory.Report, -1, SdlCache.ActiveUserID);
                }
                else
                {
                    // On failure the dialog stays open, so the user can retry or cancel.
                    MessageBox.Show(this, "The expense type could not be saved.", SdlResources.getValue("strHExpType"));
                    return;
                }
            }
            
            Close();
        }

        private void doCancel()
        {
            Close();
        }

        #endregion //Button clicks event handling

        /// <summary>
        /// Checking Taxed enables the combo. Unchecking it disables the combo and clears the
        /// selection, unless mIgnore is set.
        /// </summary>
        private void TaxCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (TaxCheckBox.Checked)
                TaxComboBox.Enabled = true;
            else
            {
                if (!mIgnore)
                {
                    TaxComboBox.Enabled = false;
                    // Clearing the selection makes doSave store TaxID as -1.
                    TaxComboBox.SelectedIndex = -1;
                }
            }
        }       
    }
}
