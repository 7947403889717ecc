/*
 * Lists a contact's reservations at the active venue, one row per reservation, and passes a
 * reservation ID on to listeners when a row is double-clicked. refreshList builds a SQL query and
 * runs it through the database server. It turns each result row into a ListViewItem with the
 * product name from the cache, the arrival and departure dates, the amount spent and remarks
 * marked with the cancel or no-show status. The reservation ID is kept in the item's Tag for the
 * double-click handler. The event is static, so double-clicks in any instance reach the same
 * subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
	/// <summary>
	/// List for reservation history
	/// </summary>
	public class SulReservationHistory : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Static, so it is shared by every instance of the control; handlers receive the
        /// reservation ID of the double-clicked row.
        /// </summary>
        public static event doubleClickFunc callerClickFunc = null;
        public delegate void doubleClickFunc(int reservationID);

        private System.Windows.Forms.ListView HistoryListView;
        private System.Windows.Forms.ColumnHeader FolioColumnHeader;
        private System.Windows.Forms.ColumnHeader RoomColumnHeader;
        private System.Windows.Forms.ColumnHeader DinColumnHeader;
        private System.Windows.Forms.ColumnHeader DoutColumnHeader;
        private System.Windows.Forms.ColumnHeader AmountSpendColumnHeader;
        private System.Windows.Forms.ColumnHeader RemarksColumnHeader;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SulReservationHistory()
		{
			InitializeComponent();
            if (!SdlDB.Active)
            {
                return;
            }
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.HistoryListView = new System.Windows.Forms.ListView();
            this.FolioColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.RoomColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.DinColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.DoutColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.AmountSpendColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.RemarksColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // HistoryListView
            // 
            this.HistoryListView.AllowColumnReorder = true;
            this.HistoryListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right))));
            this.HistoryListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FolioColumnHeader,
            this.RoomColumnHeader,
            this.DinColumnHeader,
            this.DoutColumnHeader,
            this.AmountSpendColumnHeader,
            this.RemarksColumnHeader});
            this.HistoryListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.HistoryListView.FullRowSelect = true;
            this.HistoryListView.GridLines = true;
            this.HistoryListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.HistoryListView.Location = new System.Drawing.Point(0, 0);
            this.HistoryListView.MultiSelect = false;
            this.HistoryListView.Name = "HistoryListView";
            this.HistoryListView.Size = new System.Drawing.Size(735, 400);
            this.HistoryListView.TabIndex = 2;
            this.HistoryListView.UseCompatibleStateImageBehavior = false;
            this.HistoryListView.View = System.Windows.Forms.View.Details;
            this.HistoryListView.DoubleClick += new System.EventHandler(this.HistoryListView_DoubleClick);
            // 
            // FolioColumnHeader
            // 
            this.FolioColumnHeader.Text = "Folio No.";
            this.FolioColumnHeader.Width = 55;
            // 
            // RoomColumnHeader
            // 
            this.RoomColumnHeader.Text = "Product";
            this.RoomColumnHeader.Width = 100;
            // 
            // DinColumnHeader
            // 
            this.DinColumnHeader.Text = "Arrival Date";
            this.DinColumnHeader.Width = 100;
            // 
            // DoutColumnHeader
            // 
            this.DoutColumnHeader.Text = "Departure Date";
            this.DoutColumnHeader.Width = 100;
            // 
            // AmountSpendColumnHeader
            // 
            this.AmountSpendColumnHeader.Text = "Amount Spent";
            this.AmountSpendColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AmountSpendColumnHeader.Width = 80;
            // 
            // RemarksColumnHeader
            // 
            this.RemarksColumnHeader.Text = "Remarks";
            this.RemarksColumnHeader.Width = 258;
            // 
            // SulReservationHistory
            // 
            this.Controls.Add(this.HistoryListView);
            this.Name = "SulReservationHistory";
            this.Size = new System.Drawing.Size(735, 400);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// A contact ID of zero or less just empties the list. Otherwise the list is rebuilt from
		/// the reservations linked to the contact at the active venue, ordered by arrival date and
		/// then departure date.
		/// </summary>
		public void refreshList(int pContactID)
		{
			int	lIndex		= 0;
			int	lResID		= -1;
			int lProductID	= -1;
			string lProdName= "";
			string lRemarks = "";

			string			lSQL; 
			
			System.Data.DataTable lTable;

			bool pActive	= true;
			bool pNoShow	= false;

			if (!SdlDB.Active) return;

			if (pContactID <= 0)
			{
				HistoryListView.BeginUpdate();
				HistoryListView.Items.Clear();
				HistoryListView.EndUpdate();

				return;
			}

			// The subquery sums the amounts of the reservation's transactions at this venue for
			// this contact that have a product and are not cancelled.
			lSQL = "SELECT SdReservations.ReservationID,ProductID,DateArrival,DateDepart,"
				+ "(SELECT SUM(Amount) FROM SdTransactions WHERE SdTransactions.ReservationID=SdReservations.ReservationID "
				+ "AND VenueID=" + SdlCache.ActiveVenueID.ToString() + " AND ProductID IS NOT NULL "
				+ "AND Cancel_TransactionID IS NULL AND ContactID = " + pContactID.ToString() + "),"
				+ "Remarks,IsActive,NoShow FROM SdReservations  INNER JOIN " + SdlCache.GetSharedTableName("SxReservationContacts") + 
				" RC ON RC.ReservationID=SdReservations.ReservationID "
				+ "WHERE RC.ContactID = " + pContactID.ToString() + "  AND VenueID=" + SdlCache.ActiveVenueID.ToString() 
				+ " ORDER BY DateArrival,DateDepart";

			try
			{
				// The column indices s[0] to s[7] follow the SELECT order, so changing the column
				// list means changing these reads too.
				lTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lSQL));

				HistoryListView.BeginUpdate();
				HistoryListView.Items.Clear();

				
				foreach (System.Data.DataRow s in lTable.Rows)
				{
					lResID = SdlDB.SQLGetId(s[0]);

					ListViewItem r	= new ListViewItem(lResID.ToString(),lIndex);
						
					lProductID		= SdlDB.SQLGetId(s[1]);

					lProdName = SdlCache.GetProductName(lProductID);
					r.SubItems.Add(lProdName);

					r.SubItems.Add(SdlDB.SQLGetDateTime(s[2]).ToShortDateString());
					r.SubItems.Add(SdlDB.SQLGetDateTime(s[3]).ToShortDateString());
					// The amount is shown with two decimals, and a zero sum is shown as "0.00".
					r.SubItems.Add((SdlDB.SQLGetDecimal(s[4]) != 0)?SdlDB.SQLGetDecimal(s[4]).ToString("0.00"):"0.00");
					lRemarks		= SdlDB.SQLGetString(s[5]);
					pActive			= Convert.ToBoolean(s[6]);
					pNoShow			= Convert.ToBoolean(s[7]);

					// A status prefix goes before any remark. An inactive no-show with remark
					// "late" reads "Cancelled, No Show - late", and an active no-show with no
					// remark reads "No Show".
					if (!pActive)
					{
						if (pNoShow)
							lRemarks = (lRemarks == "")?"Cancelled, No Show":"Cancelled, No Show - "+lRemarks;
						else
							lRemarks = (lRemarks == "")?"Cancelled":"Cancelled - "+lRemarks;
					}
					else
						if (pNoShow)
							lRemarks = (lRemarks == "")?"No Show":"No Show - "+lRemarks;
					
					r.SubItems.Add(lRemarks);

					r.Tag = lResID;

					HistoryListView.Items.Add(r);
					lIndex = lIndex + 1;
				}

				HistoryListView.EndUpdate(); 
			}
			catch(Exception x)
			{
				// Any failure while querying or filling the list is rethrown with the original
				// exception as its inner exception.
				throw new Exception("Could not get information",x);
			}
		}

		/// <summary>
		/// Nothing happens without a subscriber or a selected row, and a Tag of zero or less is not
		/// passed on.
		/// </summary>
		private void HistoryListView_DoubleClick(object sender, System.EventArgs e)
		{
            if (callerClickFunc == null) return;
			if (HistoryListView.SelectedItems != null && HistoryListView.SelectedItems.Count > 0)
            {
                int lResID = (int)HistoryListView.SelectedItems[0].Tag;

                if (lResID > 0) callerClickFunc(lResID);
			}
		}
	}
}
