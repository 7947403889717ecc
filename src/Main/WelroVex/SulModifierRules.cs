/*
 * Lets a user attach modifier rules to a single product. The top list holds rule templates loaded
 * from the database, and the bottom list shows the rules already applied to the product, either
 * active or, with View Deleted checked, inactive. Selecting one template enables only the inputs
 * its description asks for, through the tokens "(x)", "(y", "y)", "(From)" and "(To)". Add
 * validates those inputs, builds a rule with a seven-flag weekday string, renders its description
 * and checks for overlapping active rules before saving. Remove flips the IsActive flag of applied
 * rules to match the current view and saves each one.
 */
#region Using Directives

using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF;

using System.Collections.Generic;

#endregion

namespace WelroVex
{
    public class SulModifierRules : FormTemplate
    {
        #region Variables
        /// <summary>
        /// Product whose applied rules are listed and created. It is assigned in the constructor
        /// before initialize runs, because populateListView reads its ProductID.
        /// </summary>
        private SdhProduct mProduct;
        #endregion

        System.Windows.Forms.ListView ModifierRulesListView;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox MonCheckBox;
        private System.Windows.Forms.Label ValidForLabel;
        private System.Windows.Forms.CheckBox TueCheckBox;
        private System.Windows.Forms.CheckBox WedCheckBox;
        private System.Windows.Forms.CheckBox ThurCheckBox;
        private System.Windows.Forms.CheckBox FriCheckBox;
        private System.Windows.Forms.CheckBox SatCheckBox;
        private System.Windows.Forms.CheckBox SunCheckBox;
        private System.Windows.Forms.Label ReplaceValueXLabel;
        private System.Windows.Forms.Label ReplaceValueYLabel;
        private System.Windows.Forms.TextBox ReplaceValueXTextBox;
        private System.Windows.Forms.TextBox ReplaceValueYTextBox;
        private System.Windows.Forms.Label FromLabel;
        private System.Windows.Forms.Label ToLabel;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.ColumnHeader ModifierRules;
        private System.Windows.Forms.ListView ActiveRulesListView;
        private System.Windows.Forms.ColumnHeader ActiveRules;
        private Button AddRuleButton;
        private DateTimePicker ToDateTimePicker;
        private DateTimePicker FromDateTimePicker;
        private Button RemoveButton;
        private Button RemoveAllButton;
        private CheckBox ViewDeletedCheckBox;
        private Button SelectAllButton;
        private Button DeSelectAllButton;
        private CheckBox EntireDayCheckBox;

        #region Constructors
        /// <summary>
        /// InitializeComponent has to run first because initialize touches the controls, and
        /// mProduct has to be set before initialize loads the applied rules.
        /// </summary>
        public SulModifierRules(SdhProduct pProduct)
        {
            InitializeComponent();
            mProduct = pProduct;
            initialize();
        }
        #endregion
        private void initialize()
        {
            // Loads both lists and shows the active applied rules. No template is selected yet, so
            // the doButtonsEnable call at the end disables every rule input.
            populateListView(true,true);
            ModifierRules.Width = ModifierRulesListView.Width;
            ActiveRules.Width = ActiveRulesListView.Width;
            FromDateTimePicker.Value = ToDateTimePicker.Value = DateTime.Now;
            

            // Both replacement boxes get the same SulValidateText setup, so X and Y inputs follow
            // one rule.
            SulValidateText.initialise(ReplaceValueXTextBox, 10, "0-9", true);
            SulValidateText.initialise(ReplaceValueYTextBox, 10, "0-9", true);
            doButtonsEnable();
        }

        /// <summary>
        /// Runs on every change of template selection. It first clears the X and Y text, resets
        /// both pickers to now, and unchecks the weekdays and Full day, so switching templates
        /// discards anything typed. It then enables each input only when the selected template's
        /// text contains the matching token.
        /// </summary>
        private void doButtonsEnable()
        {
            AddRuleButton.Enabled = ModifierRulesListView.SelectedItems.Count == 1;
            ReplaceValueXTextBox.Text = string.Empty;
            ReplaceValueYTextBox.Text = string.Empty;
            FromDateTimePicker.Value = ToDateTimePicker.Value = DateTime.Now;
            doCheckBoxSelect(false);
            // Unchecking Full day fires EntireDayCheckBox_CheckedChanged, which enables both
            // pickers. The token-based assignments that follow run afterwards, so they decide the
            // final picker state.
            EntireDayCheckBox.Checked = false;
            if (ModifierRulesListView.SelectedItems.Count == 1)
            {
                AddRuleButton.Enabled = true;
                ReplaceValueXTextBox.Enabled = ModifierRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(x)");
                // "(y" matches a "(y%)" token and "y)" matches "(R y)", which still matches after
                // "(R" is swapped for a currency symbol, e.g. "($ y)".
                ReplaceValueYTextBox.Enabled = ModifierRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(y") || ModifierRulesListView.SelectedItems[0].SubItems[0].Text.Contains("y)");
                FromDateTimePicker.Enabled = ModifierRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(From)");
                ToDateTimePicker.Enabled = ModifierRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(To)");
                // Full day is offered only when the template has a time window to switch off.
                EntireDayCheckBox.Enabled = FromDateTimePicker.Enabled || ToDateTimePicker.Enabled;
                MonCheckBox.Enabled = TueCheckBox.Enabled = WedCheckBox.Enabled = ThurCheckBox.Enabled = FriCheckBox.Enabled = SatCheckBox.Enabled = SunCheckBox.Enabled = SelectAllButton.Enabled = DeSelectAllButton.Enabled = true;
            }
            else
            {
                AddRuleButton.Enabled = false;
                ReplaceValueXTextBox.Enabled = false;
                ReplaceValueYTextBox.Enabled = false;
                FromDateTimePicker.Enabled = false;
                ToDateTimePicker.Enabled = false;
                EntireDayCheckBox.Enabled = false;
                MonCheckBox.Enabled = TueCheckBox.Enabled = WedCheckBox.Enabled = ThurCheckBox.Enabled = FriCheckBox.Enabled = SatCheckBox.Enabled = SunCheckBox.Enabled = SelectAllButton.Enabled = DeSelectAllButton.Enabled = false;
            }
            // Disabled replacement boxes are greyed so the user can see which values the template
            // takes.
            ReplaceValueXTextBox.BackColor = ReplaceValueXTextBox.Enabled ? Color.White : Color.LightGray;
            ReplaceValueYTextBox.BackColor = ReplaceValueYTextBox.Enabled ? Color.White : Color.LightGray;
        }

        /// <summary>
        /// pActive chooses whether active or inactive applied rules are shown, and
        /// pModifierRuleList also reloads the template list. Callers after Add or Remove pass
        /// false, so the template selection and its inputs survive the refresh.
        /// </summary>
        private void populateListView(bool pActive, bool pModifierRuleList = false)
        {
            if (pModifierRuleList)
            {
                try
                {
                    ModifierRulesListView.BeginUpdate();
                    ModifierRulesListView.Items.Clear();

                    List<SdlModifierRules> mRulesList = SdlDB.DBServer.LoadModifierRules();
                    if (mRulesList != null && mRulesList.Count > 0)
                    {
                        for (int ii = 0; ii < mRulesList.Count; ii++)
                        {
                            string mDescription = mRulesList[ii].Description;
                            // When a currency symbol is cached, "(R" is replaced with it, e.g.
                            // symbol "$" turns "(R y)" into "($ y)".
                            if (!string.IsNullOrEmpty(SdlCache.ActiveVenueCurrencySymbol))
                                mDescription = mDescription.Replace("(R", "(" + SdlCache.ActiveVenueCurrencySymbol.Trim());
                            // The Tag holds the template's ModifierRuleID, which
                            // AddRuleButton_Click casts to int.
                            ModifierRulesListView.Items.Add(new ListViewItem(mDescription) { Tag = mRulesList[ii].ModifierRuleID });
                        }
                    }
                    ModifierRulesListView.EndUpdate();
                }
                catch (Exception mEx) { SdlDB.WriteLog(mEx, SdlDB.LogType.ViewPanel); }
            }
            try
            {
                ActiveRulesListView.BeginUpdate();
                ActiveRulesListView.Items.Clear();

                // Only rows whose IsActive equals pActive are added below. Active rows are black
                // and inactive rows red, and the Tag holds the ActiveRuleID that
                // removeAllActiveRules loads by.
                List<SdlModifierRules> mActiveRulesList = SdlDB.DBServer.LoadProductModifierRules(mProduct.ProductID, !pActive);
                if (mActiveRulesList != null && mActiveRulesList.Count > 0)
                {
                    for (int ii = 0; ii < mActiveRulesList.Count; ii++)
                    {
                        string mActiveRuleDescription = setDescription(mActiveRulesList[ii]);
                        if (mActiveRulesList[ii].IsActive & pActive || !mActiveRulesList[ii].IsActive && !pActive)
                            ActiveRulesListView.Items.Add(new ListViewItem(mActiveRuleDescription) { Tag = mActiveRulesList[ii].ActiveRuleID, ForeColor = pActive ? Color.Black : Color.Red});
                    }
                }
                ActiveRulesListView.EndUpdate();
            }
            catch (Exception mEx) { SdlDB.WriteLog(mEx, SdlDB.LogType.ViewPanel); }
        }

        /// <summary>
        /// Renders a rule's text by filling the template tokens with the rule's values. Example:
        /// "Charge (x) extra (R y) between (From) and (To)" with X "2", Y "5", symbol "$", From
        /// "12:00", To "13:00" and WeekDays "0,1,1,0,0,0,0" becomes "Charge 2 extra $5 between
        /// 12:00 and 13:00 applied to Mon,Tue". When the rule has no description, the selected
        /// template's text is used.
        /// </summary>
        private string setDescription(SdlModifierRules pActiveRule)
        {
            string mDescription = pActiveRule.Description;
            if (string.IsNullOrEmpty(mDescription) && ModifierRulesListView.SelectedItems.Count == 1)
                mDescription = ModifierRulesListView.SelectedItems[0].SubItems[0].Text;
            mDescription = mDescription.Replace("(x)", pActiveRule.ReplaceValueX);
            string mCurrency = !string.IsNullOrEmpty(SdlCache.ActiveVenueCurrencySymbol) ? SdlCache.ActiveVenueCurrencySymbol.Trim() : string.Empty;
            mDescription = mDescription.Replace("(R y)", mCurrency + pActiveRule.ReplaceValueY.ToString());
            mDescription = mDescription.Replace("(y%)", pActiveRule.ReplaceValueY.ToString() + "%");
            if (!string.IsNullOrEmpty(pActiveRule.ValueFrom) && !string.IsNullOrEmpty(pActiveRule.ValueFrom))
            {
                mDescription = mDescription.Replace("(From)", pActiveRule.ValueFrom);
                mDescription = mDescription.Replace("(To)", pActiveRule.ValueTo);
            }
            else
                mDescription = mDescription.Replace("between (From) and (To)", "entire day");

            if (!string.IsNullOrEmpty(pActiveRule.WeekDays) && pActiveRule.WeekDays.Length > 0)
            {
                // Flags are in DayOfWeek order starting at Sunday, matching the order
                // AddRuleButton_Click writes. So index 1 casts to Monday and is shortened to
                // "Mon".
                string[] mDays = pActiveRule.WeekDays.Split(',');
                for (int ii = 0; ii < mDays.Length; ii++)
                {
                    if (mDays[ii] == "1")
                    {
                        mDays[ii] = ((DayOfWeek)ii).ToString().Substring(0, 3);
                    }
                    else
                        mDays[ii] = string.Empty;
                }
                // Unflagged days were blanked above and are filtered out so the joined list has no
                // empty entries.
                mDescription = mDescription + " applied to " + string.Join(",", mDays.Where(W => !string.IsNullOrEmpty(W)).ToArray());
            }
            return mDescription;
        }

        /// <summary>
        /// Checks run in this order: X value, Y value, time window, weekdays. Each failure shows a
        /// message and stops. Only after all pass is a rule built, checked for conflicts and saved.
        /// </summary>
        private void AddRuleButton_Click(object sender, EventArgs e)
        {
            if (ModifierRulesListView.SelectedItems.Count != 1)
                return;
            if (ModifierRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(x)") && string.IsNullOrEmpty(ReplaceValueXTextBox.Text))
            {
                System.Windows.Forms.MessageBox.Show("Please enter a replacement value", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ReplaceValueXTextBox.Text = string.Empty;
                ReplaceValueXTextBox.Focus();
            }
            else if ((ModifierRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(y") || ModifierRulesListView.SelectedItems[0].SubItems[0].Text.Contains("y)")) && string.IsNullOrEmpty(ReplaceValueYTextBox.Text))
            {
                System.Windows.Forms.MessageBox.Show("Please enter a replacement value", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ReplaceValueYTextBox.Text = string.Empty;
                ReplaceValueYTextBox.Focus();
            }

            else
            {
                // The window is checked only when the template has both time tokens and Full day
                // is off. From must be strictly before To, so a window crossing midnight such as
                // 22:00 to 02:00 is rejected. Since doButtonsEnable sets both pickers to the same
                // moment, the user must change at least one of them.
                if (ModifierRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(From)") && ModifierRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(To)") && !EntireDayCheckBox.Checked)
                {
                    if (FromDateTimePicker.Value >= ToDateTimePicker.Value)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select valid time values", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                if (!MonCheckBox.Checked && !TueCheckBox.Checked && !WedCheckBox.Checked && !ThurCheckBox.Checked && !FriCheckBox.Checked && !SatCheckBox.Checked && !SunCheckBox.Checked)
                {
                    System.Windows.Forms.MessageBox.Show("Please select week day(s) rule should apply to", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    // The record loaded with id -1 is the base of the new rule, which then gets
                    // the template id and the product.
                    SdlModifierRules mRule = (SdlModifierRules)SdlDB.DBServer.LoadModifierRule(-1);
                    mRule.ModifierRuleID = (int)ModifierRulesListView.SelectedItems[0].Tag;
                    mRule.ProductID = mProduct.ProductID;
                    // Times are stored as 24-hour "HH:mm" only when the template has a window and
                    // Full day is off. Otherwise they stay unset and the rule covers the whole
                    // day.
                    if (!EntireDayCheckBox.Checked && EntireDayCheckBox.Enabled)
                    {
                        mRule.ValueFrom = FromDateTimePicker.Value.ToString("HH:mm");
                        mRule.ValueTo = ToDateTimePicker.Value.ToString("HH:mm");
                    }
                    if (!string.IsNullOrEmpty(ReplaceValueXTextBox.Text))
                        mRule.ReplaceValueX = ReplaceValueXTextBox.Text;
                    if (!string.IsNullOrEmpty(ReplaceValueYTextBox.Text))
                        mRule.ReplaceValueY = ReplaceValueYTextBox.Text;
                    // Builds seven comma-separated flags from Sunday to Saturday, e.g. Monday and
                    // Friday only gives "0,1,0,0,0,1,0". checkRuleExist and setDescription both
                    // depend on this fixed layout.
                    mRule.WeekDays = string.Empty;
                    if (SunCheckBox.Checked) mRule.WeekDays += "1,"; else mRule.WeekDays += "0,";
                    if (MonCheckBox.Checked) mRule.WeekDays += "1,"; else mRule.WeekDays += "0,";
                    if (TueCheckBox.Checked) mRule.WeekDays += "1,"; else mRule.WeekDays += "0,";
                    if (WedCheckBox.Checked) mRule.WeekDays += "1,"; else mRule.WeekDays += "0,";
                    if (ThurCheckBox.Checked) mRule.WeekDays += "1,"; else mRule.WeekDays += "0,";
                    if (FriCheckBox.Checked) mRule.WeekDays += "1,"; else mRule.WeekDays += "0,";
                    if (SatCheckBox.Checked) mRule.WeekDays += "1"; else mRule.WeekDays += "0";
                    // The description is rendered before saving, so the stored text already has
                    // the values filled in.
                    mRule.Description = setDescription(mRule);
                    // Saves only when no conflicting active rule exists. It then refreshes the
                    // applied list in the current view mode.
                    if (!checkRuleExist(mRule))
                        if (SdlDB.DBServer.SaveModifierRule(ref mRule, SdlCache.ActiveUserID))
                           populateListView(!ViewDeletedCheckBox.Checked, false);
                }
            }
        }

        /// <summary>
        /// Builds a WHERE clause for a row count on SxModifierRules and returns true when a
        /// conflicting active rule exists, after warning the user. It also returns true when an
        /// exception is logged, so a failed check blocks the save or re-instate.
        /// </summary>
        private bool checkRuleExist(SdlModifierRules pRule)
        {
            try
            {
                StringBuilder mCriteria = new StringBuilder();
                //This method checks to see if a given rule is allowed for a given venue/product. For example, if there is an existing rule for a period of 12:00 to 13:00 with a certain replacement value,
                //the same rule cannot be applied again for the same time regardless of replacement value
                mCriteria.Append("WHERE ModifierRuleID=" + pRule.ModifierRuleID.ToString());
                mCriteria.Append(" AND IsActive=" + SdlDB.SQLBoolean(true));
                // When the rule already has an id, its own row is excluded so re-instating it
                // cannot clash with itself.
                if(pRule.ActiveRuleID > 0)
                    mCriteria.Append(" AND LinkID <> " + pRule.ActiveRuleID.ToString());
                // Existing rows without times always conflict. Timed rows conflict when
                // existing.From < new.To and existing.To > new.From, with both times set on
                // today's date. Example: existing 12:00-13:00 against new 12:30-14:00 conflicts,
                // while new 13:00-14:00 does not because ends may touch. A new rule without times
                // skips this filter, so it conflicts with any time window.
                if (!string.IsNullOrEmpty(pRule.ValueFrom) && !string.IsNullOrEmpty(pRule.ValueTo))
                {
                    mCriteria.Append(" AND ((ValueFrom IS NULL) OR (ValueTo IS NULL) OR");
                    mCriteria.Append(" ((ValueFrom IS NOT NULL) AND (ValueTo IS NOT NULL)");
                    // Single quotes in the time values are doubled because the values are pasted
                    // into the SQL text.
                    mCriteria.Append(" AND (CONVERT(DATETIME, Convert(varchar(12), GETDATE(),100) + ValueFrom, 100) < CONVERT(DATETIME, Convert(varchar(12), GETDATE(),100)  + '" + pRule.ValueTo.Replace("'", "''") + "', 100)");
                    mCriteria.Append(" AND CONVERT(DATETIME, Convert(varchar(12), GETDATE(),100) + ValueTo, 100) > CONVERT(DATETIME, Convert(varchar(12), GETDATE(),100)  + '" + pRule.ValueFrom.Replace("'", "''") + "', 100))))");   
                }
                string[] mRuleWeekDays = pRule.WeekDays.Split(',');
           
                mCriteria.Append(" AND (");
                bool mAdded = false;
                for (int ii = 0; ii < mRuleWeekDays.Length; ii++)
                {
                    if (mRuleWeekDays[ii] == "1")
                    {
                        if (mAdded)
                            mCriteria.Append(" OR ");
                        // The flag for day index ii sits at 1-based character ii*2+1 of the stored
                        // string, e.g. Monday (ii=1) is at position 3. Sharing any one flagged day
                        // is enough to conflict.
                        mCriteria.Append("(SUBSTRING(WeekDays," + ((ii * 2) + 1).ToString() + ",1) = '1')");
                        mAdded = true;
                    }
                }
                mCriteria.Append(")");
                // The product filter is added only for a positive ProductID, so without it the
                // check covers all products.
                if(pRule.ProductID > 0)
                    mCriteria.Append(" AND ProductID =" + pRule.ProductID.ToString());
                if (SdlDB.DBServer.CountRows("SxModifierRules", mCriteria.ToString()) > 0)
                {                    
                    string mProductName = "Rule has already been applied for period " + pRule.ValueFrom + " to " + pRule.ValueTo; 
                    if(pRule.ProductID > 0)
                        mProductName = mProductName + " for " + SdlCache.GetProductName(pRule.ProductID);
                    MessageBox.Show(mProductName + ". The same rule cannot be applied twice with the same replacement values.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return true;
                }
            }
            catch (Exception mEx) { SdlDB.WriteLog(mEx, SdlDB.LogType.ViewPanel); return true; }
            return false;
        }

        private void ModifierRulesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            doButtonsEnable();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The selected items are copied to an array first because a successful run reloads
                // the list, which clears these items.
                if (ActiveRulesListView.SelectedItems.Count > 0)
                {
                    ListViewItem[] mRules = new ListViewItem[ActiveRulesListView.SelectedItems.Count];
                    ActiveRulesListView.SelectedItems.CopyTo(mRules, 0);
                    if (mRules != null && mRules.Length > 0)
                        removeAllActiveRules(mRules);
                }
            }
            catch (Exception mEx) { SdlDB.WriteLog(mEx, SdlDB.LogType.ViewPanel); }
        }

        /// <summary>
        /// Acts on every row in the current view, which is only possible in the active view because
        /// View Deleted disables this button.
        /// </summary>
        private void RemoveAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveRulesListView.Items.Count > 0)
                {
                    ListViewItem[] mRules = new ListViewItem[ActiveRulesListView.Items.Count];
                    ActiveRulesListView.Items.CopyTo(mRules, 0);
                    if (mRules != null && mRules.Length > 0)
                        removeAllActiveRules(mRules);
                }
            }
            catch (Exception mEx) { SdlDB.WriteLog(mEx, SdlDB.LogType.ViewPanel); }
        }

        /// <summary>
        /// One routine serves both Remove and Re-Instate. IsActive is set to the View Deleted
        /// state, so rows in the active view are deactivated and rows in the deleted view are
        /// reactivated.
        /// </summary>
        private void removeAllActiveRules(ListViewItem[] pRules)
        {
            try
            {
                bool mRuleNotRemoved = false;
                for (int ii = 0; ii < pRules.Length; ii++)
                {
                    if (pRules[ii].Tag != null)
                    {
                        SdlModifierRules mActiveRule = SdlDB.DBServer.LoadModifierRule((int)pRules[ii].Tag);
                        mActiveRule.IsActive = ViewDeletedCheckBox.Checked;
                        mActiveRule.Description = setDescription(mActiveRule);
                        // Only re-instating is conflict-checked. A conflicting rule is skipped and
                        // the rest continue, but the list is then left unrefreshed.
                        if (mActiveRule.IsActive && checkRuleExist(mActiveRule))
                        {
                            mRuleNotRemoved = true;
                            continue;
                        }
                        // A failed save stops the loop, so later rules keep their old state.
                        if (!SdlDB.DBServer.SaveModifierRule(ref mActiveRule, SdlCache.ActiveUserID))
                        {
                            mRuleNotRemoved = true;
                            MessageBox.Show("Error removing rule", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                               
                    }

                }
                if (!mRuleNotRemoved)
                    populateListView(!ViewDeletedCheckBox.Checked, false);
            }
            catch (Exception mEx) { SdlDB.WriteLog(mEx, SdlDB.LogType.ViewPanel); }
        }

        /// <summary>
        /// In the deleted view Remove re-instates the selected rules, and Remove All is disabled.
        /// The applied list is reloaded for the new view.
        /// </summary>
        private void ViewDeletedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (ViewDeletedCheckBox.Checked)
            {
                RemoveAllButton.Enabled = false;
                RemoveButton.Text = "Re-Instate";
            }
            else
            {
                RemoveAllButton.Enabled = true;
                RemoveButton.Text = "Remove";
            }
            populateListView(!ViewDeletedCheckBox.Checked,false);
        }
       
        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            doCheckBoxSelect(true);
        }

        private void DeSelectAllButton_Click(object sender, EventArgs e)
        {
            doCheckBoxSelect(false);
        }

        /// <summary>
        /// Sets all seven weekday boxes to the same state. doButtonsEnable also uses it to clear
        /// the days.
        /// </summary>
        private void doCheckBoxSelect(bool pChecked)
        {
            MonCheckBox.Checked = TueCheckBox.Checked = WedCheckBox.Checked = ThurCheckBox.Checked = FriCheckBox.Checked = SatCheckBox.Checked = SunCheckBox.Checked = pChecked;
        }

        /// <summary>
        /// Checking Full day disables both pickers. Unchecking it enables both pickers again.
        /// </summary>
        private void EntireDayCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            FromDateTimePicker.Enabled = ToDateTimePicker.Enabled = !EntireDayCheckBox.Checked;
        }

        /// <summary>
        /// Disposes designer-owned components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The form's minimum and maximum size are equal, so it cannot be resized.
        /// Both pickers show only "HH:mm" with up-down arrows, and the template list's
        /// SelectedIndexChanged is wired to refresh the inputs.
        /// </summary>
        private void InitializeComponent()
        {
            this.ModifierRulesListView = new System.Windows.Forms.ListView();
            this.ModifierRules = new System.Windows.Forms.ColumnHeader();
            this.MonCheckBox = new System.Windows.Forms.CheckBox();
            this.ValidForLabel = new System.Windows.Forms.Label();
            this.TueCheckBox = new System.Windows.Forms.CheckBox();
            this.WedCheckBox = new System.Windows.Forms.CheckBox();
            this.ThurCheckBox = new System.Windows.Forms.CheckBox();
            this.FriCheckBox = new System.Windows.Forms.CheckBox();
            this.SatCheckBox = new System.Windows.Forms.CheckBox();
            this.SunCheckBox = new System.Windows.Forms.CheckBox();
            this.ReplaceValueXLabel = new System.Windows.Forms.Label();
            this.ReplaceValueYLabel = new System.Windows.Forms.Label();
            this.ReplaceValueXTextBox = new System.Windows.Forms.TextBox();
            this.ReplaceValueYTextBox = new System.Windows.Forms.TextBox();
            this.FromLabel = new System.Windows.Forms.Label();
            this.ToLabel = new System.Windows.Forms.Label();
            this.CancelButton = new System.Windows.Forms.Button();
            this.ActiveRulesListView = new System.Windows.Forms.ListView();
            this.ActiveRules = new System.Windows.Forms.ColumnHeader();
            this.AddRuleButton = new System.Windows.Forms.Button();
            this.ToDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.FromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.RemoveButton = new System.Windows.Forms.Button();
            this.RemoveAllButton = new System.Windows.Forms.Button();
            this.ViewDeletedCheckBox = new System.Windows.Forms.CheckBox();
            this.SelectAllButton = new System.Windows.Forms.Button();
            this.DeSelectAllButton = new System.Windows.Forms.Button();
            this.EntireDayCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // ModifierRulesListView
            // 
            this.ModifierRulesListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ModifierRulesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ModifierRules});
            this.ModifierRulesListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ModifierRulesListView.FullRowSelect = true;
            this.ModifierRulesListView.HideSelection = false;
            this.ModifierRulesListView.Location = new System.Drawing.Point(12, 12);
            this.ModifierRulesListView.Name = "ModifierRulesListView";
            this.ModifierRulesListView.Size = new System.Drawing.Size(679, 320);
            this.ModifierRulesListView.TabIndex = 15;
            this.ModifierRulesListView.UseCompatibleStateImageBehavior = false;
            this.ModifierRulesListView.View = System.Windows.Forms.View.Details;
            this.ModifierRulesListView.SelectedIndexChanged += new System.EventHandler(this.ModifierRulesListView_SelectedIndexChanged);
            // 
            // ModifierRules
            // 
            this.ModifierRules.Text = "Modifier Rules";
            // 
            // MonCheckBox
            // 
            this.MonCheckBox.AutoSize = true;
            this.MonCheckBox.Location = new System.Drawing.Point(69, 370);
            this.MonCheckBox.Name = "MonCheckBox";
            this.MonCheckBox.Size = new System.Drawing.Size(35, 17);
            this.MonCheckBox.TabIndex = 16;
            this.MonCheckBox.Text = "M";
            this.MonCheckBox.UseVisualStyleBackColor = true;
            // 
            // ValidForLabel
            // 
            this.ValidForLabel.AutoSize = true;
            this.ValidForLabel.Location = new System.Drawing.Point(10, 371);
            this.ValidForLabel.Name = "ValidForLabel";
            this.ValidForLabel.Size = new System.Drawing.Size(57, 13);
            this.ValidForLabel.TabIndex = 17;
            this.ValidForLabel.Text = "Valid For : ";
            // 
            // TueCheckBox
            // 
            this.TueCheckBox.AutoSize = true;
            this.TueCheckBox.Location = new System.Drawing.Point(110, 370);
            this.TueCheckBox.Name = "TueCheckBox";
            this.TueCheckBox.Size = new System.Drawing.Size(33, 17);
            this.TueCheckBox.TabIndex = 18;
            this.TueCheckBox.Text = "T";
            this.TueCheckBox.UseVisualStyleBackColor = true;
            // 
            // WedCheckBox
            // 
            this.WedCheckBox.AutoSize = true;
            this.WedCheckBox.Location = new System.Drawing.Point(151, 370);
            this.WedCheckBox.Name = "WedCheckBox";
            this.WedCheckBox.Size = new System.Drawing.Size(37, 17);
            this.WedCheckBox.TabIndex = 19;
            this.WedCheckBox.Text = "W";
            this.WedCheckBox.UseVisualStyleBackColor = true;
            // 
            // ThurCheckBox
            // 
            this.ThurCheckBox.AutoSize = true;
            this.ThurCheckBox.Location = new System.Drawing.Point(192, 370);
            this.ThurCheckBox.Name = "ThurCheckBox";
            this.ThurCheckBox.Size = new System.Drawing.Size(33, 17);
            this.ThurCheckBox.TabIndex = 20;
            this.ThurCheckBox.Text = "T";
            this.ThurCheckBox.UseVisualStyleBackColor = true;
            // 
            // FriCheckBox
            // 
            this.FriCheckBox.AutoSize = true;
            this.FriCheckBox.Location = new System.Drawing.Point(233, 370);
            this.FriCheckBox.Name = "FriCheckBox";
            this.FriCheckBox.Size = new System.Drawing.Size(32, 17);
            this.FriCheckBox.TabIndex = 21;
            this.FriCheckBox.Text = "F";
            this.FriCheckBox.UseVisualStyleBackColor = true;
            // 
            // SatCheckBox
            // 
            this.SatCheckBox.AutoSize = true;
            this.SatCheckBox.Location = new System.Drawing.Point(274, 370);
            this.SatCheckBox.Name = "SatCheckBox";
            this.SatCheckBox.Size = new System.Drawing.Size(33, 17);
            this.SatCheckBox.TabIndex = 22;
            this.SatCheckBox.Text = "S";
            this.SatCheckBox.UseVisualStyleBackColor = true;
            // 
            // SunCheckBox
            // 
            this.SunCheckBox.AutoSize = true;
            this.SunCheckBox.Location = new System.Drawing.Point(315, 370);
            this.SunCheckBox.Name = "SunCheckBox";
            this.SunCheckBox.Size = new System.Drawing.Size(33, 17);
            this.SunCheckBox.TabIndex = 23;
            this.SunCheckBox.Text = "S";
            this.SunCheckBox.UseVisualStyleBackColor = true;
            // 
            // ReplaceValueXLabel
            // 
            this.ReplaceValueXLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ReplaceValueXLabel.AutoSize = true;
            this.ReplaceValueXLabel.Location = new System.Drawing.Point(327, 342);
            this.ReplaceValueXLabel.Name = "ReplaceValueXLabel";
            this.ReplaceValueXLabel.Size = new System.Drawing.Size(93, 13);
            this.ReplaceValueXLabel.TabIndex = 24;
            this.ReplaceValueXLabel.Text = "Replace Value X :";
            // 
            // ReplaceValueYLabel
            // 
            this.ReplaceValueYLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ReplaceValueYLabel.AutoSize = true;
            this.ReplaceValueYLabel.Location = new System.Drawing.Point(512, 342);
            this.ReplaceValueYLabel.Name = "ReplaceValueYLabel";
            this.ReplaceValueYLabel.Size = new System.Drawing.Size(93, 13);
            this.ReplaceValueYLabel.TabIndex = 25;
            this.ReplaceValueYLabel.Text = "Replace Value Y :";
            // 
            // ReplaceValueXTextBox
            // 
            this.ReplaceValueXTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ReplaceValueXTextBox.Location = new System.Drawing.Point(425, 339);
            this.ReplaceValueXTextBox.Name = "ReplaceValueXTextBox";
            this.ReplaceValueXTextBox.Size = new System.Drawing.Size(80, 20);
            this.ReplaceValueXTextBox.TabIndex = 26;
            // 
            // ReplaceValueYTextBox
            // 
            this.ReplaceValueYTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ReplaceValueYTextBox.Location = new System.Drawing.Point(611, 339);
            this.ReplaceValueYTextBox.Name = "ReplaceValueYTextBox";
            this.ReplaceValueYTextBox.Size = new System.Drawing.Size(80, 20);
            this.ReplaceValueYTextBox.TabIndex = 27;
            // 
            // FromLabel
            // 
            this.FromLabel.AutoSize = true;
            this.FromLabel.Location = new System.Drawing.Point(8, 342);
            this.FromLabel.Name = "FromLabel";
            this.FromLabel.Size = new System.Drawing.Size(69, 13);
            this.FromLabel.TabIndex = 29;
            this.FromLabel.Text = "From Value : ";
            // 
            // ToLabel
            // 
            this.ToLabel.AutoSize = true;
            this.ToLabel.Location = new System.Drawing.Point(137, 342);
            this.ToLabel.Name = "ToLabel";
            this.ToLabel.Size = new System.Drawing.Size(59, 13);
            this.ToLabel.TabIndex = 31;
            this.ToLabel.Text = "To Value : ";
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.Location = new System.Drawing.Point(606, 722);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(85, 25);
            this.CancelButton.TabIndex = 114;
            this.CancelButton.Text = "Close";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // ActiveRulesListView
            // 
            this.ActiveRulesListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ActiveRulesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ActiveRules});
            this.ActiveRulesListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ActiveRulesListView.FullRowSelect = true;
            this.ActiveRulesListView.HideSelection = false;
            this.ActiveRulesListView.Location = new System.Drawing.Point(12, 396);
            this.ActiveRulesListView.Name = "ActiveRulesListView";
            this.ActiveRulesListView.Size = new System.Drawing.Size(679, 320);
            this.ActiveRulesListView.TabIndex = 116;
            this.ActiveRulesListView.UseCompatibleStateImageBehavior = false;
            this.ActiveRulesListView.View = System.Windows.Forms.View.Details;
            // 
            // ActiveRules
            // 
            this.ActiveRules.Text = "Active Rules";
            this.ActiveRules.Width = this.ActiveRulesListView.Width;
            // 
            // AddRuleButton
            // 
            this.AddRuleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AddRuleButton.Location = new System.Drawing.Point(606, 365);
            this.AddRuleButton.Name = "AddRuleButton";
            this.AddRuleButton.Size = new System.Drawing.Size(85, 25);
            this.AddRuleButton.TabIndex = 117;
            this.AddRuleButton.Text = "Add";
            this.AddRuleButton.UseVisualStyleBackColor = true;
            this.AddRuleButton.Click += new System.EventHandler(this.AddRuleButton_Click);
            // 
            // ToDateTimePicker
            // 
            this.ToDateTimePicker.CustomFormat = "HH:mm";
            this.ToDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ToDateTimePicker.Location = new System.Drawing.Point(197, 339);
            this.ToDateTimePicker.Name = "ToDateTimePicker";
            this.ToDateTimePicker.ShowUpDown = true;
            this.ToDateTimePicker.Size = new System.Drawing.Size(55, 20);
            this.ToDateTimePicker.TabIndex = 30;
            // 
            // FromDateTimePicker
            // 
            this.FromDateTimePicker.CustomFormat = "HH:mm";
            this.FromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.FromDateTimePicker.Location = new System.Drawing.Point(79, 339);
            this.FromDateTimePicker.Name = "FromDateTimePicker";
            this.FromDateTimePicker.ShowUpDown = true;
            this.FromDateTimePicker.Size = new System.Drawing.Size(55, 20);
            this.FromDateTimePicker.TabIndex = 28;
            // 
            // RemoveButton
            // 
            this.RemoveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RemoveButton.Location = new System.Drawing.Point(12, 722);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(85, 25);
            this.RemoveButton.TabIndex = 118;
            this.RemoveButton.Text = "Remove";
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // RemoveAllButton
            // 
            this.RemoveAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RemoveAllButton.Location = new System.Drawing.Point(103, 722);
            this.RemoveAllButton.Name = "RemoveAllButton";
            this.RemoveAllButton.Size = new System.Drawing.Size(85, 25);
            this.RemoveAllButton.TabIndex = 119;
            this.RemoveAllButton.Text = "Remove All";
            this.RemoveAllButton.UseVisualStyleBackColor = true;
            this.RemoveAllButton.Click += new System.EventHandler(this.RemoveAllButton_Click);
            // 
            // ViewDeletedCheckBox
            // 
            this.ViewDeletedCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ViewDeletedCheckBox.AutoSize = true;
            this.ViewDeletedCheckBox.ForeColor = System.Drawing.Color.Red;
            this.ViewDeletedCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ViewDeletedCheckBox.Location = new System.Drawing.Point(194, 727);
            this.ViewDeletedCheckBox.Name = "ViewDeletedCheckBox";
            this.ViewDeletedCheckBox.Size = new System.Drawing.Size(89, 17);
            this.ViewDeletedCheckBox.TabIndex = 120;
            this.ViewDeletedCheckBox.Text = "View Deleted";
            this.ViewDeletedCheckBox.UseVisualStyleBackColor = true;
            this.ViewDeletedCheckBox.CheckedChanged += new System.EventHandler(this.ViewDeletedCheckBox_CheckedChanged);
            // 
            // SelectAllButton
            // 
            this.SelectAllButton.Location = new System.Drawing.Point(354, 365);
            this.SelectAllButton.Name = "SelectAllButton";
            this.SelectAllButton.Size = new System.Drawing.Size(85, 25);
            this.SelectAllButton.TabIndex = 121;
            this.SelectAllButton.Text = "Select All";
            this.SelectAllButton.UseVisualStyleBackColor = true;
            this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
            // 
            // DeSelectAllButton
            // 
            this.DeSelectAllButton.Location = new System.Drawing.Point(445, 365);
            this.DeSelectAllButton.Name = "DeSelectAllButton";
            this.DeSelectAllButton.Size = new System.Drawing.Size(85, 25);
            this.DeSelectAllButton.TabIndex = 122;
            this.DeSelectAllButton.Text = "De-Select All";
            this.DeSelectAllButton.UseVisualStyleBackColor = true;
            this.DeSelectAllButton.Click += new System.EventHandler(this.DeSelectAllButton_Click);
            // 
            // EntireDayCheckBox
            // 
            this.EntireDayCheckBox.AutoSize = true;
            this.EntireDayCheckBox.Location = new System.Drawing.Point(258, 341);
            this.EntireDayCheckBox.Name = "EntireDayCheckBox";
            this.EntireDayCheckBox.Size = new System.Drawing.Size(62, 17);
            this.EntireDayCheckBox.TabIndex = 159;
            this.EntireDayCheckBox.Text = "Full day";
            this.EntireDayCheckBox.UseVisualStyleBackColor = true;
            this.EntireDayCheckBox.CheckedChanged += new System.EventHandler(this.EntireDayCheckBox_CheckedChanged);
            // 
            // SulModifierRules
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(703, 759);
            this.Controls.Add(this.EntireDayCheckBox);
            this.Controls.Add(this.DeSelectAllButton);
            this.Controls.Add(this.SelectAllButton);
            this.Controls.Add(this.ViewDeletedCheckBox);
            this.Controls.Add(this.RemoveAllButton);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.AddRuleButton);
            this.Controls.Add(this.ActiveRulesListView);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.ToLabel);
            this.Controls.Add(this.ToDateTimePicker);
            this.Controls.Add(this.FromLabel);
            this.Controls.Add(this.FromDateTimePicker);
            this.Controls.Add(this.ReplaceValueYTextBox);
            this.Controls.Add(this.ReplaceValueXTextBox);
            this.Controls.Add(this.ReplaceValueYLabel);
            this.Controls.Add(this.ReplaceValueXLabel);
            this.Controls.Add(this.SunCheckBox);
            this.Controls.Add(this.SatCheckBox);
            this.Controls.Add(this.FriCheckBox);
            this.Controls.Add(this.ThurCheckBox);
            this.Controls.Add(this.WedCheckBox);
            this.Controls.Add(this.TueCheckBox);
            this.Controls.Add(this.ValidForLabel);
            this.Controls.Add(this.MonCheckBox);
            this.Controls.Add(this.ModifierRulesListView);
            this.MaximumSize = new System.Drawing.Size(711, 790);
            this.MinimumSize = new System.Drawing.Size(711, 790);
            this.Name = "SulModifierRules";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Modifier Rules";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
