namespace WelroVex
{
    partial class SulCopyConf
    {
      private System.ComponentModel.IContainer components = null;

      private System.Windows.Forms.Button CopyBtn;
      private System.Windows.Forms.DateTimePicker DepTimePicker;
      private System.Windows.Forms.DateTimePicker ArrTimePicker;
      private System.Windows.Forms.Label NightsLabel;
      private System.Windows.Forms.Label DepLabel;
      private System.Windows.Forms.TextBox NightsTextBox;
      private System.Windows.Forms.Label ArrLabel;
      private System.Windows.Forms.Label AccStartTimeLabel;
      private System.Windows.Forms.Label AccEndTimeLabel;
      private System.Windows.Forms.DateTimePicker StartTimePicker;
      private System.Windows.Forms.DateTimePicker EndTimePicker;
      private System.Windows.Forms.GroupBox SelectDatesForConfVenuesGroupBox;
      private System.Windows.Forms.GroupBox SelectConfVenuesGroupBox;
      private System.Windows.Forms.ListView ConfVenuesListView;
      private System.Windows.Forms.ColumnHeader venues;
      private System.Windows.Forms.ListView SelectedConfVenuesListView;
      private System.Windows.Forms.ColumnHeader visibleVenuesCol;
      private System.Windows.Forms.ColumnHeader HiddenArrDate;
      private System.Windows.Forms.ColumnHeader HiddenDepDate;
      private System.Windows.Forms.ColumnHeader HiddenStartTime;
      private System.Windows.Forms.ColumnHeader HiddenEndTime;
      private System.Windows.Forms.Button NextSectionBtn;
      private System.Windows.Forms.Button backBtn;

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SulCopyConf));
          this.CopyBtn = new System.Windows.Forms.Button();
          this.DepTimePicker = new System.Windows.Forms.DateTimePicker();
          this.ArrTimePicker = new System.Windows.Forms.DateTimePicker();
          this.NightsLabel = new System.Windows.Forms.Label();
          this.DepLabel = new System.Windows.Forms.Label();
          this.NightsTextBox = new System.Windows.Forms.TextBox();
          this.ArrLabel = new System.Windows.Forms.Label();
          this.AccStartTimeLabel = new System.Windows.Forms.Label();
          this.AccEndTimeLabel = new System.Windows.Forms.Label();
          this.StartTimePicker = new System.Windows.Forms.DateTimePicker();
          this.EndTimePicker = new System.Windows.Forms.DateTimePicker();
          this.SelectDatesForConfVenuesGroupBox = new System.Windows.Forms.GroupBox();
          this.backBtn = new System.Windows.Forms.Button();
          this.SelectedConfVenuesListView = new System.Windows.Forms.ListView();
          this.visibleVenuesCol = new System.Windows.Forms.ColumnHeader();
          this.HiddenArrDate = new System.Windows.Forms.ColumnHeader();
          this.HiddenDepDate = new System.Windows.Forms.ColumnHeader();
          this.HiddenStartTime = new System.Windows.Forms.ColumnHeader();
          this.HiddenEndTime = new System.Windows.Forms.ColumnHeader();
          this.SelectConfVenuesGroupBox = new System.Windows.Forms.GroupBox();
          this.NextSectionBtn = new System.Windows.Forms.Button();
          this.ConfVenuesListView = new System.Windows.Forms.ListView();
          this.venues = new System.Windows.Forms.ColumnHeader();
          this.SelectDatesForConfVenuesGroupBox.SuspendLayout();
          this.SelectConfVenuesGroupBox.SuspendLayout();
          this.SuspendLayout();
          // 
          // CopyBtn
          // 
          resources.ApplyResources(this.CopyBtn, "CopyBtn");
          this.CopyBtn.Name = "CopyBtn";
          this.CopyBtn.UseVisualStyleBackColor = true;
          this.CopyBtn.Click += new System.EventHandler(this.CopyBtn_Click);
          // 
          // DepTimePicker
          // 
          resources.ApplyResources(this.DepTimePicker, "DepTimePicker");
          this.DepTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
          this.DepTimePicker.Name = "DepTimePicker";
          this.DepTimePicker.Value = new System.DateTime(2004, 5, 1, 0, 0, 0, 0);
          this.DepTimePicker.ValueChanged += new System.EventHandler(this.DepTimePicker_ValueChanged);
          // 
          // ArrTimePicker
          // 
          resources.ApplyResources(this.ArrTimePicker, "ArrTimePicker");
          this.ArrTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
          this.ArrTimePicker.Name = "ArrTimePicker";
          this.ArrTimePicker.Value = new System.DateTime(2004, 4, 30, 0, 0, 0, 0);
          this.ArrTimePicker.ValueChanged += new System.EventHandler(this.ArrTimePicker_ValueChanged);
          // 
          // NightsLabel
          // 
          resources.ApplyResources(this.NightsLabel, "NightsLabel");
          this.NightsLabel.Name = "NightsLabel";
          // 
          // DepLabel
          // 
          resources.ApplyResources(this.DepLabel, "DepLabel");
          this.DepLabel.Name = "DepLabel";
          // 
          // NightsTextBox
          // 
          resources.ApplyResources(this.NightsTextBox, "NightsTextBox");
          this.NightsTextBox.Name = "NightsTextBox";
          this.NightsTextBox.TextChanged += new System.EventHandler(this.NightsTextBox_TextChanged);
          // 
          // ArrLabel
          // 
          resources.ApplyResources(this.ArrLabel, "ArrLabel");
          this.ArrLabel.Name = "ArrLabel";
          // 
          // AccStartTimeLabel
          // 
          resources.ApplyResources(this.AccStartTimeLabel, "AccStartTimeLabel");
          this.AccStartTimeLabel.Name = "AccStartTimeLabel";
          // 
          // AccEndTimeLabel
          // 
          resources.ApplyResources(this.AccEndTimeLabel, "AccEndTimeLabel");
          this.AccEndTimeLabel.Name = "AccEndTimeLabel";
          // 
          // StartTimePicker
          // 
          resources.ApplyResources(this.StartTimePicker, "StartTimePicker");
          this.StartTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
          this.StartTimePicker.Name = "StartTimePicker";
          this.StartTimePicker.ShowUpDown = true;
          this.StartTimePicker.Value = new System.DateTime(2004, 4, 30, 0, 0, 0, 0);
          this.StartTimePicker.ValueChanged += new System.EventHandler(this.AccStartTimePicker_ValueChanged);
          // 
          // EndTimePicker
          // 
          resources.ApplyResources(this.EndTimePicker, "EndTimePicker");
          this.EndTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
          this.EndTimePicker.Name = "EndTimePicker";
          this.EndTimePicker.ShowUpDown = true;
          this.EndTimePicker.Value = new System.DateTime(2004, 4, 30, 0, 0, 0, 0);
          this.EndTimePicker.ValueChanged += new System.EventHandler(this.AccEndTimePicker_ValueChanged);
          // 
          // SelectDatesForConfVenuesGroupBox
          // 
          this.SelectDatesForConfVenuesGroupBox.Controls.Add(this.backBtn);
          this.SelectDatesForConfVenuesGroupBox.Controls.Add(this.EndTimePicker);
          this.SelectDatesForConfVenuesGroupBox.Controls.Add(this.StartTimePicker);
          this.SelectDatesForConfVenuesGroupBox.Controls.Add(this.AccEndTimeLabel);
          this.SelectDatesForConfVenuesGroupBox.Controls.Add(this.CopyBtn);
          this.SelectDatesForConfVenuesGroupBox.Controls.Add(this.AccStartTimeLabel);
          this.SelectDatesForConfVenuesGroupBox.Controls.Add(this.ArrLabel);
          this.SelectDatesForConfVenuesGroupBox.Controls.Add(this.NightsTextBox);
          this.SelectDatesForConfVenuesGroupBox.Controls.Add(this.DepLabel);
          this.SelectDatesForConfVenuesGroupBox.Controls.Add(this.NightsLabel);
          this.SelectDatesForConfVenuesGroupBox.Controls.Add(this.ArrTimePicker);
          this.SelectDatesForConfVenuesGroupBox.Controls.Add(this.DepTimePicker);
          this.SelectDatesForConfVenuesGroupBox.Controls.Add(this.SelectedConfVenuesListView);
          resources.ApplyResources(this.SelectDatesForConfVenuesGroupBox, "SelectDatesForConfVenuesGroupBox");
          this.SelectDatesForConfVenuesGroupBox.Name = "SelectDatesForConfVenuesGroupBox";
          this.SelectDatesForConfVenuesGroupBox.TabStop = false;
          // 
          // backBtn
          // 
          resources.ApplyResources(this.backBtn, "backBtn");
          this.backBtn.Name = "backBtn";
          this.backBtn.UseVisualStyleBackColor = true;
          this.backBtn.Click += new System.EventHandler(this.backBtn_Click);
          // 
          // SelectedConfVenuesListView
          // 
          resources.ApplyResources(this.SelectedConfVenuesListView, "SelectedConfVenuesListView");
          this.SelectedConfVenuesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.visibleVenuesCol,
            this.HiddenArrDate,
            this.HiddenDepDate,
            this.HiddenStartTime,
            this.HiddenEndTime});
          this.SelectedConfVenuesListView.FullRowSelect = true;
          this.SelectedConfVenuesListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
          this.SelectedConfVenuesListView.MultiSelect = false;
          this.SelectedConfVenuesListView.Name = "SelectedConfVenuesListView";
          this.SelectedConfVenuesListView.UseCompatibleStateImageBehavior = false;
          this.SelectedConfVenuesListView.View = System.Windows.Forms.View.Details;
          this.SelectedConfVenuesListView.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.SelectedConfVenuesListView_ColumnWidthChanging);
          this.SelectedConfVenuesListView.Click += new System.EventHandler(this.SelectedConfVenuesListView_Click);
          // 
          // visibleVenuesCol
          // 
          resources.ApplyResources(this.visibleVenuesCol, "visibleVenuesCol");
          // 
          // HiddenArrDate
          // 
          resources.ApplyResources(this.HiddenArrDate, "HiddenArrDate");
          // 
          // HiddenDepDate
          // 
          resources.ApplyResources(this.HiddenDepDate, "HiddenDepDate");
          // 
          // HiddenStartTime
          // 
          resources.ApplyResources(this.HiddenStartTime, "HiddenStartTime");
          // 
          // HiddenEndTime
          // 
          resources.ApplyResources(this.HiddenEndTime, "HiddenEndTime");
          // 
          // SelectConfVenuesGroupBox
          // 
          this.SelectConfVenuesGroupBox.Controls.Add(this.NextSectionBtn);
          this.SelectConfVenuesGroupBox.Controls.Add(this.ConfVenuesListView);
          resources.ApplyResources(this.SelectConfVenuesGroupBox, "SelectConfVenuesGroupBox");
          this.SelectConfVenuesGroupBox.Name = "SelectConfVenuesGroupBox";
          this.SelectConfVenuesGroupBox.TabStop = false;
          // 
          // NextSectionBtn
          // 
          resources.ApplyResources(this.NextSectionBtn, "NextSectionBtn");
          this.NextSectionBtn.Name = "NextSectionBtn";
          this.NextSectionBtn.UseVisualStyleBackColor = true;
          this.NextSectionBtn.Click += new System.EventHandler(this.NextSectionBtn_Click);
          // 
          // ConfVenuesListView
          // 
          resources.ApplyResources(this.ConfVenuesListView, "ConfVenuesListView");
          this.ConfVenuesListView.CheckBoxes = true;
          this.ConfVenuesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.venues});
          this.ConfVenuesListView.FullRowSelect = true;
          this.ConfVenuesListView.MultiSelect = false;
          this.ConfVenuesListView.Name = "ConfVenuesListView";
          this.ConfVenuesListView.UseCompatibleStateImageBehavior = false;
          this.ConfVenuesListView.View = System.Windows.Forms.View.Details;
          // 
          // venues
          // 
          resources.ApplyResources(this.venues, "venues");
          // 
          // SulCopyConf
          // 
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
          resources.ApplyResources(this, "$this");
          this.Controls.Add(this.SelectDatesForConfVenuesGroupBox);
          this.Controls.Add(this.SelectConfVenuesGroupBox);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "SulCopyConf";
          this.Load += new System.EventHandler(this.SulCopyConf_Load);
          this.SelectDatesForConfVenuesGroupBox.ResumeLayout(false);
          this.SelectDatesForConfVenuesGroupBox.PerformLayout();
          this.SelectConfVenuesGroupBox.ResumeLayout(false);
          this.ResumeLayout(false);
      }

      #endregion
    }
}
