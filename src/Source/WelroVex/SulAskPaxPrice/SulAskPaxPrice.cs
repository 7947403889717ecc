/*
 * Dialog that collects head counts for adults and three child groups, prefilled by the constructor
 * and read back through Adults and Child1 to Child3. All four text boxes share one TextChanged
 * handler that reparses every box on each edit, so the properties follow the current text. Cancel
 * zeroes the counts before closing, while Add closes and keeps them.
 */
namespace WelroVex
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class SulAskPaxPrice : SdlBase.FormTemplate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public SulAskPaxPrice(int pProductID, int pRateNameID, int pAdults, short pChild1, short pChild2, short pChild3)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // With no active database the boxes keep their designer value "0", no validation is
            // attached, and every count reads 0.
            if (!SdlBase.SdlDB.Active)
            {
                return;
            }

            // Child labels take the active venue's own wording for each child group.
            this.Child1Label.Text = SdlBase.SdlCache.ActiveVenueChild1Text + " :";
            this.Child2Label.Text = SdlBase.SdlCache.ActiveVenueChild2Text + " :";
            this.Child3Label.Text = SdlBase.SdlCache.ActiveVenueChild3Text + " :";

            // The TextChanged handler is already wired by InitializeComponent, so each assignment
            // that changes the text reparses all four boxes. Passing 0 leaves the text "0"
            // unchanged and the field at its default of 0.
            this.AdultsPaxTextBox.Text = pAdults.ToString();
            this.Child1PaxTextBox.Text = pChild1.ToString();
            this.Child2PaxTextBox.Text = pChild2.ToString();
            this.Child3PaxTextBox.Text = pChild3.ToString();

            // Passes the digit set "0-9" and the length of the matching SdReservations column to
            // SulValidateText for each box.
            SdlBase.SulValidateText.initialise(AdultsPaxTextBox, SdlBase.SdlCache.UIColumnLength("SdReservations", "Adults"), "0-9", true);
            SdlBase.SulValidateText.initialise(Child1PaxTextBox, SdlBase.SdlCache.UIColumnLength("SdReservations", "Child1"), "0-9", true);
            SdlBase.SulValidateText.initialise(Child2PaxTextBox, SdlBase.SdlCache.UIColumnLength("SdReservations", "Child2"), "0-9", true);
            SdlBase.SulValidateText.initialise(Child3PaxTextBox, SdlBase.SdlCache.UIColumnLength("SdReservations", "Child3"), "0-9", true);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AdultsLabel = new System.Windows.Forms.Label();
            this.Child3Label = new System.Windows.Forms.Label();
            this.Child2Label = new System.Windows.Forms.Label();
            this.Child1Label = new System.Windows.Forms.Label();
            this.AdultsPaxTextBox = new System.Windows.Forms.TextBox();
            this.PaxLabel = new System.Windows.Forms.Label();
            this.Child1PaxTextBox = new System.Windows.Forms.TextBox();
            this.Child2PaxTextBox = new System.Windows.Forms.TextBox();
            this.Child3PaxTextBox = new System.Windows.Forms.TextBox();
            this.CloseTranButton = new System.Windows.Forms.Button();
            this.AddTranButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // AdultsLabel
            // 
            this.AdultsLabel.Location = new System.Drawing.Point(12, 38);
            this.AdultsLabel.Name = "AdultsLabel";
            this.AdultsLabel.Size = new System.Drawing.Size(140, 20);
            this.AdultsLabel.TabIndex = 1;
            this.AdultsLabel.Text = "Adults :";
            this.AdultsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Child3Label
            // 
            this.Child3Label.Location = new System.Drawing.Point(12, 128);
            this.Child3Label.Name = "Child3Label";
            this.Child3Label.Size = new System.Drawing.Size(140, 20);
            this.Child3Label.TabIndex = 2;
            this.Child3Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Child2Label
            // 
            this.Child2Label.Location = new System.Drawing.Point(12, 98);
            this.Child2Label.Name = "Child2Label";
            this.Child2Label.Size = new System.Drawing.Size(140, 20);
            this.Child2Label.TabIndex = 3;
            this.Child2Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Child1Label
            // 
            this.Child1Label.Location = new System.Drawing.Point(12, 68);
            this.Child1Label.Name = "Child1Label";
            this.Child1Label.Size = new System.Drawing.Size(140, 20);
            this.Child1Label.TabIndex = 4;
            this.Child1Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AdultsPaxTextBox
            // 
            this.AdultsPaxTextBox.Location = new System.Drawing.Point(157, 39);
            this.AdultsPaxTextBox.Name = "AdultsPaxTextBox";
            this.AdultsPaxTextBox.Size = new System.Drawing.Size(67, 20);
            this.AdultsPaxTextBox.TabIndex = 0;
            this.AdultsPaxTextBox.Text = "0";
            this.AdultsPaxTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AdultsPaxTextBox.TextChanged += new System.EventHandler(this.Child3PaxTextBox_TextChanged);
            // 
            // PaxLabel
            // 
            this.PaxLabel.Location = new System.Drawing.Point(157, 16);
            this.PaxLabel.Name = "PaxLabel";
            this.PaxLabel.Size = new System.Drawing.Size(67, 20);
            this.PaxLabel.TabIndex = 6;
            this.PaxLabel.Text = "Pax :";
            this.PaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Child1PaxTextBox
            // 
            this.Child1PaxTextBox.Location = new System.Drawing.Point(157, 69);
            this.Child1PaxTextBox.Name = "Child1PaxTextBox";
            this.Child1PaxTextBox.Size = new System.Drawing.Size(67, 20);
            this.Child1PaxTextBox.TabIndex = 1;
            this.Child1PaxTextBox.Text = "0";
            this.Child1PaxTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Child1PaxTextBox.TextChanged += new System.EventHandler(this.Child3PaxTextBox_TextChanged);
            // 
            // Child2PaxTextBox
            // 
            this.Child2PaxTextBox.Location = new System.Drawing.Point(157, 99);
            this.Child2PaxTextBox.Name = "Child2PaxTextBox";
            this.Child2PaxTextBox.Size = new System.Drawing.Size(67, 20);
            this.Child2PaxTextBox.TabIndex = 2;
            this.Child2PaxTextBox.Text = "0";
            this.Child2PaxTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Child2PaxTextBox.TextChanged += new System.EventHandler(this.Child3PaxTextBox_TextChanged);
            // 
            // Child3PaxTextBox
            // 
            this.Child3PaxTextBox.Location = new System.Drawing.Point(157, 129);
            this.Child3PaxTextBox.Name = "Child3PaxTextBox";
            this.Child3PaxTextBox.Size = new System.Drawing.Size(67, 20);
            this.Child3PaxTextBox.TabIndex = 3;
            this.Child3PaxTextBox.Text = "0";
            this.Child3PaxTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Child3PaxTextBox.TextChanged += new System.EventHandler(this.Child3PaxTextBox_TextChanged);
            // 
            // CloseTranButton
            // 
            this.CloseTranButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.CloseTranButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.CloseTranButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CloseTranButton.Location = new System.Drawing.Point(134, 154);
            this.CloseTranButton.Name = "CloseTranButton";
            this.CloseTranButton.Size = new System.Drawing.Size(90, 25);
            this.CloseTranButton.TabIndex = 5;
            this.CloseTranButton.Text = "Cancel";
            this.CloseTranButton.Click += new System.EventHandler(this.CloseTranButton_Click);
            // 
            // AddTranButton
            // 
            this.AddTranButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.AddTranButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.AddTranButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AddTranButton.Location = new System.Drawing.Point(12, 154);
            this.AddTranButton.Name = "AddTranButton";
            this.AddTranButton.Size = new System.Drawing.Size(90, 25);
            this.AddTranButton.TabIndex = 4;
            this.AddTranButton.Text = "Add";
            this.AddTranButton.Click += new System.EventHandler(this.AddTranButton_Click);
            // 
            // SulAskPaxPrice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(236, 191);
            this.ControlBox = false;
            this.Controls.Add(this.CloseTranButton);
            this.Controls.Add(this.AddTranButton);
            this.Controls.Add(this.Child3PaxTextBox);
            this.Controls.Add(this.Child2PaxTextBox);
            this.Controls.Add(this.Child1PaxTextBox);
            this.Controls.Add(this.AdultsPaxTextBox);
            this.Controls.Add(this.PaxLabel);
            this.Controls.Add(this.Child1Label);
            this.Controls.Add(this.Child2Label);
            this.Controls.Add(this.Child3Label);
            this.Controls.Add(this.AdultsLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SulAskPaxPrice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enter number of people";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label AdultsLabel;
        private System.Windows.Forms.Label Child3Label;
        private System.Windows.Forms.Label Child2Label;
        private System.Windows.Forms.Label Child1Label;
        private System.Windows.Forms.TextBox AdultsPaxTextBox;
        private System.Windows.Forms.Label PaxLabel;
        private System.Windows.Forms.TextBox Child1PaxTextBox;
        private System.Windows.Forms.TextBox Child2PaxTextBox;
        private System.Windows.Forms.TextBox Child3PaxTextBox;

        private System.Windows.Forms.Button CloseTranButton;
        private System.Windows.Forms.Button AddTranButton;

        public int Adults
        {
            get	{ return mAdults; }
        }

        public short Child1
        {
            get	{ return mChild1; }
        }

        public short Child2
        {
            get	{	return mChild2 ; }
        }

        public short Child3
        {
            get	{	return mChild3 ; }
        }

        /// <summary>
        /// Backing fields rewritten by the TextChanged handler; they start at 0.
        /// </summary>
        private int mAdults = 0;
        private short mChild1 = 0;
        private short mChild2 = 0;
        private short mChild3 = 0;

        private void CloseTranButton_Click(object sender, System.EventArgs e)
        {
            // Zeroing makes a cancelled dialog report no people, which a caller cannot tell apart
            // from an entered count of all zeros.
            this.mAdults = 0;
            this.mChild1 = 0;
            this.mChild2 = 0;
            this.mChild3 = 0;

            this.Close();
        }

        private void AddTranButton_Click(object sender, System.EventArgs e)
        {
            // The counts are already current from TextChanged, so nothing is parsed here.
            this.Close();
        }

        /// <summary>
        /// Despite its name, this handler serves all four boxes and rebuilds every count, not only
        /// the one that changed. Blank or whitespace-only text gives 0. Each value is first parsed
        /// as int to reject negatives, then child counts are converted again to short. Convert
        /// throws FormatException on non-numeric text, and OverflowException on a child count above
        /// 32767, e.g. "40000".
        /// </summary>
        private void Child3PaxTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.mAdults = 0;
            if (AdultsPaxTextBox.Text != "" && AdultsPaxTextBox.Text.Trim().Length > 0)
            {
                if (Convert.ToInt32(AdultsPaxTextBox.Text) >= 0)
                {
                    this.mAdults = Convert.ToInt32(AdultsPaxTextBox.Text);
                }
            }

            this.mChild1 = 0;
            if (Child1PaxTextBox.Text != "" && Child1PaxTextBox.Text.Trim().Length > 0)
            {
                if (Convert.ToInt32(Child1PaxTextBox.Text) >= 0)
                {
                    this.mChild1 = Convert.ToInt16(Child1PaxTextBox.Text);
                }
            }

            this.mChild2 = 0;
            if (Child2PaxTextBox.Text != "" && Child2PaxTextBox.Text.Trim().Length > 0)
            {
                if (Convert.ToInt32(Child2PaxTextBox.Text) >= 0)
                {
                    this.mChild2 = Convert.ToInt16(Child2PaxTextBox.Text);
                }
            }

            this.mChild3 = 0;
            if (Child3PaxTextBox.Text != "" && Child3PaxTextBox.Text.Trim().Length > 0)
            {
                if (Convert.ToInt32(Child3PaxTextBox.Text) >= 0)
                {
                    this.mChild3 = Convert.ToInt16(Child3PaxTextBox.Text);
                }
            }
        }
    }
}
