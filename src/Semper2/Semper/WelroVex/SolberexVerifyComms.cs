/*
 * Opens a window that times one query against the Semper server's database and lists the outcome.
 * The check runs once on opening, because the Load event runs the same handler as the Check
 * button, and again on each Check press. Each check appends a line stamped with the local time, so
 * earlier results stay in the list for comparison.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using SdlBase;

namespace WelroVex
{
    /// <summary>
    /// Checks the communication with the Semper server: a round trip to its database, and how long it took.
    /// </summary>
    public class SolberexVerifyComms : FormTemplate
    {
        private ListBox ResultsListBox;
        private Button CheckButton;
        private Button CloseButton;

        public SolberexVerifyComms()
        {
            ResultsListBox = new ListBox { Name = "ResultsListBox", Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(460, 160) };
            CheckButton = new Button { Name = "CheckButton", Text = "Check", Location = new System.Drawing.Point(316, 182), Size = new System.Drawing.Size(75, 25) };
            CloseButton = new Button { Name = "CloseButton", Text = "Close", Location = new System.Drawing.Point(397, 182), Size = new System.Drawing.Size(75, 25), DialogResult = DialogResult.Cancel };
            CheckButton.Click += new EventHandler(CheckButton_Click);
            Controls.AddRange(new Control[] { ResultsListBox, CheckButton, CloseButton });
            ClientSize = new System.Drawing.Size(484, 219);
            CancelButton = CloseButton;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Verify Communication";
            Load += new EventHandler(CheckButton_Click);
        }

        private void CheckButton_Click(object sender, EventArgs e)
        {
            // The watch starts before the query, so the milliseconds shown are the time from the
            // call to its answer, as seen from this PC.
            Stopwatch watch = Stopwatch.StartNew();
            try
            {
                // Counts the rows of sqlite_master whose type is 'table', which is the number of
                // tables in the database; any answer shows the connection works.
                int tables = SdlDB.DBServer.CountRows("sqlite_master", "WHERE type = 'table'");
                ResultsListBox.Items.Add(DateTime.Now.ToLongTimeString() + "  Semper server : connected, " + tables + " tables, "
                    + watch.ElapsedMilliseconds + " ms");
            }
            catch (Exception excp)
            {
                // A failure is listed with its message instead of a count, so the window stays
                // open and Check can be pressed again.
                ResultsListBox.Items.Add(DateTime.Now.ToLongTimeString() + "  Semper server : " + excp.Message);
            }
        }
    }
}
