/*
 * Collects an effective date and old and new values for two tax percentages (a standard one and
 * one labelled "Rule", held in the Long* fields), then runs the "ChangeVat" stored procedure and
 * reports its result. The constructor sets input filters and starting values. The Update click
 * handler fills blanks with zero, parses all four values, asks for confirmation and hands them to
 * updateTaxPercentages. That method sends six named parameters and reads a status word from the
 * first cell of each returned table. The designer partial builds the controls and wires both
 * button handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF.Enums;
using SemperWCF = SdlBase.SemperWCF;

namespace WelroVex
{
    public partial class SolberexUpdateVat : FormTemplate
    {
        public SolberexUpdateVat()
        {
            InitializeComponent();

            // With no active database the form still opens, but the input filters and prefilled
            // values below are skipped, so the four boxes start empty.
            if (SdlDB.Active == false) return;

            //To initialise variables.
            SulValidateText.initialise(textBoxOldTaxPercentage, 6, "0-9,.", true);
            // All four percentage boxes get the same settings, so the standard and long-stay
            // values accept the same input.
            SulValidateText.initialise(textBoxNewTaxPercentage, 6, "0-9,.", true);
            SulValidateText.initialise(textBoxOldLongTaxPercentage, 6, "0-9,.", true);
            SulValidateText.initialise(textBoxNewLongTaxPercentage, 6, "0-9,.", true);

            // Prefilled starting values that the user can edit before pressing Update.
            datePickerEffectiveDate.Value = new DateTime(2018, 04, 01).Date;
            textBoxOldTaxPercentage.Text = "14";
            textBoxNewTaxPercentage.Text = "15";
            textBoxOldLongTaxPercentage.Text = "8.4";
            textBoxNewLongTaxPercentage.Text = "9";
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Closes the dialog without touching the database; nothing is sent unless Update was
            // confirmed.
            Close();
        }

        private void buttonUpdateTaxPercentages_Click(object sender, EventArgs e)
        {
            // A blank box is written back as "0" so the user sees what was sent and parsing
            // succeeds; a box holding only spaces is not empty here and fails parsing instead.
            if (String.IsNullOrEmpty(this.textBoxOldTaxPercentage.Text) == true)
                this.textBoxOldTaxPercentage.Text = "0"; //Default value

            if (String.IsNullOrEmpty(this.textBoxNewTaxPercentage.Text) == true)
                this.textBoxNewTaxPercentage.Text = "0"; //Default value

            if (String.IsNullOrEmpty(this.textBoxOldLongTaxPercentage.Text) == true)
                this.textBoxOldLongTaxPercentage.Text = "0"; //Default value

            if (String.IsNullOrEmpty(this.textBoxNewLongTaxPercentage.Text) == true)
                this.textBoxNewLongTaxPercentage.Text = "0"; //Default value


            // Only the calendar date is kept, so the time of day the picker holds never reaches
            // the stored procedure.
            DateTime date = this.datePickerEffectiveDate.Value.Date;
            Double oldTaxPercentage, newTaxPercentage, oldLongTaxPercentage, newLongTaxPercentage;
            // The || chain stops at the first bad field; any failure shows one warning and returns
            // before confirmation, so no partial update is sent.
            if (!tryParsePercentage(this.textBoxOldTaxPercentage.Text, out oldTaxPercentage) ||
                !tryParsePercentage(this.textBoxNewTaxPercentage.Text, out newTaxPercentage) ||
                !tryParsePercentage(this.textBoxOldLongTaxPercentage.Text, out oldLongTaxPercentage) ||
                !tryParsePercentage(this.textBoxNewLongTaxPercentage.Text, out newLongTaxPercentage))
            {
                MessageBox.Show("Please enter valid tax percentages.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only Cancel aborts; OK goes on to the update.
            DialogResult resp = MessageBox.Show("This will update all tax (VAT) percentages effective from " + date.ToLongDateString(), "Semper",
                                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (resp == DialogResult.Cancel)
                return;

            updateTaxPercentages(date, oldTaxPercentage, newTaxPercentage, oldLongTaxPercentage, newLongTaxPercentage);
        }

        /// <summary>
        /// Commas become dots before an invariant-culture parse, so "8,4" and "8.4" both give 8.4,
        /// while "1,2.3" becomes "1.2.3" and fails.
        /// </summary>
        private static bool tryParsePercentage(String pText, out Double pValue)
        {
            return Double.TryParse(pText.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out pValue);
        }

        /// <summary>
        /// Parameter names and types must match what "ChangeVat" expects; the outcome is taken from
        /// the returned tables, not from any parameter.
        /// </summary>
        private void updateTaxPercentages(DateTime pDate, Double pOldTaxPercentage, Double pNewTaxPercentage, Double pOldLongTaxPercentage, Double pNewLongTaxPercentage)
        {
            // Create a wait info screen
            SulWaitDiag sDiag = new SulWaitDiag("Loading, Please wait...", "");

            // Create parameters
            List<SemperWCF.Structs.DBParam> parms = new List<SemperWCF.Structs.DBParam>();
            // A new DBParam is created before each block, so entries already added to the list are
            // not changed by later assignments.
            SemperWCF.Structs.DBParam param;

            param = new SemperWCF.Structs.DBParam();
            param.Name = "@Date";
            param.DBType = DbType.DateTime;
            param.Value = pDate;
            parms.Add(param);

            param = new SemperWCF.Structs.DBParam();
            param.Name = "@OldTaxPerc";
            param.DBType = DbType.Double;
            param.Value = pOldTaxPercentage;
            parms.Add(param);

            param = new SemperWCF.Structs.DBParam();
            param.Name = "@TaxPerc";
            param.DBType = DbType.Double;
            param.Value = pNewTaxPercentage;
            parms.Add(param);

            param = new SemperWCF.Structs.DBParam();
            param.Name = "@OldLongTaxPerc";
            param.DBType = DbType.Double;
            param.Value = pOldLongTaxPercentage;
            parms.Add(param);

            param = new SemperWCF.Structs.DBParam();
            param.Name = "@LongTaxPerc";
            param.DBType = DbType.Double;
            param.Value = pNewLongTaxPercentage;
            parms.Add(param);

            param = new SemperWCF.Structs.DBParam();
            param.Name = "@ReturnValue";
            param.DBType = DbType.String;
            // "@ReturnValue" is sent as a string parameter with an empty starting value.
            param.Value = "";
            parms.Add(param);

            // The wait dialog stays open for the length of this call.
            DataSet ds = SdlBase.SdlDB.DBServer.GetDataSetStoredProcedure2("ChangeVat", parms);
            String response = String.Empty;

            // If no tables come back, response stays empty and the message box below shows blank
            // text.
            if ((ds != null) && (ds.Tables != null) && (ds.Tables.Count > 0))
            {
                // Every table is checked in order; a later matching status replaces the earlier
                // response, and a first cell holding any other text leaves response unchanged.
                foreach (DataTable dt in ds.Tables)
                {
                    // Guards each step down to the first cell, so an empty table or empty row is
                    // skipped rather than indexed.
                    if ((dt.Rows != null) && (dt.Rows.Count > 0) && (dt.Rows[0].ItemArray != null) && (dt.Rows[0].ItemArray.Length > 0) &&
                        (dt.Rows[0].ItemArray[0] != null))
                    {
                        // The comparison is exact and case-sensitive, so "success" matches neither
                        // branch and leaves response unchanged.
                        if (Convert.ToString(dt.Rows[0].ItemArray[0]) == "Success")
                        {
                            // The activity is logged only on "Success", once for each table that
                            // reports it.
                            SdlDB.DBServer.AddActivity("User executed VAT change to the system as of " + pDate.ToLongDateString(), ActivityCategory.WebServer, -1, SdlCache.ActiveUserID);
                            response = "VAT successfully changed";
                        }
                        else if (Convert.ToString(dt.Rows[0].ItemArray[0]) == "No Tax")
                            response = "No tax set up with value of " + pOldTaxPercentage.ToString() + "% or " + pOldLongTaxPercentage.ToString() + "% for long stay";
                    }
                }
            }

            // The wait dialog is closed before the result message so the two never show together.
            sDiag.kill();

            // Shown whatever the outcome, including an empty response when no status matched.
            MessageBox.Show(response, "Semper",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information,
                                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }
    }
    #region Windows Form Designer generated code

    partial class SolberexUpdateVat
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.Label EffectiveDateLabel;
        private System.Windows.Forms.TextBox textBoxNewTaxPercentage;
        private System.Windows.Forms.Label labelNewTaxPercentage;
        private System.Windows.Forms.DateTimePicker datePickerEffectiveDate;
        private System.Windows.Forms.Button buttonUpdateTaxPercentages;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelOldTaxPercentage;
        private System.Windows.Forms.TextBox textBoxOldTaxPercentage;
        private System.Windows.Forms.Label labelOldLongTaxPercentage;
        private System.Windows.Forms.TextBox textBoxOldLongTaxPercentage;
        private System.Windows.Forms.Label labelNewLongTaxPercentage;
        private System.Windows.Forms.TextBox textBoxNewLongTaxPercentage;
        /// <summary>
        /// Stays null unless the designer code creates components, so Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes components only when called through Dispose() and they exist; the base
            // class handles the rest.
            if (disposing && components != null)
            {
                components.Dispose();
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
            this.EffectiveDateLabel = new System.Windows.Forms.Label();
            this.textBoxNewTaxPercentage = new System.Windows.Forms.TextBox();
            this.labelNewTaxPercentage = new System.Windows.Forms.Label();
            this.datePickerEffectiveDate = new System.Windows.Forms.DateTimePicker();
            this.buttonUpdateTaxPercentages = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelOldTaxPercentage = new System.Windows.Forms.Label();
            this.textBoxOldTaxPercentage = new System.Windows.Forms.TextBox();
            this.labelOldLongTaxPercentage = new System.Windows.Forms.Label();
            this.textBoxOldLongTaxPercentage = new System.Windows.Forms.TextBox();
            this.labelNewLongTaxPercentage = new System.Windows.Forms.Label();
            this.textBoxNewLongTaxPercentage = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // EffectiveDateLabel
            // 
            this.EffectiveDateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EffectiveDateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.EffectiveDateLabel.Location = new System.Drawing.Point(73, 14);
            this.EffectiveDateLabel.Name = "EffectiveDateLabel";
            this.EffectiveDateLabel.Size = new System.Drawing.Size(99, 20);
            this.EffectiveDateLabel.TabIndex = 11;
            this.EffectiveDateLabel.Text = "Effective Date :";
            this.EffectiveDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxNewTaxPercentage
            // 
            this.textBoxNewTaxPercentage.Location = new System.Drawing.Point(178, 66);
            this.textBoxNewTaxPercentage.Name = "textBoxNewTaxPercentage";
            this.textBoxNewTaxPercentage.Size = new System.Drawing.Size(145, 20);
            this.textBoxNewTaxPercentage.TabIndex = 10;
            // 
            // labelNewTaxPercentage
            // 
            this.labelNewTaxPercentage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNewTaxPercentage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelNewTaxPercentage.Location = new System.Drawing.Point(36, 64);
            this.labelNewTaxPercentage.Name = "labelNewTaxPercentage";
            this.labelNewTaxPercentage.Size = new System.Drawing.Size(136, 20);
            this.labelNewTaxPercentage.TabIndex = 12;
            this.labelNewTaxPercentage.Text = "New Tax Percentage :";
            this.labelNewTaxPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // datePickerEffectiveDate
            // 
            this.datePickerEffectiveDate.Location = new System.Drawing.Point(179, 14);
            this.datePickerEffectiveDate.Name = "datePickerEffectiveDate";
            this.datePickerEffectiveDate.Size = new System.Drawing.Size(145, 20);
            this.datePickerEffectiveDate.TabIndex = 13;
            // 
            // buttonUpdateTaxPercentages
            // 
            this.buttonUpdateTaxPercentages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUpdateTaxPercentages.Enabled = true;
            this.buttonUpdateTaxPercentages.Location = new System.Drawing.Point(152, 153);
            this.buttonUpdateTaxPercentages.Name = "buttonUpdateTaxPercentages";
            this.buttonUpdateTaxPercentages.Size = new System.Drawing.Size(86, 25);
            this.buttonUpdateTaxPercentages.TabIndex = 14;
            this.buttonUpdateTaxPercentages.Text = "Update";
            this.buttonUpdateTaxPercentages.UseVisualStyleBackColor = true;
            this.buttonUpdateTaxPercentages.Click += new System.EventHandler(this.buttonUpdateTaxPercentages_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(244, 153);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(80, 25);
            this.buttonClose.TabIndex = 15;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelOldTaxPercentage
            // 
            this.labelOldTaxPercentage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOldTaxPercentage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelOldTaxPercentage.Location = new System.Drawing.Point(40, 37);
            this.labelOldTaxPercentage.Name = "labelOldTaxPercentage";
            this.labelOldTaxPercentage.Size = new System.Drawing.Size(132, 20);
            this.labelOldTaxPercentage.TabIndex = 17;
            this.labelOldTaxPercentage.Text = "Old Tax Percentage :";
            this.labelOldTaxPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxOldTaxPercentage
            // 
            this.textBoxOldTaxPercentage.Location = new System.Drawing.Point(178, 40);
            this.textBoxOldTaxPercentage.Name = "textBoxOldTaxPercentage";
            this.textBoxOldTaxPercentage.Size = new System.Drawing.Size(145, 20);
            this.textBoxOldTaxPercentage.TabIndex = 16;
            // 
            // labelOldLongTaxPercentage
            // 
            this.labelOldLongTaxPercentage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOldLongTaxPercentage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelOldLongTaxPercentage.Location = new System.Drawing.Point(9, 91);
            this.labelOldLongTaxPercentage.Name = "labelOldLongTaxPercentage";
            this.labelOldLongTaxPercentage.Size = new System.Drawing.Size(163, 20);
            this.labelOldLongTaxPercentage.TabIndex = 21;
            this.labelOldLongTaxPercentage.Text = "Old Rule Tax Percentage :";
            this.labelOldLongTaxPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxOldLongTaxPercentage
            // 
            this.textBoxOldLongTaxPercentage.Location = new System.Drawing.Point(178, 93);
            this.textBoxOldLongTaxPercentage.Name = "textBoxOldLongTaxPercentage";
            this.textBoxOldLongTaxPercentage.Size = new System.Drawing.Size(145, 20);
            this.textBoxOldLongTaxPercentage.TabIndex = 20;
            // 
            // labelNewLongTaxPercentage
            // 
            this.labelNewLongTaxPercentage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNewLongTaxPercentage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelNewLongTaxPercentage.Location = new System.Drawing.Point(6, 116);
            this.labelNewLongTaxPercentage.Name = "labelNewLongTaxPercentage";
            this.labelNewLongTaxPercentage.Size = new System.Drawing.Size(166, 20);
            this.labelNewLongTaxPercentage.TabIndex = 19;
            this.labelNewLongTaxPercentage.Text = "New Rule Tax Percentage :";
            this.labelNewLongTaxPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxNewLongTaxPercentage
            // 
            this.textBoxNewLongTaxPercentage.Location = new System.Drawing.Point(178, 119);
            this.textBoxNewLongTaxPercentage.Name = "textBoxNewLongTaxPercentage";
            this.textBoxNewLongTaxPercentage.Size = new System.Drawing.Size(145, 20);
            this.textBoxNewLongTaxPercentage.TabIndex = 18;
            // 
            // SolberexUpdateVat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 190);
            this.Controls.Add(this.labelOldLongTaxPercentage);
            this.Controls.Add(this.textBoxOldLongTaxPercentage);
            this.Controls.Add(this.labelNewLongTaxPercentage);
            this.Controls.Add(this.textBoxNewLongTaxPercentage);
            this.Controls.Add(this.labelOldTaxPercentage);
            this.Controls.Add(this.textBoxOldTaxPercentage);
            this.Controls.Add(this.buttonUpdateTaxPercentages);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.datePickerEffectiveDate);
            this.Controls.Add(this.labelNewTaxPercentage);
            this.Controls.Add(this.EffectiveDateLabel);
            this.Controls.Add(this.textBoxNewTaxPercentage);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(359, 221);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(359, 221);
            this.Name = "SolberexUpdateVat";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update Vat";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
    #endregion
}
