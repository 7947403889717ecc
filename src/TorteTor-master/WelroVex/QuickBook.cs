/*
 * Lets staff pick free rooms for a date range and turn them into a saved quote, a reservation or
 * group of reservations, or a proforma document. The constructor loads the free rooms into
 * mAvailRooms, a list of RoomVals structs that carries each room's occupancy, selection, price and
 * charge transactions. packDataGrid rebuilds the grid's DataTable from that list, with one row per
 * room or one row per room type, and updateTotals copies grid edits back into the list and prices
 * every selected room. The quote, booking and proforma handlers call updateTotals first, so they
 * act on current selections and prices. Changes of rate or account set mRateNameID and
 * mCustomRateID, and each change is followed by packDataGrid and then updateTotals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;
using ShMSOffice;

namespace WelroVex
{
	public partial class QuickBook : FormTemplate
	{
        /// <summary>
        /// Signature of the static openQuoteForm event, raised with the new quote's ID once
        /// buttonQuote_Click has saved it.
        /// </summary>
        public delegate void OpenQuoteForm(int pQuoteID);
        /// <summary>
        /// Signature of callerOpenResFunc, which receives a reservation ID with pGroup false after
        /// a single booking, or the group folio ID with pGroup true after a group booking.
        /// </summary>
        public delegate void openResFunc(int reservationID, bool pGroup);

        /// <summary>
        /// Account chosen under Booked By. At -1, or any value not above zero, the booking is for a
        /// guest; only values above zero are copied into OtherAccID of quotes and reservations.
        /// </summary>
        private int mAccountID = -1;

        // Menu Items for Add Context menu
        private struct ContextMenuItems
        {
            /// <summary>
            /// Account type offered by this menu entry; ContextMenuClicked passes it to the
            /// new-account form.
            /// </summary>
            public int mAccountTypeID;
            public string mName;
            /// <summary>
            /// The name doubles as the menu text, and ContextMenuClicked finds the entry again by
            /// comparing the clicked item's text with this value, so two types with the same name
            /// both resolve to the first.
            /// </summary>
            public override string ToString()
            {
                return mName;
            }
        }


        private List<MenuItem> mContextMenuItem = null;      // menus of context menu
        /// <summary>
        /// Filled by getMenuItems with every cached account type whose ID is 2 or more, kept in
        /// SdlCache order so index i matches menu position i.
        /// </summary>
        private List<ContextMenuItems> mMenuItems = null;       // Account type items

		/// <summary>
		/// Transaction generator for the active terminal, passed by reference to every pricing call
		/// in getRoomPrice.
		/// </summary>
		SdhTransactionGenerate mGenTrans;
		/// <summary>
		/// View over mDataTable that the grid is bound to; its filter hides rows whose OnRate is
		/// false, so grid row numbers can differ from table row numbers.
		/// </summary>
		DataView mDataView = null;
		/// <summary>
		/// Holds one row per room or one per room type, depending on checkBoxIsType; packDataGrid
		/// recreates it on every rebuild.
		/// </summary>
		DataTable mDataTable = new DataTable();
		DataGridTableStyle mTableStyle = new DataGridTableStyle();
        /// <summary>
        /// Working list of free rooms. Each entry is a struct, so a change made to a copy takes
        /// effect only once it is written back by index.
        /// </summary>
        List<RoomVals> mAvailRooms = null;
		private bool allowEvents = false;
        /// <summary>
        /// Rate name used for pricing. The value 1 stands for the custom rate held in
        /// mCustomRateID; any other value is a named rate whose monthly values decide which room
        /// types are offered.
        /// </summary>
        private int mRateNameID = 1;
        /// <summary>
        /// Custom rate record from buttonCustom_Click, or -1 for none. The exit, change-rate and
        /// change-account handlers delete it from the database when it is replaced or the form is
        /// left.
        /// </summary>
        private int mCustomRateID = -1;

        /// <summary>
        /// State for one free room: identity from the product cache, occupancy and selection edited
        /// through the grid, and pricing results written by getRoomPrice.
        /// </summary>
        public struct RoomVals
        {
            public int ProductID;
            public int ProductTypeID;
            public string ProductName;
            public string ProductTypeName;
            public string Description;
            /// <summary>
            /// Charge transactions from the last pricing of this room; the proforma handler merges
            /// them and leaves out rooms that have none.
            /// </summary>
            public List<SdhTransaction> Trans;
            /// <summary>
            /// A room not seen in an earlier load starts with 2 adults and no children.
            /// </summary>
            public int Adults;
            public int Child1;
            public int Child2;
            public int Child3;
            public bool Selected;
            /// <summary>
            /// Price of the room for the whole stay, reset to 0 whenever the room is deselected.
            /// </summary>
            public decimal Total;
            /// <summary>
            /// False when the current named rate has no value for this room type, which hides the
            /// grid row through the view filter.
            /// </summary>
            public bool OnRate;
        }
        /// <summary>
        /// Both events are static, so subscribers are shared by every instance of this form; each
        /// is checked for null before it is raised.
        /// </summary>
        public static event OpenQuoteForm openQuoteForm = null;
        public static event openResFunc callerOpenResFunc = null;


		private System.Windows.Forms.Label labelNights;
		private System.Windows.Forms.ComboBox comboBoxNights;
		private System.Windows.Forms.DateTimePicker dateTimePickerDepartureDate;
		private System.Windows.Forms.Label labelDeparture;
		private System.Windows.Forms.DateTimePicker dateTimePickerArrivalDate;
		private System.Windows.Forms.Label labelArrival;
		private System.Windows.Forms.CheckBox checkBoxIsType;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.Button buttonBook;
		private System.Windows.Forms.Label labelTotal;
		private System.Windows.Forms.TextBox textBoxTotal;
		private System.Windows.Forms.DataGrid AvailDatagrid;
        private System.Windows.Forms.Button buttonCustom;
        private SulEmailDisplayButton SulProformaEmailDisplayButton;
        private System.Windows.Forms.Button buttonQuote;
        private System.Windows.Forms.Button buttonChangeRate;
        private System.Windows.Forms.Label RateLabel;
        private System.Windows.Forms.TextBox RateTextBox;
        private Button buttonRefresh;
        private System.Windows.Forms.Label BookedByLabel;
        private System.Windows.Forms.TextBox BookByTextBox;
        private System.Windows.Forms.Button BookByAddButton;
        private System.Windows.Forms.Button BookByChangeButton;
        private System.Windows.Forms.Button BookByMoreButton;
        private ContextMenu AccTypeContextMenu;
        private Label NoProductsLabel;
		private System.ComponentModel.IContainer components = null;


		// Constructor
		public QuickBook()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// The generator is loaded once and reused by getRoomPrice for every price calculation
			// on this form.
			mGenTrans = SdlDB.DBServer.LoadTransactionGenerate(SdlCache.ActiveTerminal.TerminalNo);
			// The form starts on a one-night stay: arrival today, departure tomorrow, and the
			// nights list below preselects 1 to match.
			dateTimePickerArrivalDate.Value = DateTime.Now.Date;
			dateTimePickerDepartureDate.Value = DateTime.Now.Date.AddDays(1);
            // Placeholder shown while mAccountID is -1; BookByChangeButton_Click restores it
            // whenever no account is chosen.
            BookByTextBox.Text = "<Guest>";

			// Offers 1 to 31 nights; each item's mID is its night count, and the item for 1 is
			// selected.
			comboBoxNights.BeginUpdate();
			comboBoxNights.Items.Clear();
			for ( int i = 1; i <= 31; i ++ )
			{
				SdlCache.ComboStruct s  = new SdlCache.ComboStruct();
				s.mID = i;
				s.mDesc = i.ToString();
				comboBoxNights.Items.Add(s);
				if (s.mID == 1)
					comboBoxNights.SelectedItem = s;
			}
			comboBoxNights.EndUpdate();
			
			// Wired here rather than in InitializeComponent; AvailDatagrid_Click toggles the
			// Selected checkbox in room view.
			AvailDatagrid.Click += new EventHandler(AvailDatagrid_Click);
			// allowEvents stays false while the pickers and nights list are set above, and becomes
			// true only after them.
			allowEvents = true;
            // The venue's default rate must be set before loadAvailableRooms, because packDataGrid
            // calls updateProductsOnRate, which filters rooms by mRateNameID.
            mRateNameID = SdlCache.ActiveVenueDefaultReservationRateNameID;
			loadAvailableRooms();
			// Builds the New account menu from the cached account types.
			updateMenu();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        // If refresh is pressed
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // Pushes pending grid edits into mAvailRooms and reprices without reloading
            // availability.
            updateTotals();
        }

        // Loads available rooms for the specified venue and specified dates and rate
		private void loadAvailableRooms()
		{
			// Builds a fresh list of rooms with no reservations between the picked dates and the
			// venue's arrival and departure times, then rebuilds the grid and prices it.
			Cursor = Cursors.WaitCursor;


			RoomVals RV;

			List<RoomVals> AvailRooms = new List<RoomVals>();
			bool found = false;
			List<int> Res;
			// The result holds one count per product and is read by position against
			// SdlCache.Products. A null result leaves the new list empty, which clears every room
			// from the grid.
			if ((Res = SdlDB.DBServer.CountReservationsOnAllProducts(dateTimePickerArrivalDate.Value.Date,
				dateTimePickerDepartureDate.Value.Date, SdlCache.ActiveVenueTimeArrive, 
				SdlCache.ActiveVenueTimeDepart, -1)) != null)
			{
				SdhProduct Product;

				for (int i = 0; i < Res.Count; i++)
				{
					// Counts beyond the end of the product cache have no product to match and are
					// skipped.
					if (i >= SdlCache.Products.Count)
						continue;

					// Only products with zero reservations over the stay are free.
					if (Res[i] == 0)
					{
						Product = SdlCache.Products[i];

                        // An active, visible product qualifies only if its type is a 24-hour room
                        // type of the active venue.
                        if (Product.IsActive && !Product.IsHidden)
                        {
                            foreach (SdhProductType ProductType in SdlCache.ProductTypes)
                            {
                                if (ProductType.Is24Hours) // Ensure always 24 hr type
                                {
                                    if (ProductType.ProductTypeID == Product.ProductTypeID)
                                    {
                                        if (ProductType.ProductTypeType == ProductTypeTypes.Room &&
                                            ProductType.VenueID == SdlCache.ActiveVenueID)
                                        {
                                            // found is reset for each room so the defaults below
                                            // apply unless this product was in the previous list.
                                            found = false;
                                            RV = new RoomVals();
                                            RV.ProductID = Product.ProductID;
                                            RV.ProductName = Product.Name;
                                            RV.ProductTypeID = ProductType.ProductTypeID;
                                            RV.ProductTypeName = ProductType.Name;
                                            RV.Description = Product.Description;
                                            RV.Total = 0;

                                            // A product that is still free keeps its occupancy and
                                            // selection from the previous load, so changing dates
                                            // does not lose the user's entries; its price starts
                                            // at 0 for updateTotals to recompute.
                                            if (mAvailRooms != null)
                                            {
                                                foreach (RoomVals rv in mAvailRooms)
                                                {
                                                    if (rv.ProductID == RV.ProductID)
                                                    {
                                                        found = true;
                                                        RV.Adults = rv.Adults;
                                                        RV.Child1 = rv.Child1;
                                                        RV.Child2 = rv.Child2;
                                                        RV.Child3 = rv.Child3;
                                                        RV.Selected = rv.Selected;
                                                    }
                                                }
                                            }

                                            if (!found)
                                            {
                                                RV.Selected = false;
                                                RV.Adults = 2;
                                                RV.Child1 = 0;
                                                RV.Child2 = 0;
                                                RV.Child3 = 0;
                                            }

                                            AvailRooms.Add(RV);
                                        }
                                        // Stops at the first 24-hour type whose ID matches,
                                        // whether or not it turned out to be a room of this venue.
                                        break;
                                    }
                                }
                            }
                        }
					}
				}
			}
			// Replaces the list as a whole, so rooms that are no longer free drop out together
			// with their selections.
			mAvailRooms = AvailRooms;

			Cursor = Cursors.Default;

			// packDataGrid must run before updateTotals, since updateTotals reads occupancy and
			// selections back from the mDataTable rows.
			packDataGrid();
			updateTotals();			
		}

        // Loads up the grid with the available rooms
        private void packDataGrid()
        {
            // Rebuilds the grid from mAvailRooms in the current view mode. OnRate flags are
            // refreshed first, because each row copies them and the view filter hides rows marked
            // false.
            Cursor = Cursors.WaitCursor;

            updateProductsOnRate();

            // The grid is unbound and the table and style are replaced, so the guards in the
            // column and style methods, which return early once columns or styles exist, let the
            // new layout be built.
            AvailDatagrid.DataSource = null;
            AvailDatagrid.DataBindings.Clear();
            mDataView = new DataView();
            mDataTable = new DataTable();

            mTableStyle = new DataGridTableStyle();

            if (checkBoxIsType.Checked)
                createRoomTypeGridColumns();
            else
                createRoomGridColumns();

            // In type view each product type gets one row, added at its first room in list order.
            // tot counts that type's free rooms and total_selected those already selected; for
            // example, three free rooms with one selected give Available 3 and Qty 1.
            int tot = 0;
            int total_selected = 0;
            List<int> pTypes = new List<int>();
            foreach (RoomVals rooms in mAvailRooms)
            {
                tot = 0;
                total_selected = 0;
                if (checkBoxIsType.Checked)
                {
                    if (!pTypes.Contains(rooms.ProductTypeID))
                    {
                        pTypes.Add(rooms.ProductTypeID);                        
                        foreach (RoomVals r in mAvailRooms)
                        {
                            if (r.ProductTypeID == rooms.ProductTypeID)
                            {
                                tot ++;
                                if (r.Selected)
                                    ++total_selected;
                            }
                        }
                    }
                    else
                        continue;

                    // Keeps Qty from ever exceeding Available.
                    if (total_selected > tot)
                        total_selected = tot;

                    // The row takes occupancy, description and price from the type's first room;
                    // the value order must match createRoomTypeGridColumns.
                    mDataTable.Rows.Add(
						rooms.ProductTypeID,
                        rooms.ProductTypeName,
						rooms.Description,
						rooms.Adults,
						rooms.Child1,
						rooms.Child2,
						rooms.Child3,
                        tot,
                        total_selected,
						SdlCache.ActiveVenueCurrencySymbol + " " + rooms.Total.ToString("0.00"),
                        rooms.OnRate);
                }
                else
                {
                    // The value order must match createRoomGridColumns, where index 8 is Selected
                    // and index 10 is OnRate.
                    mDataTable.Rows.Add(
						rooms.ProductID,
						rooms.ProductName,
						rooms.ProductTypeName,
						rooms.Description,
						rooms.Adults,
						rooms.Child1,
						rooms.Child2,
						rooms.Child3,
						rooms.Selected,
						SdlCache.ActiveVenueCurrencySymbol + " " + rooms.Total.ToString("0.00"),
                        rooms.OnRate);
                }
            }

            // Index 10 is OnRate in both layouts. The notice shows when the table is empty or
            // every row is off the current rate, which are exactly the cases where the filtered
            // view shows nothing.
            if (mDataTable.Rows != null && mDataTable.Rows.Count > 0)
            {
                bool bShow = true;
                foreach (DataRow row in mDataTable.Rows)
                {
                    if (Convert.ToBoolean(row.ItemArray[10]))
                    {
                        bShow = false;
                        break;
                    }
                }
                NoProductsLabel.Visible = bShow;
            }
            else
                NoProductsLabel.Visible = true;

            // The view built by the column methods, filtered on OnRate, is what the grid finally
            // displays.
            AvailDatagrid.DataSource = mDataTable;
            AvailDatagrid.SetDataBinding(mDataView, "");

            Cursor = Cursors.Default;
        }

        // Ensures that the products are only displayed if valid for the customrate being active
        private void updateProductsOnRate()
        {
            // For a named rate, loads that rate's monthly values for the arrival month and year,
            // and marks a room OnRate only if some value has the room's product type. With the
            // custom rate (1) every room is on rate. Only the arrival month is consulted, even for
            // a stay running into the next month.
            if (mRateNameID != 1)
            {
                SdhMonthRates rates = SdlDB.DBServer.LoadAllMonthRates1(dateTimePickerArrivalDate.Value.Month,
                    dateTimePickerArrivalDate.Value.Year, mRateNameID);
                bool bFound = false;
                for (int i = 0; i < mAvailRooms.Count; i ++ )
                {
                    RoomVals rv = mAvailRooms[i];
                    bFound = false;
                    // A rate with no values at all leaves every room off rate.
                    if (rates.mRateVals != null)
                    {
                        foreach (SdhMonthRates.kRateVals kb in rates.mRateVals)
                        {
                            if (kb.mProductTypeID == rv.ProductTypeID)
                            {
                                bFound = true;
                                break;
                            }
                        }
                    }
                    rv.OnRate = bFound;
                    mAvailRooms[i] = rv;
                }
            }
            else
            {
                for (int i = 0; i < mAvailRooms.Count; i++)
                {
                    RoomVals rv = mAvailRooms[i];
                    rv.OnRate = true;
                    mAvailRooms[i] = rv;
                }
            }
        }
		
        // Gets the room price
		private decimal getRoomPrice(ref RoomVals pVal)
		{
			// Prices one room by filling a blank reservation with the room's product, occupancy,
			// the picked dates and the current rate, then letting ChargeReservationForInvoice
			// produce the charges against an empty BillAccount. The sum of their amounts is both
			// returned and stored in pVal.Total, and the transactions go to pVal.Trans. pVal is
			// passed by ref so the caller's struct copy receives both. A null transaction list
			// prices the room at 0.
			decimal ret_val = 0;

			SdhReservation res = SdlDB.DBServer.LoadReservation();           
            res.AgentID = -1;
            // No real reservation exists at this point; the product ID fills the reservation ID
            // for the calculation.
            res.ReservationID = pVal.ProductID;
            res.ProductID = pVal.ProductID;            
            res.CustomRateID = mCustomRateID;
			res.RateNameID = mRateNameID;
            res.Adults = (short)pVal.Adults;
            res.Child1 = (short)pVal.Child1;
            res.Child2 = (short)pVal.Child2;
            res.Child3 = (short)pVal.Child3;
            res.ConfResID = -1;
            res.DateArrival = dateTimePickerArrivalDate.Value;
            res.DateDeparture = dateTimePickerDepartureDate.Value;            
            res.IsConfRoom = false;
            res.IsTempStorage = false;
  			res.ForceLongStayRule = false;
            pVal.Trans = SdlDB.DBServer.ChargeReservationForInvoice(ref mGenTrans, res,
                new BillAccount(), SdlCache.ActiveUserID, res.DateArrival);

			if (pVal.Trans != null)
			{
				for ( int i = 0; i < pVal.Trans.Count; i ++ )
				{
					// Each transaction is marked with reservation ID -1 as its amount is added to
					// the total.
					pVal.Trans[i].ReservationID = -1;
					ret_val += pVal.Trans[i].Amount;
				}
			}
			pVal.Total = ret_val;

			return ret_val;
		}

        // Creates the table columns
		private void createRoomGridColumns()
		{
			// Defines the room-view layout. Other methods read rows by position: 0 ProductID, 4 to
			// 7 occupancy, 8 Selected, 9 Price, 10 OnRate. Nothing is done if the table already
			// has columns.
			if (mDataTable.Columns.Count > 0)
				return;

			mDataTable.Columns.Add(new DataColumn("ProductID", typeof(int)));
			mDataTable.Columns.Add(new DataColumn("Name", typeof(String)));
			mDataTable.Columns.Add(new DataColumn("Type", typeof(String)));
			mDataTable.Columns.Add(new DataColumn("Description", typeof(String)));
			mDataTable.Columns.Add(new DataColumn("Adults", typeof(int)));
			mDataTable.Columns.Add(new DataColumn("Child1", typeof(int)));
			mDataTable.Columns.Add(new DataColumn("Child2", typeof(int)));
			mDataTable.Columns.Add(new DataColumn("Child3", typeof(int)));
			mDataTable.Columns.Add(new DataColumn("Selected", typeof(bool)));
			mDataTable.Columns.Add(new DataColumn("Price", typeof(String)));
            mDataTable.Columns.Add(new DataColumn("OnRate", typeof(bool)));
			
			// Defaults for any row added without these values: unselected and on rate.
			mDataTable.Columns["Selected"].DefaultValue = false;
            mDataTable.Columns["OnRate"].DefaultValue = true;
			addRoomStyles();
		}


        
		// adds the new column data table styles
		private void addRoomStyles()
		{
			// Builds the room-view column styles and the filtered view the grid binds to.
			// ProductID and OnRate get no style, so the grid shows nine columns with the Selected
			// checkbox ninth-to-last at index 7, the position AvailDatagrid_Click checks.
			if (mTableStyle.GridColumnStyles.Count > 0)
				return;

			DataGridTextBoxColumn textBoxColumn = null;
			DataGridBoolColumn boxCol = null;

			textBoxColumn = new DataGridTextBoxColumn();
			textBoxColumn.MappingName = "Name";
			textBoxColumn.HeaderText = "Name";
			textBoxColumn.Width = 100;
			textBoxColumn.ReadOnly = true;
			textBoxColumn.Alignment = HorizontalAlignment.Left;
			textBoxColumn.NullText = "Unspecified";
			mTableStyle.GridColumnStyles.Add(textBoxColumn);  

			textBoxColumn = new DataGridTextBoxColumn();
			textBoxColumn.MappingName = "Type";
			textBoxColumn.HeaderText = "Type";
			textBoxColumn.Width = 120;
			textBoxColumn.ReadOnly = true;
			textBoxColumn.Alignment = HorizontalAlignment.Left;
			textBoxColumn.NullText = "Unspecified";
			mTableStyle.GridColumnStyles.Add(textBoxColumn);  
 
			textBoxColumn = new DataGridTextBoxColumn();
			textBoxColumn.MappingName = "Description";
			textBoxColumn.HeaderText = "Description";
			textBoxColumn.Width = 130;
			textBoxColumn.ReadOnly = true;
			textBoxColumn.Alignment = HorizontalAlignment.Left;
			textBoxColumn.NullText = "Unspecified";
			mTableStyle.GridColumnStyles.Add(textBoxColumn);  

			textBoxColumn = new DataGridTextBoxColumn();
			textBoxColumn.MappingName = "Adults";
			textBoxColumn.Width = 60;
			textBoxColumn.ReadOnly = false;
			textBoxColumn.HeaderText = "Adults";
			textBoxColumn.Alignment = HorizontalAlignment.Center;
			textBoxColumn.NullText = "0";
			// Each occupancy cell's editing box is set up through SulValidateText with the
			// character range 0-9.
			SulValidateText.initialise(textBoxColumn.TextBox, 4, "0-9", true);
			mTableStyle.GridColumnStyles.Add(textBoxColumn);  
 
			textBoxColumn = new DataGridTextBoxColumn();
			textBoxColumn.MappingName = "Child1";
			textBoxColumn.Width = 60;
			textBoxColumn.ReadOnly = false;
			// Child column headers come from the active venue's child labels.
			textBoxColumn.HeaderText = SdlCache.ActiveVenueChild1Text;
			textBoxColumn.Alignment = HorizontalAlignment.Center;
			textBoxColumn.NullText = "0";
			SulValidateText.initialise(textBoxColumn.TextBox, 4, "0-9", true);
			mTableStyle.GridColumnStyles.Add(textBoxColumn);  
 
			textBoxColumn = new DataGridTextBoxColumn();
			textBoxColumn.MappingName = "Child2";
			textBoxColumn.Width = 60;
			textBoxColumn.ReadOnly = false;
			textBoxColumn.HeaderText = SdlCache.ActiveVenueChild2Text;
			textBoxColumn.Alignment = HorizontalAlignment.Center;
			textBoxColumn.NullText = "0";
			SulValidateText.initialise(textBoxColumn.TextBox, 4, "0-9", true);
			mTableStyle.GridColumnStyles.Add(textBoxColumn);  
 
			textBoxColumn = new DataGridTextBoxColumn();
			textBoxColumn.MappingName = "Child3";
			textBoxColumn.Width = 60;
			textBoxColumn.ReadOnly = false;
			textBoxColumn.HeaderText = SdlCache.ActiveVenueChild3Text;
			textBoxColumn.Alignment = HorizontalAlignment.Center;
			textBoxColumn.NullText = "0";
			SulValidateText.initialise(textBoxColumn.TextBox, 4, "0-9", true);
			mTableStyle.GridColumnStyles.Add(textBoxColumn);  

			boxCol = new DataGridBoolColumn();
			boxCol.HeaderText = boxCol.MappingName = "Selected";
			boxCol.Alignment = HorizontalAlignment.Center;
			boxCol.ReadOnly = false;
			boxCol.Width = 60;
			mTableStyle.GridColumnStyles.Add(boxCol);  

			textBoxColumn = new DataGridTextBoxColumn();
			textBoxColumn.MappingName = "Price";
			textBoxColumn.HeaderText = "Total Price";
			textBoxColumn.Width = 90;
			textBoxColumn.ReadOnly = true;
			textBoxColumn.Alignment = HorizontalAlignment.Center;
			textBoxColumn.NullText = SdlCache.ActiveVenueCurrencySymbol + " 0";
			mTableStyle.GridColumnStyles.Add(textBoxColumn); 

			mTableStyle.AllowSorting = false;

			AvailDatagrid.TableStyles.Clear();
			AvailDatagrid.TableStyles.Add(mTableStyle); 
			// The bound view hides rows off the current rate and blocks adding or deleting rows
			// from the grid.
			mDataView = new DataView(mDataTable);
            mDataView.RowFilter = "OnRate=true";
			mDataView.AllowDelete = false;
			mDataView.AllowNew = false;
		}

       
        // Creates the table columns
        private void createRoomTypeGridColumns()
        {
            // Type-view layout, one row per product type: 0 ProductTypeID, 3 to 6 occupancy, 7
            // Available, 8 Qty, 9 Price, 10 OnRate. updateTotals and the booking and quote
            // handlers read these positions.
            if (mDataTable.Columns.Count > 0)
                return;

            mDataTable.Columns.Add(new DataColumn("ProductTypeID", typeof(int)));
            mDataTable.Columns.Add(new DataColumn("Type", typeof(String)));
            mDataTable.Columns.Add(new DataColumn("Description", typeof(String)));
            mDataTable.Columns.Add(new DataColumn("Adults", typeof(int)));
            mDataTable.Columns.Add(new DataColumn("Child1", typeof(int)));
            mDataTable.Columns.Add(new DataColumn("Child2", typeof(int)));
            mDataTable.Columns.Add(new DataColumn("Child3", typeof(int)));
            mDataTable.Columns.Add(new DataColumn("Available", typeof(int)));
            mDataTable.Columns.Add(new DataColumn("Qty", typeof(int)));
            mDataTable.Columns.Add(new DataColumn("Price", typeof(String)));
            mDataTable.Columns.Add(new DataColumn("OnRate", typeof(bool)));

            mDataTable.Columns["Available"].DefaultValue = 0;
            mDataTable.Columns["Qty"].DefaultValue = 0;
            mDataTable.Columns["OnRate"].DefaultValue = true;
            addRoomTypeStyles();
        }

        // adds the new column data table styles
        private void addRoomTypeStyles()
        {
            // Same scheme as addRoomStyles for type view. Available and Price are read-only while
            // occupancy and Qty are editable, and ProductTypeID and OnRate get no column.
            if (mTableStyle.GridColumnStyles.Count > 0)
                return;

            DataGridTextBoxColumn textBoxColumn = null;

            textBoxColumn = new DataGridTextBoxColumn();
            textBoxColumn.MappingName = "Type";
            textBoxColumn.Width = 130;
            textBoxColumn.ReadOnly = true;
            textBoxColumn.HeaderText = "Room Type";
            textBoxColumn.Alignment = HorizontalAlignment.Left;
            textBoxColumn.NullText = "Unspecified";
            mTableStyle.GridColumnStyles.Add(textBoxColumn);

            textBoxColumn = new DataGridTextBoxColumn();
            textBoxColumn.MappingName = "Description";
            textBoxColumn.Width = 150;
            textBoxColumn.ReadOnly = true;
            textBoxColumn.HeaderText = "Description";
            textBoxColumn.Alignment = HorizontalAlignment.Left;
            textBoxColumn.NullText = "Unspecified";
            mTableStyle.GridColumnStyles.Add(textBoxColumn);

            textBoxColumn = new DataGridTextBoxColumn();
            textBoxColumn.MappingName = "Adults";
            textBoxColumn.Width = 60;
            textBoxColumn.ReadOnly = false;
            textBoxColumn.HeaderText = "Adults";
            textBoxColumn.Alignment = HorizontalAlignment.Center;
            textBoxColumn.NullText = "0";
            SulValidateText.initialise(textBoxColumn.TextBox, 4, "0-9", true);
            mTableStyle.GridColumnStyles.Add(textBoxColumn);

            textBoxColumn = new DataGridTextBoxColumn();
            textBoxColumn.MappingName = "Child1";
            textBoxColumn.Width = 60;
            textBoxColumn.ReadOnly = false;
            textBoxColumn.HeaderText = SdlCache.ActiveVenueChild1Text;
            textBoxColumn.Alignment = HorizontalAlignment.Center;
            textBoxColumn.NullText = "0";
            SulValidateText.initialise(textBoxColumn.TextBox, 4, "0-9", true);
            mTableStyle.GridColumnStyles.Add(textBoxColumn);

            textBoxColumn = new DataGridTextBoxColumn();
            textBoxColumn.MappingName = "Child2";
            textBoxColumn.Width = 60;
            textBoxColumn.ReadOnly = false;
            textBoxColumn.HeaderText = SdlCache.ActiveVenueChild2Text;
            textBoxColumn.Alignment = HorizontalAlignment.Center;
            textBoxColumn.NullText = "0";
            SulValidateText.initialise(textBoxColumn.TextBox, 4, "0-9", true);
            mTableStyle.GridColumnStyles.Add(textBoxColumn);

            textBoxColumn = new DataGridTextBoxColumn();
            textBoxColumn.MappingName = "Child3";
            textBoxColumn.Width = 60;
            textBoxColumn.ReadOnly = false;
            textBoxColumn.HeaderText = SdlCache.ActiveVenueChild3Text;
            textBoxColumn.Alignment = HorizontalAlignment.Center;
            textBoxColumn.NullText = "0";
            SulValidateText.initialise(textBoxColumn.TextBox, 4, "0-9", true);
            mTableStyle.GridColumnStyles.Add(textBoxColumn);

            textBoxColumn = new DataGridTextBoxColumn();
            textBoxColumn.MappingName = "Available";
            textBoxColumn.Width = 70;
            textBoxColumn.ReadOnly = true;
            textBoxColumn.HeaderText = "Available";
            textBoxColumn.Alignment = HorizontalAlignment.Center;
            textBoxColumn.NullText = "0";
            mTableStyle.GridColumnStyles.Add(textBoxColumn);

            textBoxColumn = new DataGridTextBoxColumn();
            textBoxColumn.MappingName = "Qty";
            textBoxColumn.Width = 70;
            textBoxColumn.ReadOnly = false;
            textBoxColumn.HeaderText = "Qty";
            textBoxColumn.Alignment = HorizontalAlignment.Center;
            textBoxColumn.NullText = "0";
            SulValidateText.initialise(textBoxColumn.TextBox, 4, "0-9", true);
            mTableStyle.GridColumnStyles.Add(textBoxColumn);

            textBoxColumn = new DataGridTextBoxColumn();
            textBoxColumn.MappingName = "Price";
            textBoxColumn.Width = 80;
            textBoxColumn.ReadOnly = true;
            textBoxColumn.HeaderText = "Total Price";
            textBoxColumn.Alignment = HorizontalAlignment.Center;
            textBoxColumn.NullText = "0";
            mTableStyle.GridColumnStyles.Add(textBoxColumn);

            mTableStyle.AllowSorting = false;

            AvailDatagrid.TableStyles.Clear();
            AvailDatagrid.TableStyles.Add(mTableStyle);
            // As in room view, the grid sees only rows on the current rate.
            mDataView = new DataView(mDataTable);
            mDataView.RowFilter = "OnRate=true";
            mDataView.AllowDelete = false;
            mDataView.AllowNew = false;
        }

		
        //  Exits form
		private void buttonExit_Click(object sender, System.EventArgs e)
		{
            // The custom rate is deleted only when the form is left through this button. The quote
            // and booking paths close the form directly, leaving the rate in place for the saved
            // records that carry its ID.
            if (mCustomRateID >= 0)
            {
                SdlDB.DBServer.DeleteCustomRate(mCustomRateID);
                mCustomRateID = -1;
            }
			Close();
		}

        // Prepares a quote
        private void buttonQuote_Click(object sender, EventArgs e)
        {
            // Turns the selection into a saved quote. updateTotals runs first so rows hold clamped
            // quantities and mAvailRooms holds current occupancy. One quote product is then made
            // per chosen room, a contact is required, and the quote is saved with the current
            // rate.
            updateTotals();

			SdhInvoice buildinvoice = SdlDB.DBServer.LoadInvoice();

			List<SdhQuote.SdhQuoteProduct> AccProducts = new List<SdhQuote.SdhQuoteProduct>();

			SdhQuote.SdhQuoteProduct qp = new SdhQuote.SdhQuoteProduct();

            if (checkBoxIsType.Checked)
            {
                int typeid;
                int qty;
                int count = 0;
                // In type view, each row quotes the first Qty rooms of its type in list order,
                // using each room's stored occupancy, which updateTotals copied from the row. For
                // example, Qty 2 for a type with rooms A, B and C quotes A and B.
                foreach (DataRow rw in mDataTable.Rows)
                {
                    typeid = Convert.ToInt32(rw.ItemArray[0]);
                    qty = getQTY(rw.ItemArray[8]);

                    count = 0;
                    foreach (RoomVals rooms in mAvailRooms)
                    {
                        if (count < qty)
                        {
                            if (typeid == rooms.ProductTypeID)
                            {
                                qp = new SdhQuote.SdhQuoteProduct();
                                qp.ArrivalDate = dateTimePickerArrivalDate.Value;
                                qp.DepartureDate = dateTimePickerDepartureDate.Value;
                                qp.CustomRateNameID = mCustomRateID;
                                qp.RateNameID = mRateNameID;
                                qp.Adults = (short)rooms.Adults;
                                qp.Child1 = (short)rooms.Child1;
                                qp.Child2 = (short)rooms.Child2;
                                qp.Child3 = (short)rooms.Child3;
                                qp.ProductID = rooms.ProductID;
                                AccProducts.Add(qp);
                                ++count;
                            }
                        }
                        else
                            break;
                    }
                }
            }
            else
            {
                int prodid;
                foreach (DataRow rw in mDataTable.Rows)
                {
                    // In room view a row counts only when Selected is set (not null) and the room
                    // is on the current rate.
                    if (rw.ItemArray[8] != System.DBNull.Value && Convert.ToBoolean(rw.ItemArray[8]) && Convert.ToBoolean(rw.ItemArray[10]))
                    {
                        prodid = Convert.ToInt32(rw.ItemArray[0]);
                        foreach (RoomVals rooms in mAvailRooms)
                        {
                            if (prodid == rooms.ProductID)
                            {
                                qp = new SdhQuote.SdhQuoteProduct();
                                qp.ArrivalDate = dateTimePickerArrivalDate.Value;
                                qp.DepartureDate = dateTimePickerDepartureDate.Value;
                                qp.CustomRateNameID = mCustomRateID;
                                qp.RateNameID = mRateNameID;
                                qp.Adults = (short)rooms.Adults;
                                qp.Child1 = (short)rooms.Child1;
                                qp.Child2 = (short)rooms.Child2;
                                qp.Child3 = (short)rooms.Child3;
                                qp.ProductID = rooms.ProductID;
                                AccProducts.Add(qp);
                                break;
                            }
                        }
                    }
                }
            }


			// When no room was chosen, nothing is saved and no contact is asked for.
			if (AccProducts.Count > 0)
			{
                SolberexSearchContactForm Cf = new SolberexSearchContactForm("","");
				SdlContact Cust;
				SdhQuote q;

				Cf.ShowDialog(this);
                // A contact ID above zero is required. For a red-flagged contact the user must
                // answer Yes to go on; No abandons the quote.
                if (Cf.CustID > 0)
                {
                    if (SdlDB.DBServer.ContactIsRedFlag(Cf.CustID))
                    {
                        DialogResult res = MessageBox.Show(this, SdlResources.getValue("strGuestBlack") +
                        "\n\n" + SdlResources.getValue("strWishToCont"),
                        SdlResources.getValue("strBlackList"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (res == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "A contact must be specified !", "Semper",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return ;                        
                }

				Cust = SdlDB.DBServer.LoadContact(Cf.CustID);
				q = SdlDB.DBServer.LoadQuote(-1, SdlDB.CurrentApp);
                q.CustomRateID = mCustomRateID;
                q.RateNameID = mRateNameID;
				q.IsActive = true;
				q.ContactID = Cust.ContactID;
				q.UserID = SdlCache.ActiveUserID;
				q.DateCreated = DateTime.Now;

				// Accommodation builds also fill the accommodation arrival and departure times
				// from the same pickers.
				if (SdlDB.CurrentApp == ShAppTypes.Accommodation)
				{
					q.AccomArrivalDateTime = q.DateArrival = dateTimePickerArrivalDate.Value;
					q.AccomDepartureDateTime = q.DateDeparture = dateTimePickerDepartureDate.Value;
				}
				else
				{
					q.DateArrival = dateTimePickerArrivalDate.Value;
					q.DateDeparture = dateTimePickerDepartureDate.Value;
				}

				q.AccProducts = AccProducts;

				// A quote with more than one room takes the contact's last name as its group name.
				if (q.AccProducts.Count > 1)
					q.GroupName = Cust.Lastname;

                if (mAccountID > 0)
                    q.OtherAccID = mAccountID;

				// On success the static openQuoteForm event gets the new ID and the form closes;
				// on failure the form stays open with its selections.
				if (SdlDB.DBServer.SaveQuote(ref q) != false)
				{
					MessageBox.Show(this, "Quote (ID " +
						q.QuoteID.ToString() + ") was saved successfully !", "Semper",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if(openQuoteForm != null)
					    openQuoteForm(q.QuoteID);
					Close();
                }
                else
                {
                    MessageBox.Show(this, "Quote could not be saved !", "Semper",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
			}
        }

		// Makes a new booking based on the currently available rooms and dates selected
		private void buttonBook_Click(object sender, System.EventArgs e)
		{
			// Creates unconfirmed reservations for the chosen rooms. Rooms are picked exactly as
			// in buttonQuote_Click, then saved either as one reservation or as a group filed under
			// the first reservation's ID.
			updateTotals();

			SdhInvoice buildinvoice = SdlDB.DBServer.LoadInvoice();
			SdhReservation Res = SdlDB.DBServer.LoadReservation();
			List<SdhReservation> BookRoom = new List<SdhReservation>();


			if (checkBoxIsType.Checked)
			{
				int typeid;
				int qty;
				int count = 0;

                // In type view the first Qty rooms of each row's type are booked, in list order,
                // with their stored occupancy.
                foreach (DataRow rw in mDataTable.Rows)
                {
                    typeid = Convert.ToInt32(rw.ItemArray[0]);
                    qty = getQTY(rw.ItemArray[8]);

                    count = 0;

                    foreach (RoomVals rooms in mAvailRooms)
					{
                        if (count < qty)
						{	
							if (typeid == rooms.ProductTypeID)
							{
								Res = SdlDB.DBServer.LoadReservation();
                                Res.CustomRateID = mCustomRateID;
								Res.RateNameID = mRateNameID;
								Res.VenueID = SdlCache.ActiveVenueID;
								Res.ProductID = rooms.ProductID;
								Res.DateArrival = dateTimePickerArrivalDate.Value.Date;
								Res.DateDeparture = dateTimePickerDepartureDate.Value.Date;
								Res.Adults = (short)rooms.Adults;
								Res.Child1 = (short)rooms.Child1;
								Res.Child2 = (short)rooms.Child2;
								Res.Child3 = (short)rooms.Child3;
								Res.ReservationStatusID = 0; // Unconfirmed
                                if (mAccountID > 0)
                                    Res.OtherAccID = mAccountID;
                                Res.UserID = SdlCache.ActiveUserID;
								BookRoom.Add(Res);
                                ++count;
							}
						}
						else
							break;
					}
				}
			}
			else
			{	
				int prodid;
                foreach (DataRow rw in mDataTable.Rows)
				{
					if (rw.ItemArray[8] != System.DBNull.Value && Convert.ToBoolean(rw.ItemArray[8]) && Convert.ToBoolean(rw.ItemArray[10]))
					{
						prodid = Convert.ToInt32(rw.ItemArray[0]);
                        foreach (RoomVals rooms in mAvailRooms)
						{
							if (prodid == rooms.ProductID)
							{
								Res = SdlDB.DBServer.LoadReservation();
								Res.CustomRateID = mCustomRateID;
								Res.RateNameID = mRateNameID;
								Res.VenueID = SdlCache.ActiveVenueID;										
								Res.ProductID = rooms.ProductID;
								Res.DateArrival = dateTimePickerArrivalDate.Value.Date;
								Res.DateDeparture = dateTimePickerDepartureDate.Value.Date;
								Res.Adults = (short)rooms.Adults;
								Res.Child1 = (short)rooms.Child1;
								Res.Child2 = (short)rooms.Child2;
								Res.Child3 = (short)rooms.Child3;
								Res.ReservationStatusID = 0; // Unconfirmed
                                if (mAccountID > 0)
                                    Res.OtherAccID = mAccountID;
                                Res.UserID = SdlCache.ActiveUserID;
								BookRoom.Add(Res);
								break;
							}
						}
					}
				}
			}

			// Contact rules match the quote: an ID above zero, and a Yes for a red-flagged
			// contact.
			if (BookRoom.Count > 0)
			{
				SolberexSearchContactForm Cf = new SolberexSearchContactForm("","");
				SdlContact Cust;

				Cf.ShowDialog(this);
                if (Cf.CustID > 0)
                {
                    if (SdlDB.DBServer.ContactIsRedFlag(Cf.CustID))
                    {
                        DialogResult res = MessageBox.Show(this, SdlResources.getValue("strGuestBlack") +
                        "\n\n" + SdlResources.getValue("strWishToCont"),
                        SdlResources.getValue("strBlackList"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (res == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "A contact must be specified !", "Semper",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return ;                        
                }

				Cust = SdlDB.DBServer.LoadContact(Cf.CustID);

				// GInv holds the ID of the first saved reservation of a group and becomes every
				// member's folio; allok records any later save failure without stopping the loop.
				int GInv = -1;
				bool allok = true;
				foreach (SdhReservation Room in BookRoom)
				{
					SdhReservation r = Room;
					r.Contacts = null;
					// Group path: the first room is saved once to get its ID, and if that fails
					// nothing else is saved. Every room, the first included, is then saved with
					// ChargeMaster, the folio and the contact's last name. For example, rooms
					// saved as 500, 501 and 502 all carry folio 500.
					if (BookRoom.Count > 1)
					{
						if (GInv <= 0)
						{
							r.ContactID = Cust.ContactID;
							if (SdlDB.DBServer.SaveReservation(ref r, SdlCache.ActiveUserID))
							{
								GInv = r.ReservationID;
							}
							else
							{
								MessageBox.Show(this, "Reservation could not be saved !", "Semper",
									MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return;
							}
						}
						else
						{
							// reset contact name else account name used
							if (!SdlCache.ActiveVenueSingleGroupContact)
							{
								// Unless the venue uses one contact per group, Cust is saved again
								// with ID -1 and each later room takes whatever ContactID that
								// save leaves in Cust.
								Cust.ContactID = -1;
								SdlDB.DBServer.SaveContact(ref Cust, SdlCache.ActiveUserID);
							}

							r.ContactID = Cust.ContactID;
						}
						
						r.ChargeMaster = true;
						r.GroupReservationFolio = GInv;
						r.GroupName = Cust.Lastname;	
						if (SdlDB.DBServer.SaveReservation(ref r, SdlCache.ActiveUserID) == false)
							allok = false;
					}
					else
					{                		
						// A single reservation is saved once. On success the user is told,
						// callerOpenResFunc gets its ID and the form closes; either way the
						// handler returns here.
						r.ContactID = Cust.ContactID;
						if (SdlDB.DBServer.SaveReservation(ref r, SdlCache.ActiveUserID) == false)
						{
							MessageBox.Show(this, "Reservation could not be saved !", "Semper",
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							MessageBox.Show(this, "Reservation saved successfully !", "Semper",
								MessageBoxButtons.OK, MessageBoxIcon.Information);
							// refresh reservations
                            if(callerOpenResFunc != null)
                                callerOpenResFunc(r.ReservationID, false);
							Close();
						}
						return;
					}
				}
				// A failed group save keeps the form open. When all saves succeed, a fresh
				// transaction generator charges the whole group by folio GInv, dated by Res, the
				// last reservation built, which shares the picked arrival date with the rest.
				if (BookRoom.Count > 1)
				{
					if (allok == false)
					{
						MessageBox.Show(this, "One or more reservations could not be saved !", "Semper",
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else
					{
                        SdhTransactionGenerate genTrans = SdlDB.DBServer.LoadTransactionGenerate(SdlCache.ActiveTerminal.TerminalNo);
                        SdlDB.DBServer.ChargeGroupReservations(ref genTrans, GInv, true, 
                            SdlCache.ActiveUserID, Res.DateArrival);
						MessageBox.Show(this, "Group saved successfully !", "Semper",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						// refresh reservations
                        if(callerOpenResFunc != null)
                            callerOpenResFunc(GInv, true);
						Close();
					}
				}
			}
		}

        // Turns current textbox value into an integer
		private int getQTY(object gridVal)
		{
			// Reads a grid cell as an integer, giving 0 for anything Convert.ToInt32 rejects, such
			// as DBNull or non-numeric text; for example "3" gives 3 and "abc" gives 0.
			int ret_val = 0;
			try
			{
				ret_val = Convert.ToInt32(gridVal);
			}
			catch {}

			return ret_val;	
		}


        // Loads totals
		private void updateTotals()
		{
			// Commits any open cell edit, then walks the table rows, copies occupancy and
			// selection into mAvailRooms, prices each selected room with getRoomPrice, and writes
			// prices back to the rows and the grand total to textBoxTotal.
			Cursor = Cursors.WaitCursor;
			// EndEdit on each column style pushes an unfinished cell edit into mDataTable before
			// its values are read; it is skipped when the view is empty.
			foreach(DataGridColumnStyle Col in AvailDatagrid.TableStyles[0].GridColumnStyles) 
				if (mDataView.Count > 0)
					this.AvailDatagrid.EndEdit(Col, AvailDatagrid.CurrentRowIndex, false);


			RoomVals rv = new RoomVals();
            decimal allTotal = 0;
            if (checkBoxIsType.Checked)
            {
                int prodsTypeID;
                int count = 0;
                int availQty;
                int qty;
                decimal theTotal;
                for (int i = 0; i < mDataTable.Rows.Count; i++)
                {
                    object[] Arr = mDataTable.Rows[i].ItemArray;

                    // Type view: Qty is clamped to Available, the first qty rooms of the type in
                    // list order are selected and priced with the row's occupancy, and the rest
                    // are cleared. For example, Available 3 and Qty 5 give qty 3, three rooms
                    // priced, and the row then shows 3.
                    prodsTypeID = Convert.ToInt32(Arr[0]);
                    availQty = getQTY(Arr[7]);
                    qty = getQTY(Arr[8]);
                    if (qty > availQty)
                        qty = availQty;

                    count = 0;
                    theTotal = 0;
                    for (int j = 0; j < mAvailRooms.Count; j++)
                    {
                        if (prodsTypeID == mAvailRooms[j].ProductTypeID)
                        {
                            rv = mAvailRooms[j];
                            if (count < qty)
                            {
                                rv.Selected = true;
                                rv.Adults = getQTY(Arr[3]);
                                rv.Child1 = getQTY(Arr[4]);
                                rv.Child2 = getQTY(Arr[5]);
                                rv.Child3 = getQTY(Arr[6]);
                                theTotal += getRoomPrice(ref rv);
                                ++count;
                            }
                            else
                            {
                                rv.Selected = false;
                                rv.Total = 0;
                            }
                            mAvailRooms[j] = rv;
                        }
                    }
                    allTotal += theTotal;

                    // DataRow.ItemArray returns a copy, so the changed array must be assigned back
                    // for the row to change.
                    Arr[8] = qty;
                    Arr[9] = SdlCache.ActiveVenueCurrencySymbol + " " + theTotal.ToString("0.00");
                    mDataTable.Rows[i].ItemArray = Arr;
                }
            }
            else
            {	
                int prodid;
                for (int i = 0; i < mDataTable.Rows.Count; i++)
                {
                    object[] Arr = mDataTable.Rows[i].ItemArray;

                    // Room view: occupancy is copied to the matching room in every case, but a
                    // price is computed only when Selected is set and the room is on rate; other
                    // rooms get Total 0 and their row shows 0.00.
                    prodid = Convert.ToInt32(Arr[0]);
                    for (int j = 0;j < mAvailRooms.Count;j ++)
                    {
                        if (prodid == mAvailRooms[j].ProductID)
                        {

                            rv = mAvailRooms[j];
                            rv.Adults = getQTY(Arr[4]);
                            rv.Child1 = getQTY(Arr[5]);
                            rv.Child2 = getQTY(Arr[6]);
                            rv.Child3 = getQTY(Arr[7]);
                            if (Arr[8] != System.DBNull.Value && Convert.ToBoolean(Arr[8]) && Convert.ToBoolean(Arr[10]))
                            {                                
                                rv.Selected = true;
                                allTotal += getRoomPrice(ref rv);
                            }
                            else
                            {
                                rv.Selected = false;
                                rv.Total = 0;
                            }
                            mAvailRooms[j] = rv;

                            Arr[9] = SdlCache.ActiveVenueCurrencySymbol + " " + rv.Total.ToString("0.00");
                            mDataTable.Rows[i].ItemArray = Arr;
                            break;
                        }
                    }
                }
            }

            // Show the rate loaded
            if (mRateNameID != 1)
                RateTextBox.Text = SdlCache.GetRateName(mRateNameID);
            else
                RateTextBox.Text = "Custom Rate";

			// The grand total sums only the selected rooms. The rate box above shows the named
			// rate, or "Custom Rate" for value 1.
			textBoxTotal.Text = SdlCache.ActiveVenueCurrencySymbol + " " + allTotal.ToString("0.00");

			Cursor = Cursors.Default;
		}

        
        // Loads Custom Rate form
		private void buttonCustom_Click(object sender, System.EventArgs e)
		{
            // The active user needs permission 502. The custom rate form opens on the current
            // custom rate ID, -1 when there is none. Unless cancelled, its ID is kept and the rate
            // name switches to 1, which puts every room back on rate and prices by the custom
            // rate.
            if (!SdlCache.ActiveUserMayExecute(502, this))
                return;
			SolberexCustomRate Cr = new SolberexCustomRate(mCustomRateID, true, false);
			Cr.ShowDialog(this);
			
			// Cancelled, don't do anything
			if (Cr.DialogResult == DialogResult.Cancel)
				return;

            mCustomRateID = Cr.CustomRateID;
            mRateNameID = 1;
            packDataGrid();
			updateTotals();
		}

        // Handles the datagrid click event
		private void AvailDatagrid_Click(object sender, System.EventArgs e)
		{
            // Room view only: a click in grid column 7, the Selected checkbox, flips that room's
            // selection and reprices at once.
            if (checkBoxIsType.Checked)
                return;

			DataGrid Grd = (DataGrid)sender;
			int r = Grd.CurrentCell.RowNumber;
			if (Grd.CurrentCell.ColumnNumber == 7)
			{
				// The grid row is mapped through the filtered view to its table row, since hidden
				// off-rate rows shift the numbering.
				r = mDataTable.Rows.IndexOf(mDataView[r].Row);

				object[] Arr = mDataTable.Rows[r].ItemArray;
				// A null Selected cell is set to false, true becomes false, and false becomes
				// true.
				if (mDataTable.Rows[r].ItemArray[8] == System.DBNull.Value)
				{
					Arr[8] = false;
				}
				else if ((bool)mDataTable.Rows[r].ItemArray[8])
				{
					Arr[8] = false;
				}
				else if (!(bool)mDataTable.Rows[r].ItemArray[8])
				{
					Arr[8] = true;
				}
                else
                {
                    Arr[8] = mDataTable.Rows[r].ItemArray[8];
                }

                // Edits are ended with shouldAbort false, which commits them, before the toggled
                // array is written over the row.
                foreach (DataGridColumnStyle Col in AvailDatagrid.TableStyles[0].GridColumnStyles)
                    this.AvailDatagrid.EndEdit(Col, AvailDatagrid.CurrentRowIndex, false);

                mDataTable.Rows[r].ItemArray = Arr;
				updateTotals();
			}
		}

        // Makes a proforma invoice for the available rooms
        private void SulProformaEmailDisplayButton_evButtonClick(bool email)
        {
            // Builds the proforma from freshly priced rooms. After updateTotals, each selected
            // room with charge transactions becomes an unconfirmed reservation and its
            // transactions join one list. The document gets the first reservation, the whole list
            // and the merged transactions, with email taken from the button's choice; nothing is
            // produced when no room qualifies.
            updateTotals();
            SdhReservation Res = SdlDB.DBServer.LoadReservation();
            List<SdhReservation> BookRoom = new List<SdhReservation>();
            List<SdhTransaction> Transactions = new List<SdhTransaction>();

            foreach (RoomVals rooms in mAvailRooms)
            {
                if (rooms.Selected && rooms.Trans != null && rooms.Trans.Count > 0)
                {
                    Res = SdlDB.DBServer.LoadReservation();
                    Res.VenueID = SdlCache.ActiveVenueID;
                    Res.ProductID = rooms.ProductID;
                    Res.DateArrival = dateTimePickerArrivalDate.Value.Date;
                    Res.DateDeparture = dateTimePickerDepartureDate.Value.Date;
                    Res.Adults = (short)rooms.Adults;
                    Res.Child1 = (short)rooms.Child1;
                    Res.Child2 = (short)rooms.Child2;
                    Res.Child3 = (short)rooms.Child3;
                    Res.CustomRateID = mCustomRateID;
                    Res.RateNameID = mRateNameID;
                    Res.ReservationStatusID = 0; // Unconfirmed
                    Res.UserID = SdlCache.ActiveUserID;
                    Transactions.AddRange(rooms.Trans);
                    BookRoom.Add(Res);
                }
            }
            if (BookRoom.Count > 0)
            {
                if (Transactions != null && Transactions.Count > 0)
                {
                    if (BookRoom.Count > 0)
                    {
                        SulPDFApplication PdfApp = new SulPDFApplication(HTMLDocType.eHTMLProformaStay,
                            -1, BookRoom[0], BookRoom, Transactions, (SdlContact)null, (SdlAccount)null, email,
                            true, true, true);
                    }
                }
            }
        }
        // Pressed if change rate button pressed        
		private void buttonChangeRate_Click(object sender, System.EventArgs e)
		{
            // Opens the account rates picker on the current account, rate and dates. A returned
            // rate ID above zero replaces the current rate and deletes any custom rate, and the
            // grid is rebuilt so the OnRate filter follows the new rate.
            SolberexAccountRates Arf = new SolberexAccountRates(mAccountID, mRateNameID,
                dateTimePickerArrivalDate.Value, dateTimePickerDepartureDate.Value);
            Arf.ShowDialog(this);

            if (Arf.RateNameID > 0)
            {
                mRateNameID = Arf.RateNameID;
                if (mCustomRateID >= 0)
                {
                    SdlDB.DBServer.DeleteCustomRate(mCustomRateID);
                    mCustomRateID = -1;
                }
                packDataGrid();
                updateTotals();
            }
		}

        // Pressed if switching between room number and room type       
        private void checkBoxIsType_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the grid in the other layout. Selection counts carry into type view, but
            // updateTotals then selects the first rooms of each type in list order, which may not
            // be the ones ticked in room view.
            packDataGrid();
            updateTotals();
        }

        // Set account in place of guest name - changes the default rate for this client
        private void BookByChangeButton_Click(object sender, EventArgs e)
        {
            // Whatever the account picker returns is taken, and a value not above zero puts the
            // form back in guest mode. The account's default rate, looked up even for a guest,
            // replaces the current rate (custom rate 1 included) only if it differs, and any
            // custom rate is then deleted.
            SolberexAccountsContacts AccForm = new SolberexAccountsContacts();
            AccForm.ShowDialog(this);
            mAccountID = AccForm.AccountID;
            if (mAccountID > 0)
                BookByTextBox.Text = SdlDB.DBServer.GetAccountName(mAccountID);
            else
                BookByTextBox.Text = "<Guest>";
            int newRate = SdlDB.DBServer.GetDefaultReservationRateNameID(mAccountID);
            if (mRateNameID > 0 && mRateNameID != newRate)
            {
                mRateNameID = newRate;
                if (mCustomRateID >= 0)
                {
                    SdlDB.DBServer.DeleteCustomRate(mCustomRateID);
                    mCustomRateID = -1;
                }
                packDataGrid();
                updateTotals();
            }
        }

        // Shows account
        private void BookByMoreButton_Click(object sender, EventArgs e)
        {
            // Only with an account set: after the account form closes, its name and default rate
            // are read again and a differing rate is applied as in BookByChangeButton_Click, with
            // mCustomRateID left as it is.
            if (mAccountID > 0)
            {
                SolberexAccount SAccount = new SolberexAccount(mAccountID);
                SAccount.ShowDialog(this);
                BookByTextBox.Text = SdlDB.DBServer.GetAccountName(mAccountID);
                int newRate = SdlDB.DBServer.GetDefaultReservationRateNameID(mAccountID);
                if (mRateNameID > 0 && mRateNameID != newRate)
                {
                    mRateNameID = newRate;
                    packDataGrid();
                    updateTotals();
                }
            }
        }

        // Shows context menu
        private void BookByAddButton_Click(object sender, EventArgs e)
        {
            // Opens the account type menu at an offset of -230 pixels, to the left of the New
            // button.
            AccTypeContextMenu.Show(BookByAddButton, new Point(-230, 0));
        }


        // Updates the context menu for the account name button
        private void updateMenu()
        {
            // Adds one menu item per account type from getMenuItems at positions 0 upward, all
            // handled by ContextMenuClicked.
            getMenuItems();
            if (mMenuItems != null)
            {
                MenuItem tmpMenu;
                mContextMenuItem = new List<MenuItem>();

                for (int i = 0; i < mMenuItems.Count; i++)
                {
                    tmpMenu = new MenuItem(mMenuItems[i].ToString());
                    tmpMenu.Click += new EventHandler(ContextMenuClicked);
                    AccTypeContextMenu.MenuItems.Add(i, tmpMenu);
                }
            }
        }

        // Gets the main menu items from the db
        private void getMenuItems()
        {
            // Lists account types from SdlCache.LuAccountTypes, skipping any with an ID below 2.
            mMenuItems = new List<ContextMenuItems>();
            ContextMenuItems mItem;
            foreach (SdlAccountType aType in SdlCache.LuAccountTypes)
            {
                if (aType.AccountTypeID < 2)
                    continue;
                mItem = new ContextMenuItems();
                mItem.mAccountTypeID = aType.AccountTypeID;
                mItem.mName = aType.Name;
                mMenuItems.Add(mItem);
            }
        }

        // Processes the button command for the account
        private void ContextMenuClicked(object sender, EventArgs e)
        {
            // Finds the clicked entry by its text and opens the new-account form for its type. An
            // account ID above zero becomes the booker, and its default rate is applied when it
            // differs from the current one.
            MenuItem mItem = (MenuItem)sender;
            if (mMenuItems != null)
            {
                for (int j = 0; j < mMenuItems.Count; j++)
                {
                    if (mItem.Text == mMenuItems[j].ToString())
                    {
                        SolberexAccountNew SAccount = new SolberexAccountNew(mMenuItems[j].mAccountTypeID);
                        SAccount.ShowDialog(this);
                        if (SAccount.AccountID > 0)
                        {
                            mAccountID = SAccount.AccountID;
                            BookByTextBox.Text = SAccount.AccountName;
                            int newRate = SdlDB.DBServer.GetDefaultReservationRateNameID(mAccountID);
                            if (mRateNameID > 0 && mRateNameID != newRate)
                            {
                                mRateNameID = newRate;
                                packDataGrid();
                                updateTotals();
                            }
                        }
                        break;
                    }
                }
            }
        }

		#region InitializeComponent
		/// <summary>
		/// Designer layout. checkBoxIsType starts checked, so the form opens in type view, and its
		/// CheckedChanged handler is attached only afterwards, so no rebuild fires during setup.
		/// The date pickers' ValueChanged and the nights list's SelectedIndexChanged handlers are
		/// attached here, before the constructor sets their values.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelNights = new System.Windows.Forms.Label();
			this.comboBoxNights = new System.Windows.Forms.ComboBox();
			this.dateTimePickerDepartureDate = new System.Windows.Forms.DateTimePicker();
			this.labelDeparture = new System.Windows.Forms.Label();
			this.dateTimePickerArrivalDate = new System.Windows.Forms.DateTimePicker();
			this.labelArrival = new System.Windows.Forms.Label();
			this.checkBoxIsType = new System.Windows.Forms.CheckBox();
			this.buttonExit = new System.Windows.Forms.Button();
			this.buttonBook = new System.Windows.Forms.Button();
			this.labelTotal = new System.Windows.Forms.Label();
			this.textBoxTotal = new System.Windows.Forms.TextBox();
			this.AvailDatagrid = new System.Windows.Forms.DataGrid();
			this.buttonCustom = new System.Windows.Forms.Button();
            this.SulProformaEmailDisplayButton = new SulEmailDisplayButton();
            this.buttonQuote = new System.Windows.Forms.Button();
            this.buttonChangeRate = new System.Windows.Forms.Button();
            this.RateLabel = new System.Windows.Forms.Label();
            this.RateTextBox = new System.Windows.Forms.TextBox();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.BookedByLabel = new System.Windows.Forms.Label();
            this.BookByTextBox = new System.Windows.Forms.TextBox();
            this.BookByAddButton = new System.Windows.Forms.Button();
            this.BookByChangeButton = new System.Windows.Forms.Button();
            this.BookByMoreButton = new System.Windows.Forms.Button();
            this.AccTypeContextMenu = new System.Windows.Forms.ContextMenu();
            this.NoProductsLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.AvailDatagrid)).BeginInit();
            this.SuspendLayout();
            // 
            // labelNights
            // 
            this.labelNights.AutoSize = true;
            this.labelNights.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.labelNights.Location = new System.Drawing.Point(216, 38);
            this.labelNights.Name = "labelNights";
            this.labelNights.Size = new System.Drawing.Size(43, 13);
            this.labelNights.TabIndex = 29;
            this.labelNights.Text = "Nights :";
            // 
            // comboBoxNights
            // 
            this.comboBoxNights.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNights.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comboBoxNights.FormattingEnabled = true;
            this.comboBoxNights.Location = new System.Drawing.Point(265, 35);
            this.comboBoxNights.Name = "comboBoxNights";
            this.comboBoxNights.Size = new System.Drawing.Size(50, 21);
            this.comboBoxNights.TabIndex = 28;
            this.comboBoxNights.SelectedIndexChanged += new System.EventHandler(this.comboBoxNights_SelectedIndexChanged);
            // 
            // dateTimePickerDepartureDate
            // 
            this.dateTimePickerDepartureDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dateTimePickerDepartureDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDepartureDate.Location = new System.Drawing.Point(77, 35);
            this.dateTimePickerDepartureDate.Name = "dateTimePickerDepartureDate";
            this.dateTimePickerDepartureDate.Size = new System.Drawing.Size(133, 20);
            this.dateTimePickerDepartureDate.TabIndex = 27;
            this.dateTimePickerDepartureDate.ValueChanged += new System.EventHandler(this.dateTimePickerDepartureDate_ValueChanged);
            // 
            // labelDeparture
            // 
            this.labelDeparture.AutoSize = true;
            this.labelDeparture.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.labelDeparture.Location = new System.Drawing.Point(11, 38);
            this.labelDeparture.Name = "labelDeparture";
            this.labelDeparture.Size = new System.Drawing.Size(60, 13);
            this.labelDeparture.TabIndex = 26;
            this.labelDeparture.Text = "Departure :";
            this.labelDeparture.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateTimePickerArrivalDate
            // 
            this.dateTimePickerArrivalDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dateTimePickerArrivalDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerArrivalDate.Location = new System.Drawing.Point(77, 9);
            this.dateTimePickerArrivalDate.Name = "dateTimePickerArrivalDate";
            this.dateTimePickerArrivalDate.Size = new System.Drawing.Size(133, 20);
            this.dateTimePickerArrivalDate.TabIndex = 25;
            this.dateTimePickerArrivalDate.ValueChanged += new System.EventHandler(this.dateTimePickerArrivalDate_ValueChanged);
            // 
            // labelArrival
            // 
            this.labelArrival.AutoSize = true;
            this.labelArrival.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.labelArrival.Location = new System.Drawing.Point(29, 11);
            this.labelArrival.Name = "labelArrival";
            this.labelArrival.Size = new System.Drawing.Size(42, 13);
            this.labelArrival.TabIndex = 24;
            this.labelArrival.Text = "Arrival :";
            this.labelArrival.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxIsType
            // 
            this.checkBoxIsType.AutoSize = true;
            this.checkBoxIsType.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxIsType.Checked = true;
            this.checkBoxIsType.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIsType.Location = new System.Drawing.Point(229, 12);
            this.checkBoxIsType.Name = "checkBoxIsType";
            this.checkBoxIsType.Size = new System.Drawing.Size(86, 17);
            this.checkBoxIsType.TabIndex = 40;
            this.checkBoxIsType.Text = "View by type";
            this.checkBoxIsType.UseVisualStyleBackColor = true;
            this.checkBoxIsType.CheckedChanged += new System.EventHandler(this.checkBoxIsType_CheckedChanged);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.Location = new System.Drawing.Point(726, 555);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(76, 25);
            this.buttonExit.TabIndex = 42;
            this.buttonExit.Text = "Close";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonBook
            // 
            this.buttonBook.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonBook.Location = new System.Drawing.Point(12, 555);
            this.buttonBook.Name = "buttonBook";
            this.buttonBook.Size = new System.Drawing.Size(110, 25);
            this.buttonBook.TabIndex = 44;
            this.buttonBook.Text = "Save Reservation";
            this.buttonBook.UseVisualStyleBackColor = true;
            this.buttonBook.Click += new System.EventHandler(this.buttonBook_Click);
            // 
            // labelTotal
            // 
            this.labelTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotal.AutoSize = true;
            this.labelTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.labelTotal.Location = new System.Drawing.Point(643, 530);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new System.Drawing.Size(37, 13);
            this.labelTotal.TabIndex = 48;
            this.labelTotal.Text = "Total :";
            this.labelTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxTotal
            // 
            this.textBoxTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTotal.Location = new System.Drawing.Point(686, 527);
            this.textBoxTotal.MaxLength = 2;
            this.textBoxTotal.Name = "textBoxTotal";
            this.textBoxTotal.ReadOnly = true;
            this.textBoxTotal.Size = new System.Drawing.Size(116, 20);
            this.textBoxTotal.TabIndex = 49;
            this.textBoxTotal.Text = "0";
            this.textBoxTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // AvailDatagrid
            // 
            this.AvailDatagrid.Anchor = (((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.AvailDatagrid.CaptionVisible = false;
            this.AvailDatagrid.DataMember = "";
            this.AvailDatagrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.AvailDatagrid.Location = new System.Drawing.Point(12, 68);
            this.AvailDatagrid.Name = "AvailDatagrid";
            this.AvailDatagrid.Size = new System.Drawing.Size(790, 450);
            this.AvailDatagrid.TabIndex = 354;
            // 
            // buttonCustom
            // 
            this.buttonCustom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCustom.Location = new System.Drawing.Point(723, 34);
            this.buttonCustom.Name = "buttonCustom";
            this.buttonCustom.Size = new System.Drawing.Size(52, 25);
            this.buttonCustom.TabIndex = 355;
            this.buttonCustom.Text = "Custom";
            this.buttonCustom.UseVisualStyleBackColor = true;
            this.buttonCustom.Click += new System.EventHandler(this.buttonCustom_Click);
            // 
            // SulProformaEmailDisplayButton
            // 
            this.SulProformaEmailDisplayButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SulProformaEmailDisplayButton.BackColor = System.Drawing.SystemColors.Control;
            this.SulProformaEmailDisplayButton.ButtonEnabled = true;
            this.SulProformaEmailDisplayButton.ButtonText = "Generate Quote";
            this.SulProformaEmailDisplayButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.SulProformaEmailDisplayButton.ForeColor = System.Drawing.Color.Black;
            this.SulProformaEmailDisplayButton.Location = new System.Drawing.Point(128, 524);
            this.SulProformaEmailDisplayButton.MinimumSize = new System.Drawing.Size(130, 40);
            this.SulProformaEmailDisplayButton.Name = "SulProformaEmailDisplayButton";
            this.SulProformaEmailDisplayButton.RadioButton1Text = "Email";
            this.SulProformaEmailDisplayButton.RadioButton2Text = "Display";
            this.SulProformaEmailDisplayButton.Size = new System.Drawing.Size(140, 40);
            this.SulProformaEmailDisplayButton.TabIndex = 357;
            this.SulProformaEmailDisplayButton.evButtonClick += new SulEmailDisplayButton.delButtonClick(this.SulProformaEmailDisplayButton_evButtonClick);
            // 
            // buttonQuote
            // 
            this.buttonQuote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonQuote.Location = new System.Drawing.Point(12, 524);
            this.buttonQuote.Name = "buttonQuote";
            this.buttonQuote.Size = new System.Drawing.Size(110, 25);
            this.buttonQuote.TabIndex = 358;
            this.buttonQuote.Text = "Save Quote";
            this.buttonQuote.UseVisualStyleBackColor = true;
            this.buttonQuote.Click += new System.EventHandler(this.buttonQuote_Click);
            // 
            // buttonChangeRate
            // 
            this.buttonChangeRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChangeRate.Location = new System.Drawing.Point(672, 34);
            this.buttonChangeRate.Name = "buttonChangeRate";
            this.buttonChangeRate.Size = new System.Drawing.Size(52, 25);
            this.buttonChangeRate.TabIndex = 359;
            this.buttonChangeRate.Text = "Change";
            this.buttonChangeRate.UseVisualStyleBackColor = true;
            this.buttonChangeRate.Click += new System.EventHandler(this.buttonChangeRate_Click);
            // 
            // RateLabel
            // 
            this.RateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RateLabel.Location = new System.Drawing.Point(468, 40);
            this.RateLabel.Name = "RateLabel";
            this.RateLabel.Size = new System.Drawing.Size(42, 13);
            this.RateLabel.TabIndex = 360;
            this.RateLabel.Text = "Rate :";
            this.RateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // RateTextBox
            // 
            this.RateTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RateTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RateTextBox.Location = new System.Drawing.Point(516, 37);
            this.RateTextBox.Name = "RateTextBox";
            this.RateTextBox.ReadOnly = true;
            this.RateTextBox.Size = new System.Drawing.Size(150, 20);
            this.RateTextBox.TabIndex = 361;
            this.RateTextBox.TabStop = false;
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefresh.Location = new System.Drawing.Point(532, 524);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(105, 25);
            this.buttonRefresh.TabIndex = 362;
            this.buttonRefresh.Text = "Refresh Totals";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // BookedByLabel
            // 
            this.BookedByLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BookedByLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.BookedByLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BookedByLabel.Location = new System.Drawing.Point(436, 14);
            this.BookedByLabel.Name = "BookedByLabel";
            this.BookedByLabel.Size = new System.Drawing.Size(76, 13);
            this.BookedByLabel.TabIndex = 363;
            this.BookedByLabel.Text = "Booked By :";
            this.BookedByLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BookByTextBox
            // 
            this.BookByTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BookByTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.BookByTextBox.Location = new System.Drawing.Point(516, 11);
            this.BookByTextBox.Name = "BookByTextBox";
            this.BookByTextBox.ReadOnly = true;
            this.BookByTextBox.Size = new System.Drawing.Size(150, 20);
            this.BookByTextBox.TabIndex = 367;
            this.BookByTextBox.TabStop = false;
            // 
            // BookByAddButton
            // 
            this.BookByAddButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BookByAddButton.BackColor = System.Drawing.SystemColors.Control;
            this.BookByAddButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.BookByAddButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BookByAddButton.Location = new System.Drawing.Point(762, 8);
            this.BookByAddButton.Name = "BookByAddButton";
            this.BookByAddButton.Size = new System.Drawing.Size(40, 25);
            this.BookByAddButton.TabIndex = 366;
            this.BookByAddButton.TabStop = false;
            this.BookByAddButton.Text = "New";
            this.BookByAddButton.UseVisualStyleBackColor = false;
            this.BookByAddButton.Click += new System.EventHandler(this.BookByAddButton_Click);
            // 
            // BookByChangeButton
            // 
            this.BookByChangeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BookByChangeButton.BackColor = System.Drawing.SystemColors.Control;
            this.BookByChangeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.BookByChangeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BookByChangeButton.Location = new System.Drawing.Point(672, 8);
            this.BookByChangeButton.Name = "BookByChangeButton";
            this.BookByChangeButton.Size = new System.Drawing.Size(52, 25);
            this.BookByChangeButton.TabIndex = 364;
            this.BookByChangeButton.Text = "Change";
            this.BookByChangeButton.UseVisualStyleBackColor = false;
            this.BookByChangeButton.Click += new System.EventHandler(this.BookByChangeButton_Click);
            // 
            // BookByMoreButton
            // 
            this.BookByMoreButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BookByMoreButton.BackColor = System.Drawing.SystemColors.Control;
            this.BookByMoreButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.BookByMoreButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BookByMoreButton.Location = new System.Drawing.Point(723, 8);
            this.BookByMoreButton.Name = "BookByMoreButton";
            this.BookByMoreButton.Size = new System.Drawing.Size(40, 25);
            this.BookByMoreButton.TabIndex = 365;
            this.BookByMoreButton.TabStop = false;
            this.BookByMoreButton.Text = "More";
            this.BookByMoreButton.UseVisualStyleBackColor = false;
            this.BookByMoreButton.Click += new System.EventHandler(this.BookByMoreButton_Click);
            // 
            // NoProductsLabel
            // 
            this.NoProductsLabel.AutoSize = true;
            this.NoProductsLabel.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.NoProductsLabel.Location = new System.Drawing.Point(267, 282);
            this.NoProductsLabel.Name = "NoProductsLabel";
            this.NoProductsLabel.Size = new System.Drawing.Size(270, 13);
            this.NoProductsLabel.TabIndex = 368;
            this.NoProductsLabel.Text = "There are no available rooms for selected dates or rate !";
            this.NoProductsLabel.Visible = false;
            // 
            // QuickBook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(824, 601);
            this.Controls.Add(this.NoProductsLabel);
            this.Controls.Add(this.AvailDatagrid);
            this.Controls.Add(this.BookByTextBox);
            this.Controls.Add(this.BookedByLabel);
            this.Controls.Add(this.BookByAddButton);
            this.Controls.Add(this.buttonQuote);
            this.Controls.Add(this.BookByChangeButton);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.SulProformaEmailDisplayButton);
            this.Controls.Add(this.BookByMoreButton);
            this.Controls.Add(this.dateTimePickerDepartureDate);
            this.Controls.Add(this.RateLabel);
            this.Controls.Add(this.RateTextBox);
            this.Controls.Add(this.textBoxTotal);
            this.Controls.Add(this.buttonChangeRate);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.labelDeparture);
            this.Controls.Add(this.labelTotal);
            this.Controls.Add(this.comboBoxNights);
            this.Controls.Add(this.labelArrival);
            this.Controls.Add(this.checkBoxIsType);
            this.Controls.Add(this.buttonBook);
            this.Controls.Add(this.dateTimePickerArrivalDate);
            this.Controls.Add(this.buttonCustom);
            this.Controls.Add(this.labelNights);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(820, 620);
            this.Name = "QuickBook";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quick Quote";
            ((System.ComponentModel.ISupportInitialize)(this.AvailDatagrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
