/*
 * Shows a reservation's, a booking group's or a conference's uncancelled transactions in a
 * checkable list and turns the checked ones into a proforma document. Each constructor stores the
 * reservation ID and bill account and calls initialise, which sets the heading and calls
 * loadTrans; loadTrans builds SQL from the proforma type, the bill account and the checkboxes, and
 * fills TranListView with one row per transaction, its Tag holding the transaction ID. Toggling
 * the group or include-invoiced checkbox reloads the list, and checking rows enables the two
 * output buttons. Both output handlers reload each checked transaction by that ID and pass the set
 * to a Word document class, one for a proforma dialog, the other for a debtors invoice sent by
 * email or displayed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using SdlBase;
using WelroVex;
using SharedUtils;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;
using ShMSOffice;
using static SdlBase.SdlDB;

namespace WelroVex
{
	public partial class SolberexInvoiceProforma : FormTemplate
	{
        /// <summary>
        /// Decides the transaction filter in loadTrans: a positive ContactID wins over a positive
        /// AccountID, and with neither the filter falls back to mIsAccount.
        /// </summary>
        private BillAccount mBillAccount; 
        /// <summary>
        /// Reservation (folio) ID; also used to load the reservation for output, to filter rows in
        /// filterTransStruct and to decide when checkBoxUseGroupPax is shown.
        /// </summary>
        private int mID = -1;
        /// <summary>
        /// Set only by the conference branch of initialise, so staying at -1 tells the checkbox
        /// handlers to reload as a reservation rather than a conference.
        /// </summary>
        private int mConfID = -1;
        /// <summary>
        /// Passed to DBServer.LoadAccount when invoicing, but only when positive; the third
        /// constructor leaves it at 0, which counts as no account.
        /// </summary>
        private int mAccID;
        /// <summary>
        /// True selects transactions that carry an AccountID and names the folio after the payment
        /// responsibility; false selects those without one and names it after the guest.
        /// </summary>
        private bool mIsAccount = false;
        private string mDescription = "";

        private Label DescriptionLabel;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private Button CloseButton;
        private ListView TranListView;
        private CheckBox SelectAllCheckBox;
        private Button DocumentsButton;
        private ColumnHeader columnHeader6;
        private CheckBox GroupCheckBox;
        private CheckBox IncludeInvCheckBox;
        private CheckBox checkBoxUseGroupPax;
        private SulEmailDisplayButton GenerateCustomButton;
        enum proformaType { group, reservation, conference };
        /// <summary>
        /// Type actually loaded by the last loadTrans call, which can differ from the one requested
        /// when the booking is a group; the invoice handler reads it to add the group's
        /// reservations.
        /// </summary>
        proformaType mType = proformaType.reservation;
        private System.ComponentModel.Container components = null; 

		/// <summary>
		/// The conference ID is what gets loaded, while pResID only becomes mID for output; with a
		/// fresh BillAccount and mIsAccount false, the AccountID IS NULL filter applies unless that
		/// account reports positive IDs.
		/// </summary>
		public SolberexInvoiceProforma(int pConfResID, int pResID)
		{
			InitializeComponent();
            mID = pResID;
            mIsAccount = false;
            mBillAccount = new BillAccount();
			initialise(pConfResID, true);
		}
		/// <summary>
		/// Always loads as a reservation; account mode follows from the bill account having a
		/// positive AccountID, and any pAccID of zero or below is stored as -1.
		/// </summary>
		public SolberexInvoiceProforma( int pResID, BillAccount pBillAccount, int pAccID = -1)
		{
			InitializeComponent();
            mID = pResID;
            mBillAccount = pBillAccount;
            mIsAccount = mBillAccount.AccountID > 0;
            mAccID = pAccID > 0 ? pAccID : -1;
			initialise(pResID, false);
		}
        /// <summary>
        /// Lets the caller choose the mode: with pIsConference true, pResID is treated as a
        /// conference ID and is also kept in mID.
        /// </summary>
        public SolberexInvoiceProforma( int pResID, BillAccount pBillAccount, bool pIsConference)
		{
			InitializeComponent();
            mID = pResID;
            mBillAccount = pBillAccount;
            mIsAccount = pBillAccount.AccountID > 0;
			initialise(pResID, pIsConference);
		}
		/// <summary>
		/// Builds the heading from the ID plus a conference, payment responsibility or guest name,
		/// then fills the list; the label is set only after loading.
		/// </summary>
		private void initialise(int pID, bool pIsConference)
		{
            if( pIsConference )
            {
                mConfID = pID;
                mDescription = "Conference : " + pID.ToString() + " - " + DBServer.GetConferenceName(pID);
                loadTrans(pID, proformaType.conference);
            }
            else
            {
                if (mIsAccount)
                    mDescription = "Folio : " + pID.ToString() + " - " + DBServer.GetPaymentResponsibilityName(pID);
                else
                    mDescription = "Folio : " + pID.ToString() + " - " + DBServer.GetGuestName(pID);
                loadTrans(pID, proformaType.reservation);
            }
            DescriptionLabel.Text = mDescription;
		}

        /// <summary>
        /// Refills TranListView for pID; an ID of zero or below leaves the list untouched. The
        /// requested type can be overridden: when the ID belongs to a group booking, GroupCheckBox
        /// decides between group and reservation, even when a conference was asked for.
        /// </summary>
        private void loadTrans(int pID, proformaType pType)
        {
            decimal tranAmt = 0;
            decimal tranTax = 0;
            decimal tranTax2 = 0;
            decimal tranTax3 = 0;
            decimal tranTax4 = 0;
            decimal tranTax5 = 0;

            if (pID <= 0)
                return;
            int item = 0;
            string sql = "";
            // A positive result is used below as the Group_ReservationID that all of the group's
            // reservations share.
            int lGroupPax = DBServer.IsGroupBooking(pID);
            if (lGroupPax > 0)
            {
                GroupCheckBox.Visible = true;
                // Each reload of a group booking resets these two checkboxes, so the user's
                // earlier choice on checkBoxUseGroupPax is not kept across reloads.
                checkBoxUseGroupPax.Checked = true;
                SelectAllCheckBox.Checked = false;
                if (GroupCheckBox.Checked)
                {
                    // The group-pax option is offered only when the group ID equals this form's
                    // reservation ID.
                    checkBoxUseGroupPax.Visible = lGroupPax == mID;
                    pType = proformaType.group;
                }
                else
                {
                    checkBoxUseGroupPax.Visible = false;
                    pType = proformaType.reservation;
                }
            }
            else
            {
                GroupCheckBox.Visible = false;
                if (pType != proformaType.conference)
                    pType = proformaType.reservation;
            }
            mType = pType;
            // Every branch keeps only uncancelled transactions, and unless IncludeInvCheckBox is
            // checked it drops any transaction already linked to a non-cancelled invoice. The
            // column order of each SELECT must match the dr[...] indices read below.
            switch (pType)
            {
                case proformaType.group:
                    // Joins reservations so that every reservation of the group is covered; the
                    // bill account's contact or account ID is not applied here, only the account /
                    // non-account split.
                    sql = "SELECT TransactionID,SdTransactions.AccountID,SdTransactions.ProductID,SdTransactions.PaymentTypeID,SdTransactions.ExpenseTypeID,SdTransactions.DateEffective,SdTransactions.Amount,Tax1,Tax2,Tax3,Tax4,Tax5,LevyID,SdTransactions.ReservationID" +
                          " FROM SdTransactions INNER JOIN SdReservations ON SdTransactions.ReservationID=SdReservations.ReservationID" +
                          " WHERE Group_ReservationID=" + lGroupPax.ToString() +
                          " AND SdTransactions.Cancel_TransactionID IS NULL";
                    if (mIsAccount)
                        sql += " AND SdTransactions.AccountID IS NOT NULL";
                    else
                        sql += " AND SdTransactions.AccountID IS NULL";
                    if (!IncludeInvCheckBox.Checked)
                        sql += " AND SdTransactions.TransactionID NOT IN(SELECT SxInvoiceTransaction.TransactionID FROM SxInvoiceTransaction WHERE SxInvoiceTransaction.IsCancelled=" + SdlDB.SQLBoolean(false) + ")";
                    break;

                case proformaType.reservation:
                    sql = "SELECT TransactionID,AccountID,ProductID,PaymentTypeID,ExpenseTypeID,DateEffective,Amount,Tax1,Tax2,Tax3,Tax4,Tax5,LevyID,SdTransactions.ReservationID" +
                          " FROM SdTransactions WHERE Cancel_TransactionID IS NULL";
                    // A contact filter takes precedence: with ContactID 12 and AccountID 40 only
                    // ContactID=12 is added, and the account ID is ignored.
                    if (mBillAccount.ContactID > 0 || mBillAccount.AccountID > 0)
                    {
                        if (mBillAccount.ContactID > 0)
                            sql += " AND ContactID=" + SdlDB.SQLSetIdStr(mBillAccount.ContactID);
                        else
                            sql += " AND AccountID=" + SdlDB.SQLSetIdStr(mBillAccount.AccountID);
                    }
                    else
                    {
                        if (mIsAccount)
                            sql += " AND AccountID IS NOT NULL";
                        else
                            sql += " AND AccountID IS NULL";
                    }
                    sql += " AND ReservationID=" + pID.ToString();
                    if (!IncludeInvCheckBox.Checked)
                        sql += " AND SdTransactions.TransactionID NOT IN(SELECT SxInvoiceTransaction.TransactionID FROM SxInvoiceTransaction WHERE SxInvoiceTransaction.IsCancelled=" + SdlDB.SQLBoolean(false) + ")";
                    break;

                case proformaType.conference:
                    // Selects by Conf_ReservationID instead of ReservationID, so transactions on
                    // every reservation of the conference are included.
                    sql = "SELECT TransactionID,SdTransactions.AccountID,SdTransactions.ProductID,SdTransactions.PaymentTypeID,SdTransactions.ExpenseTypeID,SdTransactions.DateEffective,SdTransactions.Amount,Tax1,Tax2,Tax3,Tax4,Tax5,LevyID,SdTransactions.ReservationID" +
                          " FROM SdTransactions WHERE Conf_ReservationID=" + pID.ToString() +
                          " AND SdTransactions.Cancel_TransactionID IS NULL";
                    if (mBillAccount.ContactID > 0 || mBillAccount.AccountID > 0)
                    {
                        if (mBillAccount.ContactID > 0)
                            sql += " AND ContactID=" + SdlDB.SQLSetIdStr(mBillAccount.ContactID);
                        else
                            sql += " AND AccountID=" + SdlDB.SQLSetIdStr(mBillAccount.AccountID);
                    }
                    else
                    {
                        if (mIsAccount)
                            sql += " AND AccountID IS NOT NULL";
                        else
                            sql += " AND AccountID IS NULL";
                    }
                    if (!IncludeInvCheckBox.Checked)
                        sql += " AND SdTransactions.TransactionID NOT IN(SELECT SxInvoiceTransaction.TransactionID FROM SxInvoiceTransaction WHERE SxInvoiceTransaction.IsCancelled=" + SdlDB.SQLBoolean(false) + ")";
                    break;
            }

            try
            {
                // Anything that fails while reading or filling is rethrown as a new exception with
                // the same message and the original as its inner exception.
                DataTable dt = SdlDB.GetDataSetTable(DBServer.GetDataSet1(sql));
                
                TranListView.BeginUpdate();
                TranListView.Items.Clear();

                foreach (DataRow dr in dt.Rows)
                {
                    // Tax2 to Tax5 are read into locals, but only the amount and Tax1 reach the
                    // list.
                    tranAmt = SdlDB.SQLGetDecimal(dr[6]);
                    tranTax = SdlDB.SQLGetDecimal(dr[7]);
                    tranTax2 = SdlDB.SQLGetDecimal(dr[8]);
                    tranTax3 = SdlDB.SQLGetDecimal(dr[9]);
                    tranTax4 = SdlDB.SQLGetDecimal(dr[10]);
                    tranTax5 = SdlDB.SQLGetDecimal(dr[11]);

                    // The sub-items are added in the designer's column order: date, reservation
                    // ID, name, description, amount, tax; the second constructor argument is an
                    // image index that grows with each row.
                    ListViewItem lvi = new ListViewItem(SdlDB.SQLGetDateTime(dr[5]).ToString("dd MMMM yy"), item);
                    lvi.SubItems.Add(SdlDB.SQLGetId(dr[13]).ToString());
                    // Only the first set ID is shown, checked in the order product, payment type,
                    // levy, expense type; products and levies are shown in green, payments in
                    // blue, expenses in orange.
                    if (SdlDB.SQLGetId(dr[2]) != -1)
                    {
                        lvi.SubItems.Add(SdlCache.GetProductName(Convert.ToInt32(dr[2])));
                        lvi.SubItems.Add(SdlCache.GetProductDescription(Convert.ToInt32(dr[2])));
                        lvi.ForeColor = System.Drawing.Color.Green;
                    }
                    else if (SdlDB.SQLGetId(dr[3]) != -1)
                    {
                        lvi.SubItems.Add(SdlCache.GetPaymentTypeName(Convert.ToInt32(dr[3])));
                        lvi.SubItems.Add(SdlCache.GetPaymentTypeDescription(Convert.ToInt32(dr[3])));
                        lvi.ForeColor = System.Drawing.Color.Blue;
                    }
                    else if (SdlDB.SQLGetId(dr[12]) != -1)
                    {
                        lvi.SubItems.Add(SdlCache.GetLevyName(Convert.ToInt32(dr[12])));
                        lvi.SubItems.Add(SdlCache.GetLevyDescription(Convert.ToInt32(dr[12])));
                        lvi.ForeColor = System.Drawing.Color.Green;
                    }
                    else if (SdlDB.SQLGetId(dr[4]) != -1)
                    {
                        lvi.SubItems.Add(SdlCache.GetExpenseTypeName(Convert.ToInt32(dr[4])));
                        lvi.SubItems.Add(SdlCache.GetExpenseTypeDescription(Convert.ToInt32(dr[4])));
                        lvi.ForeColor = System.Drawing.Color.Orange;
                    }
                    lvi.SubItems.Add(tranAmt.ToString("0.00"));
                    lvi.SubItems.Add(tranTax.ToString("0.00"));
                    // The transaction ID kept here is the key that both output handlers cast back
                    // to int to reload the full transaction.
                    lvi.Tag = SdlDB.SQLGetId(dr[0]);
                    TranListView.Items.Add(lvi);
                    item++;
                }
                TranListView.EndUpdate();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Setting each item's Checked also raises TranListView_ItemCheck per row; with an empty
        /// list nothing changes, including the buttons.
        /// </summary>
        private void SelectAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (TranListView.Items.Count > 0)
            {
                if (SelectAllCheckBox.Checked)
                {
                    for (int x = 0; x < TranListView.Items.Count; x++)
                    {
                        TranListView.Items[x].Checked = true;
                        DocumentsButton.Enabled = true;
                        GenerateCustomButton.Enabled = true;
                    }
                }
                else
                {
                    for (int x = 0; x < TranListView.Items.Count; x++)
                    {
                        TranListView.Items[x].Checked = false;
                        DocumentsButton.Enabled = false;
                        GenerateCustomButton.Enabled = false;
                    }
                }
            }
        }

        private void GenerateCustomButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Merges one transaction, loaded by ID, into tranArr. Its first positive ID, in the order
        /// product, levy, expense type, payment type, picks the field compared against existing
        /// entries; on a match only Amount and Tax1 are summed into that entry, otherwise a copy is
        /// appended to a new array one longer. Example: product 7 with 100 and then product 7 with
        /// 50 gives one entry of 150.
        /// </summary>
        private void addTran2Arr(int tranID, ref SdhTransaction[] tranArr)
        {
            SdhTransaction tran = DBServer.LoadTransaction(TransactionTypes.None);
            DBServer.LoadTransaction1(ref tran, tranID);

            if (tranArr == null)
            {
                tranArr = new SdhTransaction[1];
                addVals(tran, ref tranArr[0]);
            }
            else
            {
                bool wasMatch = false;
                foreach (SdhTransaction tranStruct in tranArr)
                {
                    if (tran.ProductID > 0)
                    {
                        if (tran.ProductID == tranStruct.ProductID)
                        {
                            // foreach yields the stored reference, so adding to it updates the
                            // array element in place.
                            tranStruct.Amount += tran.Amount;
                            tranStruct.Tax1 += tran.Tax1;
                            wasMatch = true;
                            break;
                        }
                    }
                    else if (tran.LevyID > 0)
                    {
                        if (tran.LevyID == tranStruct.LevyID)
                        {
                            tranStruct.Amount += tran.Amount;
                            tranStruct.Tax1 += tran.Tax1;
                            wasMatch = true;
                            break;
                        }
                    }
                    else if (tran.ExpenseTypeID > 0)
                    {
                        if (tran.ExpenseTypeID == tranStruct.ExpenseTypeID)
                        {
                            tranStruct.Amount += tran.Amount;
                            tranStruct.Tax1 += tran.Tax1;
                            wasMatch = true;
                            break;
                        }
                    }
                    else if (tran.PaymentTypeID > 0)
                    {
                        if (tran.PaymentTypeID == tranStruct.PaymentTypeID)
                        {
                            tranStruct.Amount += tran.Amount;
                            tranStruct.Tax1 += tran.Tax1;
                            wasMatch = true;
                            break;
                        }
                    }
                }
                if (!wasMatch)
                {
                    SdhTransaction[] newTranArr = new SdhTransaction[tranArr.Length + 1];
                    for (int i = 0; i < tranArr.Length; i++)
                    {
                        newTranArr[i] = tranArr[i];
                    }
                    addVals(tran, ref newTranArr[tranArr.Length]);

                    if (newTranArr != null)
                        tranArr = newTranArr;
                }
            }
        }

        /// <summary>
        /// Replaces the target slot with a freshly loaded blank transaction and copies only the
        /// IDs, amount, Tax1 and comments, leaving the source transaction unshared.
        /// </summary>
        private void addVals(SdhTransaction tran, ref SdhTransaction tranArr)
        {
            tranArr = DBServer.LoadTransaction(TransactionTypes.None);
            tranArr.ProductID = tran.ProductID;
            tranArr.PaymentTypeID = tran.PaymentTypeID;
            tranArr.ExpenseTypeID = tran.ExpenseTypeID;
            tranArr.LevyID = tran.LevyID;
            tranArr.Amount = tran.Amount;
            tranArr.Tax1 = tran.Tax1;
            tranArr.Comments = tran.Comments;
        }

        private void ShowCommCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            loadTrans(mID, proformaType.reservation);
        }

        /// <summary>
        /// ItemCheck fires before the item's state changes, so CheckedItems still counts the row
        /// being unchecked; a count of 1 therefore means the last checked row is being cleared and
        /// the buttons are disabled.
        /// </summary>
        private void TranListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked)
            {
                DocumentsButton.Enabled = true;
                GenerateCustomButton.Enabled = true;
            }
            else if (e.NewValue == CheckState.Unchecked && TranListView.CheckedItems.Count == 1)
            {
                DocumentsButton.Enabled = false;
                GenerateCustomButton.Enabled = false;
            }
        }

        /// <summary>
        /// Loads the full transaction for each checked row, keeping only those LoadTransaction1
        /// reports as loaded, and shows the proforma Word dialog modally for this reservation and
        /// its contact.
        /// </summary>
        private void DocumentsButton_Click(object sender, EventArgs e)
        {
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            List<SdhTransaction> tranStructArr = null;
            SdhTransaction tranStruct = null;
            List<SdhTransaction> newTranStructArr = null;

            if (TranListView.CheckedItems.Count > 0)
            {
                tranStructArr = new List<SdhTransaction>();
                for (int x = 0; x < TranListView.CheckedItems.Count; x++)
                {
                    if (TranListView.CheckedItems[x].Tag != null)
                    {
                        tranStruct = DBServer.LoadTransaction(SdlBase.SemperWCF.Enums.TransactionTypes.None);
                        if (DBServer.LoadTransaction1(ref tranStruct, (int)TranListView.CheckedItems[x].Tag))
                            tranStructArr.Add(tranStruct);
                    }
                }
                if (tranStructArr != null)
                {
                    // newTranStructArr starts null and stays null if no transaction passes the
                    // filter, in which case no dialog opens.
                    filterTransStruct(tranStructArr, ref newTranStructArr, GroupCheckBox.Checked);

                    if (newTranStructArr != null)
                    {
                        SdhReservation res = DBServer.LoadReservation1(mID);
                        SulWordApplication form = new SulWordApplication(res, res.ContactID, newTranStructArr, null, WaitListTypeConsts.Proforma);
                        form.ShowDialog(this);
                    }
                }
                Cursor.Current = cur;
            }
        }

        /// <summary>
        /// Without the group option, keeps only transactions on this form's reservation, so rows
        /// from other group reservations are dropped; with it, all are passed on. Each kept item
        /// goes through SdlCache.AddTranToTranArray into newArray.
        /// </summary>
        private void filterTransStruct(List<SdhTransaction> oldArray, ref List<SdhTransaction> newArray, bool forGroup)
        {
            if (oldArray != null)
            {
                for (int x = 0; x < oldArray.Count; x++)
                    if (!forGroup)
                    {
                        if (oldArray[x].ReservationID == mID)
                            SdlCache.AddTranToTranArray(oldArray[x], ref newArray);
                    }
                    else
                        SdlCache.AddTranToTranArray(oldArray[x], ref newArray);
            }
        }

        /// <summary>
        /// Reloads with the conference ID and type when one was set, otherwise with the
        /// reservation; loadTrans then reads GroupCheckBox to choose group or single-reservation
        /// rows.
        /// </summary>
        private void GroupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            loadTrans(mConfID > 0 ? mConfID : mID, mConfID > 0 ? proformaType.conference : proformaType.reservation);
        }


        /// <summary>
        /// Reloads the same way so that already-invoiced transactions are added or dropped
        /// according to the new checkbox state.
        /// </summary>
        private void IncludeInvCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            loadTrans(mConfID > 0 ? mConfID : mID, mConfID > 0 ? proformaType.conference : proformaType.reservation);
        }

        /// <summary>
        /// Raised by the Generate Proforma button with the user's Email or Display choice; returns
        /// at once when SdlCache.ActiveUserMayExecute refuses permission 815 for this form.
        /// </summary>
        private void SulProformaEmailDisplayButton_evButtonClick(bool email)
        {
            if (!SdlCache.ActiveUserMayExecute(815, this)) return;
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            List<SdhTransaction> tranStructArr = null;
            SdhTransaction tranStruct = null;

            if (TranListView.CheckedItems.Count > 0)
            {
                tranStructArr = new List<SdhTransaction>();
                for (int x = 0; x < TranListView.CheckedItems.Count; x++)
                {
                    if (TranListView.CheckedItems[x].Tag != null)
                    {
                        // Unlike DocumentsButton_Click, the variable is reset to null before the
                        // load instead of being pre-created, so each loaded row gets its own
                        // transaction object.
                        tranStruct = null;
                        if (DBServer.LoadTransaction1(ref tranStruct, (int)TranListView.CheckedItems[x].Tag))
                            tranStructArr.Add(tranStruct);
                    }
                }
                if (tranStructArr != null)
                {
                    SdhReservation reservation = DBServer.LoadReservation1(mID);
                    List<SdhReservation> newReservationArr = null;
                    // Only when the last load ran in group mode are all reservations of the
                    // folio's group added for the invoice.
                    if (mType == proformaType.group)
                        newReservationArr = DBServer.GetGroupReservations(reservation.GroupReservationFolio);
                    SdlAccount account = mAccID > 0? DBServer.LoadAccount(mAccID) : null;
                    // The invoice object is only constructed here, receiving the selected
                    // transactions, the optional account, the email flag and whether to use group
                    // pax; the checked transactions are passed as loaded, without
                    // filterTransStruct.
                    SulWordInvoiceClass form = new SulWordInvoiceClass(-1, true, false, reservation, reservation.ContactID, account, tranStructArr, 
                        newReservationArr, InvoiceTypeConsts.Debtors, email, checkBoxUseGroupPax.Checked);
                }
            }
            Cursor.Current = cur;
        }
	}
}
