/*
 * A fixed-size dialog that edits how one row of SdlPOSRevenueCentres, chosen by the POS revenue
 * id, is allocated between accommodation, conference and POS. On Load it reads the row's three
 * allocation flags, then its name and active flag, and uses the mode id to choose which radio
 * buttons show and which one starts checked. Save & Close turns the checked option into a batch of
 * UPDATE statements sent in one call, copies the check box into IsActive, sets mSaved and closes;
 * Close only clears mSaved. Toggling the active check box writes IsActive to the row at once,
 * apart from any save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SdlBase;
using System.Data;

namespace WelroVex
{
    public class AllocatedAccomRevenue : FormTemplate
    {
        //declare variables

        private bool mIsActive = false;
        /// <summary>
        /// Outside code can only read this; it holds the database value after Load and the check
        /// box state after Save &amp; Close.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return mIsActive;
            }

            private set
            {
                mIsActive = value;
            }
        }
        //---------if 1 - AllocateRevenue
          //---------if 2 - POSRevenue
        private int mAllocateID = -1;
        /// <summary>
        /// Key of the SdlPOSRevenueCentres row that every query and update in this form filters on;
        /// the constructor always replaces the -1.
        /// </summary>
        private int mPOSRevenueID = -1;

        /// <summary>
        /// Filled by RadioButtonLoad from the row's Accomodation, Conference and POS columns, and
        /// read by Load to pick the starting radio button.
        /// </summary>
        private bool mAccom = false;
        private bool mConf = false;
        private bool mPos = false;

        /// <summary>
        /// Name as loaded; Save compares the text box against it to decide whether to add a Name
        /// update.
        /// </summary>
        private string mRevenueName = "";

        /// <summary>
        /// Read by the caller after the dialog closes: true after Save &amp; Close, false after
        /// Close.
        /// </summary>
        public bool mSaved = false;

        /// <summary>
        /// pAllocateID picks the mode, 1 or 2, that Load and Save branch on; any other value skips
        /// both branches in each.
        /// </summary>
        public AllocatedAccomRevenue(int pAllocateID,int pPosRevenueID)
        {
            mAllocateID = pAllocateID;
            mPOSRevenueID = pPosRevenueID;

            InitializeComponent();
        }

        private void AllocatedAccomRevenue_Load(object sender, EventArgs e)
        {
            // Both loads must finish before the controls are set, since the branches below read
            // mAccom and mConf and the text box and check box take mRevenueName and mIsActive.
            RadioButtonLoad();

            getRevenueDetails();

            NameTxtBox.Text = mRevenueName;

            // Setting Checked raises IsActiveCheckBox_CheckedChanged when the value changes, so
            // for an active row Load writes IsActive back to the database with the same value.
            if (mIsActive)
                IsActiveCheckBox.Checked = true;
            else
                IsActiveCheckBox.Checked = false;
            //----------AllocateRevenue
            if (mAllocateID == 1)
            {
                // Mode 1 leaves the name read only and shows only the accommodation and conference
                // pair; the mode 2 buttons sit at the same positions, so they are hidden, disabled
                // and unchecked.
                NameTxtBox.Enabled = false;

                AllToPOS.Visible = false;

                AllToPOS.Checked = false;
                AllToAccomConf.Visible = false;

                AllToAccomConf.Enabled = false;
                AllToPOS.Enabled = false;
                AllToAccomConf.Checked = false;

                // Example: flags (false, false) or (true, anything) start on accommodation; only
                // (false, true) starts on conference.
                AllocateToAccom.Visible = true;
                AllocateToConf.Visible = true;

                //if  (false, false)
                if ((!mAccom && !mConf))
                    AllocateToAccom.Checked = true;
                else if (mAccom)
                    AllocateToAccom.Checked = true;
                else
                    AllocateToConf.Checked = true;

            }
            //-----------POSAllocateRevenue
            else if (mAllocateID == 2)
            {
               
                // Mode 2 shows only the POS and accommodation/conference pair; the latter starts
                // checked only when both flags are true, so (true, false) starts on POS.
                AllToPOS.Visible = true;
                AllToPOS.Enabled = true;
                AllocateToAccom.Visible = false;
                AllocateToConf.Visible = false;

                if (mAccom && mConf)
                    AllToAccomConf.Checked = true;
                else
                    AllToPOS.Checked = true;
            }
        }

        #region Load

        /// <summary>
        /// If no row matches, the loop body never runs and the name stays empty and the active flag
        /// false; if several match, the last row wins.
        /// </summary>
        private void getRevenueDetails()
        {
            DataTable Dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT Name,IsActive FROM SdlPOSRevenueCentres WHERE POSRevenueID = " + mPOSRevenueID.ToString()));

            //it will load only once..
            foreach (DataRow dr in Dt.Rows)
            {
                mRevenueName = SdlDB.SQLGetString(dr[0]);
                mIsActive = SdlDB.SQLGetBoolean(dr[1]);
            }
        }

        

        private void RadioButtonLoad()
        {
            string sqlBit = "";
            // Each scalar subquery returns the column only when it equals true for the row, so the
            // single result row has three columns in the order accommodation, conference, POS,
            // which the loop reads by index.
            sqlBit = "SELECT (SELECT Accomodation FROM SdlPOSRevenueCentres WHERE POSRevenueID = " + mPOSRevenueID.ToString() + " AND Accomodation =" + SdlDB.SQLBoolean(true) + ")," +
                                  "(SELECT Conference FROM SdlPOSRevenueCentres WHERE POSRevenueID = " + mPOSRevenueID.ToString() + " AND Conference =" + SdlDB.SQLBoolean(true) + ")," +
                                  "(SELECT POS FROM SdlPOSRevenueCentres WHERE POSRevenueID = " + mPOSRevenueID.ToString() + " AND POS =" + SdlDB.SQLBoolean(true) + ")";

            DataTable dt = new DataTable();
            dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sqlBit));

            foreach (DataRow dr in dt.Rows)
            {
               mAccom = SdlDB.SQLGetBoolean(dr[0]);
               mConf = SdlDB.SQLGetBoolean(dr[1]);
               mPos = SdlDB.SQLGetBoolean(dr[2]);
            }

        }

        #endregion

        #region eventHandling

        //save
        private void SaveClose_Click(object sender, EventArgs e)
        {
            string pos = "";

            // Mode 1 writes Accomodation and Conference as opposite values taken from the checked
            // button; if neither is checked, pos stays empty.
            if (mAllocateID == 1)
            {
                if (AllocateToAccom.Checked)
                {
                    pos =  " UPDATE SdlPOSRevenueCentres SET Accomodation = " + SdlDB.SQLBoolean(true) +
                                       " WHERE POSRevenueID = " + mPOSRevenueID.ToString();
                    pos = pos +  " UPDATE SdlPOSRevenueCentres SET Conference = " + SdlDB.SQLBoolean(false) +
                                        " WHERE POSRevenueID = " + mPOSRevenueID.ToString();
                }
                else if (AllocateToConf.Checked)
                {
                    pos = " UPDATE SdlPOSRevenueCentres SET Accomodation = " + SdlDB.SQLBoolean(false) +
                                        " WHERE POSRevenueID = " + mPOSRevenueID.ToString() ;
                    pos = pos + " UPDATE SdlPOSRevenueCentres SET Conference = " + SdlDB.SQLBoolean(true) +
                                        " WHERE POSRevenueID = " + mPOSRevenueID.ToString();
                }

            }
            else if (mAllocateID == 2)
            {
                // Mode 2 writes all three flags: accommodation/conference sets both of those true
                // and POS false, and any other state sets only POS true.
                if (AllToAccomConf.Checked)
                {
                    pos = " UPDATE SdlPOSRevenueCentres SET Accomodation = " + SdlDB.SQLBoolean(true) +
                                        " WHERE POSRevenueID = " + mPOSRevenueID.ToString();
                    pos = pos + " UPDATE SdlPOSRevenueCentres SET Conference = " + SdlDB.SQLBoolean(true) +
                                        " WHERE POSRevenueID = " + mPOSRevenueID.ToString();
                    pos = pos + " UPDATE SdlPOSRevenueCentres SET POS = " + SdlDB.SQLBoolean(false) +
                                        " WHERE POSRevenueID = " + mPOSRevenueID.ToString();
                }
                else
                {
                    pos = " UPDATE SdlPOSRevenueCentres SET Accomodation = " + SdlDB.SQLBoolean(false) +
                                        " WHERE POSRevenueID = " + mPOSRevenueID.ToString();
                    pos = pos + " UPDATE SdlPOSRevenueCentres SET Conference = " + SdlDB.SQLBoolean(false) +
                                        " WHERE POSRevenueID = " + mPOSRevenueID.ToString();
                    pos = pos + " UPDATE SdlPOSRevenueCentres SET POS = " + SdlDB.SQLBoolean(true) +
                                        " WHERE POSRevenueID = " + mPOSRevenueID.ToString();
                }
                // The name is written only in mode 2 and only when changed; doubling single quotes
                // keeps the text inside the SQL literal, so Joe's Bar becomes Joe''s Bar.
                if (NameTxtBox.Text != mRevenueName)
                {
                    pos = pos + " UPDATE SdlPOSRevenueCentres SET Name = '" + NameTxtBox.Text.Replace("'", "''")  +
                                          "' WHERE POSRevenueID = " + mPOSRevenueID.ToString();
                }
                
                
            }

            // The statements built above are joined by spaces into one string and sent in a single
            // call.
            SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(pos));

            // IsActive only mirrors the check box here; the database value was already written by
            // the CheckedChanged handler.
            if (IsActiveCheckBox.Checked)
                IsActive = true;
            else
                IsActive = false;


            mSaved = true;
            base.Close();
        }

        //close
        private void Close_Click(object sender, EventArgs e)
        {
            mSaved = false;
            base.Close();
        }

        /// <summary>
        /// Runs on every change to the check box, including the one made during Load, and writes
        /// straight away, so the value stays written even if the dialog is then left with Close.
        /// </summary>
        private void IsActiveCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            string sql = "";
            if (IsActiveCheckBox.Checked)
                sql = sql + " UPDATE SdlPOSRevenueCentres SET IsActive = " + SdlDB.SQLBoolean(true) + 
                                        " WHERE POSRevenueID = " + mPOSRevenueID.ToString();
            else
                sql = sql + " UPDATE SdlPOSRevenueCentres SET IsActive = " + SdlDB.SQLBoolean(false) +
                                       " WHERE POSRevenueID = " + mPOSRevenueID.ToString();

            SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sql));
        }
        #endregion eventHandling

        #region Disposing
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        //variables

        private System.Windows.Forms.RadioButton AllToAccomConf;
        private System.Windows.Forms.Button SaveAndClose;
        /// <summary>
        /// This field named Close hides the inherited Close method, which is why both handlers call
        /// base.Close().
        /// </summary>
        private System.Windows.Forms.Button Close;
        private System.Windows.Forms.RadioButton AllToPOS;
        private System.Windows.Forms.RadioButton AllocateToConf;
        private System.Windows.Forms.RadioButton AllocateToAccom;
        private System.Windows.Forms.TextBox NameTxtBox;
        private System.Windows.Forms.CheckBox IsActiveCheckBox;
        private IContainer components = null;

        /// <summary>
        /// All four radio buttons are added straight to the form, so they form one group and
        /// checking one clears the others; AllToAccomConf shares its location with AllocateToAccom
        /// and AllToPOS with AllocateToConf, which is why Load hides one pair.
        /// </summary>
        private void InitializeComponent()
        {
            this.AllToAccomConf = new System.Windows.Forms.RadioButton();
            this.SaveAndClose = new System.Windows.Forms.Button();
            this.Close = new System.Windows.Forms.Button();
            this.AllToPOS = new System.Windows.Forms.RadioButton();
            this.AllocateToConf = new System.Windows.Forms.RadioButton();
            this.AllocateToAccom = new System.Windows.Forms.RadioButton();
            this.NameTxtBox = new System.Windows.Forms.TextBox();
            this.IsActiveCheckBox = new System.Windows.Forms.CheckBox();

            System.Windows.Forms.Label NameLbl = new System.Windows.Forms.Label();

            this.SuspendLayout();
            // 
            // NameLbl
            // 
            NameLbl.AutoSize = true;
            NameLbl.Location = new System.Drawing.Point(8, 15);
            NameLbl.Name = "NameLbl";
            NameLbl.Size = new System.Drawing.Size(41, 13);
            NameLbl.TabIndex = 12;
            NameLbl.Text = "Name :";
            // 
            // AllToAccomConf
            // 
            this.AllToAccomConf.AutoSize = true;
            this.AllToAccomConf.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AllToAccomConf.Location = new System.Drawing.Point(11, 39);
            this.AllToAccomConf.Name = "AllToAccomConf";
            this.AllToAccomConf.Size = new System.Drawing.Size(248, 19);
            this.AllToAccomConf.TabIndex = 4;
            this.AllToAccomConf.Text = "Allocate to Accommodation  / Conference";
            this.AllToAccomConf.UseVisualStyleBackColor = true;
            // 
            // SaveAndClose

            this.SaveAndClose.Location = new System.Drawing.Point(105, 87);
            this.SaveAndClose.Name = "SaveAndClose";
            this.SaveAndClose.Size = new System.Drawing.Size(85, 29);
            this.SaveAndClose.TabIndex = 6;
            this.SaveAndClose.Text = "Save & Close";
            this.SaveAndClose.UseMnemonic = false;
            this.SaveAndClose.UseVisualStyleBackColor = true;
            this.SaveAndClose.Click += new System.EventHandler(this.SaveClose_Click);
            // 
            // Close
            // 
            this.Close.Location = new System.Drawing.Point(196, 87);
            this.Close.Name = "Close";
            this.Close.Size = new System.Drawing.Size(80, 29);
            this.Close.TabIndex = 7;
            this.Close.Text = "Close";
            this.Close.UseVisualStyleBackColor = true;
            this.Close.Click += new System.EventHandler(this.Close_Click);
            // 
            // AllToPOS
            // 
            this.AllToPOS.AutoSize = true;
            this.AllToPOS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AllToPOS.Location = new System.Drawing.Point(11, 64);
            this.AllToPOS.Name = "AllToPOS";
            this.AllToPOS.Size = new System.Drawing.Size(109, 19);
            this.AllToPOS.TabIndex = 9;
            this.AllToPOS.Text = "Allocate to POS";
            this.AllToPOS.UseVisualStyleBackColor = true;
            // 
            // AllocateToConf
            // 
            this.AllocateToConf.AutoSize = true;
            this.AllocateToConf.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AllocateToConf.Location = new System.Drawing.Point(11, 64);
            this.AllocateToConf.Name = "AllocateToConf";
            this.AllocateToConf.Size = new System.Drawing.Size(147, 19);
            this.AllocateToConf.TabIndex = 10;
            this.AllocateToConf.Text = "Allocate to Conference";
            this.AllocateToConf.UseVisualStyleBackColor = true;
            // 
            // AllocateToAccom
            // 
            this.AllocateToAccom.AutoSize = true;
            this.AllocateToAccom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AllocateToAccom.Location = new System.Drawing.Point(11, 39);
            this.AllocateToAccom.Name = "AllocateToAccom";
            this.AllocateToAccom.Size = new System.Drawing.Size(162, 19);
            this.AllocateToAccom.TabIndex = 11;
            this.AllocateToAccom.Text = "Allocate to Accomodation";
            this.AllocateToAccom.UseVisualStyleBackColor = true;
            // 
            // NameTxtBox
            // 
            this.NameTxtBox.BackColor = System.Drawing.Color.LightBlue;
            this.NameTxtBox.Location = new System.Drawing.Point(55, 12);
            this.NameTxtBox.Name = "NameTxtBox";
            this.NameTxtBox.Size = new System.Drawing.Size(149, 20);
            this.NameTxtBox.TabIndex = 13;
            // 
            // IsActiveCheckBox
            // 
            this.IsActiveCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.IsActiveCheckBox.ForeColor = System.Drawing.Color.Red;
            this.IsActiveCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.IsActiveCheckBox.Location = new System.Drawing.Point(208, 12);
            this.IsActiveCheckBox.Name = "IsActiveCheckBox";
            this.IsActiveCheckBox.Size = new System.Drawing.Size(77, 20);
            this.IsActiveCheckBox.TabIndex = 74;
            this.IsActiveCheckBox.Text = "Is Active";
            this.IsActiveCheckBox.CheckedChanged += new System.EventHandler(this.IsActiveCheckBox_CheckedChanged);
            // 
            // AllocatedAccomRevenue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(287, 125);
            this.ControlBox = false;
            this.Controls.Add(IsActiveCheckBox);
            this.Controls.Add(this.NameTxtBox);
            this.Controls.Add(NameLbl);
            this.Controls.Add(this.AllocateToAccom);
            this.Controls.Add(this.AllocateToConf);
            this.Controls.Add(this.AllToPOS);
            this.Controls.Add(this.Close);
            this.Controls.Add(this.SaveAndClose);
            this.Controls.Add(this.AllToAccomConf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximumSize = new System.Drawing.Size(293, 154);
            this.MinimumSize = new System.Drawing.Size(293, 154);
            this.Name = "AllocatedAccomRevenue";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Allocated Revenue";
            this.Load += new System.EventHandler(this.AllocatedAccomRevenue_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
