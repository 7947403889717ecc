/*
 * Shows a single-select list of rate names for a product, account or conference over a date range,
 * and reports which rate name ID is chosen. Every public load method forwards to loadRateNames,
 * which fills the list, or to getRateNameIDsOnProduct, which only returns IDs. Both pass -1 for
 * any product or account they do not scope to. loadRateNames takes the IDs from the database
 * server and looks up their display names in SdlCache.RateNames. If nothing matches, doCheck falls
 * back to the venue's default rate name and selects it. Each item's Tag holds its int rate name
 * ID, which the getter and setter read back, and each selection change is forwarded to mChangeFunc
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF;
using Enums = SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	/// <summary>
	/// the list of allowable Rates to choose
	/// </summary>
	public class SulRateNamesList : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ColumnHeader columnHeader1;

		/// <summary>
		/// Each item's Tag must be a boxed int rate name ID, because doCheck, getActiveRateNameID
		/// and setActiveRateNameID all cast it with (int).
		/// </summary>
		public ListView mRatesListView;
		private bool mRateNameEnabled = true;

		/// <summary>
		/// Raised with no arguments on every selection change while the database is active;
		/// subscribers call getActiveRateNameID to read the new choice.
		/// </summary>
		public event SulRateNamesSelectionChangedFunc mChangeFunc = null;
		public delegate void SulRateNamesSelectionChangedFunc();

		/// <summary>
		/// The stored flag is pushed to the list when the list exists, but loadRateNames and
		/// doCheck later set the list's Enabled straight from the item count without reading this
		/// flag.
		/// </summary>
		public bool RateNameEnabled
		{
			get { return mRateNameEnabled; }
			set
			{
				mRateNameEnabled = value;
				if (mRatesListView != null)
				{
					mRatesListView.Enabled = mRateNameEnabled;
				}
			}
		}
		public SulRateNamesList()
		{
			InitializeComponent();

			if (!SdlDB.Active) return;

			RateNameEnabled = true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// The conference entry points pass -1 for product, Total as the rate and true for the
        /// conference flag; they differ only in the account and in whether they fill the list or
        /// just return the IDs.
        /// </summary>
        public bool loadConfAccountRateNames(bool pAccommOnly, DateTime pStartDate, DateTime pEndDate, int pAccountID)
        {
            return loadRateNames(-1, pAccountID, Enums.RateConsts.Total, pAccommOnly, true, pStartDate, pEndDate);
        }
        public bool loadAllConferenceRateNames(bool pAccommOnly, DateTime pStartDate, DateTime pEndDate)
        {
            return loadRateNames(-1, -1, Enums.RateConsts.Total, pAccommOnly, true, pStartDate, pEndDate);
        }

        public List<int> loadConfAccountRateNameIDs(bool pAccommOnly, DateTime pStartDate, DateTime pEndDate, int pAccountID)
        {
            return getRateNameIDsOnProduct(-1, pAccountID, Enums.RateConsts.Total, pAccommOnly, true, pStartDate, pEndDate);
        }
        public List<int> loadAllConferenceRateNameIDs(bool pAccommOnly, DateTime pStartDate, DateTime pEndDate)
        {
            return getRateNameIDsOnProduct(-1, -1, Enums.RateConsts.Total, pAccommOnly, true, pStartDate, pEndDate);
        }

        /// <summary>
        /// Non-conference entry points pass false for the conference flag and let the caller choose
        /// the rate.
        /// </summary>
        public bool loadAccountRateNames(int accountID, Enums.RateConsts pRate, bool pAccommOnly, DateTime pStartDate, DateTime pEndDate)
        {
            return loadRateNames(-1, accountID, pRate, pAccommOnly, false, pStartDate, pEndDate);
        }
        public bool loadProductAccountRateNames(int productID, int accountID, Enums.RateConsts pRate, bool pAccommOnly, DateTime pStartDate, DateTime pEndDate)
        {
            return loadRateNames(productID, accountID, pRate, pAccommOnly, false, pStartDate, pEndDate);
        }

        public List<int> loadProductAccountRateNameIDs(int productID, int accountID, Enums.RateConsts pRate, bool pAccommOnly, DateTime pStartDate, DateTime pEndDate)
        {
            return getRateNameIDsOnProduct(productID, accountID, pRate, pAccommOnly, false, pStartDate, pEndDate);
        }
        /// <summary>
        /// Returns true when at least one item ends up in the list, and that item may be the venue
        /// default added by doCheck rather than a server match.
        /// </summary>
        private bool loadRateNames(int productID, int accountID, Enums.RateConsts pRate,
            bool pAccommOnly, bool pForConference, DateTime pStartDate, DateTime pEndDate)
        {
            if (!SdlDB.Active) return false;
             
            List<int> rateNameIDs = null;

            // The list stays disabled through the reload, and doCheck re-enables it only when more
            // than one item is present.
            mRatesListView.Enabled = false;

            mRatesListView.BeginUpdate();
            mRatesListView.Items.Clear();

            // When the cache is missing, EndUpdate still runs to balance BeginUpdate, and the list
            // is left empty and disabled.
            if (SdlCache.RateNames == null)
            {
                mRatesListView.EndUpdate();
                return false;
            }

            rateNameIDs = getRateNameIDsOnProduct(productID, accountID, pRate, pAccommOnly, pForConference, pStartDate, pEndDate);

            if (rateNameIDs != null)
            {
                ListViewItem i;
                // The outer loop takes the server's IDs in order, and the inner loop takes the
                // first cached name that matches. IDs missing from the cache are dropped, and ID 1
                // is always skipped, so server IDs [1, 5, 7] with names for 5 and 7 give two
                // items.
                for (int j = 0; j < rateNameIDs.Count; j++)
                {
                    foreach (SdhRateName m in SdlCache.RateNames)
                    {
                         if (rateNameIDs[j] == m.RateNameID && m.RateNameID != 1 /*ignore general rate*/)
                         {
                             i = new ListViewItem(m.Name);
                             i.Tag = m.RateNameID;
                             mRatesListView.Items.Add(i);
                             break;
                         }
                    }
                }
            }

            doCheck();

            mRatesListView.EndUpdate();

            // always sort the rate names
            mRatesListView.Sorting = SortOrder.Ascending;

            // If doCheck found no venue default to select, the first item is selected, which after
            // sorting is the alphabetically first name.
            if (mRatesListView.Items.Count >= 1 && mRatesListView.SelectedItems.Count == 0)
            {
                mRatesListView.Items[0].Selected = true;
                mRatesListView.Items[0].Focused = true;
            }

            return (mRatesListView.Items.Count >= 1);
        }

        /// <summary>
        /// Only the accommodation-only path sends the date range to the server. The result can be
        /// null, which loadRateNames treats as no matches.
        /// </summary>
        private List<int> getRateNameIDsOnProduct(int productID, int accountID, Enums.RateConsts pRate, bool pAccommOnly, bool pForConference, DateTime pStartDate, DateTime pEndDate)
        {
            List<int> rateNameIDs = null;

            if (!pAccommOnly)
                rateNameIDs = SdlDB.DBServer.GetRateNames(productID, accountID, pRate, pAccommOnly, pForConference, SdlDB.CurrentApp);
            else
                rateNameIDs = SdlDB.DBServer.GetRateNames1(productID, accountID, pRate, pAccommOnly, pForConference, SdlDB.CurrentApp, pStartDate, pEndDate);

            return rateNameIDs;
        }

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mRatesListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // mRatesListView
            // 
            this.mRatesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left))));
            this.mRatesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.mRatesListView.FullRowSelect = true;
            this.mRatesListView.GridLines = true;
            this.mRatesListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.mRatesListView.HideSelection = false;
            this.mRatesListView.Location = new System.Drawing.Point(0, 0);
            this.mRatesListView.MultiSelect = false;
            this.mRatesListView.Name = "mRatesListView";
            this.mRatesListView.Size = new System.Drawing.Size(155, 260);
            this.mRatesListView.TabIndex = 0;
            this.mRatesListView.UseCompatibleStateImageBehavior = false;
            this.mRatesListView.View = System.Windows.Forms.View.Details;
            this.mRatesListView.SelectedIndexChanged += new System.EventHandler(this.mRatesListView_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 150;
            // 
            // SulRateNamesList
            // 
            this.Controls.Add(this.mRatesListView);
            this.Name = "SulRateNamesList";
            this.Size = new System.Drawing.Size(155, 260);
            this.Load += new System.EventHandler(this.SulRateNamesList_Load);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// If the list is empty, doCheck adds the cached entry whose ID equals the venue default.
		/// It then selects the item whose Tag equals that default, if there is one.
		/// </summary>
		private void doCheck()
		{
			if (!SdlDB.Active) return;

			if (mRatesListView.Items.Count <= 0)
			{
				if (SdlCache.RateNames == null) return;

				foreach (SdhRateName m in SdlCache.RateNames)
				{
					if (SdlCache.ActiveVenueDefaultRateNameID == m.RateNameID)
					{
						ListViewItem n = new ListViewItem(m.Name);
						n.Tag = m.RateNameID;
						mRatesListView.Items.Add(n);
						break;
					}
				}
			}

			if (mRatesListView.Items.Count >= 1)
			{
				for (int i = 0; i < mRatesListView.Items.Count; i++)
				{
					if ((int)mRatesListView.Items[i].Tag == SdlCache.ActiveVenueDefaultRateNameID)
					{
						mRatesListView.Items[i].Selected = true;
						mRatesListView.Items[i].Focused = true;
						break;
					}
				}
			}

			// A single item leaves the list disabled, so with one rate there is nothing to choose.
			mRatesListView.Enabled = (mRatesListView.Items.Count > 1);
		}

		/// <summary>
		/// Returns -1 both when the database is inactive and when nothing is selected.
		/// </summary>
		public int getActiveRateNameID()
		{
			if (!SdlDB.Active) return -1;

			if (mRatesListView.SelectedItems.Count > 0)
			{
				return (int)mRatesListView.SelectedItems[0].Tag;
			}
			return -1;
		}

        /// <summary>
        /// On a miss, doCheck selects the venue default if it is in the list, but this method still
        /// returns false.
        /// </summary>
        public bool setActiveRateNameID(int rateNameID)
        {
            if (!SdlDB.Active) return false;

			bool found = false;

			for (int i = 0; i < mRatesListView.Items.Count; i++)
			{
				if ((int)mRatesListView.Items[i].Tag == rateNameID)
				{
					mRatesListView.Items[i].Selected = true;
					mRatesListView.Items[i].Focused = true;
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

		/// <summary>
		/// Forwards the event only while the database is active, so subscribers get no calls in
		/// offline mode.
		/// </summary>
		private void mRatesListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!SdlDB.Active) return;
            if (mChangeFunc != null) mChangeFunc();
		}

		private void SulRateNamesList_Load(object sender, System.EventArgs e)
		{
		}
	}
}
