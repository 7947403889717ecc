namespace WelroVex
{
    partial class Marketing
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
            this.listViewGuests = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.buttonDeselect = new System.Windows.Forms.Button();
            this.buttonSMS = new System.Windows.Forms.Button();
            this.buttonEmail = new System.Windows.Forms.Button();
            this.buttonExcel = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewGuests
            // 
            this.listViewGuests.CheckBoxes = true;
         this.listViewGuests.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11});
         this.listViewGuests.Dock = System.Windows.Forms.DockStyle.Top;
         this.listViewGuests.FullRowSelect = true;
         this.listViewGuests.GridLines = true;
         this.listViewGuests.HideSelection = false;
         this.listViewGuests.Location = new System.Drawing.Point(0, 0);
         this.listViewGuests.Margin = new System.Windows.Forms.Padding(2);
         this.listViewGuests.Name = "listViewGuests";
         this.listViewGuests.Size = new System.Drawing.Size(810, 494);
         this.listViewGuests.TabIndex = 1;
         this.listViewGuests.UseCompatibleStateImageBehavior = false;
         this.listViewGuests.View = System.Windows.Forms.View.Details;
         this.listViewGuests.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewGuests_ColumnClick);
         // 
         // columnHeader2
         // 
         this.columnHeader2.Text = "Title";
         // 
         // columnHeader3
         // 
         this.columnHeader3.Text = "Firstname";
         this.columnHeader3.Width = 100;
         // 
         // columnHeader4
         // 
         this.columnHeader4.Text = "Lastname";
         this.columnHeader4.Width = 120;
         // 
         // columnHeader5
         // 
         this.columnHeader5.Text = "Email";
         this.columnHeader5.Width = 80;
         // 
         // columnHeader6
         // 
         this.columnHeader6.Text = "Mobile";
         this.columnHeader6.Width = 80;
         // 
         // columnHeader7
         // 
         this.columnHeader7.Text = "Nationality";
         this.columnHeader7.Width = 80;
         // 
         // columnHeader8
         // 
         this.columnHeader8.Text = "Visits";
         this.columnHeader8.Width = 50;
         // 
         // columnHeader9
         // 
         this.columnHeader9.Text = "Province";
         this.columnHeader9.Width = 80;
         // 
         // columnHeader10
         // 
         this.columnHeader10.Text = "City/Town";
         this.columnHeader10.Width = 80;
         // 
         // columnHeader11
         // 
         this.columnHeader11.Text = "Code";
         // 
         // buttonSelect
         // 
         this.buttonSelect.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         this.buttonSelect.Location = new System.Drawing.Point(5, 504);
         this.buttonSelect.Margin = new System.Windows.Forms.Padding(2);
         this.buttonSelect.Name = "buttonSelect";
         this.buttonSelect.Size = new System.Drawing.Size(80, 25);
         this.buttonSelect.TabIndex = 2;
         this.buttonSelect.Text = "Select All";
         this.buttonSelect.UseVisualStyleBackColor = true;
         this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
         // 
         // buttonDeselect
         // 
         this.buttonDeselect.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         this.buttonDeselect.Location = new System.Drawing.Point(89, 504);
         this.buttonDeselect.Margin = new System.Windows.Forms.Padding(2);
         this.buttonDeselect.Name = "buttonDeselect";
         this.buttonDeselect.Size = new System.Drawing.Size(80, 25);
         this.buttonDeselect.TabIndex = 3;
         this.buttonDeselect.Text = "De-Select All";
         this.buttonDeselect.UseVisualStyleBackColor = true;
         this.buttonDeselect.Click += new System.EventHandler(this.buttonDeselect_Click);
         // 
         // buttonSMS
         // 
         this.buttonSMS.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         this.buttonSMS.Location = new System.Drawing.Point(203, 504);
         this.buttonSMS.Margin = new System.Windows.Forms.Padding(2);
         this.buttonSMS.Name = "buttonSMS";
         this.buttonSMS.Size = new System.Drawing.Size(80, 25);
         this.buttonSMS.TabIndex = 4;
         this.buttonSMS.Text = "SMS";
         this.buttonSMS.UseVisualStyleBackColor = true;
         this.buttonSMS.Click += new System.EventHandler(this.buttonSMS_Click);
         // 
         // buttonEmail
         // 
         this.buttonEmail.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         this.buttonEmail.Location = new System.Drawing.Point(287, 504);
         this.buttonEmail.Margin = new System.Windows.Forms.Padding(2);
         this.buttonEmail.Name = "buttonEmail";
         this.buttonEmail.Size = new System.Drawing.Size(80, 25);
         this.buttonEmail.TabIndex = 5;
         this.buttonEmail.Text = "Email";
         this.buttonEmail.UseVisualStyleBackColor = true;
         this.buttonEmail.Click += new System.EventHandler(this.buttonEmail_Click);
         // 
         // buttonExcel
         // 
         this.buttonExcel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         this.buttonExcel.Location = new System.Drawing.Point(371, 504);
         this.buttonExcel.Margin = new System.Windows.Forms.Padding(2);
         this.buttonExcel.Name = "buttonExcel";
         this.buttonExcel.Size = new System.Drawing.Size(85, 25);
         this.buttonExcel.TabIndex = 6;
         this.buttonExcel.Text = "Export to CSV";
         this.buttonExcel.UseVisualStyleBackColor = true;
         this.buttonExcel.Click += new System.EventHandler(this.buttonExcel_Click);
         // 
         // buttonClose
         // 
         this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         this.buttonClose.Location = new System.Drawing.Point(711, 504);
         this.buttonClose.Margin = new System.Windows.Forms.Padding(2);
         this.buttonClose.Name = "buttonClose";
         this.buttonClose.Size = new System.Drawing.Size(80, 25);
         this.buttonClose.TabIndex = 7;
         this.buttonClose.Text = "Close";
         this.buttonClose.UseVisualStyleBackColor = true;
         this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
         // 
         // Marketing
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(810, 548);
         this.Controls.Add(this.buttonClose);
         this.Controls.Add(this.buttonExcel);
         this.Controls.Add(this.buttonEmail);
         this.Controls.Add(this.buttonSMS);
         this.Controls.Add(this.buttonDeselect);
         this.Controls.Add(this.buttonSelect);
         this.Controls.Add(this.listViewGuests);
         this.Margin = new System.Windows.Forms.Padding(2);
         this.MaximizeBox = false;
         this.MaximumSize = new System.Drawing.Size(818, 578);
         this.MinimizeBox = false;
         this.MinimumSize = new System.Drawing.Size(818, 578);
         this.Name = "Marketing";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Marketing";
         this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ListView listViewGuests;
        private System.Windows.Forms.Button buttonSelect;
        private System.Windows.Forms.Button buttonDeselect;
        private System.Windows.Forms.Button buttonSMS;
        private System.Windows.Forms.Button buttonEmail;
        private System.Windows.Forms.Button buttonExcel;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Data.DataTable mDataTable = null;
    }
}
