/*
 * Shows survey results for one contact or for all contacts, with an optional completion-date
 * range, in a details list. refreshList builds a SELECT with optional WHERE clauses and runs it
 * through SdlDB. It adds one colour-coded row per survey and keeps the filter values in fields.
 * The double-click handler uses those fields to rerun the same query after a review dialog closes.
 * Double-click either opens a review form for the row's review ID or starts the row's link.
 * Clicking a column header sorts the list, with the comparison type chosen by column index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms ;
using System.Diagnostics;

using SharedUtils;
using SdlBase;
using ShInterface;

namespace WelroVex
{
    public class SulSurveys : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ListView		SurveysListView;
        private System.Windows.Forms.ColumnHeader	FolioColumnHeader;
        private System.Windows.Forms.ColumnHeader	SatisfactionColumnHeader;
        private System.Windows.Forms.ColumnHeader	ValueMoneyColumnHeader;
        private System.Windows.Forms.ColumnHeader	RecommendColumnHeader;
        private System.Windows.Forms.ColumnHeader	LinkColumnHeader;
        private System.Windows.Forms.ColumnHeader	GuestColumnHeader;
        private System.Windows.Forms.ColumnHeader	DateColumnHeader;
        private System.Windows.Forms.ColumnHeader	SourceColumnHeader;

        /// <summary>
        /// SqlDateTime.MinValue marks a missing date bound: refreshList adds a date clause only for
        /// values later than it.
        /// </summary>
        private DateTime mStartDate = SqlDateTime.MinValue.Value;
        private DateTime mEndDate   = SqlDateTime.MinValue.Value;
        /// <summary>
        /// A value of -1 means no contact filter, because only positive IDs add a WHERE clause.
        /// </summary>
        private int mContactID = -1;

        private System.ComponentModel.Container components = null;

        public SulSurveys()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The tooltip shows at once and stays up for five seconds, even when the form is not
            // active.
            ToolTip ToolTip1 = new ToolTip();
            ToolTip1.AutoPopDelay = 5000;
            ToolTip1.InitialDelay = 0;
            ToolTip1.ReshowDelay = 0;
            // Force the ToolTip text to be displayed whether or not the form is active.
            ToolTip1.ShowAlways = true;
            // Set up the ToolTip text for the list view.
            ToolTip1.SetToolTip(this.SurveysListView, "Double click to download survey !");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SurveysListView = new System.Windows.Forms.ListView();
            this.GuestColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.DateColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.FolioColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SatisfactionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ValueMoneyColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.RecommendColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.LinkColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SourceColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            //
            // SurveyListView
            //
            this.SurveysListView.AllowColumnReorder = true;
            this.SurveysListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.GuestColumnHeader,
            this.DateColumnHeader,
            this.FolioColumnHeader,
            this.SatisfactionColumnHeader,
            this.ValueMoneyColumnHeader,
            this.RecommendColumnHeader,
            this.LinkColumnHeader,
            this.SourceColumnHeader});
            this.SurveysListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SurveysListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.SurveysListView.FullRowSelect = true;
            this.SurveysListView.GridLines = true;
            this.SurveysListView.Location = new System.Drawing.Point(0, 0);
            this.SurveysListView.MultiSelect = false;
            this.SurveysListView.Name = "SurveysListView";
            this.SurveysListView.Size = new System.Drawing.Size(780, 400);
            this.SurveysListView.TabIndex = 2;
            this.SurveysListView.UseCompatibleStateImageBehavior = false;
            this.SurveysListView.View = System.Windows.Forms.View.Details;
            this.SurveysListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.SurveysListView_ColumnClick);
            this.SurveysListView.DoubleClick += new System.EventHandler(this.SurveysListView_DoubleClick);
            //
            // GuestColumnHeader
            //
            this.GuestColumnHeader.Text = "Guest";
            this.GuestColumnHeader.Width = 140;
            //
            // DateColumnHeader
            //
            this.DateColumnHeader.Text = "Date";
            this.DateColumnHeader.Width = 80;
            //
            // FolioColumnHeader
            //
            this.FolioColumnHeader.Text = "Folio";
            this.FolioColumnHeader.Width = 50;
            //
            // SatisfactionColumnHeader
            //
            this.SatisfactionColumnHeader.Text = "Rating/Satisfaction";
            this.SatisfactionColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SatisfactionColumnHeader.Width = 110;
            //
            // ValueMoneyColumnHeader
            //
            this.ValueMoneyColumnHeader.Text = "Value for Money";
            this.ValueMoneyColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ValueMoneyColumnHeader.Width = 90;
            //
            // RecommendColumnHeader
            //
            this.RecommendColumnHeader.Text = "Would Recommend";
            this.RecommendColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.RecommendColumnHeader.Width = 110;
            //
            // LinkColumnHeader
            //
            this.LinkColumnHeader.Text = "Link";
            this.LinkColumnHeader.Width = 126;
            //
            // SourceColumnHeader
            //
            this.SourceColumnHeader.Text = "Source";
            this.SourceColumnHeader.Width = 70;
            //
            // SulSurveys
            //
            this.Controls.Add(this.SurveysListView);
            this.Name = "SulSurveys";
            this.Size = new System.Drawing.Size(780, 400);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Passes MinValue for both dates, so only the contact filter applies. A pContactID of zero
        /// or less lists every survey.
        /// </summary>
        public void refreshList(int pContactID)
        {
            this.refreshList(pContactID, SqlDateTime.MinValue.Value, SqlDateTime.MinValue.Value);
        }

        public void refreshList(int pContactID, DateTime pFrom, DateTime pTo)
        {
            // The arguments are stored before the Active check, so the double-click refresh
            // repeats exactly this query.
            this.mStartDate = pFrom;
            this.mEndDate = pTo;
            this.mContactID = pContactID;
            // A venue database puts the venue name next to the folio and also changes how the
            // column widths are adjusted below.
            bool isVenueDatabase = !string.IsNullOrEmpty(SdlCache.ActiveVenueContactDatabaseName);

            // Returning here leaves any rows from an earlier call in the list.
            if (!SdlDB.Active)
                return;

            // Later code reads the columns by position 0–12. Column 0 is the Reviewer text when
            // ContactID is NULL, otherwise the contact's first and last name. Column 3 is the
            // venue name, found through the survey's reservation.
            string sqlSelect = "SELECT (CASE WHEN (SdSurveys.ContactID IS NULL) THEN Reviewer ELSE (SELECT ISNULL(Firstname,'') + ' ' + Lastname FROM " + SdlCache.GetSharedTableName("SdContacts") + " WHERE ContactID=SdSurveys.ContactID) END),CompletedDate,ReservationID,(SELECT SdVenues.Name FROM SdVenues WHERE SdVenues.VenueID=(SELECT SdReservations.VenueID FROM SdReservations WHERE SdReservations.ReservationID=SdSurveys.ReservationID)),Result1,Result2,Result3,Link,BDCReviewID,Source,Reply,Positive,Negative FROM SdSurveys";
            bool	hasWhere = false;

            List<SdlBase.SemperWCF.Structs.DBParam> parameterList = new List<SdlBase.SemperWCF.Structs.DBParam>();

            if (pContactID > 0)
            {
                // Only a positive ID is written into the SQL. Zero or -1 leaves all contacts in
                // the result.
                sqlSelect += " WHERE ContactID=" + pContactID;	// Set to global current contactID. Don't use Lordalia Function because we could be doing changes, while the lordalia contactID could be an old link. Hence confusion.
                hasWhere = true;
            }

            if (pFrom > SqlDateTime.MinValue.Value)
            {
                // hasWhere decides whether each extra condition starts with WHERE or AND.
                sqlSelect += hasWhere ? " AND" : " WHERE";
                sqlSelect += " CompletedDate >= @StartDate";
                hasWhere = true;

                // The start bound is cut to midnight, so every survey completed on the start day
                // is included.
                parameterList.Add(new SdlBase.SemperWCF.Structs.DBParam() { DBType = DbType.DateTime, Name = "@StartDate", Value = pFrom.Date });
            }

            if (pTo > SqlDateTime.MinValue.Value)
            {
                sqlSelect += hasWhere ? " AND" : " WHERE";
                sqlSelect += " CompletedDate < @EndDate";
                hasWhere = true;

                // The end bound is exclusive and set to the next midnight. A pTo of 15:30 on some
                // day becomes 00:00 of the following day, so the whole end day is included.
                parameterList.Add(new SdlBase.SemperWCF.Structs.DBParam() { DBType = DbType.DateTime, Name = "@EndDate", Value = pTo.Date.AddDays(1) });
            }

            sqlSelect += " ORDER BY CompletedDate";

            try
            {
                DataTable dataTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet2(sqlSelect, parameterList));

                // BeginUpdate holds off redrawing until EndUpdate, so the list is not repainted
                // for each added row.
                this.SurveysListView.BeginUpdate();
                this.SurveysListView.Items.Clear();

                foreach (DataRow itemRow in dataTable.Rows)
                {
                    string guestName = SdlDB.SQLGetString(itemRow[0]);

                    if (!string.IsNullOrEmpty(guestName))
                        guestName = guestName.Trim();

                    ListViewItem listViewItem = new ListViewItem(guestName);
                    listViewItem.SubItems.Add(SdlDB.SQLGetDateTime(itemRow[1]).ToShortDateString());

                    // A NULL or non-positive ReservationID gives an empty folio. In a venue
                    // database the venue name is added in brackets, giving for example "123
                    // (Name)", or " (Name)" when there is no folio.
                    string folioExtension = (itemRow[2] != DBNull.Value) && (Convert.ToInt32(itemRow[2]) > 0) ? Convert.ToInt32(itemRow[2]).ToString() : "";
                    if (isVenueDatabase)
                        folioExtension += " (" + SdlDB.SQLGetString(itemRow[3]) + ")";

                    listViewItem.SubItems.Add(folioExtension);

                    // NULL scores count as 0. Scores of 0 or less are shown as blank cells.
                    int result1 = itemRow[4] == DBNull.Value ? 0 : Convert.ToInt32(itemRow[4]);		// Satisfaction
                    int result2 = itemRow[5] == DBNull.Value ? 0 : Convert.ToInt32(itemRow[5]);		// Value for money
                    int result3 = itemRow[6] == DBNull.Value ? 0 : Convert.ToInt32(itemRow[6]);		// Recommend

                    listViewItem.SubItems.Add(result1 <= 0 ? "" : result1.ToString());
                    listViewItem.SubItems.Add(result2 <= 0 ? "" : result2.ToString());
                    listViewItem.SubItems.Add(result3 <= 0 ? "" : result3.ToString());

                    string Link = SdlDB.SQLGetString(itemRow[7]);

                    listViewItem.SubItems.Add(Link);
                    listViewItem.SubItems.Add(SdlDB.SQLGetString(itemRow[9])); // source
                    // The Tag holds the link unless the row has both a BDCReviewID and a Source,
                    // in which case the review ID replaces it.
                    listViewItem.Tag = Link;

                    if (!string.IsNullOrEmpty(SdlDB.SQLGetString(itemRow[8])) && !string.IsNullOrEmpty(SdlDB.SQLGetString(itemRow[9])))
                    { // Is Booking tablet or TripAdvisor survey
                        // These rows turn red only when Reply is empty and both Positive and
                        // Negative text are present. Otherwise they keep the default colour.
                        listViewItem.Tag = SdlDB.SQLGetString(itemRow[8]);

                        // set color to red to track unreplied TripAdvisor surveys
                        if (string.IsNullOrEmpty(SdlDB.SQLGetString(itemRow[10])) && !string.IsNullOrEmpty(SdlDB.SQLGetString(itemRow[11])) && !string.IsNullOrEmpty(SdlDB.SQLGetString(itemRow[12])))
                            listViewItem.ForeColor = Color.Red;
                    }
                    else
                    {
                        // The order of the checks matters. Any zero score gives black, even if
                        // another score is 1. Scores 4,2,5 give red, 4,3,5 give orange and 4,4,5
                        // give green.
                        if ((result1 == 0) || (result2 == 0) || (result3 == 0))		// No results available. Survey incomplete
                            listViewItem.ForeColor = Color.Black;
                        else if ((result1 < 3) || (result2 < 3) || (result3 < 3))  // At least one negative answer. Bad sign
                            listViewItem.ForeColor = Color.Red;
                        else if ((result1 == 3) || (result2 == 3) || (result3 == 3)) // Neutral answer even one. Not a 100% guest. (At least one who could be caught)
                            listViewItem.ForeColor = Color.Orange;
                        else
                            listViewItem.ForeColor = Color.Green; // all in all satisfied
                    }

                    SurveysListView.Items.Add(listViewItem);
                }
                this.SurveysListView.EndUpdate();

                // Remove contact name column (if online single rest contact) or link column (global and venue) when there's only one left & is zero in width
                if (pContactID > 0)
                {
                    // Hide guest column when single guest query is shown
                    if (isVenueDatabase)
                        FolioColumnHeader.Width += GuestColumnHeader.Width;

                    // In a venue database the Guest column's width goes to Folio before the Guest
                    // column is hidden. Without a contact, the Link column's width is added to
                    // Folio and the Link column stays visible.
                    GuestColumnHeader.Width = 0;
                }
                else
                {
                    if (isVenueDatabase)
                        FolioColumnHeader.Width += LinkColumnHeader.Width;
                }
            }
            catch (Exception exception)
            {
                // Any failure from the query or while filling the list reaches the caller wrapped
                // in this exception.
                throw new Exception("Could not get information", exception);
            }
        }

        private void SurveysListView_DoubleClick(object sender, System.EventArgs e)
        {
            if (SurveysListView.SelectedItems.Count == 1)
            {
                if (SurveysListView.SelectedItems[0] != null)
                {
                    // ColumnHeader.Index is the column's position in the Columns collection, not
                    // its display position. Because of that, these reads stay correct after the
                    // user drags columns into a new order.
                    string source = SurveysListView.SelectedItems[0].SubItems[SourceColumnHeader.Index].Text;
                    string link = SurveysListView.SelectedItems[0].SubItems[LinkColumnHeader.Index].Text;

                    if ((SurveysListView.SelectedItems[0].Tag != null) && (!string.IsNullOrEmpty(SurveysListView.SelectedItems[0].Tag.ToString())))
                    {
                        // An empty Link cell with a non-empty Tag means the Tag is a review ID.
                        // The list is reloaded after the dialog closes so that any changes show in
                        // the rows.
                        if ((!string.IsNullOrEmpty(SurveysListView.SelectedItems[0].Tag.ToString()) && (string.IsNullOrEmpty(link))))
                        { // Booking tablet - UTRSVY.DBF survey
                            FennolioReviewForm reviewForm = new FennolioReviewForm(SurveysListView.SelectedItems[0].Tag.ToString());
                            reviewForm.ShowDialog();  // Load BDCReviewID

                            refreshList(this.mContactID, this.mStartDate, this.mEndDate);
                        }
                        else
                        { // Start TripAdvisor HTML
                            // The Tag, normally the link text, is handed to the shell to open.
                            Process.Start(SurveysListView.SelectedItems[0].Tag.ToString());
                        }
                    }
                }
            }
        }

        private void SurveysListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // The sort type follows the column's index, not its display position. Index 1 is the
            // date, indexes 2–5 are the folio and the three scores, and every other column sorts
            // as text.
            SulListViewSorterClass.dataType dataType = SulListViewSorterClass.dataType.STRING;

            if ((e.Column == 2) || (e.Column == 3) || (e.Column == 4) || (e.Column == 5))
                dataType = SulListViewSorterClass.dataType.INT;
            else if (e.Column == 1)
                dataType = SulListViewSorterClass.dataType.DATETIME;

            SulListViewSorterClass.SortListView(sender, e.Column, dataType);
        }
    }
}
