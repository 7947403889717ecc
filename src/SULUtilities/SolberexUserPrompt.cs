/*
 * Lets the user pick one active user other than the one given, from a sorted drop-down list; the
 * caller shows the form and then reads getSelectedUserID, which stays -1 unless OK was pressed
 * with a user chosen.
 */
using System;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
    // Asks for a user other than the one given (the one who takes over, or whose settings are copied).
    public class SolberexUserPrompt : FormTemplate
    {
        private Label MessageLabel;
        private ComboBox UsersComboBox;
        private Button OKButton;
        private Button CloseButton;
        private int mSelectedUserID = -1;

        public SolberexUserPrompt(string pMessage, int pExcludeUserID)
        {
            InitializeComponent();
            MessageLabel.Text = pMessage;

            // Inactive users and the excluded one are left out, so the list can be empty, and then
            // OK only shows the warning.
            foreach (SdlUser user in SdlCache.Users)
            {
                if (!user.IsActive || user.UserID == pExcludeUserID)
                    continue;
                UsersComboBox.Items.Add(new SulUsersComboBox.UserStruct() { userID = user.UserID, userName = SdlCache.DisplayName(user.UserID) });
            }
        }

        // The user chosen, -1 where none was.
        public int getSelectedUserID()
        {
            return mSelectedUserID;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            if (UsersComboBox.SelectedItem == null)
            {
                MessageBox.Show(this, "Please select a user !", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            mSelectedUserID = ((SulUsersComboBox.UserStruct)UsersComboBox.SelectedItem).userID;
            Close();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Closing this way, or with Escape through CancelButton, leaves mSelectedUserID at -1,
            // which the caller reads as no choice.
            Close();
        }

        private void InitializeComponent()
        {
            this.MessageLabel = new Label();
            this.UsersComboBox = new ComboBox();
            this.OKButton = new Button();
            this.CloseButton = new Button();
            this.SuspendLayout();
            this.MessageLabel.Location = new System.Drawing.Point(12, 9);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(296, 45);
            this.UsersComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.UsersComboBox.Location = new System.Drawing.Point(12, 60);
            this.UsersComboBox.Name = "UsersComboBox";
            this.UsersComboBox.Size = new System.Drawing.Size(296, 21);
            this.UsersComboBox.Sorted = true;
            this.OKButton.Location = new System.Drawing.Point(152, 95);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 25);
            this.OKButton.Text = "OK";
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            this.CloseButton.Location = new System.Drawing.Point(233, 95);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 25);
            this.CloseButton.Text = "Close";
            this.CloseButton.Click += new EventHandler(this.CloseButton_Click);
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(320, 130);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.UsersComboBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexUserPrompt";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select User";
            this.ResumeLayout(false);
        }
    }
}
