namespace WelroVex
{
    partial class RatePerDayForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonComplete = new System.Windows.Forms.Button();
            this.buttonCopyRateDown = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.dataGridViewRatesPerDay = new System.Windows.Forms.DataGridView();
            this.LinkID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Adults = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Child1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Child2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Child3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Rate = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRatesPerDay)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(621, 416);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(85, 25);
            this.buttonClose.TabIndex = 71;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonComplete
            // 
            this.buttonComplete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonComplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonComplete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonComplete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonComplete.Location = new System.Drawing.Point(530, 416);
            this.buttonComplete.Name = "buttonComplete";
            this.buttonComplete.Size = new System.Drawing.Size(85, 25);
            this.buttonComplete.TabIndex = 69;
            this.buttonComplete.Text = "Complete";
            this.buttonComplete.Click += new System.EventHandler(this.buttonComplete_Click);
            // 
            // buttonCopyRateDown
            // 
            this.buttonCopyRateDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCopyRateDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCopyRateDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCopyRateDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCopyRateDown.Location = new System.Drawing.Point(71, 416);
            this.buttonCopyRateDown.Name = "buttonCopyRateDown";
            this.buttonCopyRateDown.Size = new System.Drawing.Size(112, 25);
            this.buttonCopyRateDown.TabIndex = 72;
            this.buttonCopyRateDown.Text = "Copy Rate Down";
            this.buttonCopyRateDown.Click += new System.EventHandler(this.buttonCopyRateDown_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonReset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonReset.Location = new System.Drawing.Point(12, 416);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(53, 25);
            this.buttonReset.TabIndex = 73;
            this.buttonReset.Text = "Reset";
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // dataGridViewRatesPerDay
            // 
            this.dataGridViewRatesPerDay.AllowUserToAddRows = false;
            this.dataGridViewRatesPerDay.AllowUserToDeleteRows = false;
            this.dataGridViewRatesPerDay.AllowUserToResizeRows = false;
            this.dataGridViewRatesPerDay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewRatesPerDay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRatesPerDay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LinkID,
            this.DateTime,
            this.Adults,
            this.Child1,
            this.Child2,
            this.Child3,
            this.Rate});
            this.dataGridViewRatesPerDay.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewRatesPerDay.Name = "dataGridViewRatesPerDay";
            this.dataGridViewRatesPerDay.Size = new System.Drawing.Size(694, 398);
            this.dataGridViewRatesPerDay.TabIndex = 74;
            this.dataGridViewRatesPerDay.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRatesPerDay_CellDoubleClick);
            this.dataGridViewRatesPerDay.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRatesPerDay_CellValueChanged);
            this.dataGridViewRatesPerDay.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewRatesPerDay_CurrentCellDirtyStateChanged);
            this.dataGridViewRatesPerDay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewRatesPerDay_MouseUp);
            // 
            // LinkID
            // 
            this.LinkID.HeaderText = "LinkID";
            this.LinkID.Name = "LinkID";
            this.LinkID.ReadOnly = true;
            this.LinkID.Visible = false;
            // 
            // DateTime
            // 
            this.DateTime.HeaderText = "Date";
            this.DateTime.Name = "DateTime";
            this.DateTime.ReadOnly = true;
            // 
            // Adults
            // 
            this.Adults.HeaderText = "Adults";
            this.Adults.Name = "Adults";
            // 
            // Child1
            // 
            this.Child1.HeaderText = "Child1";
            this.Child1.Name = "Child1";
            // 
            // Child2
            // 
            this.Child2.HeaderText = "Child2";
            this.Child2.Name = "Child2";
            // 
            // Child3
            // 
            this.Child3.HeaderText = "Child3";
            this.Child3.Name = "Child3";
            // 
            // Rate
            // 
            this.Rate.HeaderText = "Rate";
            this.Rate.Name = "Rate";
            this.Rate.Width = 150;
            // 
            // RatePerDayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(718, 453);
            this.Controls.Add(this.dataGridViewRatesPerDay);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonCopyRateDown);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonComplete);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(726, 484);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(726, 484);
            this.Name = "RatePerDayForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rate Per Day";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RatePerDayForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRatesPerDay)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Button buttonClose;
        public System.Windows.Forms.Button buttonComplete;
        public System.Windows.Forms.Button buttonCopyRateDown;
        public System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.DataGridView dataGridViewRatesPerDay;
        private System.Windows.Forms.DataGridViewTextBoxColumn LinkID;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Adults;
        private System.Windows.Forms.DataGridViewTextBoxColumn Child1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Child2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Child3;
        private System.Windows.Forms.DataGridViewComboBoxColumn Rate;
    }
}
