/*
 * Shows, in a grid, the table the server returns for the name given to the constructor, and titles
 * the dialog with that name. The name is only used once the form loads. A blank name or a null
 * result leaves the title as "Unknown Command". A thrown error closes the form and shows the error
 * message.
 */
using System;
using System.Data;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF.Structs;

namespace WelroVex
{
    public partial class SolberexTableForm : FormTemplate
    {
        private string mTableName;

        public SolberexTableForm(string pTableName)
        {
            InitializeComponent();
            
            mTableName                          = pTableName;
        }

        private void SolberexTableForm_Load(object sender, EventArgs e)
        {
            if (mTableName.Trim() == "")
            {
                Text                            = "Unknown Command";
                return;
            }
            else
            {
                Text                            = mTableName.Trim();

                try
                {
                    DataTable dataTable         = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(mTableName.Trim()));

                    if (dataTable == null)
                        Text                    = "Unknown Command";
                    else
                        dataGridViewTable.DataSource        = dataTable;
                }
                catch (Exception exception)
                {
                    // The form is closed before the message is shown, and the return skips
                    // maximizing. A null table does not return, so it still maximizes with the
                    // "Unknown Command" title.
                    Close();
                    MessageBox.Show(this, "Unknown Command" + "\n\n" + exception.Message, "Semper", MessageBoxButtons.OK);
                    return;
                }

                WindowState                     = FormWindowState.Maximized;
            }
        }
    }
}
