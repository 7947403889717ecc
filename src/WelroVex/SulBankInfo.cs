/*
 * A user control for editing bank details: bank name, branch, branch code, account holder, account
 * number, SWIFT code and account type. When the database is active, the constructor gives each
 * text box an input restriction and a maximum length. initialise binds each control to a named
 * property of the data source. doValidation checks the fields in a fixed order and stops at the
 * first failure. The public string properties read and write the controls' Text directly, so they
 * reflect edits even before the bindings push them to the data source.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SharedUtils;
using SdlBase;

namespace WelroVex
{
    public class SulBankInfo : UserControl
    {
        #region Controls

        private ComboBox AccTypeCmb;
        private TextBox SwiftCodeTxt;
        private TextBox BranchCodeTxt;
        private TextBox AccNoTxt;
        private TextBox AccHoldTxt;
        private TextBox BranchTxt;
        private TextBox NameTxt;
        private Label AccNoLabl;
        private Label AccHoldLabl;
        private Label NameLabl;
        private Label SwiftCodeLabl;
        private Label AccTypeLabl;
        private Label BranchLabl;
        private Label BranchCodeLabl;

        #endregion

        #region Properties

        /// <summary>
        /// With the combo in DropDownList style, setting Text selects the item whose text matches.
        /// </summary>
        public string AccType
        {
            get { return AccTypeCmb.Text; }
            set { AccTypeCmb.Text = value; }
        }

        public string SwiftCode
        {
            get { return SwiftCodeTxt.Text; }
            set { SwiftCodeTxt.Text = value; }
        }
        public string BranchCode
        {
            get { return BranchCodeTxt.Text; }
            set { BranchCodeTxt.Text = value; }
        }
        public string AccNo
        {
            get { return AccNoTxt.Text; }
            set { AccNoTxt.Text = value; }
        }
        public string AccHold
        {
            get { return AccHoldTxt.Text; }
            set { AccHoldTxt.Text = value; }
        }
        public string Branch
        {
            get { return BranchTxt.Text; }
            set { BranchTxt.Text = value; }
        }
        public string BName
        {
            get { return NameTxt.Text; }
            set { NameTxt.Text = value; }
        }

        #endregion

        /// <summary>
        /// Holds the object last passed to initialise; it is null until then.
        /// </summary>
        private object mDataSource = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Constructor and Dispose

        /// <summary>
        /// Initialises a new instance of the <see cref="SulBankInfo"/> class.
        /// </summary>
        public SulBankInfo()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // The maximum lengths come from SdlCache column sizes for the SdVenues table, so this
            // setup is skipped entirely when the database is not active. The third argument lists
            // the characters and ranges each box accepts.
            if (SdlDB.Active)
            {
                SulValidateText.initialise(SwiftCodeTxt, SdlCache.UIColumnLength("SdVenues", "BankSwiftCode"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
                // The branch code has a fixed limit of 6 characters and accepts digits only.
                SulValidateText.initialise(BranchCodeTxt, 6, "0-9", true);
                // The account number accepts digits and spaces.
                SulValidateText.initialise(AccNoTxt, SdlCache.UIColumnLength("SdVenues", "BankAccountNumber"), "0-9, ", true);
                SulValidateText.initialise(AccHoldTxt, SdlCache.UIColumnLength("SdVenues", "BankAccountHolder"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
                SulValidateText.initialise(BranchTxt, SdlCache.UIColumnLength("SdVenues", "BankBranchName"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
                SulValidateText.initialise(NameTxt, SdlCache.UIColumnLength("SdVenues", "BankName"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
            }
        }
        #endregion

        #region Public Method(s)

        /// <summary>
        /// Does the validation.
        /// </summary>
        public bool doValidation()
        {
            // result starts false, and each check below overwrites it through ref before it is
            // tested.
            bool result = false;

            // Bank Name
            SulValidate.mSulValidate.IsName(NameTxt, ref result);
            // On the first field that fails, the user is told, that field gets focus with its text
            // selected, and false is returned without checking the remaining fields.
            if (!result)
            {
                MessageBox.Show(this, SdlResources.getValue("strInvalidCharField"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                NameTxt.Focus();
                NameTxt.SelectAll();
                return result;
            }

            // Bank Branch
            SulValidate.mSulValidate.IsName(BranchTxt, ref result);
            if (!result)
            {
                MessageBox.Show(this, SdlResources.getValue("strInvalidCharField"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                BranchTxt.Focus();
                BranchTxt.SelectAll();
                return result;
            }

            // Account Holder
            SulValidate.mSulValidate.IsName(AccHoldTxt, ref result);
            if (!result)
            {
                MessageBox.Show(this, SdlResources.getValue("strInvalidCharField"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                AccHoldTxt.Focus();
                AccHoldTxt.SelectAll();
                return result;
            }

            // Account Number
            SulValidate.mSulValidate.IsInteger(AccNoTxt, ref result);
            if (!result)
            {
                MessageBox.Show(this, SdlResources.getValue("strInvalidCharField"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                AccNoTxt.Focus();
                AccNoTxt.SelectAll();
                return result;
            }

            // Branch Code
            SulValidate.mSulValidate.IsInteger(BranchCodeTxt, ref result);
            if (!result)
            {
                MessageBox.Show(this, SdlResources.getValue("strInvalidCharField"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                BranchCodeTxt.Focus();
                BranchCodeTxt.SelectAll();
                return result;
            }

            // Swift Code
            SulValidate.mSulValidate.IsName(SwiftCodeTxt, ref result);
            if (!result)
            {
                MessageBox.Show(this, SdlResources.getValue("strInvalidCharField"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                SwiftCodeTxt.Focus();
                SwiftCodeTxt.SelectAll();
                return result;
            }

            // True only when all six text fields pass; the account type combo is not checked.
            return true;
        }

        /// <summary>
        /// Intended to be called once per instance, because adding a second Text binding for the
        /// same control property throws in WinForms.
        /// </summary>
        public bool initialise(object pDataSource)
        {
            mDataSource = pDataSource;

            // Nothing is bound and false is returned when the database is inactive or the source
            // is null.
            if (SdlDB.Active && mDataSource != null)
            {
                NameTxt.DataBindings.Add("Text", mDataSource, "BankName");
                BranchTxt.DataBindings.Add("Text", mDataSource, "BankBranchName");
                AccHoldTxt.DataBindings.Add("Text", mDataSource, "BankAccountHolder");
                AccNoTxt.DataBindings.Add("Text", mDataSource, "BankAccountNumber");
                BranchCodeTxt.DataBindings.Add("Text", mDataSource, "BankBranchCode");
                SwiftCodeTxt.DataBindings.Add("Text", mDataSource, "BankSwiftCode");
                // The account type combo is bound through SdlCache to BankAccountTypeID, using the
                // cached bank account type lookup list as its items.
                SdlCache.DataBind(AccTypeCmb, SdlCache.LuLookupBankAccountTypes.list, mDataSource, "BankAccountTypeID");

                return true;
            }
            return false;
        }

        #endregion

        #region Dispose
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
        #endregion

        #region Form Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SulBankInfo));
            this.AccTypeCmb = new System.Windows.Forms.ComboBox();
            this.SwiftCodeTxt = new System.Windows.Forms.TextBox();
            this.BranchCodeTxt = new System.Windows.Forms.TextBox();
            this.AccNoTxt = new System.Windows.Forms.TextBox();
            this.AccHoldTxt = new System.Windows.Forms.TextBox();
            this.BranchTxt = new System.Windows.Forms.TextBox();
            this.NameTxt = new System.Windows.Forms.TextBox();
            this.AccNoLabl = new System.Windows.Forms.Label();
            this.AccHoldLabl = new System.Windows.Forms.Label();
            this.NameLabl = new System.Windows.Forms.Label();
            this.SwiftCodeLabl = new System.Windows.Forms.Label();
            this.AccTypeLabl = new System.Windows.Forms.Label();
            this.BranchLabl = new System.Windows.Forms.Label();
            this.BranchCodeLabl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // AccTypeCmb
            // 
            this.AccTypeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.AccTypeCmb, "AccTypeCmb");
            this.AccTypeCmb.Name = "AccTypeCmb";
            // 
            // SwiftCodeTxt
            // 
            resources.ApplyResources(this.SwiftCodeTxt, "SwiftCodeTxt");
            this.SwiftCodeTxt.Name = "SwiftCodeTxt";
            // 
            // BranchCodeTxt
            // 
            resources.ApplyResources(this.BranchCodeTxt, "BranchCodeTxt");
            this.BranchCodeTxt.Name = "BranchCodeTxt";
            // 
            // AccNoTxt
            // 
            resources.ApplyResources(this.AccNoTxt, "AccNoTxt");
            this.AccNoTxt.Name = "AccNoTxt";
            // 
            // AccHoldTxt
            // 
            resources.ApplyResources(this.AccHoldTxt, "AccHoldTxt");
            this.AccHoldTxt.Name = "AccHoldTxt";
            // 
            // BranchTxt
            // 
            resources.ApplyResources(this.BranchTxt, "BranchTxt");
            this.BranchTxt.Name = "BranchTxt";
            // 
            // NameTxt
            // 
            resources.ApplyResources(this.NameTxt, "NameTxt");
            this.NameTxt.Name = "NameTxt";
            // 
            // AccNoLabl
            // 
            resources.ApplyResources(this.AccNoLabl, "AccNoLabl");
            this.AccNoLabl.Name = "AccNoLabl";
            // 
            // AccHoldLabl
            // 
            resources.ApplyResources(this.AccHoldLabl, "AccHoldLabl");
            this.AccHoldLabl.Name = "AccHoldLabl";
            // 
            // NameLabl
            // 
            resources.ApplyResources(this.NameLabl, "NameLabl");
            this.NameLabl.Name = "NameLabl";
            // 
            // SwiftCodeLabl
            // 
            resources.ApplyResources(this.SwiftCodeLabl, "SwiftCodeLabl");
            this.SwiftCodeLabl.Name = "SwiftCodeLabl";
            // 
            // AccTypeLabl
            // 
            resources.ApplyResources(this.AccTypeLabl, "AccTypeLabl");
            this.AccTypeLabl.Name = "AccTypeLabl";
            // 
            // BranchLabl
            // 
            resources.ApplyResources(this.BranchLabl, "BranchLabl");
            this.BranchLabl.Name = "BranchLabl";
            // 
            // BranchCodeLabl
            // 
            resources.ApplyResources(this.BranchCodeLabl, "BranchCodeLabl");
            this.BranchCodeLabl.Name = "BranchCodeLabl";
            // 
            // SulBankInfo
            // 
            this.Controls.Add(this.AccTypeCmb);
            this.Controls.Add(this.SwiftCodeTxt);
            this.Controls.Add(this.BranchCodeTxt);
            this.Controls.Add(this.AccNoTxt);
            this.Controls.Add(this.AccHoldTxt);
            this.Controls.Add(this.BranchTxt);
            this.Controls.Add(this.NameTxt);
            this.Controls.Add(this.AccNoLabl);
            this.Controls.Add(this.AccHoldLabl);
            this.Controls.Add(this.NameLabl);
            this.Controls.Add(this.SwiftCodeLabl);
            this.Controls.Add(this.AccTypeLabl);
            this.Controls.Add(this.BranchLabl);
            this.Controls.Add(this.BranchCodeLabl);
            this.Name = "SulBankInfo";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
