/*
 * A dialog that lets the user enter and save an alternative-currency exchange rate, plus an
 * exclude-local-price flag, for a reservation. The constructor loads the currency list and fills
 * the form from the reservation only when the database is active, the booking is not at status 3,
 * is active, and the venue has foreign currency switched on. Save validates the typed rate into
 * mExchangeRate, asks for confirmation, then updates either the one booking or its whole group. On
 * success it sets SavedRate and SavedDateTime and logs a finance activity when the rate changed;
 * callers read Saved, SavedRate and SavedDateTime after the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
    public class ApplyExchangeRateForm : SdlBase.FormTemplate
    {
        /// <summary>
        /// Set only once every constructor check passes; it stays null otherwise.
        /// </summary>
        private SdhReservation mRes;

        /// <summary>
        /// Written by doChecks through TryParse; it holds a usable rate only after doChecks returns
        /// true.
        /// </summary>
        private decimal mExchangeRate;

        /// <summary>
        /// Rate the booking had when the form opened, compared on save to decide whether to log an
        /// activity.
        /// </summary>
        private decimal mLoadedRate;

        public SdhReservation Reservation
        {
            get { return mRes; }
        }

        /// <summary>
        /// Starts false and turns true only after a confirmed update reports success.
        /// </summary>
        public bool Saved { get; set; }

        public decimal SavedRate { get; set; }

        public DateTime SavedDateTime { get; set; }

        List<SdhCurrency> mCurrencies = null;

        public ApplyExchangeRateForm(SdhReservation pRes)
        {
            // Returns before the controls are built when the database is not active.
            if (!SdlDB.Active) return;

            InitializeComponent();

            mCurrencies = SdlDB.DBServer.LoadAllCurrencies();
            
            // Status 3 shows a message and returns before mRes is set, so the form is left
            // unfilled.
            switch(pRes.ReservationStatusID) 
            { 
                case 3: // checked out
                MessageBox.Show(this, "Booking has already been Checked-Out.\n\nChange the Reservation Status first.", "Semper", MessageBoxButtons.OK, 
                    MessageBoxIcon.Asterisk);
                    return; 
            }

            if (!pRes.IsActive) return;
            

            if(!SdlCache.ActiveVenueActivateForeignCurrency)
                return;

            if(mCurrencies == null || mCurrencies.Count < 0)
                return;

            // Reached only when all checks above pass; the form is filled only from here on.
            mRes = pRes;

            Saved = false;
            SavedRate = decimal.Zero;
            SavedDateTime = DateTime.MinValue;

            SulValidateText.initialise(rateInputTextBox, 20, "0-9,.", true);

            ToolTip mToolTip = new ToolTip();
            string tool = "Save the entered rate on the booking(s).";
            mToolTip.ToolTipTitle = "Save: ";
            mToolTip.SetToolTip(SaveBtn, tool);

            loadExchangeCurrency();
        }

        private void loadExchangeCurrency()
        {
            mLoadedRate = mRes.CurrencyRate;

            rateInputTextBox.Text = mRes.CurrencyRate.ToString();

            checkBoxExcludeLocalPricePDF.Checked = mRes.ExcludeLocalPricePDF;

            // A positive currency number on the booking gives its own symbol and rate; otherwise
            // the venue's alternative currency supplies both, and if there is none the labels keep
            // their designer text.
            if(mRes.CurrencyNumber > 0)
            {
                CurrencyCode c = SdlCache.GetCurrencyCode(mRes.CurrencyNumber);

                rateSymbolLbl.Text = c.Symbol;

                exchangeRateLbl.Text = "(" + mRes.CurrencyRate.ToString() + ")";
            }
            else
            {
                SdhCurrency c = SdlCache.GetVenueAltCurrency();

                if (c == null) return;

                rateSymbolLbl.Text = c.Symbol;

                exchangeRateLbl.Text = "(" + c.ExchangeRate.ToString() + ")";
            }
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            if(!doChecks()) return;

            string mMessage;

            // A negative group folio takes the single-booking path and passes false to the update;
            // any other folio passes true and uses the group message.
            if(mRes.GroupReservationFolio < 0) 
            {
                mMessage = "This will save this currency rate of : " + rateSymbolLbl.Text + " " + mExchangeRate.ToString() +" on to this reservation and will update all transactions with the new rate.";

                DialogResult Dialog = MessageBox.Show(mMessage, "Semper", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                switch (Dialog)
                {
                    case DialogResult.OK:
                        // The check box value goes onto the reservation before the update, which
                        // takes mRes by ref.
                        mRes.ExcludeLocalPricePDF = checkBoxExcludeLocalPricePDF.Checked;
                        Saved = SdlDB.DBServer.UpdateReservationExchangeRate(ref mRes, false, mExchangeRate);
                        break;
                    case DialogResult.Cancel:
                        Saved = false;
                        break;
                }
            }
            else 
            {
                mMessage = "This will save the exchange rate on all reservations in the group and update all transactions in the group with the new rate.";

                DialogResult Dialog = MessageBox.Show(mMessage, "Semper", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                switch (Dialog)
                {
                    case DialogResult.OK:
                        mRes.ExcludeLocalPricePDF = checkBoxExcludeLocalPricePDF.Checked;
                        Saved = SdlDB.DBServer.UpdateReservationExchangeRate(ref mRes, true, mExchangeRate);
                        break;
                    case DialogResult.Cancel:
                        Saved = false;
                        break;
                }
            }
                

            

            // Saved stays false on Cancel or a failed update, so nothing is recorded; the form
            // closes either way.
            if(Saved) 
            {
                SavedRate = mExchangeRate;
                SavedDateTime = DateTime.Now;

                // Logged only when the rate differs, so going from 1.5 to 1.6 records an activity
                // but saving 1.5 again does not.
                if (mLoadedRate != mExchangeRate) SdlDB.DBServer.AddActivity("User changed the alternative currency rate on booking from " + mLoadedRate.ToString() + " to " + mExchangeRate.ToString(),
                        SdlBase.SemperWCF.Enums.ActivityCategory.FINANCE, mRes.ReservationID, SdlCache.ActiveUserID);

                MessageBox.Show("Saved Successfully !", "Semper", MessageBoxButtons.OK , MessageBoxIcon.Asterisk);
            }

            Close();
        }

        /// <summary>
        /// Checks run in order (empty, not a decimal, not above zero), and the first failure shows
        /// a message and returns false; for example "0" parses but fails the last check.
        /// </summary>
        private bool doChecks() 
        {
            if(string.IsNullOrEmpty(rateInputTextBox.Text.Trim())) 
            {
                MessageBox.Show("The rate may not be left empty!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else
                if(!decimal.TryParse(rateInputTextBox.Text.Trim(), out mExchangeRate)) 
                {
                    MessageBox.Show("Please enter a valid Rate!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                else
                    if(Convert.ToDecimal(mExchangeRate) <= decimal.Zero) 
                    {
                        MessageBox.Show("The rate may not be less than 0!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

            return true;
        }

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Label rateLbl;
        private System.Windows.Forms.TextBox rateInputTextBox;
        private System.Windows.Forms.Label exchangeRateLbl;
        private System.Windows.Forms.Button SaveBtn;
        private System.Windows.Forms.Label rateSymbolLbl;
        private System.Windows.Forms.Label CurrentRatelabel;
        private System.Windows.Forms.CheckBox checkBoxExcludeLocalPricePDF;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Equal minimum and maximum sizes fix the window at 450 by 273.
        /// </summary>
        private void InitializeComponent()
        {
            this.rateLbl = new System.Windows.Forms.Label();
            this.rateInputTextBox = new System.Windows.Forms.TextBox();
            this.exchangeRateLbl = new System.Windows.Forms.Label();
            this.SaveBtn = new System.Windows.Forms.Button();
            this.rateSymbolLbl = new System.Windows.Forms.Label();
            this.CurrentRatelabel = new System.Windows.Forms.Label();
            this.checkBoxExcludeLocalPricePDF = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // rateLbl
            // 
            this.rateLbl.AutoSize = true;
            this.rateLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rateLbl.Location = new System.Drawing.Point(18, 20);
            this.rateLbl.Name = "rateLbl";
            this.rateLbl.Size = new System.Drawing.Size(189, 24);
            this.rateLbl.TabIndex = 5;
            this.rateLbl.Text = "Exchange Rate for ";
            // 
            // rateInputTextBox
            // 
            this.rateInputTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rateInputTextBox.Location = new System.Drawing.Point(22, 102);
            this.rateInputTextBox.Name = "rateInputTextBox";
            this.rateInputTextBox.Size = new System.Drawing.Size(408, 31);
            this.rateInputTextBox.TabIndex = 1;
            // 
            // exchangeRateLbl
            // 
            this.exchangeRateLbl.AutoSize = true;
            this.exchangeRateLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exchangeRateLbl.Location = new System.Drawing.Point(109, 147);
            this.exchangeRateLbl.Name = "exchangeRateLbl";
            this.exchangeRateLbl.Size = new System.Drawing.Size(59, 24);
            this.exchangeRateLbl.TabIndex = 8;
            this.exchangeRateLbl.Text = "(rate)";
            // 
            // SaveBtn
            // 
            this.SaveBtn.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.SaveBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.WhiteSmoke;
            this.SaveBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.SaveBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SaveBtn.Location = new System.Drawing.Point(113, 187);
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.Size = new System.Drawing.Size(216, 40);
            this.SaveBtn.TabIndex = 4;
            this.SaveBtn.Text = "Save Rate ";
            this.SaveBtn.UseVisualStyleBackColor = true;
            this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
            // 
            // rateSymbolLbl
            // 
            this.rateSymbolLbl.AutoSize = true;
            this.rateSymbolLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rateSymbolLbl.Location = new System.Drawing.Point(213, 20);
            this.rateSymbolLbl.Name = "rateSymbolLbl";
            this.rateSymbolLbl.Size = new System.Drawing.Size(25, 24);
            this.rateSymbolLbl.TabIndex = 9;
            this.rateSymbolLbl.Text = "X";
            // 
            // CurrentRatelabel
            // 
            this.CurrentRatelabel.AutoSize = true;
            this.CurrentRatelabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurrentRatelabel.Location = new System.Drawing.Point(18, 147);
            this.CurrentRatelabel.Name = "CurrentRatelabel";
            this.CurrentRatelabel.Size = new System.Drawing.Size(85, 24);
            this.CurrentRatelabel.TabIndex = 10;
            this.CurrentRatelabel.Text = "Current:";
            // 
            // checkBoxExcludeLocalPricePDF
            // 
            this.checkBoxExcludeLocalPricePDF.AutoSize = true;
            this.checkBoxExcludeLocalPricePDF.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxExcludeLocalPricePDF.Location = new System.Drawing.Point(22, 57);
            this.checkBoxExcludeLocalPricePDF.Name = "checkBoxExcludeLocalPricePDF";
            this.checkBoxExcludeLocalPricePDF.Size = new System.Drawing.Size(316, 29);
            this.checkBoxExcludeLocalPricePDF.TabIndex = 11;
            this.checkBoxExcludeLocalPricePDF.Text = "Exclude local price on invoice";
            this.checkBoxExcludeLocalPricePDF.UseVisualStyleBackColor = true;
            // 
            // ApplyExchangeRateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 242);
            this.Controls.Add(this.checkBoxExcludeLocalPricePDF);
            this.Controls.Add(this.CurrentRatelabel);
            this.Controls.Add(this.rateSymbolLbl);
            this.Controls.Add(this.SaveBtn);
            this.Controls.Add(this.exchangeRateLbl);
            this.Controls.Add(this.rateInputTextBox);
            this.Controls.Add(this.rateLbl);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 273);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 273);
            this.Name = "ApplyExchangeRateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exchange Rate";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
