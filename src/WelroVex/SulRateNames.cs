/*
 * Wraps a drop-down of SdhRateName entries from SdlCache.RateNames, filtered by the rate name IDs
 * that SdlDB.DBServer returns for a query. The public Load methods fix the query arguments and
 * call LoadRateNames, which fills the list. It then runs doCheck to fall back to or select the
 * venue default and to enable the box only when there is a choice. Callers get or set the
 * selection by rate name ID. mChangeFunc fires on every selection change while the database is
 * active, including changes made during loading.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
    #region SulRateNames
    
    public class SulRateNames : System.Windows.Forms.UserControl
    {
        public System.Windows.Forms.ComboBox mRateComboBox;
        public delegate void SulRateNamesSelectionChangedFunc();
        public event SulRateNamesSelectionChangedFunc mChangeFunc = null;

        private bool mRateNameEnabled = true;
        /// <summary>
        /// LoadRateNames, ClearItems and doCheck set mRateComboBox.Enabled directly without reading
        /// this flag, so a later load can replace the value set here.
        /// </summary>
        public bool RateNameEnabled
        {
            get
            {
                return mRateNameEnabled;
            }
            set
            {
                mRateNameEnabled = value;
                if (mRateComboBox != null)
                {
                    mRateComboBox.Enabled = mRateNameEnabled;
                }
            }
        }
    
        public SulRateNames()
        {
            InitializeComponent();
            if(!SdlDB.Active) return;
            RateNameEnabled = true;
        }

        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }

        public bool LoadAllRateNames(bool pAccommOnly)
        {
            // Every public Load method passes -1 for both the product and the account ID.
            return LoadRateNames(-1, -1, RateConsts.Rate_Both, pAccommOnly, false);
        }

        public bool LoadAllConferenceRateNames(bool pAccommOnly, DateTime pStartDate, DateTime pEndDate)
        {
            // The dates reach the server only when pAccommOnly is true; with false GetRateNames is
            // called and the dates are dropped.
            return LoadRateNames(-1, -1, RateConsts.Rate_Both, pAccommOnly, true, pStartDate, pEndDate);
        }
        public bool LoadAllRates(bool pAccommOnly)
        {
            return LoadRateNames(-1, -1, RateConsts.Rates, pAccommOnly, false);
        }
        public bool LoadAllConferenceRates(bool pAccommOnly)
        {
            return LoadRateNames(-1, -1, RateConsts.Rates, pAccommOnly, true);
        }
        public bool LoadAllPackages(bool pAccommOnly)
        {
            return LoadRateNames(-1, -1, RateConsts.Packages, pAccommOnly, false);
        }

        public void ClearItems()
        {
            mRateComboBox.Items.Clear();
            mRateComboBox.Enabled = false;
        }

        private bool LoadRateNames(int productID, int accountID, RateConsts pRate, bool pAccommOnly, bool pForConference)
        {
            return LoadRateNames(productID, accountID, pRate, pAccommOnly, pForConference, DateTime.MinValue, DateTime.MinValue);
        }
        /// <summary>
        /// Returns true when the list ends up with at least one entry.
        /// </summary>
        private bool LoadRateNames(int productID, int accountID, RateConsts pRate, bool pAccommOnly, bool pForConference, DateTime pStartDate, DateTime pEndDate)
        {
            if (!SdlDB.Active) return false;

            List<int> rateNames = null;
            mRateComboBox.Enabled = false;
            mRateComboBox.BeginUpdate();
            mRateComboBox.DisplayMember = "Name";
            mRateComboBox.Items.Clear();

            // Without cached records the returned IDs cannot become entries, so the list is left
            // empty and disabled.
            if (SdlCache.RateNames == null)
            {
                mRateComboBox.EndUpdate();
                mRateComboBox.Sorted = true;
                return false;
            }

            if (!pAccommOnly)
                rateNames = SdlDB.DBServer.GetRateNames(productID, accountID, pRate, pAccommOnly, pForConference, SdlDB.CurrentApp);
            else
                rateNames = SdlDB.DBServer.GetRateNames1(productID, accountID, pRate, pAccommOnly, pForConference, SdlDB.CurrentApp, pStartDate, pEndDate);

            // Entries follow the server's ID order. Each ID adds the first cached record with that
            // ID, IDs missing from the cache add nothing, and ID 1 is never added here. Example:
            // IDs 5, 1 and 7, all cached, give entries 5 and 7.
            if (rateNames != null)
            {
                for (int i = 0; i < rateNames.Count; i++)
                {
                    foreach (SdhRateName rn in SdlCache.RateNames)
                    {
                        if (rateNames[i] == rn.RateNameID && rn.RateNameID != 1)
                        {
                            mRateComboBox.Items.Add(rn);
                            break;
                        }
                    }
                }
            }

            // doCheck may add the default entry, preselects it and sets Enabled; row 0 is selected
            // below only if doCheck selected nothing.
            doCheck();
            mRateComboBox.EndUpdate();
            if (mRateComboBox.Items.Count >= 1 && mRateComboBox.SelectedIndex < 0)
                mRateComboBox.SelectedIndex = 0;

            return mRateComboBox.Items.Count > 0;
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mRateComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // mRateComboBox
            // 
            this.mRateComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.mRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mRateComboBox.Location = new System.Drawing.Point(0, 0);
            this.mRateComboBox.Name = "mRateComboBox";
            this.mRateComboBox.Size = new System.Drawing.Size(155, 21);
            this.mRateComboBox.TabIndex = 0;
            this.mRateComboBox.SelectedIndexChanged += new System.EventHandler(this.RateComboBox_SelectedIndexChanged);
            this.mRateComboBox.SelectedValueChanged += new System.EventHandler(this.mRateComboBox_SelectedValueChanged);
            // 
            // SulRateNames
            // 
            this.Controls.Add(this.mRateComboBox);
            this.Name = "SulRateNames";
            this.Size = new System.Drawing.Size(155, 20);
            this.Load += new System.EventHandler(this.SulRateNames_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// An empty list gets the cached record whose ID matches
        /// SdlCache.ActiveVenueDefaultRateNameID, and ID 1 is not excluded here. The default is
        /// then selected if present, and the box is enabled only with two or more entries. Example:
        /// server IDs [1] with default 3 give one entry, 3, selected and disabled.
        /// </summary>
        private void doCheck()
        {
            if (!SdlDB.Active) return;

            if (mRateComboBox.Items.Count <= 0)
            {
                if (SdlCache.RateNames == null)
                    return;

                foreach (SdhRateName rn in SdlCache.RateNames)
                {
                    if (SdlCache.ActiveVenueDefaultRateNameID == rn.RateNameID)
                    {
                        mRateComboBox.Items.Add(rn);
                        break;
                    }
                }
            }
            
            if (mRateComboBox.Items.Count >= 1)
            {
                for (int i = 0; i < mRateComboBox.Items.Count; i++)
                {
                    SdhRateName rn = (SdhRateName)mRateComboBox.Items[i];

                    if (rn.RateNameID == SdlCache.ActiveVenueDefaultRateNameID)
                    {
                        mRateComboBox.SelectedIndex = i;
                        break;
                    }
                }
            }
            
            mRateComboBox.Enabled = ((mRateComboBox.Items.Count > 1) ? true : false);
        }

        /// <summary>
        /// Returns -1 when the database is inactive or nothing is selected; the cast relies on
        /// every entry being an SdhRateName.
        /// </summary>
        public int getActiveRateNameID()
        {
            if (!SdlDB.Active) return -1;
            
            if ((mRateComboBox.Items.Count > 0) && (mRateComboBox.SelectedIndex >= 0))
            {
                SdhRateName rn = (SdhRateName)mRateComboBox.Items[mRateComboBox.SelectedIndex];
                return rn.RateNameID;
            }
            
            return -1;
        }

        /// <summary>
        /// On a miss the selection falls back to doCheck's default, and false is returned even if
        /// that fallback selects an entry.
        /// </summary>
        public bool SetActiveRateNameID(int rateNameID)
        {
            if (!SdlDB.Active) return false;
            
            bool found = false;
            for (int i = 0; i < mRateComboBox.Items.Count; i++)
            {
                SdhRateName rn = (SdhRateName)mRateComboBox.Items[i];
                
                if (rn.RateNameID == rateNameID)
                {
                    mRateComboBox.SelectedIndex = i;
                    found = true;
                    break;
                }
            }
            
            if (!found)
            {
                doCheck();
            }
            
            return found;
        }

        private void RateComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!SdlDB.Active) return;
            if(mChangeFunc!=null) mChangeFunc();
        }

        private void mRateComboBox_SelectedValueChanged(object sender, System.EventArgs e)
        {

        }

        private void SulRateNames_Load(object sender, System.EventArgs e)
        {

        }
    }
    #endregion
}
