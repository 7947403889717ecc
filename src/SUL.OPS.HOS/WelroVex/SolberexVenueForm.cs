/*
 * Handles events on the venue settings form: it turns form choices into enabled or disabled
 * controls, reloads Word template lists when a document format changes, and calls the database
 * server for guest reviews and fiscal device status. The five document-format handlers share one
 * pattern: they turn the combo's 0-based index into a format number, reload the paired template
 * combo, and enable that combo only for formats 2 and 4. The server actions call OK_Clicked(false)
 * before their request, and some handlers write gratuity flags straight into mActiveVenue. The
 * remote reservation IP and the NightsBridge ID clear each other, so only one stays filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Threading;

using SharedUtils;
using SdlBase;
using SdlBase.SdlSpeedDB;
using SdlBase.SdlImages;
using SdlBase.SemperWCF.Structs;

namespace WelroVex
{
    //=================================================================================//
    //=================================================================================//

    public partial class SolberexVenueForm: FormTemplate
    {
        //--------------------------------------------------------------------------
        public delegate void SolberexCalndrRefreshFunc();
        //--------------------------------------------------------------------------
        public static event SolberexCalndrRefreshFunc callerRefreshFunc = null; 
        //--------------------------------------------------------------------------
        private enum imageType
        {
            /// <summary>
            /// Explicit values fix the numeric order of the image kinds.
            /// </summary>
            logo = 0,
            map = 1,
            brochure = 2,
            watermark = 3,
        }
        //--------------------------------------------------------------------------
        private void loadReportServersTable() 
        {
            // A null or empty list leaves the grid untouched, and rows are appended to any rows
            // the grid already holds.
            if (string.IsNullOrEmpty(mActiveVenue.ReportServers)) return;

            // Splits on commas and trims each entry, so "srvA, srvB" gives two rows, "srvA" and
            // "srvB"; "a,,b" still gives three rows, the middle one blank.
            string[] lServersArray = mActiveVenue.ReportServers.Split(',').Select(sValue => sValue.Trim()).ToArray();

            foreach (string lServer in lServersArray)
            {
                this.DataGridViewReportServers.Rows.Add(lServer);
            }
        }
        //--------------------------------------------------------------------------
        private void comboBoxProformaFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Adding 1 gives the format number, so SelectedIndex 3 is format 4, which loads the
            // two-entry list; every other format loads the six-entry list.
            loadTemplates(comboBoxProformaFormat.SelectedIndex + 1 == 4, WordProformaTemplateComboBox);
            // With nothing selected the index is -1, the format number is 0, and the template
            // combo is disabled.
            WordProformaTemplateComboBox.Enabled = comboBoxProformaFormat.SelectedIndex + 1 == 2 || comboBoxProformaFormat.SelectedIndex + 1 == 4;

            // Format 1 enables every direct child of TabInvoices and also sets these four controls
            // enabled; any other format enables only the direct children.
            if (comboBoxProformaFormat.SelectedIndex + 1 == 1)
            {
                foreach (Control item in TabInvoices.Controls)
                {
                    item.Enabled = true;
                }
                ConvertCustDocPDF.Enabled = true;
                comboBoxProformaFormat.Enabled = true;
                textBoxLevyHeading.Enabled = true;
                groupBoxPDFSettings.Enabled = true;

            } else
            {
                foreach (Control item in TabInvoices.Controls)
                {
                    item.Enabled = true;
                }
            }
        }
        //--------------------------------------------------------------------------
        private void comboBoxInvoiceFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same format mapping as the proforma handler, applied to the invoice combo and its
            // template combo.
            loadTemplates(comboBoxInvoiceFormat.SelectedIndex + 1 == 4, WordInvoiceTemplateComboBox);
            WordInvoiceTemplateComboBox.Enabled = comboBoxInvoiceFormat.SelectedIndex + 1 == 2 || comboBoxInvoiceFormat.SelectedIndex + 1 == 4;

            if (comboBoxInvoiceFormat.SelectedIndex + 1 == 1)
            {
                foreach (Control item in TabInvoices.Controls)
                {
                    item.Enabled = true;
                }
                ConvertCustDocPDF.Enabled = true;
                comboBoxInvoiceFormat.Enabled = true;
                textBoxLevyHeading.Enabled = true;
                groupBoxPDFSettings.Enabled = true;

            }
            else
            {
                foreach (Control item in TabInvoices.Controls)
                {
                    item.Enabled = true;
                }
            }
        }
        //--------------------------------------------------------------------------
        private void comboBoxDepositFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same format mapping as the proforma handler, applied to the deposit combo and its
            // template combo.
            loadTemplates(comboBoxDepositFormat.SelectedIndex + 1 == 4, WordDepositTemplateComboBox);
            WordDepositTemplateComboBox.Enabled = comboBoxDepositFormat.SelectedIndex + 1 == 2 || comboBoxDepositFormat.SelectedIndex + 1 == 4;

            if (comboBoxDepositFormat.SelectedIndex + 1 == 1)
            {
                foreach (Control item in TabInvoices.Controls)
                {
                    item.Enabled = true;
                }
                ConvertCustDocPDF.Enabled = true;
                comboBoxDepositFormat.Enabled = true;
                textBoxLevyHeading.Enabled = true;
                groupBoxPDFSettings.Enabled = true;

            }
            else
            {
                foreach (Control item in TabInvoices.Controls)
                {
                    item.Enabled = true;
                }
            }
        }
        //--------------------------------------------------------------------------
        private void comboBoxQuotationFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same format mapping as the proforma handler, applied to the quotation combo and its
            // template combo.
            loadTemplates(comboBoxQuotationFormat.SelectedIndex + 1 == 4, WordQuotationTemplateComboBox);
            WordQuotationTemplateComboBox.Enabled = comboBoxQuotationFormat.SelectedIndex + 1 == 2 || comboBoxQuotationFormat.SelectedIndex + 1 == 4;

            if (comboBoxQuotationFormat.SelectedIndex + 1 == 1)
            {
                foreach (Control item in TabInvoices.Controls)
                {
                    item.Enabled = true;
                }
                ConvertCustDocPDF.Enabled = true;
                comboBoxQuotationFormat.Enabled = true;
                textBoxLevyHeading.Enabled = true;
                groupBoxPDFSettings.Enabled = true;

            }
            else
            {
                foreach (Control item in TabInvoices.Controls)
                {
                    item.Enabled = true;
                }
            }
        }
        //--------------------------------------------------------------------------
        private void comboBoxWaitlistFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same format mapping as the proforma handler, applied to the waitlist combo and its
            // template combo.
            loadTemplates(comboBoxWaitlistFormat.SelectedIndex + 1 == 4, WordWaitlistTemplateComboBox);
            WordWaitlistTemplateComboBox.Enabled = comboBoxWaitlistFormat.SelectedIndex + 1 == 2 || comboBoxWaitlistFormat.SelectedIndex + 1 == 4;

            if (comboBoxWaitlistFormat.SelectedIndex + 1 == 1)
            {
                foreach (Control item in TabInvoices.Controls)
                {
                    item.Enabled = true;
                }
                ConvertCustDocPDF.Enabled = true;
                comboBoxWaitlistFormat.Enabled = true;
                textBoxLevyHeading.Enabled = true;
                groupBoxPDFSettings.Enabled = true;

            }
            else
            {
                foreach (Control item in TabInvoices.Controls)
                {
                    item.Enabled = true;
                }
            }
        }
        //--------------------------------------------------------------------------
        private void loadTemplates(bool pIsPDF, ComboBox pCombo)
        {
            
            // The old position is kept so that switching formats can reselect the same slot when
            // the new list is long enough.
            int lIndex = pCombo.SelectedIndex;
            // An index of -1 (no selection) is treated as 0, so the first template gets selected.
            if (lIndex < 0) lIndex = 0;
            // BeginUpdate and EndUpdate stop the combo repainting while its list is cleared and
            // refilled.
            pCombo.BeginUpdate();
            pCombo.Items.Clear();
            if (pIsPDF)
            {
                pCombo.Items.AddRange(new object[] {"Template1", "Template2"});
            }
            else
            {
                pCombo.Items.AddRange(new object[] { "Template1", "Template2",
                                                     "Template3", "Template4", 
                                                     "Template5", "Template6"});
            }
            // Example: slot 4 was chosen from the six-entry list and the format changes to 4; the
            // two-entry list has no slot 4, so selection falls back to slot 0.
            if (pCombo.Items.Count > lIndex)
                pCombo.SelectedIndex = lIndex;
            else
                pCombo.SelectedIndex = 0;
            
            pCombo.EndUpdate();
        }
        //--------------------------------------------------------------------------
        struct UserStruct 
    {
        /// <summary>
        /// Item type held by the review-user combo; ToString returns mName, which the combo shows
        /// as the item text.
        /// </summary>
        public int mID;
        public string mName;

        public override string ToString()
        {
            return this.mName;
        }
    }
        //--------------------------------------------------------------------------
        private void buttonCheckBDCReviews_Click(object sender, EventArgs e)
        {
            SulWaitDiag lDiag = null;
            try
            {
                // Stays -1 when no review user is selected.
                int lUserID = -1;
                if (comboBoxBDCReviewuser.SelectedItem != null)
                {
                    // The cast expects every combo item to be a UserStruct; any other item throws
                    // InvalidCastException, which the catch below only logs.
                    UserStruct lItem = (UserStruct)comboBoxBDCReviewuser.SelectedItem;
                    lUserID = lItem.mID;
                }

                // OK_Clicked(false) runs only when the selected user differs from the cached
                // review user ID.
                if (SdlCache.Interfaces.BDCReviewUserID != lUserID) this.OK_Clicked(false);
                lDiag = new SulWaitDiag("Retrieving Booking.com Reviews...", "Reviews");
                string lMsg = "";
                
                if (!SdlDB.DBServer.RetrieveBDCGuestReviews(ref lMsg))
                {
                    // The wait dialog is closed before the message box opens, so the box is not
                    // left behind it.
                    lDiag.kill();
                    MessageBox.Show("Error retrieving reviews !\n" + lMsg +" !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    lDiag.kill();
                    // The server message doubles as the success text: empty gives a generic
                    // confirmation, anything else is shown as returned.
                    if (string.IsNullOrEmpty(lMsg))
                        MessageBox.Show("Reviews successfully retrieved.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.None);
                    else
                        MessageBox.Show(lMsg, "Semper", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }
            catch (Exception ms)
            {
                // Exceptions are written to the log only; the user sees no message.
                SdlDB.WriteLog(ms);
            }
            finally
            {
                // Closes the dialog when an exception skipped the kill calls above, and skips it
                // once the dialog is disposed.
                if (lDiag != null && !lDiag.IsDisposed) lDiag.kill(); 
            }
        }
        //--------------------------------------------------------------------------
        private void ProtectedPosBtn_Click(object sender, EventArgs e)
        {
            // The group box's Enabled state doubles as the lock flag, so the button toggles
            // between the two states.
            if (!ProtectedPosGroupBox.Enabled)
            {
                SulSuperPassword lSuperPassword = new SulSuperPassword();
                lSuperPassword.ShowDialog(this);
                // A rejected password or a closed dialog leaves the group locked and the button
                // text unchanged.
                if (lSuperPassword.passwordAccepted)
                {
                    ProtectedPosBtn.Text = "Lock Protected Values";
                    ProtectedPosGroupBox.Enabled = true;
                }
            }else
            {
                // Locking again needs no password.
                ProtectedPosBtn.Text = "Edit Protected Values";
                ProtectedPosGroupBox.Enabled = false;
            }
        }
        //--------------------------------------------------------------------------
        private void FiscalComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indices 0 and 1 disable the ESD fields; index 2 and above enables them.
            doESDEnable(FiscalComboBox.SelectedIndex > 1);
        }
        //--------------------------------------------------------------------------
        private void doESDEnable(bool pEnabled)
        {
            TextBox[] lBoxes = new TextBox[4] { textBoxESDPosSerialNumber, textBoxESDPosVendor
                                              , textBoxESDIP, textBoxESDPort };
            foreach (TextBox lBox in lBoxes)
            {
                lBox.Enabled = pEnabled;
            }
        }
        //--------------------------------------------------------------------------
        private void buttonCheckESDStatus_Click(object sender, EventArgs e)
        {
            // OK_Clicked(false) runs before the check, and mActiveVenue is then passed to the
            // server call.
            OK_Clicked(false);
            string lMsg;
            if (!SdlDB.DBServer.CheckESDStatus(out lMsg, mActiveVenue))
            {
                // Fallback text for a failure that returns no reason.
                if (string.IsNullOrEmpty(lMsg)) lMsg = "Could not retrieve the status from the device";
                MessageBox.Show(lMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                MessageBox.Show("Device ready for use", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        //--------------------------------------------------------------------------
        private void ESDStartDatePicker_CloseUp(object sender, EventArgs e)
        {
            // Only date parts are compared, so any time today passes; a future date is reset to
            // today. CloseUp fires when the drop-down calendar closes, so dates typed with the
            // keyboard do not reach this check.
            if (ESDStartDatePicker.Value.Date > DateTime.Now.Date)
            {
                MessageBox.Show("Start date cannot be in the future", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ESDStartDatePicker.Value = DateTime.Now.Date;
                ESDStartDatePicker.Focus();
            }
        }
        //--------------------------------------------------------------------------
        private void POSRemoteResPostCasualSalesCbx_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box forces RES gratuity handling on and POS handling off, then locks
            // the gratuity box; unchecking only unlocks the box and leaves both flags as they are.
            if (POSRemoteResPostCasualSalesCbx.Checked)
            {
                mActiveVenue.ManageRESGratuities = true;
                mActiveVenue.ManagePOSGratuities = false;
                manageGratuityBox.Enabled = false;
            }
            else manageGratuityBox.Enabled = true;
        }
        //--------------------------------------------------------------------------
        private void NightsBridgeBBIDTxb_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text does not count as an ID. Clearing the IP box raises its
            // TextChanged handler, which sees empty text and does nothing, so the two handlers do
            // not loop.
            if (!string.IsNullOrEmpty(NightsBridgeBBIDTxb.Text.Trim()))
            {
                POSRemoteResIPAddrTextBox.Text = string.Empty;
                // The port is set to "0" rather than left empty.
                POSRemoteResIPPortTextBox.Text = "0";
            }
        }
        //--------------------------------------------------------------------------
        private void POSRemoteResIPAddrTextBox_TextChanged(object sender, EventArgs e)
        {
            // Any non-blank IP clears the NightsBridge ID; that clear raises the ID handler with
            // empty text, which changes nothing.
            if (!string.IsNullOrEmpty(POSRemoteResIPAddrTextBox.Text.Trim()))
            {
                NightsBridgeBBIDTxb.Text = string.Empty;
            }
        }
        //--------------------------------------------------------------------------
    }
}
