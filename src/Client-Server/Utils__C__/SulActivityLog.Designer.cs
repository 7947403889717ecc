namespace WelroVex
{
    partial class SulActivityLog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SulActivityLog));
            this.dateTimePickerSearchStart = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerSearchEnd = new System.Windows.Forms.DateTimePicker();
            this.labelSearchStart = new System.Windows.Forms.Label();
            this.labelSearchEnd = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.comboBoxUsername = new System.Windows.Forms.ComboBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.listViewActivities = new System.Windows.Forms.ListView();
            this.columnHeaderUser = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderActDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTag = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCategory = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxCategory = new System.Windows.Forms.ComboBox();
            this.buttonGenerateReport = new System.Windows.Forms.Button();
            this.textBoxResID = new System.Windows.Forms.TextBox();
            this.labelReservationID = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TableNameTextBox = new System.Windows.Forms.TextBox();
            this.checkBoxInclDates = new System.Windows.Forms.CheckBox();
            this.groupBoxSearchOnDates = new System.Windows.Forms.GroupBox();
            this.groupBoxSearchOnDates.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateTimePickerSearchStart
            // 
            resources.ApplyResources(this.dateTimePickerSearchStart, "dateTimePickerSearchStart");
            this.dateTimePickerSearchStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerSearchStart.Name = "dateTimePickerSearchStart";
            this.dateTimePickerSearchStart.ValueChanged += new System.EventHandler(this.dateTimePickerSearchStart_ValueChanged);
            // 
            // dateTimePickerSearchEnd
            // 
            resources.ApplyResources(this.dateTimePickerSearchEnd, "dateTimePickerSearchEnd");
            this.dateTimePickerSearchEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerSearchEnd.Name = "dateTimePickerSearchEnd";
            this.dateTimePickerSearchEnd.ValueChanged += new System.EventHandler(this.dateTimePickerSearchEnd_ValueChanged);
            // 
            // labelSearchStart
            // 
            resources.ApplyResources(this.labelSearchStart, "labelSearchStart");
            this.labelSearchStart.Name = "labelSearchStart";
            // 
            // labelSearchEnd
            // 
            resources.ApplyResources(this.labelSearchEnd, "labelSearchEnd");
            this.labelSearchEnd.Name = "labelSearchEnd";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSearch
            // 
            resources.ApplyResources(this.buttonSearch, "buttonSearch");
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // comboBoxUsername
            // 
            resources.ApplyResources(this.comboBoxUsername, "comboBoxUsername");
            this.comboBoxUsername.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUsername.FormattingEnabled = true;
            this.comboBoxUsername.Name = "comboBoxUsername";
            this.comboBoxUsername.SelectedIndexChanged += new System.EventHandler(this.combox_SelectedIndexChanged);
            // 
            // labelUserName
            // 
            resources.ApplyResources(this.labelUserName, "labelUserName");
            this.labelUserName.Name = "labelUserName";
            // 
            // listViewActivities
            // 
            resources.ApplyResources(this.listViewActivities, "listViewActivities");
            this.listViewActivities.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderUser,
            this.columnHeaderActDate,
            this.columnHeaderTag,
            this.columnHeaderCategory,
            this.columnHeaderDescription});
            this.listViewActivities.FullRowSelect = true;
            this.listViewActivities.GridLines = true;
            this.listViewActivities.MultiSelect = false;
            this.listViewActivities.Name = "listViewActivities";
            this.listViewActivities.UseCompatibleStateImageBehavior = false;
            this.listViewActivities.View = System.Windows.Forms.View.Details;
            this.listViewActivities.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewActivities_ColumnClick);
            this.listViewActivities.DoubleClick += new System.EventHandler(this.listViewActivities_DoubleClick);
            // 
            // columnHeaderUser
            // 
            resources.ApplyResources(this.columnHeaderUser, "columnHeaderUser");
            // 
            // columnHeaderActDate
            // 
            resources.ApplyResources(this.columnHeaderActDate, "columnHeaderActDate");
            // 
            // columnHeaderTag
            // 
            resources.ApplyResources(this.columnHeaderTag, "columnHeaderTag");
            // 
            // columnHeaderCategory
            // 
            resources.ApplyResources(this.columnHeaderCategory, "columnHeaderCategory");
            // 
            // columnHeaderDescription
            // 
            resources.ApplyResources(this.columnHeaderDescription, "columnHeaderDescription");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxCategory
            // 
            resources.ApplyResources(this.comboBoxCategory, "comboBoxCategory");
            this.comboBoxCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCategory.FormattingEnabled = true;
            this.comboBoxCategory.Name = "comboBoxCategory";
            this.comboBoxCategory.SelectedIndexChanged += new System.EventHandler(this.combox_SelectedIndexChanged);
            // 
            // buttonGenerateReport
            // 
            resources.ApplyResources(this.buttonGenerateReport, "buttonGenerateReport");
            this.buttonGenerateReport.Name = "buttonGenerateReport";
            this.buttonGenerateReport.UseVisualStyleBackColor = true;
            this.buttonGenerateReport.Click += new System.EventHandler(this.buttonGenerateReport_Click);
            // 
            // textBoxResID
            // 
            resources.ApplyResources(this.textBoxResID, "textBoxResID");
            this.textBoxResID.Name = "textBoxResID";
            // 
            // labelReservationID
            // 
            resources.ApplyResources(this.labelReservationID, "labelReservationID");
            this.labelReservationID.Name = "labelReservationID";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // TableNameTextBox
            // 
            resources.ApplyResources(this.TableNameTextBox, "TableNameTextBox");
            this.TableNameTextBox.Name = "TableNameTextBox";
            // 
            // checkBoxInclDates
            // 
            resources.ApplyResources(this.checkBoxInclDates, "checkBoxInclDates");
            this.checkBoxInclDates.Name = "checkBoxInclDates";
            this.checkBoxInclDates.UseVisualStyleBackColor = true;
            this.checkBoxInclDates.CheckedChanged += new System.EventHandler(this.checkBoxInclDates_CheckedChanged);
            // 
            // groupBoxSearchOnDates
            // 
            resources.ApplyResources(this.groupBoxSearchOnDates, "groupBoxSearchOnDates");
            this.groupBoxSearchOnDates.Controls.Add(this.dateTimePickerSearchStart);
            this.groupBoxSearchOnDates.Controls.Add(this.labelSearchStart);
            this.groupBoxSearchOnDates.Controls.Add(this.checkBoxInclDates);
            this.groupBoxSearchOnDates.Controls.Add(this.labelSearchEnd);
            this.groupBoxSearchOnDates.Controls.Add(this.dateTimePickerSearchEnd);
            this.groupBoxSearchOnDates.Name = "groupBoxSearchOnDates";
            this.groupBoxSearchOnDates.TabStop = false;
            // 
            // SulActivityLog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBoxSearchOnDates);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TableNameTextBox);
            this.Controls.Add(this.labelReservationID);
            this.Controls.Add(this.textBoxResID);
            this.Controls.Add(this.buttonGenerateReport);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxCategory);
            this.Controls.Add(this.listViewActivities);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.comboBoxUsername);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.buttonClose);
            this.MinimizeBox = false;
            this.SizeChanged += new System.EventHandler(this.FormSizeChanged);
            this.Name = "SulActivityLog";
            this.Load += new System.EventHandler(this.SulActivityLog_Load);
            this.groupBoxSearchOnDates.ResumeLayout(false);
            this.groupBoxSearchOnDates.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DateTimePicker dateTimePickerSearchStart;
        private System.Windows.Forms.DateTimePicker dateTimePickerSearchEnd;
        private System.Windows.Forms.Label labelSearchStart;
        private System.Windows.Forms.Label labelSearchEnd;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.ComboBox comboBoxUsername;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.ListView listViewActivities;
        private System.Windows.Forms.ColumnHeader columnHeaderUser;
        private System.Windows.Forms.ColumnHeader columnHeaderActDate;
        private System.Windows.Forms.ColumnHeader columnHeaderDescription;
        private System.Windows.Forms.ColumnHeader columnHeaderCategory;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxCategory;
        private System.Windows.Forms.ColumnHeader columnHeaderTag;
        private System.Windows.Forms.Button buttonGenerateReport;
        private System.Windows.Forms.TextBox textBoxResID;
        private System.Windows.Forms.Label labelReservationID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TableNameTextBox;
        private System.Windows.Forms.CheckBox checkBoxInclDates;
        private System.Windows.Forms.GroupBox groupBoxSearchOnDates;
    }
}
