/*
 * Gathers one-off maintenance tools into a single support dialog: raw SQL execution and preview, a
 * script-driven database update, purging history before a chosen date, reversing the latest day
 * end, month end, GL reconciliation and stock close, and several bulk clears and invoicing runs.
 * Most destructive handlers follow the same sequence: a SulSuperPassword dialog, a Yes/No
 * confirmation, setFormBusy(true), parameterised statements through SdlDB.DBServer, an AddActivity
 * audit entry, then setFormBusy(false) and a result message. Several of them end the process with
 * Application.Exit so the application is restarted against the changed data. The date picker is
 * shared input: the history purge uses its day, while the two invoicing runs use the first day of
 * its month.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace WelroVex
{
	/// <summary>
	/// Summary description for SulSemperSupport.
	/// </summary>
	public partial class SulSemperSupport : SdlBase.FormTemplate
    {
        /// <summary>
        /// Builds the controls and then fills the read-only PCNameTextBox with the machine name and
        /// a local IP address.
        /// </summary>
        public SulSemperSupport()
        {
            InitializeComponent();
            // Both flags latch to true only through the two mouse handlers further down, so they
            // start cleared for each new dialog.
            mSkipExPwrd1 = mSkipExPwrd2 = false;
            
            string strHostName = System.Net.Dns.GetHostName();
            System.Net.IPHostEntry ipHostEntry = System.Net.Dns.GetHostEntry(strHostName);

            // Find first Address that is IPV4
            System.Net.IPAddress ipLocalIp = ipHostEntry.AddressList[0];
            for (int f = 0; f < ipHostEntry.AddressList.Length; ++f)
            {
                if (ipHostEntry.AddressList[f].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    ipLocalIp = ipHostEntry.AddressList[f];
                    break;
                }
            }

            PCNameTextBox.Text = Environment.MachineName + "  -  (" + ipLocalIp + ")";
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Keeps both SQL buttons usable only while the box holds something other than whitespace,
        /// so "   " disables them and " x " enables them.
        /// </summary>
        private void SQLRichTextBox_TextChanged(object sender, EventArgs e)
        {
            SQLButton.Enabled = TableButton.Enabled = SQLRichTextBox.Text.Trim().Length > 0;
        }

        private void ConfigButton_Click(object sender, EventArgs e)
        {
            // Opens semper.config from the executable's start-up folder in Notepad and does not
            // wait for the editor to close.
            System.Diagnostics.Process.Start("notepad.exe", Application.StartupPath + "\\semper.config");
        }

		/// <summary>
		/// Runs whatever text is in SQLRichTextBox as one command. It needs the
		/// SupportExecutePassword prompt to be accepted, and it re-checks for empty text because
		/// the button state can go stale.
		/// </summary>
		private void SQLButton_Click(object sender, EventArgs e)
		{
            //Check for password before performing this function
            SupportExecutePassword pwrd = new SupportExecutePassword();
            // Returns silently when the password is not accepted, so nothing runs and no message
            // is shown.
            if (!pwrd.Accepted)
                return;

            if (SQLRichTextBox.Text.Trim().Length <= 0)
                return;

			int nNumAffected;
			try
			{
                setFormBusy(true);
                // The trimmed text goes to the server as-is with no parameters. The activity entry
                // is written only after SetDataSet1 returns without throwing.
                nNumAffected = SdlDB.DBServer.SetDataSet1(SQLRichTextBox.Text.Trim());
                SdlDB.DBServer.AddActivity("SQL Command executed from Semper Support", ActivityCategory.Utilities, -1,
                    SdlCache.ActiveUserID);
                setFormBusy(false);
				MessageBox.Show(this, SdlResources.getValue("strStateExeSucc"),
                    SdlResources.getValue("strSQLCom"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
			catch(Exception excp)
			{
                setFormBusy(false);
				MessageBox.Show( this, excp.Message, 
                    SdlResources.getValue("strSQLCom"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
			}
		}
        /// <summary>
        /// Gated by the super password. Loads the stored database scripts, applies them through
        /// DoMetaUpdate, and then quits the application so it starts again on the updated schema.
        /// </summary>
        private void buttonMetaUpdate_Click(object sender, EventArgs e)
        {
            SulSuperPassword superPassword = new SulSuperPassword();
            superPassword.ShowDialog(this);
            if (!superPassword.passwordAccepted)
                return;

            // The scripts are loaded before the form is disabled. DoMetaUpdate receives them by
            // ref and may replace the object it is given.
            SdlDBScripts pDBScripts = SdlDB.DBServer.LoadDBScripts();

            // Disables the whole form directly rather than through setFormBusy, so the child
            // controls keep their own Enabled values.
            Enabled = false;
            Cursor = Cursors.WaitCursor;
            SdlDB.DBServer.DoMetaUpdate(ref pDBScripts);
            Enabled = true;
            Cursor = Cursors.Default;

            MessageBox.Show(this, 
                SdlResources.getValue("strMetaUpdate") + "\n\n" + SdlResources.getValue("strRestartSem"),
                "Semper");
            
            // Ends the process once the message is dismissed. Every other open form closes with
            // it.
            Application.Exit();
        }

        /// <summary>
        /// Opens the SQL text in a read-only table view. Before asking for the password, it refuses
        /// text containing a data-changing keyword.
        /// </summary>
        private void TableButton_Click(object sender, EventArgs e)
		{
            //1. Split the command into words and if any is delete, update or insert --> Show Only Select messege
            List<string> lstrWords = SQLRichTextBox.Text.Trim().Split(' ').ToList();

            //2. Send Message and Return
            bool bIfOnlySelectAllowed = lstrWords.Any(W => string.Compare(W, "DELETE", StringComparison.CurrentCultureIgnoreCase) == 0 ||
                                            string.Compare(W, "UPDATE", StringComparison.CurrentCultureIgnoreCase) == 0 ||
                                               string.Compare(W, "INSERT", StringComparison.CurrentCultureIgnoreCase) == 0);

            // The check compares whole words split on the space character and ignores case, so
            // "select * from SdNotes" passes and "update SdNotes set x = 1" is refused.
            if (bIfOnlySelectAllowed)
            {
                MessageBox.Show(this, "Only Select Statements are Allowed !!", "Semper", 
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            //Check for password before performing this function
            SupportExecutePassword pwrd = new SupportExecutePassword();
            // The password is asked for only after the keyword check, so a refused statement never
            // shows the prompt.
            if (!pwrd.Accepted)
                return;

            // The untrimmed text goes to SolberexTableForm, which receives it through its
            // constructor and is shown modally over this dialog.
            SolberexTableForm pTableForm = new SolberexTableForm(SQLRichTextBox.Text);
            pTableForm.ShowDialog(this);
        }

        /// <summary>
        /// Permanently deletes reservations, transactions, invoices and related history older than
        /// the picker date, then runs the database script update and quits. It is gated by the
        /// super password and a Yes/No prompt that defaults to No.
        /// </summary>
        private void buttonClearHistory_Click(object sender, System.EventArgs e)
        {
            SulSuperPassword superPassword = new SulSuperPassword();
            superPassword.ShowDialog(this);
            if (!superPassword.passwordAccepted)
                return;

            // The confirmation text is the strSureDelete resource with the picker's short date
            // filled into its placeholder.
            if (MessageBox.Show(this, string.Format(SdlResources.getValue("strSureDelete"), 
                dateTimePickerHistory.Value.ToShortDateString()), "Semper",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                int i = 0, 
                    nTransactionsDel = 0, 
                    nReservationsDel = 0, 
                    nInvoicesDel = 0;

                // The counter i records which numbered step was running, so a failure message can
                // start with that step number, e.g. "14" when the SdlMonthEnds delete throws.
                try
                {
                    SdlDB.DBServer.AddActivity("All history before " + dateTimePickerHistory.Value.ToShortDateString() + " was cleared", ActivityCategory.Utilities, -1,
                        SdlCache.ActiveUserID);
                    setFormBusy(true);

                    // These three strings are subqueries that are pasted into later statements and
                    // evaluated again on each run. Their results therefore shrink as rows are
                    // deleted, and the order of the statements below matters.
                    string sqlSelReservationIds = "(SELECT ReservationID FROM SdReservations WHERE DateDepart<=@DateDeparture)";
                    // A payment transaction (PaymentTypeID set) qualifies only when both BankDate
                    // and DateEffective fall before the cutoff. A non-payment transaction needs
                    // only DateEffective before it.
                    string sqlSelTransactionIds = "(SELECT TransactionID FROM SdTransactions WHERE (PaymentTypeID IS NOT NULL AND BankDate<@DateDeparture AND DateEffective<@DateDeparture) OR (PaymentTypeID IS NULL AND DateEffective<@DateDeparture))";
                    // Selects invoices through their SxInvoiceTransaction links, so it finds
                    // invoices only while those link rows still exist.
                    string sqlSelInvoiceIds = "(SELECT InvoiceID FROM SdInvoices WHERE InvoiceID IN (SELECT InvoiceID FROM SxInvoiceTransaction WHERE TransactionID IN " + sqlSelTransactionIds + "))";

                    List<DBParam> pParam = new List<DBParam>();
                    DBParam sDBParam = new DBParam();
                    sDBParam.Name = "@DateDeparture";
                    sDBParam.DBType = DbType.DateTime;
                    // Date strips the time of day. Picking 15 March 14:30 gives 15 March 00:00, so
                    // "<" keeps items dated on the 15th, while the reservation subquery's "<="
                    // takes departures up to midnight that starts the 15th.
                    sDBParam.Value = dateTimePickerHistory.Value.Date;
                    pParam.Add(sDBParam);

                    // The MetaDropConstraints procedure runs first, so the following deletes can
                    // remove rows in an order that ignores parent and child links between tables.
                    i = 1;
                    SdlDB.DBServer.SetDataSetStoredProcedure1("MetaDropConstraints");
                    i = 2;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdNotes WHERE ReservationID IN " + sqlSelReservationIds,
                        pParam);
                    i = 3;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SxReservationContacts WHERE ReservationID IN " + sqlSelReservationIds, 
                        pParam);
                    i = 4;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdARInvoices WHERE InvoiceID IN " + sqlSelInvoiceIds, pParam);
                    i = 5;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdQuoteTransactions WHERE ((PaymentTypeID IS NOT NULL AND BankDate<@DateDeparture) OR (PaymentTypeID IS NULL AND DateEffective<@DateDeparture))",
                        pParam);
                    i = 6;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdCreditNotes WHERE InvoiceID IN " + sqlSelInvoiceIds, pParam);
                    i = 7;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdCommissions WHERE TransactionID IN " + sqlSelTransactionIds, pParam);
                    i = 8;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdReceipts WHERE TransactionID IN " + sqlSelTransactionIds, pParam);
                    i = 9;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SxReservationTransaction WHERE TransactionID IN " + sqlSelTransactionIds, pParam);
                    i = 10;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SxTransactionInvoice WHERE TransactionID IN " + sqlSelTransactionIds, pParam);


                    i = 11;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdPosTransactions WHERE EffDate<@DateDeparture", pParam);
                    i = 12;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdTelTransactions WHERE EffDate<@DateDeparture", pParam);

                    i = 13;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdSalesRecon WHERE SalesReconDate<@DateDeparture", pParam);
                    i = 14;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdlMonthEnds WHERE MonthEndDate<@DateDeparture", pParam);
                    i = 15;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdlAccountingExports WHERE DateClosed<@DateDeparture", pParam);
                    i = 16;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdlMonthlySuspense WHERE MonthEndID IS NOT NULL AND MonthEndID NOT IN (SELECT MonthEndID FROM SdlMonthEnds)", pParam);

                    i = 17;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdActivities WHERE ActionDate<@DateDeparture", pParam);
                    i = 18;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdFileAttachments WHERE ReservationID IN " + sqlSelReservationIds, pParam);
                    i = 19;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SxConsCashup WHERE DateCashedUp<@DateDeparture", pParam);
                    i = 20;
                    // Step 20 counts invoice deletions. It must run before step 22 removes the
                    // SxInvoiceTransaction rows, because sqlSelInvoiceIds finds invoices through
                    // those rows.
                    nInvoicesDel += SdlDB.DBServer.SetDataSet2("DELETE FROM SdInvoices WHERE InvoiceID IN " + sqlSelInvoiceIds, pParam);
                    i = 21;
                    nReservationsDel += SdlDB.DBServer.SetDataSet2("DELETE FROM SdReservations WHERE ReservationID IN " + sqlSelReservationIds, pParam);
                    i = 22;
                    // Steps 1 to 22 that use sqlSelTransactionIds must all run before step 23
                    // deletes the transactions, because afterwards that subquery matches nothing.
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SxInvoiceTransaction WHERE TransactionID IN " + sqlSelTransactionIds, pParam);
                    i = 23;
                    // The WHERE clause repeats the conditions in sqlSelTransactionIds, so the
                    // count shows how many transactions matched the cutoff.
                    nTransactionsDel += SdlDB.DBServer.SetDataSet2("DELETE FROM SdTransactions WHERE ((PaymentTypeID IS NOT NULL AND BankDate<@DateDeparture AND DateEffective<@DateDeparture) OR (PaymentTypeID IS NULL AND DateEffective<@DateDeparture))",
                        pParam);

                    i = 24;
                    // Steps 24 to 30 remove orphans: rows whose invoice, transaction, reservation
                    // or cash-up reference no longer matches a surviving row. Invoices removed
                    // here are added to nInvoicesDel as well.
                    nInvoicesDel += SdlDB.DBServer.SetDataSet2("DELETE FROM SdInvoices WHERE InvoiceID NOT IN (SELECT InvoiceID FROM SxInvoiceTransaction)", pParam);
                    i = 25;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdInvoices WHERE ReservationID IS NOT NULL AND ReservationID NOT IN (SELECT ReservationID FROM SdReservations)", pParam);
                    i = 26;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SxInvoiceTransaction WHERE InvoiceID IS NOT NULL AND InvoiceID NOT IN (SELECT InvoiceID FROM SdInvoices)", pParam);
                    i = 27;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SxInvoiceTransaction WHERE TransactionID IS NOT NULL AND TransactionID NOT IN (SELECT TransactionID FROM SdTransactions)", pParam);
                    i = 28;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdTransactions WHERE ReservationID IS NOT NULL AND ReservationID NOT IN (SELECT ReservationID FROM SdReservations)", pParam);
                    i = 29;
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SdTransactions WHERE Transferedfrom_ReservationID IS NOT NULL AND Transferedfrom_ReservationID NOT IN (SELECT ReservationID FROM SdReservations)", pParam);
                    i = 30;
                    // Removes cash-up records whose number is no longer used by any remaining
                    // transaction.
                    SdlDB.DBServer.SetDataSet2("DELETE FROM SxCashUps WHERE CashUpNumber NOT IN "
                        + " (SELECT CashUpNumber FROM SdTransactions GROUP BY CashUpNumber)", pParam);


                    setFormBusy(false);
                    // Reports three totals: transactions from step 23, invoices from steps 20 and
                    // 24 combined, and reservations from step 21.
                    MessageBox.Show(this, 
                        SdlResources.getValue("strFollData") + "\n\n"
                        + string.Format(SdlResources.getValue("strDataDel"), nTransactionsDel + "\n\n", nInvoicesDel + "\n\n", nReservationsDel)
                        + "\n\n" + SdlResources.getValue("strDBReInd"), "Semper");

                    // Runs the same script-driven update as buttonMetaUpdate_Click, after the
                    // deletes and after the summary message has been read.
                    SdlDBScripts pDBScripts = SdlDB.DBServer.LoadDBScripts();

                    Enabled = false;
                    Cursor = Cursors.WaitCursor;
                    SdlDB.DBServer.DoMetaUpdate(ref pDBScripts);
                    Enabled = true;
                    Cursor = Cursors.Default;

                    MessageBox.Show(this, 
                        SdlResources.getValue("strMetaUpdate") + "\n\n" + SdlResources.getValue("strRestartSem"),
                        "Semper");
                    
                    Application.Exit();
                }
                catch (Exception excp)
                {
                    // The message starts with the step number in i, followed by the exception text
                    // and any inner exception text. The main exception text is also written to the
                    // log.
                    setFormBusy(false);
                    if(excp.InnerException == null)
                        MessageBox.Show(this, i + "\n\n" + excp.Message, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show(this, i + "\n\n" + excp.Message + "\n\n" + excp.InnerException.Message, 
                            "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    SdlDB.WriteLog(excp.Message, SdlDB.LogType.LOG_EXCEPTION);
                }
            }
        }

        /// <summary>
        /// Undoes the most recent day end, i.e. the highest SalesReconID. It unlinks transactions
        /// from it, deletes its SdSalesRecon and SdClosingStock rows, and rewinds the sequence.
        /// </summary>
        private void buttonRemoveLastDayEnd_Click(object sender, EventArgs e)
        {
            //Check for password
            SulSuperPassword superPassword = new SulSuperPassword();
            superPassword.ShowDialog(this);
            if (!superPassword.passwordAccepted)
                return;

            if (MessageBox.Show(this, "Are you sure you want to permanently reverse the last day end ?",
                "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                setFormBusy(true);
                int n = -1;
                string strSQL = "";
                try
                {
                    // The highest ID is taken to be the latest day end. When the table is empty, n
                    // stays -1 and the "No day ends were found" branch runs.
                    strSQL = "SELECT TOP 1 SalesReconID FROM SdSalesRecon ORDER BY SalesReconID DESC";
                    DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(strSQL));
                    // Only the first column of the single returned row is read and converted to an
                    // int by SQLGetId.
                    if (dt.Rows.Count > 0) n = SdlDB.SQLGetId(dt.Rows[0].ItemArray[0]);

                    if (n > 0)
                    {
                        List<DBParam> pParam = new List<DBParam>();
                        DBParam sDBParam = new DBParam();
                        sDBParam.Name = "@SalesReconID";
                        sDBParam.DBType = DbType.Int32;
                        sDBParam.Value = n;
                        pParam.Add(sDBParam);

                        // Each column that can point at this day end is reset on its own.
                        // SalesReconID and Reversed_SalesReconID go back to NULL, while
                        // Debtors_DayEnd and InHouse_DayEnd go back to 0.
                        SdlDB.DBServer.SetDataSet2("UPDATE SdTransactions SET SalesReconID = NULL WHERE SalesReconID = @SalesReconID", pParam);
                        SdlDB.DBServer.SetDataSet2("UPDATE SdTransactions SET Debtors_DayEnd = 0 WHERE Debtors_DayEnd = @SalesReconID", pParam);
                        SdlDB.DBServer.SetDataSet2("UPDATE SdTransactions SET InHouse_DayEnd = 0 WHERE InHouse_DayEnd = @SalesReconID", pParam);
                        SdlDB.DBServer.SetDataSet2("UPDATE SdTransactions SET Reversed_SalesReconID = NULL WHERE Reversed_SalesReconID = @SalesReconID", pParam);
                        SdlDB.DBServer.SetDataSet2("DELETE FROM SdSalesRecon WHERE SalesReconID = @SalesReconID", pParam);
                        // Setting NextValue to n lets the next day end reuse this ID. Reversing ID
                        // 42 sets NextValue = 42.
                        SdlDB.DBServer.SetDataSet2("UPDATE SsSequences SET NextValue = @SalesReconID WHERE TableName = 'SdSalesRecon'", pParam);
                        SdlDB.DBServer.SetDataSet2("DELETE FROM SdClosingStock WHERE DayEndID = @SalesReconID", pParam);
                        // When the first day end (ID 1) is reversed, rows carrying the marker
                        // value -2 get the same cleanup, apart from the sequence update.
                        if (n == 1)
                        {
                            pParam = new List<DBParam>();
                            sDBParam.Name = "@SalesReconID";
                            sDBParam.DBType = DbType.Int32;
                            sDBParam.Value = -2;
                            pParam.Add(sDBParam);
                            SdlDB.DBServer.SetDataSet2("UPDATE SdTransactions SET SalesReconID = NULL WHERE SalesReconID = @SalesReconID", pParam);
                            SdlDB.DBServer.SetDataSet2("UPDATE SdTransactions SET Debtors_DayEnd = 0 WHERE Debtors_DayEnd = @SalesReconID", pParam);
                            SdlDB.DBServer.SetDataSet2("UPDATE SdTransactions SET InHouse_DayEnd = 0 WHERE InHouse_DayEnd = @SalesReconID", pParam);
                            SdlDB.DBServer.SetDataSet2("UPDATE SdTransactions SET Reversed_SalesReconID = NULL WHERE Reversed_SalesReconID = @SalesReconID", pParam);
                            SdlDB.DBServer.SetDataSet2("DELETE FROM SdSalesRecon WHERE SalesReconID = @SalesReconID", pParam);
                            SdlDB.DBServer.SetDataSet2("DELETE FROM SdClosingStock WHERE DayEndID = @SalesReconID", pParam);
                        }
                        // The audit text includes the reversed ID, e.g. "Day end #42 was
                        // reversed".
                        SdlDB.DBServer.AddActivity("Day end #" + n.ToString() + " was reversed", ActivityCategory.Utilities, -1, SdlCache.ActiveUserID);
                        setFormBusy(false);
                        MessageBox.Show(this, "Last Day End successfully reversed ! ", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        setFormBusy(false);
                        MessageBox.Show(this, "No day ends were found", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                catch (Exception excp)
                {
                    setFormBusy(false); 
                    MessageBox.Show(this, excp.Message, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Undoes the most recent month end: it unlinks transactions, deletes the SdlMonthEnds row
        /// and its suspense rows, and rewinds the SdlMonthEnds sequence to that ID.
        /// </summary>
        private void buttonRemoveLastMonthEnd_Click(object sender, EventArgs e)
        {
            //Check for password
            SulSuperPassword superPassword = new SulSuperPassword();
            superPassword.ShowDialog(this);
            if (!superPassword.passwordAccepted)
                return;

            if (MessageBox.Show(this, "Are you sure you want to permanently reverse the last month end ?",
                "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                setFormBusy(true);
                int n = -1;
                try
                {
                    // Takes the highest MonthEndID. An empty table leaves n at -1, and the user
                    // gets "No month ends were found".
                    DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT TOP 1 MonthEndID FROM SdlMonthEnds ORDER BY MonthEndID DESC"));
                    if (dt.Rows.Count > 0) n = SdlDB.SQLGetId(dt.Rows[0].ItemArray[0]);

                    if (n > 0)
                    {
                        List<DBParam> pParam = new List<DBParam>();
                        DBParam sDBParam = new DBParam();
                        sDBParam.Name = "@MonthEndID";
                        sDBParam.DBType = DbType.Int32;
                        sDBParam.Value = n;
                        pParam.Add(sDBParam);

                        // Transactions are detached before the month end row is deleted, so no
                        // transaction keeps pointing at a removed ID.
                        SdlDB.DBServer.SetDataSet2("UPDATE SdTransactions SET MonthEndID = NULL WHERE MonthEndID = @MonthEndID", pParam);
                        SdlDB.DBServer.SetDataSet2("UPDATE SdTransactions SET Reversed_MonthEndID = NULL WHERE Reversed_MonthEndID = @MonthEndID", pParam);
                        
                        SdlDB.DBServer.SetDataSet2("DELETE FROM SdlMonthEnds WHERE MonthEndID = @MonthEndID", pParam);
                        SdlDB.DBServer.SetDataSet2("UPDATE SdlMonthEnds SET GLOpenBalance = 0, GLCloseBalance = 0, GLDateCreated = NULL WHERE MonthEndID = @MonthEndID", pParam);
                        SdlDB.DBServer.SetDataSet2("DELETE FROM SdlMonthlySuspense WHERE MonthEndID = @MonthEndID", pParam);
                        // As with day ends, reversing MonthEndID 7 sets NextValue to 7, so that ID
                        // is issued again.
                        SdlDB.DBServer.SetDataSet2("UPDATE SsSequences SET NextValue = @MonthEndID WHERE TableName = 'SdlMonthEnds'", pParam);
                        SdlDB.DBServer.AddActivity("Last month end was reversed", ActivityCategory.Utilities, -1, SdlCache.ActiveUserID);
                        setFormBusy(false);
                        MessageBox.Show(this, "Last Month End successfully reversed ! ", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        setFormBusy(false);
                        MessageBox.Show(this, "No month ends were found", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                catch (Exception excp)
                {
                    setFormBusy(false);
                    MessageBox.Show(this, excp.Message, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

		/// <summary>
		/// Disables or re-enables every direct child of the form and switches between the wait
		/// cursor and the default cursor. Callers pair true with false on both the success and the
		/// exception path.
		/// </summary>
		private void setFormBusy(bool pIsBusy)
		{
			if(pIsBusy)
            {
                Cursor = Cursors.WaitCursor;
                // Disabling a top-level control also blocks input to any controls nested inside
                // it.
                foreach (Control pctrl in Controls)
                {
                    pctrl.Enabled = false;
                }
            }
			else
            {
				// Re-enabling sets every control to Enabled = true, whatever state it had before
				// busy mode.
				foreach(Control pctrl in Controls)
				{
					pctrl.Enabled = true;
				}
			    Cursor = Cursors.Default;
			}
		}

        /// <summary>
        /// Opens SolberexActiveTransInactiveRes modally over this dialog. No password is needed.
        /// </summary>
        private void TransButton_Click(object sender, EventArgs e)
        {
            SolberexActiveTransInactiveRes form = new SolberexActiveTransInactiveRes();
            form.ShowDialog(this);
        }

        /// <summary>
        /// Clears the GL figures of the latest month end that has a GL reconciliation and deletes
        /// its suspense rows. The month end row itself stays.
        /// </summary>
        private void buttonReverseLastGLRecon_Click(object sender, EventArgs e)
        {
            SulSuperPassword superPassword = new SulSuperPassword();
            superPassword.ShowDialog(this);
            if (!superPassword.passwordAccepted)
                return;

            if (MessageBox.Show(this, "Are you sure you want to permanently reverse the last GL Reconciliation ?",
                "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                setFormBusy(true);
                int n = -1;
                try
                {
                    // Only month ends with GLDateCreated set count as reconciled, so repeated use
                    // walks backwards one reconciliation at a time.
                    DataTable dt = SdlDB.GetDataSetTable(
                        SdlDB.DBServer.GetDataSet1("SELECT TOP 1 MonthEndID FROM SdlMonthEnds WHERE GLDateCreated IS NOT NULL ORDER BY MonthEndID DESC"));
                    if (dt.Rows.Count > 0) n = SdlDB.SQLGetId(dt.Rows[0].ItemArray[0]);

                    if (n > 0)
                    {
                        List<DBParam> pParam = new List<DBParam>();
                        DBParam sDBParam = new DBParam();
                        sDBParam.Name = "@MonthEndID";
                        sDBParam.DBType = DbType.Int32;
                        sDBParam.Value = n;
                        pParam.Add(sDBParam);

                        // Zeroes both balances and nulls GLDateCreated, which drops this month end
                        // out of the lookup above for the next reversal.
                        int I = SdlDB.DBServer.SetDataSet2("UPDATE SdlMonthEnds SET GLOpenBalance = 0, GLCloseBalance = 0, GLDateCreated = NULL WHERE MonthEndID = @MonthEndID", pParam);
                        int k = SdlDB.DBServer.SetDataSet2("DELETE FROM SdlMonthlySuspense WHERE MonthEndID = @MonthEndID", pParam);
                    }
                    else
                    {
                        setFormBusy(false);
                        MessageBox.Show(this, "No GL Reconciliation was found", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    SdlDB.DBServer.AddActivity("Last GL Reconciliation was reversed", ActivityCategory.Utilities, -1, SdlCache.ActiveUserID);
                    setFormBusy(false);
                    MessageBox.Show(this, SdlResources.getValue("strStateExeSucc"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception excp)
                {
                    setFormBusy(false);
                    MessageBox.Show(this, excp.Message, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Wipes stock transactions, purchase orders and closing-stock data, and nulls the cost and
        /// price values. It then logs the action and quits the application.
        /// </summary>
        private void ClearStockButton_Click(object sender, EventArgs e)
        {
            SulSuperPassword superPassword = new SulSuperPassword();
            superPassword.ShowDialog(this);
            if (!superPassword.passwordAccepted)
                return;

            if (MessageBox.Show(this, "Are you sure you want to clear all stock history ?",
                "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Sends all of the statements as one batch through a single SetDataSet1 call. The
                // three closing-stock sequences restart at 1.
                SdlDB.DBServer.SetDataSet1("DELETE FROM SdlGoodsReceivedheader "
                    + "DELETE FROM SdlGoodsReceivedDetail "
                    + "DELETE FROM SdlGoodsReturnedDetail DELETE FROM SdlGoodsOnHand DELETE FROM SdlIssuedStock "
                    + "DELETE FROM SdlStockSchedule DELETE FROM SdlStockTake DELETE FROM SdlStockTransfer "
                    + "DELETE FROM SdlPurchaseOrderDetail DELETE FROM SdlPurchaseOrderHeader "
                    + "UPDATE SdlProducts SET CostPrice = NULL "
                    + "UPDATE SdlProducts SET Price = NULL "
                    + "UPDATE SdlRecipeProductsQty SET CostPrice = NULL "
                    + "DELETE FROM SdlStockLoss "
                    + "DELETE FROM SdClosingStockList; UPDATE SsSequences SET NextValue = 1 WHERE TableName = 'SdClosingStockList'; "
                    + "DELETE FROM SdClosingStock; UPDATE SsSequences SET NextValue = 1 WHERE TableName = 'SdClosingStock'; "
                    + "DELETE FROM SdClosingStockData; UPDATE SsSequences SET NextValue = 1 WHERE TableName = 'SdClosingStockData'; "
                    );

                // The audit entry uses the Stock category, not Utilities.
                SdlDB.DBServer.AddActivity("Stock history has been cleared", ActivityCategory.Stock, -1, SdlCache.ActiveUserID);
                MessageBox.Show(this, "All stock has been cleared successfully !\n\n"
                        + SdlResources.getValue("strRestartSem"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Application.Exit();
            }
        }

        /// <summary>
        /// Asks the server to invoice history transactions up to the first day of the picker's
        /// month. A wait dialog stays up during the call.
        /// </summary>
        private void InvAllHistoryTransButton_Click(object sender, EventArgs e)
        {
            SulSuperPassword superPassword = new SulSuperPassword();
            superPassword.ShowDialog(this);
            if (!superPassword.passwordAccepted)
                return;

            // Drops the day, so a picker value of 17 August gives 1 August.
            DateTime date = new DateTime(dateTimePickerHistory.Value.Year, dateTimePickerHistory.Value.Month, 1);
            date = date.Date;
            if (MessageBox.Show(this, "All reservations older than " + date.ToShortDateString() + " will be invoiced.\n\nContinue?",
                "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The wait dialog is closed with kill() on both outcomes before the result message
                // is shown.
                SulWaitDiag wb = new SulWaitDiag("Invoicing Transactions...", "");

                if (SdlDB.DBServer.InvoiceAllHistoryTransactions(date, SdlCache.ActiveUserID))
                {
                    wb.kill();
                    MessageBox.Show(this, "All transactions were succesfully invoiced!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    wb.kill();
                    MessageBox.Show(this, "There was an error invoicing all transactions!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// After a strong warning, clears all accounting data through ClearMBO and then quits the
        /// application.
        /// </summary>
        private void MBOResetButton_Click(object sender, EventArgs e)
        {
            SulSuperPassword superPassword = new SulSuperPassword();
            superPassword.ShowDialog(this);
            if (!superPassword.passwordAccepted)
                return;

            if (MessageBox.Show(this, "This will clear ALL Accounting data.\n\nWARNING : Clearing all Accounting data will require you to manually clear your company on Sage One, create a new company and re-upload your GL Codes before being able to do a new create. \n\nContinue ?",
                "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SulWaitDiag wb = new SulWaitDiag("Clearing Accounting Data...", "");

                // Runs without a try/catch, so the wait dialog is closed only when ClearMBO
                // returns normally.
                SdlDB.DBServer.ClearMBO();

                wb.kill();
                MessageBox.Show(this, "Accounting cleared successfully !\n\n"
                        + SdlResources.getValue("strRestartSem"), "Semper");
                Application.Exit();
            }
        }

        /// <summary>
        /// Together with dateTimePickerHistory_MouseHover, sets two latched flags. When the second
        /// of the two becomes true, a message box is shown.
        /// </summary>
        private void PCNameTextBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (mSkipExPwrd1)
                return;
            // Becomes true only when Alt alone is held during the click. Once true, the check at
            // the top of the method returns early on later clicks.
            mSkipExPwrd1 = Control.ModifierKeys == Keys.Alt;
            if (mSkipExPwrd1 && mSkipExPwrd2)
                MessageBox.Show("Easter Egg Accepted ! ｡◕‿◕｡", "Success (•̀ᴗ•́)و", 
                    MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Hovering over the date picker works like the PC name click, with its own flag.
        /// </summary>
        private void dateTimePickerHistory_MouseHover(object sender, EventArgs e)
        {
            if (mSkipExPwrd2)
                return;
            // Needs exactly Ctrl+Alt held. Ctrl+Alt+Shift makes the comparison false.
            mSkipExPwrd2 =  Control.ModifierKeys == (Keys.Control | Keys.Alt);
            if (mSkipExPwrd1 && mSkipExPwrd2)
                MessageBox.Show("Easter Egg Accepted ! ｡◕‿◕｡", "Success (•̀ᴗ•́)و",
                    MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Deletes the latest accounting close, but only when that close has no DateExported value.
        /// </summary>
        private void DeleteLastCloseButton_Click(object sender, EventArgs e)
        {
            SulSuperPassword superPassword = new SulSuperPassword();
            superPassword.ShowDialog(this);
            if (!superPassword.passwordAccepted)
                return;

            //check that the last close has not been exported
            DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1("SELECT DateExported FROM "
                + "SdlAccountingExports WHERE AccountingExportID=(SELECT MAX(AccountingExportID) FROM SdlAccountingExports)"));

            // The query returns the row with the highest AccountingExportID. No row means there is
            // no close to delete, and any non-null DateExported in the result blocks the delete.
            if (dt.Rows.Count < 1)
            {
                MessageBox.Show(this, "No previous closes exist. Delete was unsuccessful!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            //Check to see if the last export date is null
            if(dt.Rows.Cast<DataRow>().Any(D=> D.ItemArray[0] != DBNull.Value))
            {
                MessageBox.Show(this, "The last close can't be deleted, because it has already been exported!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // ClearLastAccountingExport runs only after the user confirms. No activity entry is
            // written here.
            if (MessageBox.Show(this, "This will delete the last accounting close.\n\nContinue ?", "Semper",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SdlDB.DBServer.ClearLastAccountingExport();
                MessageBox.Show(this, "The last accounting close was deleted !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonCheckComms_Click(object sender, EventArgs e)
        {
            SolberexVerifyComms verifyCommsForm = new SolberexVerifyComms();
            verifyCommsForm.ShowDialog(this);
        }

        /// <summary>
        /// Works like InvAllHistoryTransButton_Click, but calls InvoiceAllHistoryCancellationFees
        /// with the first day of the picker's month.
        /// </summary>
        private void InvAllCancellationFeesButton_Click(object sender, EventArgs e)
        {
            SulSuperPassword superPassword = new SulSuperPassword();
            superPassword.ShowDialog(this);
            if (!superPassword.passwordAccepted)
                return;

            // The picker date is reduced to the first day of its month, e.g. 17 August becomes 1
            // August.
            DateTime date = new DateTime(dateTimePickerHistory.Value.Year, dateTimePickerHistory.Value.Month, 1);
            date = date.Date;
            if (MessageBox.Show(this, "All cancellation fees older than " + date.ToShortDateString() + " will be invoiced.\n\nContinue?",
                "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SulWaitDiag wb = new SulWaitDiag("Invoicing Cancellation Fees...", "");

                if (SdlDB.DBServer.InvoiceAllHistoryCancellationFees(date, SdlCache.ActiveUserID))
                {
                    wb.kill();
                    MessageBox.Show(this, "All transactions were succesfully invoiced!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    wb.kill();
                    MessageBox.Show(this, "There was an error invoicing all transactions!", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Opens SulDevices modally without an owner form.
        /// </summary>
        private void devicesBtn_Click(object sender, EventArgs e)
        {
            SulDevices devForm = new SulDevices();
            devForm.ShowDialog();
        }

        /// <summary>
        /// Runs the DeleteProducts stored procedure after the super password and a confirmation.
        /// The prompt asks the user to clear stock first.
        /// </summary>
        private void buttonClearProducts_Click(object sender, EventArgs e)
        {
            SulSuperPassword superPassword = new SulSuperPassword();
            superPassword.ShowDialog(this);
            if (!superPassword.passwordAccepted)
                return;

            if (MessageBox.Show(this, "Are you sure you want to clear all your non-accommodation products not linked to any transactions ?"
                + "\n\nPlease clear your stock before continuing.",
                "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    setFormBusy(true);
                    SdlDB.DBServer.SetDataSetStoredProcedure1("DeleteProducts");
                    setFormBusy(false);

                    MessageBox.Show(this, SdlResources.getValue("strStateExeSucc") 
                        + "\n\n" + SdlResources.getValue("strRestartSem"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // The activity entry is written after the success message is dismissed and
                    // right before the application exits.
                    SdlDB.DBServer.AddActivity("User deleted all products not linked to transactions", ActivityCategory.Stock, -1, SdlCache.ActiveUserID);
                    Application.Exit();
                }
                catch (Exception excp)
                {
                    setFormBusy(false);
                    MessageBox.Show(this, excp.Message, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Runs the FixRates stored procedure straight away, without the super password check or
        /// the confirmation prompt that the other data-changing buttons use.
        /// </summary>
        private void buttonCheckRates_Click(object sender, EventArgs e)
        {
            try
            {
                setFormBusy(true);
                SdlDB.DBServer.SetDataSetStoredProcedure1("FixRates");
                setFormBusy(false);
                MessageBox.Show(this, SdlResources.getValue("strStateExeSucc"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception excp)
            {
                setFormBusy(false);
                MessageBox.Show(this, excp.Message, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Recalculates the accounting balances on the server after the super password and a
        /// confirmation.
        /// </summary>
        private void buttonRecalcCloses_Click(object sender, EventArgs e)
        {
            SulSuperPassword superPassword = new SulSuperPassword();
            superPassword.ShowDialog(this);
            if (!superPassword.passwordAccepted)
                return;

            if (MessageBox.Show(this, "Are you sure you want to recalculate the accounting balances ?",
                "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    setFormBusy(true);
                    // A false result is reported as a failure and no activity entry is written. A
                    // thrown exception goes to the catch block.
                    if (SdlDB.DBServer.RecalcAccountingBalances())
                    {
                        SdlDB.DBServer.AddActivity("Accounting balances recalculated", ActivityCategory.Utilities, -1, SdlCache.ActiveUserID);
                        setFormBusy(false);
                        MessageBox.Show(this, "Accounting balances recalculated successfully ! ", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        setFormBusy(false);
                        MessageBox.Show(this, "Could not recalculate accounting balances, check the logs for more info !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                catch (Exception excp)
                {
                    setFormBusy(false);
                    MessageBox.Show(this, excp.Message, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Undoes the latest stock close. It deletes the SdClosingStockList row and the
        /// SdClosingStock and SdClosingStockData rows for that close, and moves the three related
        /// sequences back.
        /// </summary>
        private void buttonReverseLastStockClose_Click(object sender, EventArgs e)
        {
            SulSuperPassword superPassword = new SulSuperPassword();
            superPassword.ShowDialog(this);
            if (!superPassword.passwordAccepted)
                return;

            if (MessageBox.Show(this, "Are you sure you want to permanently reverse the last stock close ?",
                "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                setFormBusy(true);
                int n = -1;
                string strSQL = "";
                try
                {
                    // The highest ClosingStockListID is taken to be the latest close. An empty
                    // table leaves n at -1.
                    strSQL = "SELECT TOP 1 ClosingStockListID FROM SdClosingStockList ORDER BY ClosingStockListID DESC";
                    DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(strSQL));
                    if (dt.Rows.Count > 0) n = SdlDB.SQLGetId(dt.Rows[0].ItemArray[0]);

                    if (n > 0)
                    {
                        List<DBParam> pParam = new List<DBParam>();
                        DBParam sDBParam = new DBParam();
                        sDBParam.Name = "@ClosingStockListID";
                        sDBParam.DBType = DbType.Int32;
                        sDBParam.Value = n;
                        pParam.Add(sDBParam);

                        SdlDB.DBServer.SetDataSet2("DELETE FROM SdClosingStockList WHERE ClosingStockListID = @ClosingStockListID", pParam);
                        // The list sequence is set to the reversed ID. Reversing close 12 sets
                        // NextValue = 12.
                        SdlDB.DBServer.SetDataSet2("UPDATE SsSequences SET NextValue = @ClosingStockListID WHERE TableName = 'SdClosingStockList'", pParam);
                        SdlDB.DBServer.SetDataSet2("DELETE FROM SdClosingStock WHERE ClosingStockListID = @ClosingStockListID", pParam);
                        // The detail sequence is rebuilt from the highest remaining ClosingStockID
                        // plus one, e.g. 310 gives 311. It falls back to 1 when no rows remain, so
                        // it must run after the delete above it.
                        SdlDB.DBServer.SetDataSet2("UPDATE SsSequences SET NextValue = ISNULL((SELECT TOP 1 (ClosingStockID + 1) FROM SdClosingStock ORDER BY ClosingStockID DESC),1) WHERE TableName = 'SdClosingStock'", pParam);
                        SdlDB.DBServer.SetDataSet2("DELETE FROM SdClosingStockData WHERE ClosingStockListID = @ClosingStockListID", pParam);
                        // Same rule for SdClosingStockData: the largest ID left plus one, or 1
                        // when the table is empty.
                        SdlDB.DBServer.SetDataSet2("UPDATE SsSequences SET NextValue = ISNULL((SELECT TOP 1 (ClosingStockDataID + 1) FROM SdClosingStockData ORDER BY ClosingStockDataID DESC),1) WHERE TableName = 'SdClosingStockData'", pParam);
                        SdlDB.DBServer.AddActivity("Stock Close #"+n.ToString()+" was reversed", ActivityCategory.Utilities, -1, SdlCache.ActiveUserID);

                        setFormBusy(false);
                        MessageBox.Show(this, "Last Stock Close successfully reversed ! ", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        setFormBusy(false);
                        MessageBox.Show(this, "No Stock Closes were found", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                catch (Exception excp)
                {
                    setFormBusy(false);
                    MessageBox.Show(this, excp.Message, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
    }
}
