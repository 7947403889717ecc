/*
 * Copies the active conference and conference-room reservations of one conference into new
 * reservations with new dates and times, as a two-page dialog. On the first page the user ticks
 * venues taken from the conference's room reservations. NextSectionBtn turns each ticked venue
 * into a row of SelectedConfVenuesListView whose sub-items hold arrival, departure, start and end
 * as strings. Clicking a row loads those strings into the pickers, and later picker edits are
 * written back into that row before each availability check. CopyBtn_Click checks same-venue
 * overlaps, then builds and saves a reservation per kept source reservation, with the first one
 * saved becoming the parent the others point to through ConfResID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using static SdlBase.SdlDB;

namespace WelroVex
{
    public partial class SulCopyConf : FormTemplate
    {

      /// <summary>
      /// Every reservation returned for the conference; both the venue list and the copy loop
      /// filter it on IsConference, IsConfRoom and IsActive, and Load reads its first element for
      /// the initial picker values.
      /// </summary>
      private List<SdhReservation> mConferenceReservations = null;
      private SdhReservation mConf = null;
      /// <summary>
      /// Handler type for the static callOpenResFunc event; the copy only closes this form and its
      /// owner when the event has at least one subscriber.
      /// </summary>
      public delegate void openConfFunc(int reservationID);
      public static event openConfFunc callOpenResFunc = null;
      /// <summary>
      /// Set while code writes to the pickers or the nights box itself, so their change handlers
      /// return early instead of clamping values, rewriting the selected row or querying
      /// availability again.
      /// </summary>
      private bool mIgnoreEvents;
      /// <summary>
      /// Becomes true only when the parent reservation's second save, which stores its own ID in
      /// ConfResID, succeeds; the subscriber is called to open the copy only then.
      /// </summary>
      private bool mMayOpen;
      /// <summary>
      /// The row last clicked on the second page; being a struct it starts with ID 0, which
      /// bindActiveItemsData treats as no row selected.
      /// </summary>
      private SelectedItem mSelectedItem;


      /// <summary>
      /// A positive pResID makes the form load the reservation from the database and ignore pRes;
      /// with zero or a negative ID, pRes itself is used.
      /// </summary>
      public SulCopyConf(int pResID, SdhReservation pRes)
      {
          InitializeComponent();

         if(pResID > 0 ) mConf = DBServer.LoadReservation1 ( pResID );
         else mConf = pRes;
      }
      
      #region Events 
      /// <summary>
      /// Closes at once if the permission check fails, no reservation is set or the conference
      /// reservations cannot be loaded. Otherwise it fills the pickers from the first conference
      /// reservation with events suppressed, so none of the clamping handlers run on the loaded
      /// values.
      /// </summary>
      private void SulCopyConf_Load(object sender, EventArgs e)
      {
        if (!SdlCache.ActiveUserMayExecute(517, this)) { Close(); return; }

        if (mConf == null) { Close(); return; }

        mConferenceReservations = new List<SdhReservation>();
        mConferenceReservations = DBServer.GetConferenceReservations ( mConf.ReservationID );

        if(mConferenceReservations == null) { Close(); return; }

        // Stays true until the end of the method so that setting the pickers and the nights text
        // here does not fire the handlers; checkTimes is called directly instead.
        mIgnoreEvents = true;
        show ( true );

        // set date and time values
        ArrTimePicker.Value = mConferenceReservations[0].DateArrival;
        DepTimePicker.Value = mConferenceReservations[0].DateDeparture;

        StartTimePicker.Value  = Convert.ToDateTime ( mConferenceReservations[0].StartTime );
        EndTimePicker.Value = Convert.ToDateTime ( mConferenceReservations[0].EndTime );

        // Whole days between departure and arrival; arrival day 1 at 14:00 and departure day 4 at
        // 10:00 gives 2 days 20 hours, shown as 2.
        NightsTextBox.Text = ( DepTimePicker.Value - ArrTimePicker.Value ).Days.ToString ();
        loadConfVenues ();
        checkTimes ();
        mSelectedItem = new SelectedItem ();
        mMayOpen = false;
        mIgnoreEvents = false;
      }

      /// <summary>
      /// Normalises the nights box to an integer from 0 to 50 and moves departure to arrival plus
      /// that many days. Assigning Text inside the handler fires it once more, and the new
      /// departure value fires DepTimePicker_ValueChanged, which rewrites the box and rechecks
      /// availability.
      /// </summary>
      private void NightsTextBox_TextChanged(object sender, EventArgs e)
      {
          if (mIgnoreEvents) return;

          // Any character that is not a digit resets the whole text to 0, so 3a becomes 0 rather
          // than 3.
          char[] chars = NightsTextBox.Text.ToCharArray();

          for (int i = 0; i < chars.Length; i++)
          {
              if (!Char.IsNumber(chars[i]))
              {
                  NightsTextBox.Text = "0";
                  break;
              }
          }

          // An empty box would make the Convert.ToInt32 call below throw, so it becomes 0 first.
          if (NightsTextBox.Text.Trim().Length == 0) NightsTextBox.Text = "0";

          // Only digits remain by now, so the upper bound is the clamp that takes effect: 75
          // becomes 50.
          if (Convert.ToInt32 ( NightsTextBox.Text.Trim () ) < 0) NightsTextBox.Text = "0";
          else if ( Convert.ToInt32 ( NightsTextBox.Text.Trim () ) > 50 ) 
            NightsTextBox.Text = "50";

          // Arrival on day 1 with 3 in the box moves departure to day 4 at the same time of day as
          // arrival.
          DepTimePicker.Value = ArrTimePicker.Value.AddDays(Convert.ToDouble ( NightsTextBox.Text ) );
      }

      /// <summary>
      /// Arrival is pulled up to the current moment if earlier, and departure is pushed forward to
      /// match if arrival passes it, before the nights count is recomputed.
      /// </summary>
      private void ArrTimePicker_ValueChanged(object sender, EventArgs e)
      {
          if (mIgnoreEvents) return;

          if (ArrTimePicker.Value < DateTime.Now) ArrTimePicker.Value = DateTime.Now;
          if (ArrTimePicker.Value > DepTimePicker.Value) DepTimePicker.Value = ArrTimePicker.Value;

          // Changing this text fires NightsTextBox_TextChanged, which sets departure again from
          // arrival plus the shown whole days.
          NightsTextBox.Text = (DepTimePicker.Value - ArrTimePicker.Value).Days.ToString();

          checkAvailability ();
      }

      private void DepTimePicker_ValueChanged(object sender, EventArgs e)
      {
          if (mIgnoreEvents) return;

          // Departure earlier than arrival drags arrival back to it; that assignment fires
          // ArrTimePicker_ValueChanged, which also applies its own not-before-now rule.
          if (DepTimePicker.Value < ArrTimePicker.Value) ArrTimePicker.Value = DepTimePicker.Value;

          NightsTextBox.Text = (DepTimePicker.Value - ArrTimePicker.Value).Days.ToString();

          checkAvailability ();
      }

      private void AccStartTimePicker_ValueChanged(object sender, EventArgs e)
      {
          if (mIgnoreEvents) return;

          checkTimes ();
      }

      private void AccEndTimePicker_ValueChanged(object sender, EventArgs e)
      {
          if (mIgnoreEvents) return;

          checkTimes ();
      }

      /// <summary>
      /// Keeps the end time before 20:00, the start time between 07:00 and 19:00, and the end at
      /// least 30 minutes after the start, then rechecks availability. The clamped values are built
      /// on today's date, so only their time of day is meant to matter.
      /// </summary>
      private void checkTimes ()
      {
          // An end of 21:30 becomes 20:00 today; any end in the 20:00 hour or later is clamped the
          // same way.
          if (EndTimePicker.Value.Hour >= 20 ) EndTimePicker.Value = new DateTime( DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,20, 0, 0 );

          if (StartTimePicker.Value.Hour < 7    ) StartTimePicker.Value = new DateTime ( DateTime.Now.Year , DateTime.Now.Month , DateTime.Now.Day , 7, 0, 0 );
          else if (StartTimePicker.Value.Hour >= 19 ) StartTimePicker.Value = new DateTime( DateTime.Now.Year , DateTime.Now.Month , DateTime.Now.Day , 19, 0, 0 );

          // Start 19:00 with end 18:00 gives end 19:30; this comparison uses full date and time
          // values.
          if (EndTimePicker.Value <= StartTimePicker.Value) EndTimePicker.Value = StartTimePicker.Value.AddHours(0.5);

          checkAvailability ();
      }

      /// <summary>
      /// Lists one checkable row per active conference-room reservation that is not itself the
      /// conference, tagged with its product ID. With no such row it shows a message row and
      /// disables both the list and the copy button.
      /// </summary>
      private void loadConfVenues ()
      {
        int productID = -1;
        ConfVenuesListView.Enabled = CopyBtn.Enabled = true;

        ConfVenuesListView.BeginUpdate();
        ConfVenuesListView.Items.Clear();
        // Two reservations on the same product give two rows with the same tag, which is why later
        // code matches rows by tag and by index.
        foreach (SdhReservation res in mConferenceReservations.Where(a=> !a.IsConference && a.IsConfRoom && a.IsActive) ) 
        {
          productID = res.ProductID;
          ListViewItem lvi = new ListViewItem ( SdlCache.GetProductName(productID) + " - " + SdlCache.GetProductDescription(productID));
          lvi.Tag     = (object) productID;
          lvi.Checked = false;
          ConfVenuesListView.Items.Add ( lvi );
        }

        if (ConfVenuesListView.Items.Count <= 0)
        {
          ConfVenuesListView.Enabled = CopyBtn.Enabled = false;
          ConfVenuesListView.Items.Add("There are no venues on this Conference!");
        }
        else ConfVenuesListView.EndUpdate();
      }

      /// <summary>
      /// Builds the second page from the ticked venues, each row seeded with the current picker
      /// values. The pickers are disabled until a row is clicked, since edits are only written back
      /// to the row stored in mSelectedItem.
      /// </summary>
      private void NextSectionBtn_Click(object sender, EventArgs e)
      {
        ListViewItem lvi ;
        int productID = -1;

        SelectedConfVenuesListView.BeginUpdate();
        SelectedConfVenuesListView.Items.Clear();
        if(ConfVenuesListView.Items.Count > 0)
        {
          for (int i = 0; i < ConfVenuesListView.Items.Count; i++)
          {
            if (ConfVenuesListView.Items[i].Checked)
            {
              productID = (int)ConfVenuesListView.Items[i].Tag;
              // Sub-item order matters: index 1 arrival, 2 departure, 3 start time and 4 end time
              // are read back by position in the click handler, the availability check, the
              // overlap check and the copy.
              string[] selItem = new string[] 
              {
                SdlCache.GetProductName(productID) + " - " + SdlCache.GetProductDescription(productID),
                ArrTimePicker.Value.ToString(),
                DepTimePicker.Value.ToString(),
                StartTimePicker.Value.ToString(),
                EndTimePicker.Value.ToString()
              };

              lvi = new ListViewItem(selItem);
              lvi.Tag = (object) productID;

              SelectedConfVenuesListView.Items.Add(lvi);
            }
          }
        }

        SelectedConfVenuesListView.EndUpdate();
        CopyBtn.Enabled = (SelectedConfVenuesListView.Items.Count > 0);

        // Nothing is selected on this page yet, so edits here would have no row to go to.
        ArrTimePicker.Enabled = DepTimePicker.Enabled = 
          NightsTextBox.Enabled = StartTimePicker.Enabled = EndTimePicker.Enabled = false ;

        checkAvailability ();

        show ( false );
      }

      /// <summary>
      /// Highlights the focused row, remembers it in mSelectedItem and loads its four values into
      /// the pickers. Events stay suppressed while the pickers are set, because a handler firing
      /// midway would write the half-loaded values into the newly remembered row and apply the
      /// arrival clamp to it.
      /// </summary>
      private void SelectedConfVenuesListView_Click(object sender, EventArgs e)
      {
        mIgnoreEvents = true;
        for (int i = 0; i < SelectedConfVenuesListView.Items.Count; i++)
        {
          SelectedConfVenuesListView.Items[i].BackColor = Color.White;
          if (SelectedConfVenuesListView.Items[i].Focused)
          {
            SelectedConfVenuesListView.Items[i].BackColor = Color.LightBlue;

            // ID and index together identify the row, since two rows may share a product ID.
            mSelectedItem.ID = (int)SelectedConfVenuesListView.Items[i].Tag;
            mSelectedItem.ArrivalDate = SelectedConfVenuesListView.Items[i].SubItems[1].Text ;
            mSelectedItem.DepartDate = SelectedConfVenuesListView.Items[i].SubItems[2].Text;
            mSelectedItem.StartTime = SelectedConfVenuesListView.Items[i].SubItems[3].Text;
            mSelectedItem.EndTime = SelectedConfVenuesListView.Items[i].SubItems[4].Text;
            mSelectedItem.index = SelectedConfVenuesListView.Items[i].Index;


            ArrTimePicker.Value = Convert.ToDateTime( mSelectedItem.ArrivalDate );
            DepTimePicker.Value = Convert.ToDateTime( mSelectedItem.DepartDate);

            StartTimePicker.Value = Convert.ToDateTime(mSelectedItem.StartTime);
            EndTimePicker.Value = Convert.ToDateTime(mSelectedItem.EndTime);

            // Enabling the pickers here lets the user edit the clicked row's dates and times.
            ArrTimePicker.Enabled = DepTimePicker.Enabled =
              NightsTextBox.Enabled = StartTimePicker.Enabled = EndTimePicker.Enabled = true;
          }
        }
        checkAvailability ();
        mIgnoreEvents = false;
      }

      /// <summary>
      /// Writes the pickers into the selected row first and then asks the database, per row, how
      /// many reservations the product already has in that row's dates and times. Any count above
      /// zero colours the row red and disables copying; the button is enabled again only when every
      /// row comes back clear.
      /// </summary>
      private void checkAvailability ()
      {
        bindActiveItemsData ();
        CopyBtn.Enabled = true;

        SelectedConfVenuesListView.BeginUpdate();
        DateTime stime;
        DateTime etime;
        for (int i = 0; i < SelectedConfVenuesListView.Items.Count; i++)
        {
          stime = Convert.ToDateTime( SelectedConfVenuesListView.Items[i].SubItems[3].Text);
          etime = Convert.ToDateTime( SelectedConfVenuesListView.Items[i].SubItems[4].Text);

          // Only the time of day of the start and end values is passed, as HH:mm:ss text, next to
          // the full arrival and departure values.
          if (DBServer.CountReservationsOnProduct(
              Convert.ToDateTime(SelectedConfVenuesListView.Items[i].SubItems[1].Text),
              Convert.ToDateTime(SelectedConfVenuesListView.Items[i].SubItems[2].Text),
              stime.ToString("HH:mm:ss"),
              etime.ToString("HH:mm:ss"),
              (int)SelectedConfVenuesListView.Items[i].Tag) > 0)
          {
            SelectedConfVenuesListView.Items[i].ForeColor = Color.Red;
            CopyBtn.Enabled = false;
          }
          else
            SelectedConfVenuesListView.Items[i].ForeColor = Color.Black;
        }

        SelectedConfVenuesListView.EndUpdate();
      }

      /// <summary>
      /// Copies the four picker values into the row remembered by mSelectedItem; the tag must still
      /// equal the remembered product ID and the index the remembered index.
      /// </summary>
      private void bindActiveItemsData ()
      {
        // Before any row has been clicked the ID is 0, so nothing is written.
        if (mSelectedItem.ID <= 0 || mSelectedItem.index < 0) return;

        SelectedConfVenuesListView.BeginUpdate();
        for (int i = 0; i < SelectedConfVenuesListView.Items.Count; i++)
        {
          if (((int)SelectedConfVenuesListView.Items[i].Tag == mSelectedItem.ID) && (SelectedConfVenuesListView.Items[i].Index == mSelectedItem.index))
          {
            SelectedConfVenuesListView.Items[i].SubItems[1].Text = ArrTimePicker.Value.ToString();
            SelectedConfVenuesListView.Items[i].SubItems[2].Text = DepTimePicker.Value.ToString();

            SelectedConfVenuesListView.Items[i].SubItems[3].Text = StartTimePicker.Value.ToString();
            SelectedConfVenuesListView.Items[i].SubItems[4].Text = EndTimePicker.Value.ToString();

            break;
          }
        }
        SelectedConfVenuesListView.EndUpdate();
      }
      private void backBtn_Click(object sender, EventArgs e)
      {
        show ( true );
      }
      #endregion Events

      #region Methods

      /// <summary>
      /// True shows the venue-ticking page and hides the dates page; false does the reverse. Going
      /// back keeps the second page's rows until NextSectionBtn rebuilds them.
      /// </summary>
      private void show(bool firstPage)
      {
        SelectConfVenuesGroupBox.Visible = firstPage;
        SelectDatesForConfVenuesGroupBox.Visible = !firstPage;
      }

      /// <summary>
      /// Any attempt to resize a column of the selected-venues list is cancelled, so the widths set
      /// at design time stay as they are.
      /// </summary>
      private void SelectedConfVenuesListView_ColumnWidthChanging(object sender, System.Windows.Forms.ColumnWidthChangingEventArgs e)
      {
        e.Cancel = true;
        e.NewWidth = 299;
      }

      /// <summary>
      /// Creates the copies after the overlap check passes, keeping the original cursor to restore
      /// at the end. The local productID starts at -1 and, after the first successful save, holds
      /// that new reservation's ID, which every later copy receives as ConfResID.
      /// </summary>
      private void CopyBtn_Click(object sender, EventArgs e)
      {
        if (SelectedConfVenuesListView.Items.Count <= 0) return;
        if (checkVenuesDateTime() == false) return;

        Cursor currentCursor = Cursor.Current;
        Cursor.Current       = Cursors.WaitCursor;

        List<object> visibleProds = new List<object>();
        int productID = -1;
        for (int k = 0; k < SelectedConfVenuesListView.Items.Count; k++) visibleProds.Add(SelectedConfVenuesListView.Items[k].Tag) ;

        // Source reservations are the conference itself and its room reservations, all active.
        foreach (SdhReservation res in mConferenceReservations.Where(a=> (a.IsConference || a.IsConfRoom ) && a.IsActive) )
        {
            // A reservation is skipped only when its product is positive and not among the
            // selected rows, so a reservation with no product, such as the conference entry, is
            // always copied.
            if(  visibleProds.Contains(res.ProductID) == false && res.ProductID > 0 )
            {
                continue;
            }

            SdhReservation newRes       = DBServer.LoadReservation  ();                           
                           DBServer.InitialiseReservation ( ref newRes ) ;

            // Copy reservation
            newRes.ProductID            = res.IsConfRoom ? res.ProductID : -1;
            // Minus one makes SaveReservation treat it as a new reservation rather than updating
            // one.
            newRes.ReservationID        = -1;
            if(productID > 0) newRes.ConfResID = productID;

            // Defaults come from the first selected row and are overwritten below when a row with
            // this reservation's product exists.
            newRes.DateArrival          = Convert.ToDateTime ( SelectedConfVenuesListView.Items[0].SubItems[1].Text);
            newRes.DateDeparture        = Convert.ToDateTime ( SelectedConfVenuesListView.Items[0].SubItems[2].Text);
          
            newRes.StartTime            = Convert.ToDateTime( SelectedConfVenuesListView.Items[0].SubItems[3].Text).ToString("HH:mm");
            newRes.EndTime              = Convert.ToDateTime( SelectedConfVenuesListView.Items[0].SubItems[4].Text).ToString("HH:mm");


            // The first row whose tag equals the product supplies the dates and times and has its
            // tag set to -1. With two rooms on the same product, the first reservation takes the
            // first row and the second takes the next one.
            for (int i = 0; i < SelectedConfVenuesListView.Items.Count; i++)
            {
              if (((int)SelectedConfVenuesListView.Items[i].Tag == newRes.ProductID))
              {
                newRes.DateArrival = Convert.ToDateTime(SelectedConfVenuesListView.Items[i].SubItems[1].Text);
                newRes.DateDeparture = Convert.ToDateTime(SelectedConfVenuesListView.Items[i].SubItems[2].Text);

                newRes.StartTime = Convert.ToDateTime(SelectedConfVenuesListView.Items[i].SubItems[3].Text).ToString("HH:mm");
                newRes.EndTime = Convert.ToDateTime(SelectedConfVenuesListView.Items[i].SubItems[4].Text).ToString("HH:mm");

                SelectedConfVenuesListView.Items[i].Tag = (object)(-1);
                break;
              }
            }

            // Account, contact and group fields come from the loaded conference reservation, not
            // from the source reservation in the loop.
            newRes.AgentID              = mConf.AgentID;
            newRes.OtherAccID           = mConf.OtherAccID;
            newRes.ContactID            = mConf.ContactID;
            newRes.BookedByContactID    = mConf.BookedByContactID;
            newRes.AgentID2             = mConf.AgentID2;
            newRes.PaymentContactID     = mConf.PaymentContactID;
            newRes.IntTourOperatorID    = mConf.IntTourOperatorID ;
            newRes.InterNationalGroundHandler = mConf.InterNationalGroundHandler;
            newRes.AgentAsked           = mConf.AgentAsked;
            newRes.ConferenceTypeID     = mConf.ConferenceTypeID;
            newRes.GroupName            = mConf.GroupName;
            
            // Adults is first taken from the conference, and for a room copy it is replaced by the
            // source reservation's own Adults below.
            newRes.Is24Hours            = SdlCache.Is24Hours( newRes.ProductID ) ;
            newRes.IsActive             = true;
            newRes.UserID               = SdlCache.ActiveUser.UserID ;
            newRes.VenueID              = SdlCache.ActiveVenueID    ;

            newRes.Adults               = mConf.Adults;
            newRes.Child1               = newRes.Child2 = newRes.Child3 = 0;
            newRes.Remarks              = mConf.Remarks;
            if (res.IsConfRoom )
            {
                newRes.CustomRateID     = res.CustomRateID;
                newRes.ChargeMaster     = res.ChargeMaster;
                newRes.Adults           = res.Adults;
                newRes.RateNameID       = res.RateNameID;
                newRes.IsConfRoom       = res.IsConfRoom;
            }
            else
            {
                // The non-room branch copies the group restriction flags and the contacts of the
                // conference reservation.
                newRes.GroupReservationFolio  = -1;
                newRes.DisableDates           = mConf.DisableDates;
                newRes.DisableMovingRooms     = mConf.DisableMovingRooms;
                newRes.DisableCancelRooms     = mConf.DisableCancelRooms;
                newRes.DisableSplitRooms      = mConf.DisableSplitRooms;
                newRes.DisableRemoveFromGroup = mConf.DisableRemoveFromGroup;
                newRes.IsConference           = mConf.IsConference;

                foreach (SdlContact con in mConf.Contacts)
                  DBServer.AddContact1 ( ref newRes , con.ContactID , con.HaveAccount );

                // A conference-rooms status is turned into Conference on the copy; any other
                // status is copied unchanged.
                if ( mConf.ReservationStatusID == (int) ReservationStatus.SemperConfRooms ) 
                  newRes.ReservationStatusID = (int) ReservationStatus.Conference;
                else
                  newRes.ReservationStatusID = mConf.ReservationStatusID;
            }

            // Save new reservation
            if (DBServer.SaveReservation ( ref newRes  , SdlCache.ActiveUserID ) )
            {
                // Only the first successful save enters here. That reservation becomes the parent:
                // its new ID is stored in its own ConfResID and saved again, and later copies get
                // the same ID through the assignment near the top of the loop.
                if ( productID < 0 )
                {
                    newRes.ConfResID = newRes.ReservationID;
                    productID = newRes.ReservationID;
                    if ( DBServer.SaveReservation ( ref newRes  , SdlCache.ActiveUserID ) ) mMayOpen = true;
                }
            }
            else
                MessageBox.Show ( this , "Reservation could not be saved !" , "Semper" , MessageBoxButtons.OK , MessageBoxIcon.Asterisk );
        }
        
        // A parent was created, so the activity log records the source conference folio and the
        // new parent folio.
        if(productID > 0) 
        {
            DBServer.AddActivity ( "User copied Conference reservation folio(" + mConf.ReservationID.ToString () + 
                ") to reservation folio(" + productID.ToString() + ")" , ActivityCategory.Reservation , productID , SdlCache.ActiveUserID  );

            // With no subscriber the form stays open, even though the copies are already saved.
            if (callOpenResFunc != null)
            {
                if (mMayOpen) callOpenResFunc(productID);
                if (Owner != null) Owner.Close();
                Close();
            }
        }

        Cursor.Current = currentCursor;
      }

      /// <summary>
      /// Compares every pair of rows with equal tags and reports false, after one message, when
      /// their intervals overlap. Each interval runs from the arrival value plus the start time of
      /// day to the departure value plus the end time of day.
      /// </summary>
      private bool checkVenuesDateTime()
      {
        bool isValid = true;
        for (int i = 0; i < SelectedConfVenuesListView.Items.Count; i++)
        {
          for (int j = 0; j < SelectedConfVenuesListView.Items.Count; j++)
          {
            // Skips comparing a row with itself; each other pair is checked in both orders, which
            // gives the same result.
            if (SelectedConfVenuesListView.Items[j].Index == SelectedConfVenuesListView.Items[i].Index) continue;
            if (object.Equals(SelectedConfVenuesListView.Items[i].Tag, SelectedConfVenuesListView.Items[j].Tag))
            {
              TimeSpan istartTime = new TimeSpan(Convert.ToDateTime(SelectedConfVenuesListView.Items[i].SubItems[3].Text).Hour, Convert.ToDateTime(SelectedConfVenuesListView.Items[i].SubItems[3].Text).Minute, 0);
              TimeSpan iendTime = new TimeSpan(Convert.ToDateTime(SelectedConfVenuesListView.Items[i].SubItems[4].Text).Hour, Convert.ToDateTime(SelectedConfVenuesListView.Items[i].SubItems[4].Text).Minute, 0);

              TimeSpan jstartTime = new TimeSpan(Convert.ToDateTime(SelectedConfVenuesListView.Items[j].SubItems[3].Text).Hour, Convert.ToDateTime(SelectedConfVenuesListView.Items[j].SubItems[3].Text).Minute, 0);
              TimeSpan jendTime = new TimeSpan(Convert.ToDateTime(SelectedConfVenuesListView.Items[j].SubItems[4].Text).Hour, Convert.ToDateTime(SelectedConfVenuesListView.Items[j].SubItems[4].Text).Minute, 0);

              // The time of day is added to the full arrival value shown in the row, so an arrival
              // carrying a time of day shifts the interval by that much.
              DateTime iStart = Convert.ToDateTime(SelectedConfVenuesListView.Items[i].SubItems[1].Text) + istartTime;
              DateTime iEnd = Convert.ToDateTime(SelectedConfVenuesListView.Items[i].SubItems[2].Text) + iendTime;

              DateTime jStart = Convert.ToDateTime(SelectedConfVenuesListView.Items[j].SubItems[1].Text) + jstartTime;
              DateTime jEnd = Convert.ToDateTime(SelectedConfVenuesListView.Items[j].SubItems[2].Text) + jendTime;

              // Intervals that only touch do not overlap: A ending day 2 at 17:00 and B starting
              // day 2 at 17:00 pass, while B starting at 09:00 the same day fails.
              if ((iStart < jEnd) && (jStart < iEnd))
              {
                isValid = false;
                break;
              }
            }
          }

          if (!isValid)
          {
            MessageBox.Show("Bookings on the same venue may not have overlapping dates or times!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            break;
          }
        }

        return isValid;
      }

      #endregion Methods 

      /// <summary>
      /// Snapshot of one selected row; the date and time fields hold the row's strings as shown,
      /// not parsed values.
      /// </summary>
      struct SelectedItem
      {
        public int ID;
        public string ArrivalDate;
        public string DepartDate;
        public string StartTime;
        public string EndTime;
        public int index;
      }

      #region header
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
          // Releases designer-created components only when disposing from code; finalizer calls go
          // straight to the base class.
          if (disposing && (components != null))
          {
              components.Dispose();
          }
          base.Dispose(disposing);
      }


      #endregion header


    }
}
