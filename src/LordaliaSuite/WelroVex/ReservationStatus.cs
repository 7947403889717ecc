/*
 * Shows a reservation's status as a drop-down with a colour-coded label, and carries out status
 * changes with the prompts and checks each change needs. loadStatusses fills the list from the
 * cached active statuses with IDs up to 4 and selects the current one. A user's choice recolours
 * the label and raises mChangedFunc. The host is then expected to call ChangedFunc, which checks
 * permissions and open in-house tables, runs the static ChangeReservationStatus, updates the
 * product status and reloads the list. The active venue is held in a static field shared by every
 * instance and by the static methods.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows;


using SdlBase;
using SdlBase.SemperWCF;

using ShMSOffice;
using ShInterface;

namespace WelroVex
{
    public class SulReservationStatus : System.Windows.Forms.UserControl
    {
        #region Declarations
        /// <summary>
        /// Handler signature for mChangedFunc; it takes no arguments, so subscribers read the
        /// choice through getSelectedReservationStatusID.
        /// </summary>
        public delegate void StatusChangedFunc();      
        /// <summary>
        /// Raised only by a committed user selection, and never while loadStatusses is rebuilding
        /// the list.
        /// </summary>
        public event StatusChangedFunc mChangedFunc = null;
		
        /// <summary>
        /// Static, so the last constructed instance sets it for all instances; the static
        /// ChangeReservationStatus loads it itself when it is still null.
        /// </summary>
        static SdlVenueInfo mActiveVenue;

	    System.ComponentModel.Container components = null;
        private System.Windows.Forms.ComboBox StatusComboBox;
        private System.Windows.Forms.Label StatusTextLabel;

        /// <summary>
        /// Set for the duration of loadStatusses so that selection handling during the rebuild does
        /// not call mChangedFunc.
        /// </summary>
        private Boolean mIgnoreEvents = false;

        /// <summary>
        /// Not read or written anywhere in this class; the property is exposed for other code to
        /// use.
        /// </summary>
        public Boolean DidAutoAllocate { get; set; }
		#endregion Declarations

        #region Constructor & Destructor
        public SulReservationStatus()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // With no active database the venue stays unset, and every status method below returns
            // early or returns -1.
            if (!SdlDB.Active) return;
            mActiveVenue = SdlDB.DBServer.GetActiveVenue();
        }
        #endregion Constructor & Destructor

        #region Dispose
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
        #endregion Dispose

        #region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.StatusComboBox = new System.Windows.Forms.ComboBox();
            this.StatusTextLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // StatusComboBox
            // 
            this.StatusComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StatusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StatusComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StatusComboBox.Location = new System.Drawing.Point(0, 0);
            this.StatusComboBox.Name = "StatusComboBox";
            this.StatusComboBox.Size = new System.Drawing.Size(200, 24);
            this.StatusComboBox.TabIndex = 1;
            this.StatusComboBox.SelectionChangeCommitted += new System.EventHandler(this.StatusComboBox_SelectionChangeCommitted);
            // 
            // StatusTextLabel
            // 
            this.StatusTextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StatusTextLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StatusTextLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StatusTextLabel.Location = new System.Drawing.Point(0, 0);
            this.StatusTextLabel.Name = "StatusTextLabel";
            this.StatusTextLabel.Size = new System.Drawing.Size(184, 24);
            this.StatusTextLabel.TabIndex = 2;
            this.StatusTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SulReservationStatus
            // 
            this.Controls.Add(this.StatusTextLabel);
            this.Controls.Add(this.StatusComboBox);
            this.MaximumSize = new System.Drawing.Size(300, 24);
            this.Name = "SulReservationStatus";
            this.Size = new System.Drawing.Size(200, 24);
            this.ResumeLayout(false);
		}
		#endregion Designer generated code

        #region Status functions
        /// <summary>
        /// List item holding a status ID and its display name; the combo box shows it through
        /// ToString.
        /// </summary>
        private struct StatusStruct
        {
            public int StatusID;
            public String Name;

            public override string ToString()
            {
                return Name;
            }
        };

        /// <summary>
        /// Rebuilds the list and selects pReservationStatusID, then paints the label from that
        /// status's description and colours. When the selected item already has that ID, the method
        /// returns before doing anything, so the label is not repainted either.
        /// </summary>
        public void loadStatusses(int pReservationStatusID)
        {
            if (!SdlDB.Active) return;

            StatusStruct vStatus;

            if (StatusComboBox.SelectedItem != null)
            {
                vStatus = (StatusStruct)StatusComboBox.SelectedItem;
                if (pReservationStatusID == vStatus.StatusID)
                {
                    return;
                }
            }

            mIgnoreEvents = true;

            StatusComboBox.BeginUpdate();

            // Only statuses that are active and have an ID of 4 or less are listed. For example,
            // passing 7 lists nothing matching, so the first item is selected, yet the label still
            // shows status 7's text and colours.
            StatusComboBox.Items.Clear();
            if (SdlCache.ReservationStatuses != null)
            {
                foreach (SdlReservationStatus vRes in SdlCache.ReservationStatuses)
                {
                    if (vRes.IsActive && vRes.ReservationStatusID <= 4)
                    {
                        vStatus = new StatusStruct();
                        vStatus.Name = vRes.Description;
                        vStatus.StatusID = vRes.ReservationStatusID;
                        StatusComboBox.Items.Add(vStatus);

                        if (pReservationStatusID == vStatus.StatusID) StatusComboBox.SelectedItem = vStatus;
                    }
                }
            }
            // Falls back to the first entry when the ID was not listed; an empty list makes
            // setting index 0 raise ArgumentOutOfRangeException.
            if (StatusComboBox.SelectedIndex < 0)
            {
                StatusComboBox.SelectedIndex = 0;
            }


            // The label follows the requested ID rather than the selected item, which is why it
            // can differ from the combo box after the fallback above.
            SdlReservationStatus vResStatus = SdlCache.GetReservationStatus(pReservationStatusID);

            StatusTextLabel.Text = vResStatus.Description;
            StatusTextLabel.ForeColor = vResStatus.FontColor;
            StatusTextLabel.BackColor = vResStatus.FillColor;
            StatusComboBox.EndUpdate();
            
            mIgnoreEvents = false;
        }

        /// <summary>
        /// Repaints the label before the mIgnoreEvents check, so the label always tracks the
        /// selected item even when the event is suppressed.
        /// </summary>
        private void StatusComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (!SdlDB.Active) return;

            StatusStruct vStatusStruct = (StatusStruct)StatusComboBox.SelectedItem;
            SdlReservationStatus vResStatus = SdlCache.GetReservationStatus(vStatusStruct.StatusID);

            StatusTextLabel.Text = vResStatus.Description;
            StatusTextLabel.ForeColor = vResStatus.FontColor;
            StatusTextLabel.BackColor = vResStatus.FillColor;

            if (mIgnoreEvents) return;

            if (mChangedFunc != null)
            {
               mChangedFunc();
            }
        }

        /// <summary>
        /// Returns -1 with no active database; otherwise it unboxes the selected item, so something
        /// must be selected.
        /// </summary>
        public int getSelectedReservationStatusID()
        {
            if (!SdlDB.Active) return -1;

            return ((StatusStruct)StatusComboBox.SelectedItem).StatusID;
        }

        /// <summary>
        /// Write-only: the whole control is always enabled and only the drop-down follows the
        /// value, keeping the label readable while the status is locked.
        /// </summary>
        public Boolean ComboBoxEnabled
        {
            set
            {
                this.Enabled = true;
                StatusComboBox.Enabled = value;
            }
        }

        /// <summary>
        ///
        ///Function that was built for Solution two and three Check Out Procedure functionality
        /// <param name="pRes"></param>
        /// </summary>
        public void ChangedFunc(ref SdhReservation pRes)
        {
            // Holds the status before the change; every exit path reloads the list from either
            // this value or the saved one.
            int vResStatus = pRes.ReservationStatusID;

            // A reservation already at status 3 cannot be changed without permission 518; the list
            // is simply reset to the stored status.
            if (vResStatus == 3 && !SdlCache.ActiveUserMayExecute(518, this))
            {
                loadStatusses(pRes.ReservationStatusID);
            }
            else
            {
                // Reads the user's choice from the drop-down, so this method must run after a
                // selection and before any reload.
                int vChangeToStatus = getSelectedReservationStatusID();
                if (vResStatus == vChangeToStatus)
                {
                    //do not propmt for same status again
                    loadStatusses(pRes.ReservationStatusID);
                }
                else
                    if (vChangeToStatus == 4 && !SdlCache.ActiveUserMayExecute(520, this))
                    {
                        // Moving to status 4 needs permission 520; without it the choice is
                        // reverted silently.
                        loadStatusses(pRes.ReservationStatusID);
                    }
                    else
                    {
                        // Open in-house tables block a move to status 3, or to status 4 when
                        // permission 520 is held.
                        if (vChangeToStatus == 3 || 
                            (vChangeToStatus == 4 && SdlCache.ActiveUserMayExecute(520, this)))
                        {
                            //if the current reservation has in house transaction and cancel had been called
                            if (reservationHasInHouseTables(pRes))
                            {
                                MessageBox.Show(this, "There are in house tables still active for this reservation, please close off all in house tables before checking out" +
                                    " the reservation.", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                loadStatusses(pRes.ReservationStatusID);
                                return;
                            }
                        }



                        //continue if not in house
                        if (ChangeReservationStatus(ref pRes, vChangeToStatus))
                        {
                            // Runs only after the database change succeeds; it compares the new
                            // status with the old one held in vResStatus.
                            doProductStatus(pRes.ProductID, vChangeToStatus, vResStatus);

                            // pRes was updated by reference, so the list reloads from the saved
                            // status rather than the old one.
                            loadStatusses(pRes.ReservationStatusID);



                            //is this a once of call once off
                            if (vResStatus == 0 &&
                                vChangeToStatus == 1 &&
                                !pRes.IsConfRoom && !pRes.IsConference)
                            {
                                if (SdlCache.AutomateCorrespondenceActive(true))
                                {
                                    if (MessageBox.Show(this, "Must the automated actions be activated ?", "Lordalia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        if (mActiveVenue.AllowSMSWebservice)
                                        {
                                            // Only the first configured automated-correspondence
                                            // entry is used, both for SMS and for the document.
                                            if (SdlCache.AutomateCorrespondence[0].SendSMS)
                                            {
                                                SdlCache.SendSMS(pRes, SdlCache.AutomateCorrespondence[0].SMSText);
                                            }
                                        }
                                        if (SdlCache.AutomateCorrespondence[0].SendDOC)
                                        {
                                            SulWordApplication wa = new SulWordApplication(pRes, SdlCache.AutomateCorrespondence[0].DOCName);
                                            // Marks the confirmation document as sent right after
                                            // the Word document object is constructed.
                                            SdlDB.DBServer.SetConfirmationDocumentSent(pRes.ReservationID);
                                        }

                                    }
                                }
                            }

                        }
                        else loadStatusses(vResStatus);
                    }
            }
        }

        /// <summary>
        /// Returns true when any open POS tab is booked against this reservation for one of its
        /// accounts or account-holding contacts. Any exception is logged, shown only on a Lordalia
        /// PC, and treated as "no tables".
        /// </summary>
        private Boolean reservationHasInHouseTables(SdhReservation pRes)
        {
            try
            {
                //return that there are no in house tables if the reservation does not yet exist
                if (!(pRes.ReservationID > 0)) return false;

                // Tabs are matched by storing the reservation ID in RoomName; only open tabs that
                // have an account count.
                string vWhereClause = " WHERE Closed="+ SdlDB.SQLBoolean(false) +" AND RoomName="+pRes.ReservationID.ToString() +" AND AccountID IS NOT NULL ";
                string vWhereAccountIDs = string.Empty ;
                // Builds an OR list from whichever of the three account IDs are positive. For
                // example, OtherAccID 5, AgentID 0 and AgentID2 9 give " AccountID=5 OR
                // AccountID=9".
                if (pRes.OtherAccID > 0)
                    vWhereAccountIDs = " AccountID=" + pRes.OtherAccID.ToString();
                if (pRes.AgentID > 0)
                {
                    if (pRes.OtherAccID > 0)
                        vWhereAccountIDs += " OR ";
                    vWhereAccountIDs += " AccountID=" + pRes.AgentID.ToString();
                }
                if (pRes.AgentID2 > 0)
                {
                    if (pRes.OtherAccID > 0 || pRes.AgentID > 0)
                        vWhereAccountIDs += " OR ";
                    vWhereAccountIDs += " AccountID=" + pRes.AgentID2.ToString();
                }

                // With no positive account ID, every open tab with an account for this room
                // matches.
                if (!string.IsNullOrEmpty(vWhereAccountIDs))
                    vWhereClause += " AND (" + vWhereAccountIDs + ")";
                //first check for sub accounts for this reservation
                if (SdlDB.DBServer.CountRows("SdPosTabs", vWhereClause) > 0) return true;




                // Second pass: open tabs for each contact with an account, matched by ContactID
                // and room, without the AccountID filter.
                if (pRes.Contacts != null && pRes.Contacts.Count > 0)
                {
                    foreach (SdlContact vContact in pRes.Contacts)
                    {
                        //if there are prof conatcts attached
                        if (vContact.HaveAccount && vContact.ContactID > 0)
                        {
                            vWhereClause = " WHERE Closed="+ SdlDB.SQLBoolean(false) +" AND ContactID=" + vContact.ContactID.ToString() + " AND RoomName=" + pRes.ReservationID.ToString();
                            if (SdlDB.DBServer.CountRows("SdPosTabs", vWhereClause) > 0) return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (SdlCache.IsLordaliaPC()) MessageBox.Show("ERROR - Please see Debug Log for details : " + ex.Message);
                SdlDB.WriteLog(ex, SdlDB.LogType.LordaliaSulutionsLog);
            }

            return false;
        }

        /// <summary>
        /// Static and shared across all calls; it records the last answer to the group prompt.
        /// </summary>
        private static Boolean mDoGroup = false;
        /// <summary>
        /// Runs the interactive checks for a change to pChangeToStatus and then asks the database
        /// server to apply it. Each Error-icon dialog ends the method with false, because its only
        /// button returns OK. It returns true on success or on the manual check-out branch.
        /// </summary>
        public static Boolean ChangeReservationStatus(ref SdhReservation pRes, int pChangeToStatus)
        {
            string vErrStr = "";
            Boolean wantToDoGroup = false;
            Boolean wantToDoCont = false;

            // Only a change to status 3 replaces this initial value, so every other status is sent
            // to the server with it.
            SdlBase.SemperWCF.Enums.StatusChangeAllowed lvChkOutStatus = SdlBase.SemperWCF.Enums.StatusChangeAllowed.Txss;

            Boolean lvGroupRezCMFol = false;

            // A group member is offered the group prompt when it is at status 1 or above or is the
            // charge master; otherwise it is offered only when the venue does not force deposit
            // payment.
            if (pRes.GroupReservationFolio > 0)
            {
                if (pRes.ReservationStatusID >= 1 || pRes.ChargeMaster)
                    lvGroupRezCMFol = true;
                else
                {
                    //determime if dep has been paid / charge master
                    SdlVenueInfo vVenue = SdlDB.DBServer.GetActiveVenue();
                    if (!vVenue.ForceDepositPayment)
                        lvGroupRezCMFol = true;
                }
            }


            if (lvGroupRezCMFol)
                mDoGroup = wantToDoGroup = System.Windows.Forms.MessageBox.Show(SdlResources.getValue("strGroupStatus"), SdlResources.getValue("strStatChange"),
                   System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
                   System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes;

            // Moving a group to status 2 requires every active, non-no-show reservation in the
            // group to have at least one adult or child; the first empty one stops the change.
            if (pChangeToStatus == 2 & wantToDoGroup)
            {
                //make sure that there are adults going to attend the group reservations
                try
                {
                    string lvSQLSelect1 = "SELECT SdReservations.ReservationID,Adults,Child1,Child2,Child3 FROM " + SdlCache.GetSharedTableName("SdReservations") +
                        " WHERE Group_ReservationID=" + pRes.GroupReservationFolio.ToString() + " AND SdReservations.IsActive=" + SdlDB.SQLBoolean(true) +
                        " AND SdReservations.NoShow=" + SdlDB.SQLBoolean(false);
                    DataTable vTab = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(lvSQLSelect1));
                    foreach (DataRow lvRow in vTab.Rows)
                    {
                        int vNoOfAdults = SdlDB.SQLGetId(lvRow[1]);
                        int vNoOfChild1 = SdlDB.SQLGetId(lvRow[2]);
                        int vNoOfChild2 = SdlDB.SQLGetId(lvRow[3]);
                        int vNoOfChild3 = SdlDB.SQLGetId(lvRow[4]);
                        if (vNoOfAdults == 0 && vNoOfChild1 == 0 && vNoOfChild2 == 0 && vNoOfChild3 == 0)
                        {
                            DialogResult lvResult1 = MessageBox.Show(string.Format(SdlResources.getValue("strNoOfAdults"), ""), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            if (lvResult1 == DialogResult.OK) return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure while checking the group is rethrown with the original exception
                    // as its inner exception, so the caller has to handle it.
                    throw new Exception("Could not load group", ex);
                }
            }
            else if (pChangeToStatus == 2)
            {
                //make sure that there are adults going to attend this reservation
                if (pRes.Adults == 0 && pRes.Child1 == 0 && pRes.Child2 == 0 && pRes.Child3 == 0)
                {
                    DialogResult lvResult1 = MessageBox.Show(string.Format(SdlResources.getValue("strNoOfAdults"), ""), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (lvResult1 == DialogResult.OK) return false;
                }

            }

            // Status 2 outside the stay asks for confirmation. For example, an arrival tomorrow,
            // or a departure yesterday, both prompt.
            if ((pRes.DateArrival > System.DateTime.Today || pRes.DateDeparture < System.DateTime.Today) && pChangeToStatus == 2)
            {
                wantToDoCont = MessageBox.Show(string.Format(SdlResources.getValue("strDate"), DateTime.Now.ToShortDateString(), pRes.DateArrival.ToShortDateString(), pRes.DateDeparture.ToShortDateString()) + "\n\n" + SdlResources.getValue("strWishToCont"),
                                "Lordalia", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;

                if (!wantToDoCont)
                    return false;
            }

            //are we checking the referral
            if (pChangeToStatus == 2 && pRes.ReferalID <= 0 && !pRes.IsConference)
            {
                if (mActiveVenue == null)
                    mActiveVenue = SdlDB.DBServer.GetActiveVenue();

                if (mActiveVenue.EnforceBussinessSource)
                {
                    System.Windows.Forms.DialogResult lvResult1d = System.Windows.Forms.MessageBox.Show(String.Format(SdlResources.getValue("strSelDisplay"), "Business Source"), "Lordalia",
        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    if (lvResult1d == System.Windows.Forms.DialogResult.OK)
                        return false;
                }
            }

            //check departure date
            if (pChangeToStatus == 3)
            {
                Boolean vFillInQuesCond = false;
                if (SdlCache.ActiveVenueVenueType == "Activities" && !pRes.IsConference)
                {
                    // Activities venues allow one extra day. With a departure in two days both
                    // venue types prompt; with a departure tomorrow only other venue types prompt.
                    if (pRes.DateDeparture.AddDays(-1) > DateTime.Today)
                        vFillInQuesCond = true;

                }
                else
                if (pRes.DateDeparture > DateTime.Today)
                    vFillInQuesCond = true;

                if (vFillInQuesCond)
                {
                    wantToDoCont = MessageBox.Show(SdlResources.getValue("strDepDateFut"), SdlResources.getValue("strCheckDates"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes;
                    if (!wantToDoCont) return false;
                }
            }

            //check survey completion execptions
            if (SdlCache.ActiveVenueSurveyActive && SdlCache.ActiveVenueSurveyManualControl && !pRes.SurveyUploaded && (pChangeToStatus == 3 ||
                pChangeToStatus == 4))
                pRes.SurveyManualControl = !(MessageBox.Show("This survey can either be completed by the guest or an employee.\n\nWould you like the survey to be emailed to the guest ?", "Lordalia", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes);


            //actual checkout
            if (pChangeToStatus == 3)
            {
                //Check outAuthorized
                if (wantToDoGroup)
                    lvChkOutStatus = SdlCache.AllowCheckOut(pRes.GroupReservationFolio, true, pRes.IsConference);
                else
                    lvChkOutStatus = SdlCache.AllowCheckOut(pRes.ReservationID, false, pRes.IsConference);
            }



            // For the Manu result the status is forced to 4 and the reservation saved directly;
            // the server's ChangeReservationStatus is called only for a group, and its result is
            // ignored.
            if (lvChkOutStatus == SdlBase.SemperWCF.Enums.StatusChangeAllowed.Manu)
            {
                if (wantToDoGroup)
                    SdlDB.DBServer.ChangeReservationStatus(ref pRes, ref vErrStr, pChangeToStatus, true, SdlCache.ActiveUserMayExecute(310), wantToDoGroup,
                        lvChkOutStatus, SdlCache.ActiveUserID);

                pRes.ReservationStatusID = 4;
                SdlDB.DBServer.SaveReservation(ref pRes, SdlCache.ActiveUserID);

                return true;
            }
            else
            {

                Boolean lvStatOk = SdlDB.DBServer.ChangeReservationStatus(ref pRes, ref vErrStr, pChangeToStatus, true, SdlCache.ActiveUserMayExecute(310), wantToDoGroup,
                    lvChkOutStatus, SdlCache.ActiveUserID);
                // The server returns comma-separated resource keys; each is translated and the
                // results are joined into one message.
                if (!lvStatOk && vErrStr != "")
                {
                    //Check outError

                    string[] vMsgs = vErrStr.Split(',');
                    vErrStr = "";

                    //we need to do this becouse of backwards compatibility as we added balances as well as bal out. This must kept untill we have only bal outs. !!!!!!

                    foreach (string vErrMess in vMsgs)
                    {
                        // Puts ". " between the two texts only when the list starts with exactly
                        // these two keys. For example,
                        // "strErrNoCheckOutBalOuts,strReqCorrectAuthority" gives the first text,
                        // then ". ", then the second text.
                        if (vErrMess == "strReqCorrectAuthority" && vMsgs[0] == "strErrNoCheckOutBalOuts" && vMsgs[1] == "strReqCorrectAuthority")
                            vErrStr += ". ";

                        vErrStr += SdlResources.getValue(vErrMess);
                    }

                    MessageBox.Show(vErrStr, "Lordalia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                return lvStatOk;
            }
        }

        /// <summary>
        /// Loads the reservation by ID and delegates; the updated reservation is not passed back,
        /// only the result.
        /// </summary>
        public static Boolean ChangeReservationStatus(int pResID, int pChangeToStatus)
        {
            SdhReservation vRes = SdlDB.DBServer.LoadReservation1(pResID);

            return ChangeReservationStatus(ref vRes, pChangeToStatus);
        }

        /// <summary>
        /// On a move to status 2, or to 3 or 4, sets the product to the first cached product status
        /// flagged for check-in or check-out respectively that differs from its current one.
        /// Statuses 0 and 1, an unchanged status, an unknown product or no matching status leave
        /// the product as it is.
        /// </summary>
        private void doProductStatus(int pProductID, int pResStatus, int pPrevResStatusID)
        {

            //ignore these statuses
            if (pResStatus == 0 || pResStatus == 1) return;
            //ignore if same status 
            if (pPrevResStatusID == pResStatus) return;


            //get product
            SdhProduct product = SdlCache.GetProduct(pProductID);
            if (product == null) return;

            int vPrevProductStatusID = -1;

            //iterate statuses
            //select first id
            foreach (SdhProductStatus lvStat in SdlCache.ProductStatuses.Where(a => (a.OnCheckIn && pResStatus == 2 ||
                a.OnCheckOut && (pResStatus == 3 || pResStatus == 4)) && a.ProductStatusID != product.ProductStatusID))
            {
                // The filter already guarantees the relevant flag, so either branch simply takes
                // the first match.
                if (lvStat.OnCheckIn)
                {
                    vPrevProductStatusID = lvStat.ProductStatusID;
                    break;
                }
                if (lvStat.OnCheckOut)
                {
                    vPrevProductStatusID = lvStat.ProductStatusID;
                    break;
                }
            }




            //change and save
            if (vPrevProductStatusID < 0) return;

            // After saving, the whole product cache is reloaded and the product-status display
            // refreshed, so other views see the new status.
            product.ProductStatusID = vPrevProductStatusID;
            SdlDB.DBServer.SaveProduct(ref product);
            
            //save cache
            SdlCache.Products = SdlDB.DBServer.LoadAllProducts();

            //save other caches
            SolberexProductStatuses.RefreshProductStatus();


        }
        #endregion
    }
}
