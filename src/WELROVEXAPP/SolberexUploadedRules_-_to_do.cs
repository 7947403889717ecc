/*
 * Shows the active or deleted rate rules of one venue, channel and public rate for a chosen room
 * type, and lets the user remove them through the PMS2WEB service. The constructor fills the
 * room-type combo box, and setting its selection fires the reload. loadRateRules downloads the
 * rules once into mRateRules and then only filters and formats that array for the list view. Both
 * remove handlers turn list rows back into Rule objects and pass them to deleteRateRules. After a
 * successful delete, deleteRateRules clears the cache so the next load downloads the rules again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FormTemplate = SdlBase.FormTemplate;
using SdhDB = SdlBase.SdlDB;
using SduCache = SdlBase.SdlCache;
using static SPMS2CRS.RateRule;
using System.Windows.Forms;
using SdlBase.SemperWCF;

namespace WelroVex
{
    public partial class SolberexUploadedRules : FormTemplate
    {
        #region Declarations
        /// <summary>
        /// Maps each listed room-type name to its ProductTypeID, so the combo box text can be
        /// turned back into an ID when rules are filtered or rebuilt.
        /// </summary>
        private Dictionary<string, int> ProductTypeMap;
        private int mChannelID;
        private int mVenueID;
        private int mPublicRateID;
        /// <summary>
        /// Cache of the downloaded rules, shared by the load and delete paths; null or empty means
        /// the next loadRateRules call downloads again.
        /// </summary>
        private Rule[] mRateRules;
        private readonly SdlVenueInfo mActiveVenue;
        private int PreviousRoomTypeSelection;
        private bool mIsOwnWebsite;
        #endregion
        #region Constructor & Destructor
        public SolberexUploadedRules(int pChannelID, int pVenueID, int pPublicRateID, string pProductTypeName, bool pIsOwnWebsite)
        {
            // Fetched before the CRS address check, because UpdateCRSAddress takes this field by
            // ref, which a readonly field allows only inside the constructor.
            mActiveVenue = SdhDB.DBServer.GetActiveVenue();
            InitializeComponent();
            mIsOwnWebsite = pIsOwnWebsite;
            // When no CRS address is cached, a default is written through UpdateCRSAddress; this
            // check runs before the service URL below is assigned.
            if (SduCache.Interfaces.CRSAddress == null || SduCache.Interfaces.CRSAddress.Length <= 0)
                SdhDB.DBServer.UpdateCRSAddress(ref mActiveVenue, "https://crs.example/crs/pms2web.asmx");
            SdhDB.PMS2WEB.Url = SduCache.Interfaces.CRSAddress;
            mVenueID = pVenueID;
            mChannelID = pChannelID;
            mPublicRateID = pPublicRateID;
            // The map is created before LoadRoomTypes, because setting the combo selection there
            // raises SelectedIndexChanged, which reads the map.
            ProductTypeMap = new Dictionary<string, int>();
            PreviousRoomTypeSelection = 1;

            // The selection set in LoadRoomTypes already triggers a load through the event
            // handler, so the explicit call that follows finds the cache filled and only filters
            // it again.
            LoadRoomTypes(pProductTypeName);
            loadRateRules();
        }
        #endregion
        #region Private functions
        /// <summary>
        /// Update the list of room types
        /// </summary>
        private void LoadRoomTypes(string pProductTypeName)
        {
            SuspendLayout();
            // Only active accommodation types are listed; Dictionary.Add throws if two such types
            // share a name.
            foreach (var productType in SduCache.ProductTypes)
            {
                if (!productType.IsAccommodation || !productType.IsActive)
                    continue;

                cmbRoomTypes.Items.Add(productType.Name);
                ProductTypeMap.Add(productType.Name, productType.ProductTypeID);
            }

            // Picks the passed name, falling back to the first entry: with three items and an
            // unknown name, IndexOf gives -1 and Math.Max turns it into 0; with no items the index
            // is -1.
            cmbRoomTypes.SelectedIndex = cmbRoomTypes.Items.Count == 0 ? -1 : Math.Max(0, string.IsNullOrEmpty(pProductTypeName) ? 0 : cmbRoomTypes.Items.IndexOf(pProductTypeName));
            cmbRoomTypes.Refresh();
            ResumeLayout();
        }
        /// <summary>
        /// Loads the rate rules for the given stuff
        /// </summary>
        private void loadRateRules(bool pIsActive = true)
        {
            List<ListViewItem> items = new List<ListViewItem>();
            List<Rule> R = new List<Rule>();

            // Downloads only when the cache is empty, so switching room type or the deleted view
            // reuses the same array.
            if (mRateRules == null || mRateRules.Length == 0)
            {
                byte[] rRules = null;
                if (SdhDB.PMS2WEB.GetVenueChannelRateRules(mVenueID, mChannelID, mPublicRateID, ref rRules))
                {
                    var ms = new System.IO.MemoryStream(rRules);
                    var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // The binder is set before Deserialize so it governs which types the byte
                    // array may be turned into.
                    bf.Binder = new DownloadBinder();
                    mRateRules = (Rule[])bf.Deserialize(ms);
                    ms.Close();
                }
            }

            // An empty rule set, or combo text that is not in the map, clears the list instead of
            // leaving stale rows.
            if (mRateRules == null || mRateRules.Length == 0 || !ProductTypeMap.TryGetValue(cmbRoomTypes.Text, out var productTypeID))
            {
                updateListview(new List<ListViewItem>());
                return;
            }

            foreach (Rule rr in mRateRules)
            {
                // pIsActive selects which rules are shown: true lists active rules, false lists
                // deleted ones.
                if (rr.ProductTypeID == productTypeID && rr.IsActive == pIsActive)
                {
                    R.Add(rr);
                }
            }

            if (R != null && R.Count > 0)
            {
                // Rows are ordered by creation date, oldest first.
                R = R.OrderBy(rule => rule.DateCreated).ToList();
                foreach (Rule r in R)
                {
                    ListViewItem li = new ListViewItem(getRuleType(r.RuleType));
                    // The Tag keeps the RateRuleID so the remove handlers can find the matching
                    // Rule in mRateRules.
                    li.Tag = r.RateRuleID;
                    string value = string.Empty;
                    int i;
                    // Types 0, 3 and 4 are flags shown as Yes when RuleValue is 1; other types
                    // show the number with its unit, for example RuleValue 3 with OffsetType "D"
                    // gives "3 Days".
                    if (r.RuleType == 0 || r.RuleType == 3 || r.RuleType == 4)
                        value = r.RuleValue == 1 ? "Yes" : "No";
                    else
                    {
                        if (!string.IsNullOrEmpty(r.OffsetType))
                        {
                            i = r.RuleValue;
                            value = i.ToString() + " " + getOffsetTypeString(r.OffsetType);
                        }
                        else
                        {
                            i = r.RuleValue;
                            value = i.ToString();
                        }
                    }
                    li.SubItems.Add(value);
                    // A date equal to the SQL minimum or maximum date is shown blank, so the row
                    // has no start or end date.
                    li.SubItems.Add(r.FromDate.Date == System.Data.SqlTypes.SqlDateTime.MinValue.Value.Date ? "" : r.FromDate.ToShortDateString());
                    li.SubItems.Add(r.ToDate.Date == System.Data.SqlTypes.SqlDateTime.MaxValue.Value.Date ? "" : r.ToDate.ToShortDateString());
                    li.SubItems.Add(r.DateCreated.Date == System.Data.SqlTypes.SqlDateTime.MaxValue.Value.Date ? string.Empty : r.DateCreated.ToShortDateString());
                    i = r.PublicRateID;
                    // The public and company rate IDs go into the two zero-width columns, and the
                    // remove handlers read them back as SubItems 5 and 6.
                    li.SubItems.Add(i.ToString());
                    i = r.CompanyRateID;
                    li.SubItems.Add(i.ToString());
                    // Deleted rules are drawn in red, matching the red View Deleted check box.
                    li.ForeColor = pIsActive ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    items.Add(li);
                }
            }

            updateListview(items);
        }
        /// <summary>
        /// Add items to list
        /// </summary>
        private void updateListview(List<ListViewItem> pItems)
        {
            rateRuleListView.BeginUpdate();
            rateRuleListView.Items.Clear();
            rateRuleListView.Items.AddRange(pItems.ToArray());
            rateRuleListView.EndUpdate();
            // Button states are refreshed after each reload, because the list content and
            // selection have changed.
            doButtonEnabled();
        }
        /// <summary>
        /// Convert <paramref name="pOffsetType"/> to display text
        /// </summary>
        private string getOffsetTypeString(string pOffsetType)
        {
            switch (pOffsetType)
            {
                case "H": return "Hours";
                case "D": return "Days";
                case "M": return "Months";
                case "Y": return "Years";
            }

            // An unknown code is shown as is, for example "W" stays "W".
            return pOffsetType;
        }
        /// <summary>
        /// Converts the rule type to a string for display
        /// </summary>
        private string getRuleType(int pRuleTypeID)
        {
            switch (pRuleTypeID)
            {
                case 0: return "Closed";
                case 3: return "Closed On Arrival";
                case 4: return "Closed On Departure";
                case 2: return "Max LOS";
                case 1: return "Min LOS";
                case 6: return "Max Advance";
                case 5: return "Min Advance";
                // An unknown rule type gives an empty Rule column.
                default: return string.Empty;
            }
        }
        #endregion
        #region Event Handlers
        private void cmbRoomTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A checked box shows deleted rules, so the active flag passed in is its negation.
            loadRateRules(!ViewDeletedCheckBox.Checked);
        }

        private void cmbRoomTypes_Click(object sender, EventArgs e)
        {
            PreviousRoomTypeSelection = cmbRoomTypes.SelectedIndex;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
            Dispose();
        }
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Removing is blocked while deleted rules are shown or nothing is cached, and the
            // button is disabled so it stays off.
            if (ViewDeletedCheckBox.Checked || mRateRules == null || mRateRules.Length == 0)
            {
                buttonDelete.Enabled = false;
                return;
            }

            if (rateRuleListView.SelectedItems != null && rateRuleListView.SelectedItems.Count > 0)
            {
                List<Rule> RR = new List<Rule>();
                // The row is matched to the cached rule by the RateRuleID stored in its Tag.
                var r = mRateRules.Where(R => R.RateRuleID == (int)rateRuleListView.SelectedItems[0].Tag).ToList();
                if (!SduCache.ListIsNullOrEmpty(r))
                    RR.Add(r[0]);
                else
                {
                    // When no cached rule matches, a Rule is rebuilt from the row's column texts,
                    // in the same column order that loadRateRules writes.
                    Rule rule = new Rule();
                    rule.ChannelID = mChannelID;
                    rule.VenueID = mVenueID;
                    rule.ProductTypeID = ProductTypeMap[cmbRoomTypes.Text];
                    rule.FromDate = DateTime.Parse(rateRuleListView.SelectedItems[0].SubItems[2].Text);
                    rule.ToDate = DateTime.Parse(rateRuleListView.SelectedItems[0].SubItems[3].Text);
                    rule.RuleType = getRuleTypeInt(rateRuleListView.SelectedItems[0].SubItems[0].Text);
                    rule.PublicRateID = Convert.ToInt32(rateRuleListView.SelectedItems[0].SubItems[5].Text);
                    rule.CompanyRateID = Convert.ToInt32(rateRuleListView.SelectedItems[0].SubItems[6].Text);
                    // getRuleTypeInt returns -1 for Max Advance, Min Advance and unknown text, and
                    // such rows are not added to the list.
                    if (rule.RuleType >= 0)
                    {
                        var value = rateRuleListView.SelectedItems[0].SubItems[1].Text;
                        if (rule.RuleType == 0 || rule.RuleType == 3 || rule.RuleType == 4)
                            rule.RuleValue = value == "Yes" ? 1 : 0;
                        else
                            rule.RuleValue = Convert.ToInt32(value);

                        RR.Add(rule);
                    }
                }

                if (!SduCache.ListIsNullOrEmpty(RR))
                    deleteRateRules(RR);
            }
        }
        /// <summary>
        /// Sends the given rules to the service for deletion and, on an online channel, also
        /// uploads counter-rules with value 0.
        /// </summary>
        private void deleteRateRules(List<Rule> pRules)
        {
            List<SPMS2CRS.RateRule> R = new List<SPMS2CRS.RateRule>();
            // On an online channel, a rule with value 1 or more also gets a copy with Value 0 and
            // RateRuleID -1 to upload; for example, Min LOS 2 yields a Min LOS 0 rule.
            if (SduCache.IsOnlineChannel(mChannelID))
            {
                SPMS2CRS.RateRule rr = new SPMS2CRS.RateRule();
                for (int i = 0; i < pRules.Count; i++)
                {
                    if (pRules[i].RuleValue >= 1)
                    {
                        rr = convertRule(pRules[i]);
                        rr.Value = 0;
                        rr.Updated = false;
                        rr.RateRuleID = -1;
                        R.Add(rr);
                    }
                    else if (!pRules[i].Updated)
                    {
                        pRules.Remove(pRules[i]);
                        i--;
                    }
                }
                // Every copy in R comes from a rule that stays in pRules, so the user is asked to
                // confirm whenever copies exist; answering No ends the method before anything is
                // sent.
                if (!SduCache.ListIsNullOrEmpty(R) && !SduCache.ListIsNullOrEmpty(pRules))
                {
                    if (MessageBox.Show("This will create new rate rule(s) that will upload to selected channel in order to remove existing rules.\n\nContinue?", "Lordalia", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                        return;
                }
            }

            // Delete Requested rules from the CRS
            byte[] rulesStr = null;
            // If filtering left no rules, nothing is serialized and the delete call below is
            // skipped.
            if (!SduCache.ListIsNullOrEmpty(pRules))
            {
                using (var ms = new System.IO.MemoryStream())
                {
                    var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    bf.Serialize(ms, pRules);
                    ms.Close();
                    rulesStr = ms.ToArray();
                }
            }

            SdhDB.WriteLog("deleteRateRules 1", SdhDB.LogType.Debug);
            // The copies are uploaded only after the delete succeeds, or when there was nothing to
            // delete; if the delete fails, nothing is uploaded and the list is not reloaded.
            if (SduCache.ListIsNullOrEmpty(pRules) || SdhDB.PMS2WEB.DeleteRateRules(rulesStr, mIsOwnWebsite))
            {
                SdhDB.WriteLog("deleteRateRules 2", SdhDB.LogType.Debug);
                if (R != null && R.Count > 0)
                {
                    rulesStr = null;
                    using (var ms = new System.IO.MemoryStream())
                    {
                        var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bf.Serialize(ms, R);
                        rulesStr = ms.ToArray();
                    }
                    SdhDB.WriteLog("deleteRateRules 3", SdhDB.LogType.Debug);
                    // The upload result is stored in a variable, and the list reloads whether or
                    // not the upload succeeded.
                    var successful = SdhDB.PMS2WEB.UploadRateRules(rulesStr);
                }
                SdhDB.WriteLog("deleteRateRules 4", SdhDB.LogType.Debug);

                // Delete them locally
                mRateRules = null;
                // Clearing the cache first makes loadRateRules download the rules again; it shows
                // active rules, which the remove buttons require.
                loadRateRules();
            }
        }
        /// <summary>
        /// Copies a Rule field by field into the service's RateRule type; RuleType is cast straight
        /// to the service's rule type enum, so both must use the same numbers.
        /// </summary>
        private static SPMS2CRS.RateRule convertRule(Rule pRule) => new SPMS2CRS.RateRule()
        {
            ChannelID = pRule.ChannelID,
            CompanyRateID = pRule.CompanyRateID,
            DateUpdated = pRule.DateUpdated,
            FromDate = pRule.FromDate,
            IsActive = pRule.IsActive,
            OffsetType = pRule.OffsetType,
            ProductTypeID = pRule.ProductTypeID,
            PublicRateID = pRule.PublicRateID,
            RateRuleID = pRule.RateRuleID,
            ToDate = pRule.ToDate,
            Type = (SPMS2CRS.SdlDB.RateRuleType)pRule.RuleType,
            Updated = pRule.Updated,
            Value = pRule.RuleValue,
            VenueID = pRule.VenueID
        };
        /// <summary>
        /// Maps rule text back to its type number, following the same numbering as getRuleType for
        /// the five texts handled here.
        /// </summary>
        private int getRuleTypeInt(string pRuleText)
        {
            switch (pRuleText)
            {
                case "Closed": return 0;
                case "Closed On Arrival": return 3;
                case "Closed On Departure": return 4;
                case "Max LOS": return 2;
                case "Min LOS": return 1;
            }
            // Any other text, including Max Advance and Min Advance, gives -1.
            return -1;
        }
        private void buttonDeleteAll_Click(object sender, EventArgs e)
        {
            // The same guard as the single remove: nothing happens while deleted rules are shown
            // or the cache is empty.
            if (ViewDeletedCheckBox.Checked || mRateRules == null || mRateRules.Length == 0)
            {
                buttonDeleteAll.Enabled = false;
                return;
            }

            if (rateRuleListView.Items != null && rateRuleListView.Items.Count > 0)
            {
                List<Rule> RR = new List<Rule>();
                // All rows currently listed are collected, and each one is resolved the same way
                // as in the single remove.
                foreach (ListViewItem item in rateRuleListView.Items)
                {
                    var r = mRateRules.Where(R => R.RateRuleID == (int)item.Tag).ToList();
                    if (!SduCache.ListIsNullOrEmpty(r))
                        RR.Add(r[0]);
                    else
                    {
                        Rule rule = new Rule();
                        rule.ChannelID = mChannelID;
                        rule.VenueID = mVenueID;
                        rule.ProductTypeID = ProductTypeMap[cmbRoomTypes.Text];
                        rule.FromDate = DateTime.Parse(item.SubItems[2].Text);
                        rule.ToDate = DateTime.Parse(item.SubItems[3].Text);
                        rule.RuleType = getRuleTypeInt(item.SubItems[0].Text);
                        rule.PublicRateID = Convert.ToInt32(item.SubItems[5].Text);
                        rule.CompanyRateID = Convert.ToInt32(item.SubItems[6].Text);
                        if (rule.RuleType >= 0)
                        {
                            var value = item.SubItems[1].Text;
                            if (rule.RuleType == 0 || rule.RuleType == 3 || rule.RuleType == 4)
                                rule.RuleValue = value == "Yes" ? 1 : 0;
                            else
                                rule.RuleValue = Convert.ToInt32(value);

                            RR.Add(rule);
                        }
                    }
                }

                if (!SduCache.ListIsNullOrEmpty(RR))
                    deleteRateRules(RR);
            }
        }
        private void rateRuleListView_Click(object sender, EventArgs e)
        {
            // A click can change the selection, so the button states are worked out again.
            doButtonEnabled();
        }
        private void ViewDeletedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            loadRateRules(!ViewDeletedCheckBox.Checked);
        }
        private void doButtonEnabled()
        {
            // Both remove buttons stay off while deleted rules are shown.
            if (ViewDeletedCheckBox.Checked)
            {
                buttonDelete.Enabled = buttonDeleteAll.Enabled = false;
                return;
            }
            // Remove selected needs exactly one selected row, and Remove all needs at least one
            // listed row.
            buttonDelete.Enabled = rateRuleListView.SelectedItems.Count == 1;
            buttonDeleteAll.Enabled = rateRuleListView.Items.Count > 0;
        }
        #endregion
    }
}
