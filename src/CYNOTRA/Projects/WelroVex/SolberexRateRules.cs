/*
 * Drives a rate-rules form: the user picks an accommodation room type, ticks any of seven rule
 * panels, fills in each panel's value and date range, and uploads the ticked rules as one
 * serialized list. Each panel in pnlModifierGrid holds one include checkbox and one group box.
 * ValidateDates, GetRules and ResetAllControls all walk that same panel, group and control tree,
 * so the layout and the control names are part of the logic. The ignoreEvents flag mutes change
 * handlers while code sets values. UnsavedChanges, set through SetUnsaved, decides whether closing
 * the form or switching room type asks before discarding edits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using RateRule = SPMS2CRS.RateRule;
using RateRuleType = SPMS2CRS.SdlDB.RateRuleType;

namespace WelroVex
{
    public partial class SolberexRateRules : SdlBase.FormTemplate
    {
        /// <summary>
        /// Maps each listed room type name to its product type ID. GetRules looks up the ID by the
        /// combo's current text, so names must be unique; Dictionary.Add throws on a repeated name
        /// while loading.
        /// </summary>
        Dictionary<string, int> ProductTypeMap;
        /// <summary>
        /// Set by SetUnsaved and by a failed upload, and cleared by a successful upload or an
        /// accepted room type switch. ConfirmDiscard prompts only while it is true.
        /// </summary>
        bool UnsavedChanges = false;
        /// <summary>
        /// Used only inside cmbRoomTypes_SelectedIndexChanged, to carry whether the user cancelled
        /// the room type switch.
        /// </summary>
        bool RevertChange = false;
        /// <summary>
        /// Index to restore when a room type switch is cancelled; it is recorded on each click of
        /// the room type combo.
        /// </summary>
        int PreviousRoomTypeSelection;
        /// <summary>
        /// Channel the rules are uploaded for. Load also uses it to decide which rule panels may be
        /// ticked.
        /// </summary>
        int ChannelId;
        string Title;
        /// <summary>
        /// Public rate ID written into every rule and passed to the uploaded-rules view.
        /// </summary>
        int mPublicRateID;
        /// <summary>
        /// When true, the advance rules stay available even if ChannelId is not the own-website
        /// channel.
        /// </summary>
        bool mIsOwnWebsite;

        public SolberexRateRules(int ChannelID, bool pIsOwnWebsite, string Title, int pPublicRateID, int pCompanyRateID = -1)
        {
            // ChannelID goes into InitializeComponent, which disables the closed-on-arrival and
            // closed-on-departure checkboxes for one source of business.
            InitializeComponent(ChannelID);

            // Removing Months and Years leaves Hours at index 0 and Days at index 1. Every later
            // SelectedIndex = 1 on these combos therefore means Days, and GetRules can only send H
            // or D as the offset type.
            cmbOffsetType.Items.Remove("Months");
            cmbOffsetType.Items.Remove("Years");
            cmbOffsetType2.Items.Remove("Months");
            cmbOffsetType2.Items.Remove("Years");

            mIsOwnWebsite = pIsOwnWebsite;
            // Keeps the change handlers muted until Load finishes populating the controls.
            ignoreEvents = true;

            UnsavedChanges = false;
            RevertChange = false;
            PreviousRoomTypeSelection = 1;
            ProductTypeMap = new Dictionary<string, int>();
            ChannelId = ChannelID;
            this.Title = Title;
            this.Text = "Rate Rules - " + this.Title;
            mPublicRateID = pPublicRateID;
        }

        private void SolberexRateRules_Load(object sender, EventArgs e)
        {
            // Index 1 is "No" in each Yes/No combo, the same default that ResetAllControls
            // restores.
            cmbCloseRoom.SelectedIndex = 1;
            cmbClosedArrival.SelectedIndex = 1;
            cmbClosedDeparture.SelectedIndex = 1;
            LoadRoomTypes();

            // Closed-on-arrival and closed-on-departure rules are not offered for this channel.
            // The checkboxes stay disabled, so their groups can never be enabled or uploaded.
            if (ChannelId == (int)SdlDB.Channel.AAA)
            {
                chkIncludeClosedArrival.Enabled = chkIncludeClosedDepart.Enabled = false;
            }
            // Advance rules are kept only for the own-website channel, or when the caller flagged
            // the target as its own website.
            if (ChannelId != (int)SdlDB.Channel.OwnWebsite && !mIsOwnWebsite)
            {
                chkIncludeMaxAdvance.Enabled = chkIncludeMinAdvance.Enabled = false;
            }
            cmbOffsetType.SelectedIndex = 1;
            cmbOffsetType2.SelectedIndex = 1;
            ignoreEvents = false;
        }

        /// <summary>
        /// Lists only room types that are both accommodation and active, in cache order.
        /// ignoreEvents is raised so that setting the selection below does not run
        /// cmbRoomTypes_SelectedIndexChanged and its discard prompt.
        /// </summary>
        private void LoadRoomTypes()
        {
            SuspendLayout();
            ignoreEvents = true;

            foreach (SdhProductType prod in SdlCache.ProductTypes)
            {
                if (!prod.IsAccommodation)
                {
                    continue;
                }
                if (!prod.IsActive)
                {
                    continue;
                }
                cmbRoomTypes.Items.Add(prod.Name);
                ProductTypeMap.Add(prod.Name, prod.ProductTypeID);
            }
            // Needs at least one listed type: on an empty list, setting index 0 throws
            // ArgumentOutOfRangeException.
            cmbRoomTypes.SelectedIndex = 0;
            cmbRoomTypes.Refresh();

            // Lowered unconditionally, so a caller that had the flag raised finds it off
            // afterwards.
            ignoreEvents = false;
            ResumeLayout();
        }

        /// <summary>
        /// Returns true when the caller may drop edits. That is always the case while events are
        /// muted, at once when nothing is unsaved, and otherwise only if the user presses OK on the
        /// warning.
        /// </summary>
        private bool ConfirmDiscard()
        {
            if (ignoreEvents)
            {
                return true;
            }
            DialogResult result = DialogResult.OK;
            if (UnsavedChanges)
            {
                result = MessageBox.Show("You have unsaved changes to the rates." + "\n\n" + "Changes will be discarded.",
                    "Confirm Action", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            }
            return (result == DialogResult.OK);
        }

        /// <summary>
        /// Checks the date range of each ticked panel and shows one warning per failing panel, so
        /// several boxes can appear in a row. Returns true only when no panel failed. Pickers are
        /// found by "From" or "To" in their names, with "From" tested first.
        /// </summary>
        private bool ValidateDates()
        {
            List<bool> errorChecker = new List<bool>();
            foreach (Control c in pnlModifierGrid.Controls)
            {
                if (c is Panel)
                {
                    bool isChecked = false;
                    foreach (Control c2 in c.Controls)
                    {
                        if (c2 is CheckBox)
                        {
                            isChecked = ((CheckBox)c2).Checked;
                        }
                    }
                    if (isChecked)
                    {
                        foreach (Control c2 in c.Controls)
                        {
                            if (c2 is GroupBox)
                            {
                                DateTimePicker dtpFrom = null;
                                DateTimePicker dtpTo = null;
                                foreach (Control c3 in c2.Controls)
                                {
                                    if (c3 is DateTimePicker)
                                    {
                                        if (((DateTimePicker)c3).Name.Contains("From"))
                                        {
                                            dtpFrom = (DateTimePicker)c3;
                                        }
                                        else if (((DateTimePicker)c3).Name.Contains("To"))
                                        {
                                            dtpTo = (DateTimePicker)c3;
                                        }
                                    }
                                }

                                // Checks run in order and stop at the first failure per panel:
                                // From before today, then To before today, then To before From.
                                // For example, with today the 10th, From the 12th and To the 11th,
                                // the panel passes the first two checks and fails the third. Using
                                // .Date makes the time of day irrelevant.
                                if (dtpFrom != null && dtpFrom.Value.Date < DateTime.Now.Date)
                                {
                                    MessageBox.Show("Please make a valid date selection. Date may not be in the past.",
                                        "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dtpFrom.Focus();
                                    errorChecker.Add(true);
                                }
                                else if (dtpTo != null)
                                {
                                    if (dtpTo.Value.Date < DateTime.Now.Date)
                                    {
                                        MessageBox.Show("Please make a valid date selection. Date may not be in the past.",
                                            "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        dtpTo.Focus();
                                        errorChecker.Add(true);
                                    }
                                    else if (dtpTo.Value.Date < dtpFrom.Value.Date)
                                    {
                                        MessageBox.Show("Please make a valid date selection.", "Warning", 
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        errorChecker.Add(true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Yields true when errorChecker is empty and false otherwise.
            return errorChecker.Count > 0 == false ? true : false;
        }

        /// <summary>
        /// Restores every panel to its starting state. Yes/No and offset combos go to index 1
        /// ("No", "Days"), pickers to now, counts to the defaults below, and include checkboxes are
        /// cleared. Clearing the checkboxes disables each group again through its CheckedChanged
        /// handler. The method does nothing while events are muted, and it mutes them itself so the
        /// resets do not mark the form unsaved.
        /// </summary>
        private void ResetAllControls()
        {
            if (ignoreEvents)
            {
                return;
            }
            SuspendLayout();
            ignoreEvents = true;

            foreach (Control c in pnlModifierGrid.Controls)
            {
                if (c is Panel)
                {
                    foreach (Control c2 in c.Controls)
                    {
                        if (c2 is GroupBox)
                        {
                            foreach (Control c3 in c2.Controls)
                            {
                                // Reset Combo Boxes
                                if (c3 is ComboBox)
                                {
                                    ComboBox cmb = (ComboBox)c3;
                                    if (cmb.Items.Count > 0)
                                    {
                                        cmb.SelectedIndex = 1;
                                    }
                                }
                                // Reset DateTimePickers
                                if (c3 is DateTimePicker)
                                {
                                    DateTimePicker dtp = (DateTimePicker)c3;
                                    dtp.Value = DateTime.Now;
                                }
                                // Reset NumericUpDowns
                                if (c3 is NumericUpDown)
                                {
                                    NumericUpDown upDwn = (NumericUpDown)c3;
                                    if (upDwn.Name == "numMinLOS")
                                    {
                                        upDwn.Value = 1;
                                    }
                                    else if ((upDwn.Name == "numMaxLOS") || (upDwn.Name == "numMaxAdvance"))
                                    {
                                        upDwn.Value = 365;
                                    }
                                    else if (upDwn.Name == "numMinAdvance")
                                    {
                                        // Minimum advance resets to 0, unlike its designer start
                                        // value of 365.
                                        upDwn.Value = 0;
                                    }
                                }
                            }
                        }
                        // Reset Checkboxes
                        if (c2 is CheckBox)
                        {
                            CheckBox chk = (CheckBox)c2;
                            chk.Checked = false;
                        }
                    }
                }
            }
            ignoreEvents = false;
            ResumeLayout();
        }

        /// <summary>
        /// Validates the dates, collects the rules, lists them for confirmation, serializes the
        /// list and hands the bytes to the upload call. A failed check or a No answer returns with
        /// nothing sent and the edits kept.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            if (!ValidateDates())
            {
                return;
            }
            List<RateRule> rules = GetRules();
            if (rules.Count <= 0)
            {
                MessageBox.Show("No rules are selected to be uploaded.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            System.Text.StringBuilder msg = new System.Text.StringBuilder();
            msg.Append("You are about to upload the following rules to " + Title + ":\n");
            foreach (RateRule rule in rules)
            {
                msg.Append("\n" + rule.ToString());
            }
            msg.Append("\n\nWould you like to proceed?");
            DialogResult result = MessageBox.Show(msg.ToString(), "Confirm Action", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes)
            {
                return;
            }
            byte[] buffer;
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                // BinaryFormatter serializes the whole List<RateRule> as one stream; it requires
                // RateRule to be marked serializable, and otherwise Serialize throws.
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(ms, rules);
                buffer = ms.ToArray();
            }
            bool success = SdlDB.PMS2WEB.UploadRateRules(buffer);
            if (success)
            {
                MessageBox.Show("Rate rule(s) uploaded successfully.", "Upload Rate Rules", MessageBoxButtons.OK, MessageBoxIcon.Information);
                UnsavedChanges = false;
                // ResetAllControls runs here because ignoreEvents is off at this point; it clears
                // the panels for the next batch.
                ResetAllControls();
            }
            else
            {
                MessageBox.Show("Rate rule(s) upload failed. Please try again!", "Upload Rate Rules", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Keeping the flag set makes closing or switching room type ask before the entered
                // rules are lost.
                UnsavedChanges = true;
            }
        }

        /// <summary>
        /// Builds one RateRule per ticked panel from its group box's controls. Unticked panels add
        /// nothing, so the result can be empty. Dates default to the SQL Server datetime minimum
        /// and maximum and are overwritten by the panel's pickers.
        /// </summary>
        private List<RateRule> GetRules()
        {
            List<RateRule> retList = new List<RateRule>();
            foreach (Control c in pnlModifierGrid.Controls)
            {
                if (c is Panel)
                {
                    bool isChecked = false;
                    foreach (Control c2 in c.Controls)
                    {
                        if (c2 is CheckBox)
                        {
                            isChecked = ((CheckBox)c2).Checked;
                        }
                    }
                    if (isChecked)
                    {
                        foreach (Control c2 in c.Controls)
                        {
                            if (c2 is GroupBox)
                            {
                                RateRule rule = new RateRule();
                                rule.VenueID = SdlCache.ActiveVenueID;
                                rule.ChannelID = ChannelId;
                                // Throws KeyNotFoundException if the combo text is not a name
                                // loaded by LoadRoomTypes.
                                rule.ProductTypeID = ProductTypeMap[cmbRoomTypes.Text];
                                rule.PublicRateID = mPublicRateID;
                                rule.CompanyRateID = -1;
                                rule.FromDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                                rule.ToDate = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;

                                // Determine the rule type based on the panel naming
                                switch (c.Name)
                                {
                                    // The rule type comes from the panel's Name, so a renamed
                                    // panel matches no case and leaves Type at its default value.
                                    case "pnlCloseRoom":
                                        rule.Type = RateRuleType.CloseRoom;
                                        break;
                                    case "pnlMinLOS":
                                        rule.Type = RateRuleType.MinLOS;
                                        break;
                                    case "pnlMaxLOS":
                                        rule.Type = RateRuleType.MaxLOS;
                                        break;
                                    case "pnlClosedArrival":
                                        rule.Type = RateRuleType.ClosedArrival;
                                        break;
                                    case "pnlClosedDepart":
                                        rule.Type = RateRuleType.ClosedDeparture;
                                        break;
                                    case "pnlMinAdvance":
                                        rule.Type = RateRuleType.MinAdvance;
                                        break;
                                    case "pnlMaxAdvance":
                                        rule.Type = RateRuleType.MaxAdvance;
                                        break;
                                }

                                foreach (Control c3 in c2.Controls)
                                {
                                    if (c3 is ComboBox)
                                    {
                                        if ((c.Name == "pnlMinAdvance") || (c.Name == "pnlMaxAdvance"))
                                        {
                                            // Advance panels send only the unit's first letter, so
                                            // "Days" becomes "D" and "Hours" becomes "H". Their
                                            // number comes from the NumericUpDown branch below.
                                            rule.OffsetType = ((ComboBox)c3).SelectedItem.ToString();
                                            if (!String.IsNullOrEmpty(rule.OffsetType))
                                            {
                                                rule.OffsetType = rule.OffsetType.Substring(0, 1);
                                            }
                                        }
                                        else
                                        {
                                            // Yes/No panels store a bool in Value: "Yes" gives
                                            // true and "No" gives false.
                                            rule.Value = ((((ComboBox)c3).SelectedItem.ToString() == "Yes") ? true : false);
                                        }
                                    }
                                    else if (c3 is NumericUpDown)
                                    {
                                        // Counts arrive as ints. The up-downs allow 0 to 365, or 1
                                        // to 365 for minimum length of stay.
                                        rule.Value = Convert.ToInt32(((NumericUpDown)c3).Value);
                                    }
                                    else if (c3 is DateTimePicker)
                                    {
                                        DateTimePicker dtp = (DateTimePicker)c3;
                                        // From is tested before To, following the same naming rule
                                        // as ValidateDates.
                                        if (dtp.Name.Contains("From"))
                                        {
                                            rule.FromDate = dtp.Value;
                                        }
                                        else if (dtp.Name.Contains("To"))
                                        {
                                            rule.ToDate = dtp.Value;
                                        }
                                    }
                                }
                                retList.Add(rule);
                            }
                        }
                    }
                }
            }
            return retList;
        }

        /// <summary>
        /// Closes only when ConfirmDiscard allows it, and disposes the form right after closing.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (ConfirmDiscard())
            {
                Close();
                Dispose();
            }
        }

        /// <summary>
        /// Opens the uploaded-rules view modally for the selected room type. Any exception, for
        /// example with no room type selected, is logged at debug level instead of being shown.
        /// </summary>
        private void btnCheckUploadedRules_Click(object sender, EventArgs e)
        {
            try
            {
                SolberexUploadedRules ruleView = new SolberexUploadedRules(ChannelId, SdlCache.ActiveVenueID, mPublicRateID, cmbRoomTypes.SelectedItem.ToString(), mIsOwnWebsite);
                ruleView.ShowDialog();
            }
            catch (Exception ex)
            {
                SdlDB.WriteLog(ex, SdlDB.LogType.Debug);
            }
        }

        /// <summary>
        /// Shared by every value control's change event. It marks edits only when the change did
        /// not come from code running with ignoreEvents raised.
        /// </summary>
        private void SetUnsaved(object sender, EventArgs e)
        {
            if (ignoreEvents)
            {
                return;
            }
            UnsavedChanges = true;
        }

        /// <summary>
        /// Records the current index before the user picks a new one, so a cancelled switch can
        /// restore it.
        /// </summary>
        private void cmbRoomTypes_Click(object sender, EventArgs e)
        {
            PreviousRoomTypeSelection = cmbRoomTypes.SelectedIndex;
        }

        /// <summary>
        /// On a room type change, asks whether to discard unsaved edits. If the user refuses, the
        /// old index is put back with events muted, so the re-entrant call to this handler returns
        /// early and the edits stay marked unsaved. If the user accepts, the flags are cleared and
        /// all panels are reset.
        /// </summary>
        private void cmbRoomTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
            {
                return;
            }
            // Check if changes are unsaved
            if (ConfirmDiscard())
            {
                RevertChange = false;
            }
            else
            {
                RevertChange = true;
            }

            if (RevertChange)
            {
                if (!ignoreEvents)
                {
                    RevertChange = false;
                    UnsavedChanges = true;
                    ignoreEvents = true;
                    cmbRoomTypes.SelectedIndex = PreviousRoomTypeSelection;
                    ignoreEvents = false;
                }
                else
                {
                    ignoreEvents = false;
                }
                return;
            }

            RevertChange = false;
            UnsavedChanges = false;
            ResetAllControls();
        }

        /// <summary>
        /// Each include checkbox enables its own group box, and the designer starts every group
        /// disabled. ValidateDates and GetRules look at the checkbox, not at the group's Enabled
        /// state.
        /// </summary>
        private void chkInludeCloseRoom_CheckedChanged(object sender, EventArgs e)
        {
            grpCloseRoom.Enabled = chkIncludeCloseRoom.Checked;
        }

        private void chkIncludeMinLOS_CheckedChanged(object sender, EventArgs e)
        {
            grpMinLOS.Enabled = chkIncludeMinLOS.Checked;
        }

        private void chkIncludeMaxLOS_CheckedChanged(object sender, EventArgs e)
        {
            grpMaxLOS.Enabled = chkIncludeMaxLOS.Checked;
        }

        private void chkIncludeClosedArrival_CheckedChanged(object sender, EventArgs e)
        {
            grpClosedArrival.Enabled = chkIncludeClosedArrival.Checked;
        }

        private void chkIncludeClosedDepart_CheckedChanged(object sender, EventArgs e)
        {
            grpClosedDepart.Enabled = chkIncludeClosedDepart.Checked;
        }

        private void chkIncludeMaxAdvance_CheckedChanged(object sender, EventArgs e)
        {
            grpMaxAdvance.Enabled = chkIncludeMaxAdvance.Checked;
        }

        private void chkIncludeMinAdvance_CheckedChanged(object sender, EventArgs e)
        {
            grpMinAdvance.Enabled = chkIncludeMinAdvance.Checked;
        }
    }
}
