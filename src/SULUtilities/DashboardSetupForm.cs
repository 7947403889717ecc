/*
 * Lets the user tick which of a fixed set of dashboard items to show. The constructor ticks each
 * item whose exact name is in the given comma-separated string, with null read as empty. OK
 * rebuilds UsersDashboardItems from the ticked items, in list order. Close leaves it as it was
 * given.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SdlBase;

namespace WelroVex
{
    // The items that the user's dashboard shows, kept as their names separated by commas.
    public class DashboardSetupForm : FormTemplate
    {
        private static readonly string[] mItems = { "Arrivals", "Departures", "In House", "Occupancy", "Revenue", "Reminders" };

        private CheckedListBox ItemsListBox;
        private Button OKButton;
        private Button CloseButton;

        public string UsersDashboardItems { get; private set; }

        public DashboardSetupForm(string pDashboardItems)
        {
            InitializeComponent();
            UsersDashboardItems = pDashboardItems ?? "";
            // Names must match exactly: "Arrivals, Revenue" splits into "Arrivals" and " Revenue",
            // so only Arrivals is ticked.
            string[] chosen = UsersDashboardItems.Split(',');
            foreach (string item in mItems)
                ItemsListBox.Items.Add(item, chosen.Contains(item));
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            UsersDashboardItems = string.Join(",", ItemsListBox.CheckedItems.Cast<string>());
            Close();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.ItemsListBox = new CheckedListBox();
            this.OKButton = new Button();
            this.CloseButton = new Button();
            this.SuspendLayout();
            this.ItemsListBox.CheckOnClick = true;
            this.ItemsListBox.Location = new System.Drawing.Point(12, 12);
            this.ItemsListBox.Name = "ItemsListBox";
            this.ItemsListBox.Size = new System.Drawing.Size(216, 109);
            this.OKButton.Location = new System.Drawing.Point(72, 130);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 25);
            this.OKButton.Text = "OK";
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            this.CloseButton.Location = new System.Drawing.Point(153, 130);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 25);
            this.CloseButton.Text = "Close";
            this.CloseButton.Click += new EventHandler(this.CloseButton_Click);
            this.ClientSize = new System.Drawing.Size(240, 165);
            this.Controls.Add(this.ItemsListBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DashboardSetupForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Dashboard Setup";
            this.ResumeLayout(false);
        }
    }
}
