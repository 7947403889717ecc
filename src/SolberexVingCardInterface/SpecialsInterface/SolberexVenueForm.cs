/*
 * A partial Windows Forms venue settings form that fills its currency and user combo boxes from
 * SdlCache and the active venue. On load it checks a permission and enables the tax group box, and
 * on dispose it unhooks the OK and Cancel handlers. The local currency list leaves out codes the
 * venue already holds in mCurrencies, while the alternate list offers every cached code. Both
 * loaders read mActiveVenue, and loadCurrencyCodes also reads mCurrencies, so these must be set
 * before they run.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Imaging;
using System.Collections.Generic;
using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
    public partial class SolberexVenueForm : SdlBase.FormTemplate

    {
        /// <summary>
        /// The venue being edited; its currency number, foreign currency settings, interface user
        /// and accounting system drive what the loaders select and what Load enables.
        /// </summary>
        private SdlBase.SemperWCF.SdlVenueInfo mActiveVenue;
        /// <summary>
        /// Currencies already attached to the venue; loadCurrencyCodes loops over it for every
        /// cached code, so it must not be null when the cache has codes.
        /// </summary>
        private List<SdhCurrency> mCurrencies;

        private DataView mReplicationDataView = null;
        private DataTable mReplicationDataTable = null;
        private DataGridTableStyle mReplicationTableStyle = null;

        private Bitmap mLogoImage;
        private Bitmap mMapImage;
        private Bitmap mBrochureImage;
        private Bitmap mWatermarkImage;
        private PictureBox mPictureBox = null;

       private bool mIgnore = false;

       // used for Check in App Fields
       private List<SdlVenueInfo.CheckInAppFieldsData> fieldDataList;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;


        /// <summary>
        /// Shows the symbol for the code the user committed to, looked up by the selected item's
        /// mID; nothing changes when no item is selected.
        /// </summary>
        private void LocalCurrencyCodesCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (LocalCurrencyCodesCombo.SelectedItem != null)
            {
                // The cast holds because loadCurrencyCodes adds only ComboStruct items to this
                // combo.
                SdlCache.ComboStruct lTmp = (SdlCache.ComboStruct)LocalCurrencyCodesCombo.SelectedItem;

                CurrencyTextBox.Text = SdlCache.GetCurrencyCodeSymbol(lTmp.mID);
            }
        }

        /// <summary>
        /// Fills the local combo with the cached codes that are not already venue currencies, and
        /// fills the alternate combo with all cached codes, preselecting from mActiveVenue.
        /// </summary>
        private void loadCurrencyCodes()
        {
            // Without cached codes both combos are disabled and keep whatever items they had.
            if (SdlCache.CurrencyCodes == null)
            {
                LocalCurrencyCodesCombo.Enabled = false;
                AltCurrencyCodesCombo.Enabled = false;
                return;
            }

            // BeginUpdate and EndUpdate bracket the refill so the list is not redrawn once per
            // added item.
            LocalCurrencyCodesCombo.BeginUpdate();
            LocalCurrencyCodesCombo.Items.Clear();

            SdlCache.ComboStruct lComboStruct;

            // For example, with cached codes 840 and 978 and mCurrencies holding 978, only 840 is
            // listed.
            foreach (CurrencyCode lCurrencyCode in SdlCache.CurrencyCodes)
            {
                //check venue's currencies
                bool lAdded = false;
                foreach (SdlBase.SemperWCF.SdhCurrency lCurrency in mCurrencies)
                {
                    if (lCurrency.CurrencyNumber == lCurrencyCode.Number)
                    {
                        lAdded = true;
                        break;
                    }
                }
                //currency set for venue so ignore.
                if (lAdded)
                    continue;

                lComboStruct = new SdlCache.ComboStruct();
                lComboStruct.mID = lCurrencyCode.Number;
                lComboStruct.mDesc = lCurrencyCode.Name;
                LocalCurrencyCodesCombo.Items.Add(lComboStruct);

                // If the venue's own currency number is one of the skipped codes, nothing is
                // selected here and the text box is left unchanged.
                if (lComboStruct.mID == mActiveVenue.CurrencyNumber)
                {
                    CurrencyTextBox.Text = lCurrencyCode.Symbol;
                    LocalCurrencyCodesCombo.SelectedItem = lComboStruct;
                }
            }
            LocalCurrencyCodesCombo.EndUpdate();

            AltCurrencyCodesCombo.BeginUpdate();
            AltCurrencyCodesCombo.Items.Clear();

            foreach (CurrencyCode lCurrencyCode in SdlCache.CurrencyCodes)
            {
                lComboStruct = new SdlCache.ComboStruct();
                lComboStruct.mID = lCurrencyCode.Number;
                lComboStruct.mDesc = lCurrencyCode.Name;
                AltCurrencyCodesCombo.Items.Add(lComboStruct);

                // The foreign currency lookup repeats for each cached code; when it returns null,
                // the check box is cleared and the alternate combo is disabled, and the items are
                // still added.
                if (mActiveVenue.ActivateForeignCurrency && mActiveVenue.ForeignCurrencyID > 0)
                {
                    SdhCurrency lCurrency = getVenueForeignCurrency();
                    if (lCurrency == null)
                    {
                        checkBoxActivateForeignCurrency.Checked = false;
                         AltCurrencyCodesCombo.Enabled = false;
                    }
                    else
                    if (lComboStruct.mID == lCurrency.CurrencyNumber)
                        AltCurrencyCodesCombo.SelectedItem = lComboStruct;
                }
            }

            AltCurrencyCodesCombo.EndUpdate();

            // Applied after the list is filled, so an inactive foreign currency always leaves the
            // alternate combo disabled.
            if(!mActiveVenue.ActivateForeignCurrency)
                AltCurrencyCodesCombo.Enabled = false; 

        }

      private void populateGuestRegistrationFormGridView()
      {
      }

       private void setGuestFormCheckBocValues(object sender, DataGridViewBindingCompleteEventArgs e)
       {
       }

       private void guestRegFormDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
       {
       }

       private void guestRegFormDataGridView_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
       {
       }

       private void tickAllGuestRegistrationFormButton_Click(object sender, EventArgs e)
       {
       }

       private void unTickAllGuestRegistrationFormButton_Click(object sender, EventArgs e)
       {
       }

       private void saveGuestResgistrationFormDetais()
       {
       }

        /// <summary>
        /// Fills two combos with the same active users and selects the venue's interface user in
        /// one and the global BDC review user in the other.
        /// </summary>
        private void loadEmployees()
        {
            // With no cached users both combos keep their current items.
            if (SdlCache.Users == null) return;

            InterfaceComboBox.BeginUpdate();
            InterfaceComboBox.Items.Clear();

            UserStruct lUserStruct;

            foreach (SdlUser lUser in SdlCache.Users)
            {
                // Inactive users are not listed, so a selected user who is inactive leaves the
                // combo with no selection.
                if (!lUser.IsActive)
                   continue;

                lUserStruct = new UserStruct();
                lUserStruct.mID = lUser.UserID;
                lUserStruct.mName = SdlCache.DisplayName(lUser.UserID);
                InterfaceComboBox.Items.Add(lUserStruct);

                if (lUserStruct.mID == mActiveVenue.InterfaceUserID) 
                     InterfaceComboBox.SelectedItem = lUserStruct;
            }
            InterfaceComboBox.EndUpdate();

            comboBoxBDCReviewuser.BeginUpdate();
            comboBoxBDCReviewuser.Items.Clear();

            foreach (SdlUser lUser in SdlCache.Users)
            {
                if (!lUser.IsActive)
                    continue;

                lUserStruct = new UserStruct();
                lUserStruct.mID = lUser.UserID;
                lUserStruct.mName = SdlCache.DisplayName(lUser.UserID);
                comboBoxBDCReviewuser.Items.Add(lUserStruct);

                if (lUserStruct.mID == SdlCache.Interfaces.BDCReviewUserID)
                    comboBoxBDCReviewuser.SelectedItem = lUserStruct;
            }
            comboBoxBDCReviewuser.EndUpdate();
        }

       void SolberexVenueForm_Load(object sender, System.EventArgs e)
        {
            // The form closes at once if the active user may not execute right 713, and the rest
            // of Load is skipped.
            if (!SdlCache.ActiveUserMayExecute(713, this))
            {
                Close();
                return;
            }

            // Tax settings are editable only when the venue's accounting system is Other.
            TaxGroupBox.Enabled = (mActiveVenue.AccountingSystem == SdlVenueInfo.AccountingSystemType.Other);

             SulOkCancel.Changed = false;

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The handlers are removed whether or not disposing is true; removing a new delegate
            // works because delegates are equal when their target and method match.
            this.SulOkCancel.mOKFunc -= new WelroVex.SulOkCancel.SulOkCancelClickFunc(this.OK_Clicked);
            this.SulOkCancel.mCancelFunc -= new WelroVex.SulOkCancel.SulOkCancelClickFunc(this.Cancel_Clicked);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

    }
}
