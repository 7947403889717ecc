/*
 * A search dialog that gathers contact filters (contact types, two contact-text lists, a profile
 * class and instance, a blacklist flag, a postal address and an optional arrival or departure date
 * range) and turns them into one grouped SQL query over contacts, whose result table is shown in a
 * Marketing dialog. The constructor builds the controls, embeds an address control that is given
 * mContact, and fills the combo boxes from the cache and the database. GenerateButton_Click reads
 * the control state into a join fragment and a WHERE fragment, then calls getDataTable, which
 * wraps them in the fixed SELECT and adds date parameters only when a range was chosen. The
 * classes combo drives the instances combo, and both indexes are offset by the "< ALL >" entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using SdlBase;

namespace WelroVex
{
    public class SolberexContactsSearch : SdlBase.FormTemplate
    {
        /// <summary>
        /// Set in GenerateButton_Click only when a date radio button is checked, and read only in
        /// that same case.
        /// </summary>
        private System.DateTime mStartDate, mEndDate;
        private SdlContact mContact = null;
        private SdlAccount mAccount = null;
        private SdlCountry mCountry = null;
        private GroupBox ContactTypeGroupBox;
        private GroupBox CountryGroupBox;
        private GroupBox ReservationsGroupBox;
        private Button GenerateButton;
        private Button CloseButton;
        private RadioButton ArrivalRadioButton;
        private RadioButton DepartureRadioButton;
        private DateTimePicker EndDateTimePicker;
        private DateTimePicker StartDateTimePicker;
        private CheckBox CustomerCheckBox;
        private CheckBox EmployeeCheckBox;
        private CheckBox TravelAgentCheckBox;
        private CheckBox TourOperatorCheckBox;
        private CheckBox CompanyCheckBox;
        private CheckBox OtherCheckBox;
        private CheckBox PCOCheckBox;
        private Label StartLabl;
        private Label EndLabl;
        private CheckBox CountryCheckBox;
        private CheckBox ReservationCheckBox;
        private Label ContactText2Label;
        private Label ContactText1Label;
        private ComboBox ContactText2ComboBox;
        private ComboBox ContactText1ComboBox;
        private Label InstancesLabel;
        private Label ClassesLabel;
        private ComboBox InstancesComboBox;
        private ComboBox ClassesComboBox;
        /// <summary>
        /// Filled by reference in loadClasses, in the same order as ClassesComboBox items after the
        /// "&lt; ALL &gt;" entry, so combo index i maps to mClasses[i - 1].
        /// </summary>
        private List<SdlProfiles.profileClass> mClasses = new List<SdlProfiles.profileClass>();
        /// <summary>
        /// Refilled for each chosen class in initInstances; InstancesComboBox has no "&lt; ALL
        /// &gt;" entry, so its index maps straight onto this list.
        /// </summary>
        private List<SdlProfiles.profileInstance> mInstances = new List<SdlProfiles.profileInstance>();
        private CheckBox IntTourOperatorCheckBox;
        private GroupBox groupBoxBlacklisted;
        private CheckBox checkBoxBL;
        private Label ReportNameLabl;
        private GroupBox ReportNameGroupBox;
        /// <summary>
        /// ToString supplies the text the combo box shows, while mID carries the filter value, with
        /// -1 meaning no filter.
        /// </summary>
        private struct ComboStruct
        {
            public int mID;
            public string mDesc;
            public override string ToString() { return mDesc; }
        }
        private System.ComponentModel.Container components = null;

        public SolberexContactsSearch()
        {
            InitializeComponent();

            // mContact is kept for the form's lifetime: it is passed to the address control and
            // later read for the address filter.
            mContact = SdlDB.DBServer.LoadContact(-1);
            mAccount = SdlDB.DBServer.LoadAccount(-1);
            mCountry = SdlDB.DBServer.LoadCountry(-1, "", -1, "", false);
            // Must follow InitializeComponent, because it adds a control into CountryGroupBox and
            // the loaders fill combo boxes that must already exist.
            loadAddress();
            loadContactText1();
            loadContactText2();
            // Runs last, after the SelectedIndexChanged handler is wired, so selecting "< ALL >"
            // here also clears the instances combo.
            loadClasses();
        }

        /// <summary>
        /// Disposes the component container when disposing is true, then lets the base form release
        /// the rest.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Builds the layout and wires the handlers; both radio buttons share one CheckedChanged
        /// handler, the reservation group and date pickers start disabled, Search is the
        /// AcceptButton and Close returns DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.CloseButton = new System.Windows.Forms.Button();
            this.EndDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.StartDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.GenerateButton = new System.Windows.Forms.Button();
            this.ArrivalRadioButton = new System.Windows.Forms.RadioButton();
            this.DepartureRadioButton = new System.Windows.Forms.RadioButton();
            this.ContactTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.IntTourOperatorCheckBox = new System.Windows.Forms.CheckBox();
            this.PCOCheckBox = new System.Windows.Forms.CheckBox();
            this.OtherCheckBox = new System.Windows.Forms.CheckBox();
            this.CompanyCheckBox = new System.Windows.Forms.CheckBox();
            this.TourOperatorCheckBox = new System.Windows.Forms.CheckBox();
            this.TravelAgentCheckBox = new System.Windows.Forms.CheckBox();
            this.EmployeeCheckBox = new System.Windows.Forms.CheckBox();
            this.CustomerCheckBox = new System.Windows.Forms.CheckBox();
            this.CountryGroupBox = new System.Windows.Forms.GroupBox();
            this.CountryCheckBox = new System.Windows.Forms.CheckBox();
            this.ReservationsGroupBox = new System.Windows.Forms.GroupBox();
            this.EndLabl = new System.Windows.Forms.Label();
            this.StartLabl = new System.Windows.Forms.Label();
            this.ReservationCheckBox = new System.Windows.Forms.CheckBox();
            this.ContactText2Label = new System.Windows.Forms.Label();
            this.ContactText1Label = new System.Windows.Forms.Label();
            this.ContactText2ComboBox = new System.Windows.Forms.ComboBox();
            this.ContactText1ComboBox = new System.Windows.Forms.ComboBox();
            this.InstancesLabel = new System.Windows.Forms.Label();
            this.ClassesLabel = new System.Windows.Forms.Label();
            this.InstancesComboBox = new System.Windows.Forms.ComboBox();
            this.ClassesComboBox = new System.Windows.Forms.ComboBox();
            this.groupBoxBlacklisted = new System.Windows.Forms.GroupBox();
            this.checkBoxBL = new System.Windows.Forms.CheckBox();
            this.ReportNameLabl = new System.Windows.Forms.Label();
            this.ReportNameGroupBox = new System.Windows.Forms.GroupBox();
            this.ContactTypeGroupBox.SuspendLayout();
            this.CountryGroupBox.SuspendLayout();
            this.ReservationsGroupBox.SuspendLayout();
            this.groupBoxBlacklisted.SuspendLayout();
            this.ReportNameGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CloseButton.Location = new System.Drawing.Point(364, 585);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(80, 25);
            this.CloseButton.TabIndex = 26;
            this.CloseButton.Text = "Close";
            // 
            // EndDateTimePicker
            // 
            this.EndDateTimePicker.Checked = false;
            this.EndDateTimePicker.CustomFormat = "dd MMMM yyyy";
            this.EndDateTimePicker.Enabled = false;
            this.EndDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.EndDateTimePicker.Location = new System.Drawing.Point(80, 73);
            this.EndDateTimePicker.Name = "EndDateTimePicker";
            this.EndDateTimePicker.Size = new System.Drawing.Size(142, 20);
            this.EndDateTimePicker.TabIndex = 21;
            this.EndDateTimePicker.ValueChanged += new System.EventHandler(this.EndDateTimePicker_ValueChanged);
            // 
            // StartDateTimePicker
            // 
            this.StartDateTimePicker.Checked = false;
            this.StartDateTimePicker.CustomFormat = "dd MMMM yyyy";
            this.StartDateTimePicker.Enabled = false;
            this.StartDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.StartDateTimePicker.Location = new System.Drawing.Point(80, 47);
            this.StartDateTimePicker.Name = "StartDateTimePicker";
            this.StartDateTimePicker.Size = new System.Drawing.Size(142, 20);
            this.StartDateTimePicker.TabIndex = 20;
            this.StartDateTimePicker.ValueChanged += new System.EventHandler(this.StartDateTimePicker_ValueChanged);
            // 
            // GenerateButton
            // 
            this.GenerateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.GenerateButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.GenerateButton.Location = new System.Drawing.Point(278, 585);
            this.GenerateButton.Name = "GenerateButton";
            this.GenerateButton.Size = new System.Drawing.Size(80, 25);
            this.GenerateButton.TabIndex = 25;
            this.GenerateButton.Text = "Search";
            this.GenerateButton.Click += new System.EventHandler(this.GenerateButton_Click);
            // 
            // ArrivalRadioButton
            // 
            this.ArrivalRadioButton.AutoSize = true;
            this.ArrivalRadioButton.Location = new System.Drawing.Point(10, 23);
            this.ArrivalRadioButton.Name = "ArrivalRadioButton";
            this.ArrivalRadioButton.Size = new System.Drawing.Size(80, 17);
            this.ArrivalRadioButton.TabIndex = 18;
            this.ArrivalRadioButton.Text = "Arrival Date";
            this.ArrivalRadioButton.CheckedChanged += new System.EventHandler(this.ArrivalRadioButton_CheckedChanged);
            // 
            // DepartureRadioButton
            // 
            this.DepartureRadioButton.AutoSize = true;
            this.DepartureRadioButton.Location = new System.Drawing.Point(96, 23);
            this.DepartureRadioButton.Name = "DepartureRadioButton";
            this.DepartureRadioButton.Size = new System.Drawing.Size(98, 17);
            this.DepartureRadioButton.TabIndex = 19;
            this.DepartureRadioButton.Text = "Departure Date";
            this.DepartureRadioButton.CheckedChanged += new System.EventHandler(this.ArrivalRadioButton_CheckedChanged);
            // 
            // ContactTypeGroupBox
            // 
            this.ContactTypeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ContactTypeGroupBox.Controls.Add(this.IntTourOperatorCheckBox);
            this.ContactTypeGroupBox.Controls.Add(this.PCOCheckBox);
            this.ContactTypeGroupBox.Controls.Add(this.OtherCheckBox);
            this.ContactTypeGroupBox.Controls.Add(this.CompanyCheckBox);
            this.ContactTypeGroupBox.Controls.Add(this.TourOperatorCheckBox);
            this.ContactTypeGroupBox.Controls.Add(this.TravelAgentCheckBox);
            this.ContactTypeGroupBox.Controls.Add(this.EmployeeCheckBox);
            this.ContactTypeGroupBox.Controls.Add(this.CustomerCheckBox);
            this.ContactTypeGroupBox.Location = new System.Drawing.Point(12, 65);
            this.ContactTypeGroupBox.Name = "ContactTypeGroupBox";
            this.ContactTypeGroupBox.Size = new System.Drawing.Size(432, 67);
            this.ContactTypeGroupBox.TabIndex = 0;
            this.ContactTypeGroupBox.TabStop = false;
            this.ContactTypeGroupBox.Text = "Contact Types :";
            // 
            // IntTourOperatorCheckBox
            // 
            this.IntTourOperatorCheckBox.AutoSize = true;
            this.IntTourOperatorCheckBox.Location = new System.Drawing.Point(291, 17);
            this.IntTourOperatorCheckBox.Name = "IntTourOperatorCheckBox";
            this.IntTourOperatorCheckBox.Size = new System.Drawing.Size(110, 17);
            this.IntTourOperatorCheckBox.TabIndex = 8;
            this.IntTourOperatorCheckBox.Text = "Int. Tour Operator";
            // 
            // PCOCheckBox
            // 
            this.PCOCheckBox.AutoSize = true;
            this.PCOCheckBox.Location = new System.Drawing.Point(103, 40);
            this.PCOCheckBox.Name = "PCOCheckBox";
            this.PCOCheckBox.Size = new System.Drawing.Size(48, 17);
            this.PCOCheckBox.TabIndex = 7;
            this.PCOCheckBox.Text = "PCO";
            // 
            // OtherCheckBox
            // 
            this.OtherCheckBox.AutoSize = true;
            this.OtherCheckBox.Location = new System.Drawing.Point(291, 40);
            this.OtherCheckBox.Name = "OtherCheckBox";
            this.OtherCheckBox.Size = new System.Drawing.Size(52, 17);
            this.OtherCheckBox.TabIndex = 6;
            this.OtherCheckBox.Text = "Other";
            // 
            // CompanyCheckBox
            // 
            this.CompanyCheckBox.AutoSize = true;
            this.CompanyCheckBox.Location = new System.Drawing.Point(103, 17);
            this.CompanyCheckBox.Name = "CompanyCheckBox";
            this.CompanyCheckBox.Size = new System.Drawing.Size(70, 17);
            this.CompanyCheckBox.TabIndex = 5;
            this.CompanyCheckBox.Text = "Company";
            // 
            // TourOperatorCheckBox
            // 
            this.TourOperatorCheckBox.AutoSize = true;
            this.TourOperatorCheckBox.Location = new System.Drawing.Point(188, 40);
            this.TourOperatorCheckBox.Name = "TourOperatorCheckBox";
            this.TourOperatorCheckBox.Size = new System.Drawing.Size(92, 17);
            this.TourOperatorCheckBox.TabIndex = 4;
            this.TourOperatorCheckBox.Text = "Tour Operator";
            // 
            // TravelAgentCheckBox
            // 
            this.TravelAgentCheckBox.AutoSize = true;
            this.TravelAgentCheckBox.Location = new System.Drawing.Point(10, 40);
            this.TravelAgentCheckBox.Name = "TravelAgentCheckBox";
            this.TravelAgentCheckBox.Size = new System.Drawing.Size(87, 17);
            this.TravelAgentCheckBox.TabIndex = 3;
            this.TravelAgentCheckBox.Text = "Travel Agent";
            // 
            // EmployeeCheckBox
            // 
            this.EmployeeCheckBox.AutoSize = true;
            this.EmployeeCheckBox.Location = new System.Drawing.Point(188, 17);
            this.EmployeeCheckBox.Name = "EmployeeCheckBox";
            this.EmployeeCheckBox.Size = new System.Drawing.Size(72, 17);
            this.EmployeeCheckBox.TabIndex = 2;
            this.EmployeeCheckBox.Text = "Employee";
            // 
            // CustomerCheckBox
            // 
            this.CustomerCheckBox.AutoSize = true;
            this.CustomerCheckBox.Location = new System.Drawing.Point(10, 17);
            this.CustomerCheckBox.Name = "CustomerCheckBox";
            this.CustomerCheckBox.Size = new System.Drawing.Size(54, 17);
            this.CustomerCheckBox.TabIndex = 1;
            this.CustomerCheckBox.Text = "Guest";
            // 
            // CountryGroupBox
            // 
            this.CountryGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CountryGroupBox.Controls.Add(this.CountryCheckBox);
            this.CountryGroupBox.Location = new System.Drawing.Point(12, 294);
            this.CountryGroupBox.Name = "CountryGroupBox";
            this.CountryGroupBox.Size = new System.Drawing.Size(432, 157);
            this.CountryGroupBox.TabIndex = 13;
            this.CountryGroupBox.TabStop = false;
            this.CountryGroupBox.Text = "Country :";
            // 
            // CountryCheckBox
            // 
            this.CountryCheckBox.AutoSize = true;
            this.CountryCheckBox.Location = new System.Drawing.Point(6, 19);
            this.CountryCheckBox.Name = "CountryCheckBox";
            this.CountryCheckBox.Size = new System.Drawing.Size(64, 17);
            this.CountryCheckBox.TabIndex = 14;
            this.CountryCheckBox.Text = "Address";
            // 
            // ReservationsGroupBox
            // 
            this.ReservationsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ReservationsGroupBox.Controls.Add(this.EndDateTimePicker);
            this.ReservationsGroupBox.Controls.Add(this.StartDateTimePicker);
            this.ReservationsGroupBox.Controls.Add(this.DepartureRadioButton);
            this.ReservationsGroupBox.Controls.Add(this.EndLabl);
            this.ReservationsGroupBox.Controls.Add(this.StartLabl);
            this.ReservationsGroupBox.Controls.Add(this.ArrivalRadioButton);
            this.ReservationsGroupBox.Enabled = false;
            this.ReservationsGroupBox.Location = new System.Drawing.Point(12, 473);
            this.ReservationsGroupBox.Name = "ReservationsGroupBox";
            this.ReservationsGroupBox.Size = new System.Drawing.Size(432, 103);
            this.ReservationsGroupBox.TabIndex = 17;
            this.ReservationsGroupBox.TabStop = false;
            // 
            // EndLabl
            // 
            this.EndLabl.AutoSize = true;
            this.EndLabl.Location = new System.Drawing.Point(16, 79);
            this.EndLabl.Name = "EndLabl";
            this.EndLabl.Size = new System.Drawing.Size(58, 13);
            this.EndLabl.TabIndex = 64;
            this.EndLabl.Text = "End Date :";
            // 
            // StartLabl
            // 
            this.StartLabl.AutoSize = true;
            this.StartLabl.Location = new System.Drawing.Point(13, 53);
            this.StartLabl.Name = "StartLabl";
            this.StartLabl.Size = new System.Drawing.Size(61, 13);
            this.StartLabl.TabIndex = 63;
            this.StartLabl.Text = "Start Date :";
            // 
            // ReservationCheckBox
            // 
            this.ReservationCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ReservationCheckBox.AutoSize = true;
            this.ReservationCheckBox.Location = new System.Drawing.Point(12, 457);
            this.ReservationCheckBox.Name = "ReservationCheckBox";
            this.ReservationCheckBox.Size = new System.Drawing.Size(114, 17);
            this.ReservationCheckBox.TabIndex = 16;
            this.ReservationCheckBox.Text = "Reservation Dates";
            this.ReservationCheckBox.CheckedChanged += new System.EventHandler(this.ReservationCheckBox_CheckedChanged);
            // 
            // ContactText2Label
            // 
            this.ContactText2Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ContactText2Label.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ContactText2Label.Location = new System.Drawing.Point(9, 168);
            this.ContactText2Label.Name = "ContactText2Label";
            this.ContactText2Label.Size = new System.Drawing.Size(107, 20);
            this.ContactText2Label.TabIndex = 74;
            this.ContactText2Label.Text = "Contact Text 2 :";
            this.ContactText2Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ContactText1Label
            // 
            this.ContactText1Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ContactText1Label.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ContactText1Label.Location = new System.Drawing.Point(9, 142);
            this.ContactText1Label.Name = "ContactText1Label";
            this.ContactText1Label.Size = new System.Drawing.Size(107, 20);
            this.ContactText1Label.TabIndex = 73;
            this.ContactText1Label.Text = "Contact Text 1 :";
            this.ContactText1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ContactText2ComboBox
            // 
            this.ContactText2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ContactText2ComboBox.ItemHeight = 13;
            this.ContactText2ComboBox.Location = new System.Drawing.Point(122, 169);
            this.ContactText2ComboBox.Name = "ContactText2ComboBox";
            this.ContactText2ComboBox.Size = new System.Drawing.Size(140, 21);
            this.ContactText2ComboBox.TabIndex = 10;
            // 
            // ContactText1ComboBox
            // 
            this.ContactText1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ContactText1ComboBox.ItemHeight = 13;
            this.ContactText1ComboBox.Location = new System.Drawing.Point(122, 142);
            this.ContactText1ComboBox.Name = "ContactText1ComboBox";
            this.ContactText1ComboBox.Size = new System.Drawing.Size(140, 21);
            this.ContactText1ComboBox.TabIndex = 9;
            // 
            // InstancesLabel
            // 
            this.InstancesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.InstancesLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.InstancesLabel.Location = new System.Drawing.Point(9, 223);
            this.InstancesLabel.Name = "InstancesLabel";
            this.InstancesLabel.Size = new System.Drawing.Size(107, 20);
            this.InstancesLabel.TabIndex = 79;
            this.InstancesLabel.Text = "Instances :";
            this.InstancesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ClassesLabel
            // 
            this.ClassesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ClassesLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ClassesLabel.Location = new System.Drawing.Point(9, 197);
            this.ClassesLabel.Name = "ClassesLabel";
            this.ClassesLabel.Size = new System.Drawing.Size(107, 20);
            this.ClassesLabel.TabIndex = 78;
            this.ClassesLabel.Text = "Classes :";
            this.ClassesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // InstancesComboBox
            // 
            this.InstancesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InstancesComboBox.ItemHeight = 13;
            this.InstancesComboBox.Location = new System.Drawing.Point(122, 223);
            this.InstancesComboBox.Name = "InstancesComboBox";
            this.InstancesComboBox.Size = new System.Drawing.Size(140, 21);
            this.InstancesComboBox.TabIndex = 12;
            // 
            // ClassesComboBox
            // 
            this.ClassesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ClassesComboBox.ItemHeight = 13;
            this.ClassesComboBox.Location = new System.Drawing.Point(122, 196);
            this.ClassesComboBox.Name = "ClassesComboBox";
            this.ClassesComboBox.Size = new System.Drawing.Size(140, 21);
            this.ClassesComboBox.TabIndex = 11;
            this.ClassesComboBox.SelectedIndexChanged += new System.EventHandler(this.ClassesComboBox_SelectedIndexChanged);
            // 
            // groupBoxBlacklisted
            // 
            this.groupBoxBlacklisted.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxBlacklisted.Controls.Add(this.checkBoxBL);
            this.groupBoxBlacklisted.Location = new System.Drawing.Point(12, 246);
            this.groupBoxBlacklisted.Name = "groupBoxBlacklisted";
            this.groupBoxBlacklisted.Size = new System.Drawing.Size(432, 44);
            this.groupBoxBlacklisted.TabIndex = 80;
            this.groupBoxBlacklisted.TabStop = false;
            this.groupBoxBlacklisted.Text = "Blacklisted: ";
            // 
            // checkBoxBL
            // 
            this.checkBoxBL.AutoSize = true;
            this.checkBoxBL.Location = new System.Drawing.Point(10, 19);
            this.checkBoxBL.Name = "checkBoxBL";
            this.checkBoxBL.Size = new System.Drawing.Size(177, 17);
            this.checkBoxBL.TabIndex = 14;
            this.checkBoxBL.Text = "Show only Blacklisted Contacts ";
            // 
            // ReportNameLabl
            // 
            this.ReportNameLabl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ReportNameLabl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.ReportNameLabl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ReportNameLabl.Location = new System.Drawing.Point(7, 16);
            this.ReportNameLabl.Name = "ReportNameLabl";
            this.ReportNameLabl.Size = new System.Drawing.Size(299, 34);
            this.ReportNameLabl.TabIndex = 21;
            this.ReportNameLabl.Text = "Contacts";
            this.ReportNameLabl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ReportNameGroupBox
            // 
            this.ReportNameGroupBox.Controls.Add(this.ReportNameLabl);
            this.ReportNameGroupBox.Location = new System.Drawing.Point(12, 12);
            this.ReportNameGroupBox.Name = "ReportNameGroupBox";
            this.ReportNameGroupBox.Size = new System.Drawing.Size(312, 53);
            this.ReportNameGroupBox.TabIndex = 52;
            this.ReportNameGroupBox.TabStop = false;
            // 
            // SolberexContactsSearch
            // 
            this.AcceptButton = this.GenerateButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(454, 622);
            this.Controls.Add(this.ReservationCheckBox);
            this.Controls.Add(this.groupBoxBlacklisted);
            this.Controls.Add(this.InstancesLabel);
            this.Controls.Add(this.ClassesLabel);
            this.Controls.Add(this.InstancesComboBox);
            this.Controls.Add(this.ClassesComboBox);
            this.Controls.Add(this.ContactText2Label);
            this.Controls.Add(this.ContactText1Label);
            this.Controls.Add(this.ContactText2ComboBox);
            this.Controls.Add(this.ContactText1ComboBox);
            this.Controls.Add(this.ReservationsGroupBox);
            this.Controls.Add(this.CountryGroupBox);
            this.Controls.Add(this.ContactTypeGroupBox);
            this.Controls.Add(this.ReportNameGroupBox);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.GenerateButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(310, 546);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexContactsSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report";
            this.ContactTypeGroupBox.ResumeLayout(false);
            this.ContactTypeGroupBox.PerformLayout();
            this.CountryGroupBox.ResumeLayout(false);
            this.CountryGroupBox.PerformLayout();
            this.ReservationsGroupBox.ResumeLayout(false);
            this.ReservationsGroupBox.PerformLayout();
            this.groupBoxBlacklisted.ResumeLayout(false);
            this.groupBoxBlacklisted.PerformLayout();
            this.ReportNameGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void loadContactText1()
        {
            // With no cached list the combo stays empty, SelectedItem stays null, and
            // GenerateButton_Click then adds no ContactText1 filter.
            if (SdlCache.ContactText1s == null) return;
            ContactText1ComboBox.BeginUpdate();
            ContactText1ComboBox.Items.Clear();
            ComboStruct aCombo = new ComboStruct();
            aCombo.mID = -1;
            aCombo.mDesc = "< ALL >";
            // ComboStruct is a value type, so Add boxes a copy; that lets the loop below overwrite
            // aCombo without changing items already added.
            ContactText1ComboBox.Items.Add(aCombo);
            // The boxed struct equals the added "< ALL >" item field by field, so it becomes the
            // default selection.
            ContactText1ComboBox.SelectedItem = aCombo;
            foreach (SdlContactText1 aCT1 in SdlCache.ContactText1s)
            {
                // Inactive entries are left out, so they cannot be chosen as a filter.
                if (aCT1.IsActive)
                {
                    aCombo.mID = aCT1.ContactText1ID;
                    aCombo.mDesc = aCT1.Name;
                    ContactText1ComboBox.Items.Add(aCombo);
                }
            }
            ContactText1ComboBox.EndUpdate();
        }

        private void loadContactText2()
        {
            // Same pattern as loadContactText1: a null cache leaves the combo empty and the filter
            // unused.
            if (SdlCache.ContactText2s == null) return;
            ContactText2ComboBox.BeginUpdate();
            ContactText2ComboBox.Items.Clear();
            ComboStruct aCombo = new ComboStruct();
            aCombo.mID = -1;
            aCombo.mDesc = "< ALL >";
            ContactText2ComboBox.Items.Add(aCombo);
            ContactText2ComboBox.SelectedItem = aCombo;
            foreach (SdlContactText2 aCT2 in SdlCache.ContactText2s)
            {
                if (aCT2.IsActive)
                {
                    aCombo.mID = aCT2.ContactText2ID;
                    aCombo.mDesc = aCT2.Name;
                    ContactText2ComboBox.Items.Add(aCombo);
                }
            }
            ContactText2ComboBox.EndUpdate();
        }

        private void loadAddress()
        {
            // The address control is placed inside the country group, to the right of the Address
            // check box at left 75.
            SulAddress sulAddressContact = new SulAddress(mContact, SulAddress.AddressType.contactPostal);
            CountryGroupBox.Controls.Add(sulAddressContact);
            sulAddressContact.Top = 20;
            sulAddressContact.Left = 75;
            sulAddressContact.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        }

        private void getDataTable(string pWhereStr, bool pIsActive)
        {
            // MinValue for both dates marks "no range", so getDataTable adds no date parameters
            // and the caller must pass no join.
            getDataTable(SqlDateTime.MinValue.Value, SqlDateTime.MinValue.Value, "", pWhereStr, pIsActive);
        }

        private void getDataTable(System.DateTime pStartDate, System.DateTime pEndDate, string pJoinStr, string pWhereStr, bool pIsActive)
        {
            try
            {
                // Rows are grouped on last name, email and cell number with nulls folded to empty
                // text, so contacts sharing all three collapse into one row whose other columns
                // come from MAX. The join over reservations can repeat a contact, and the grouping
                // also removes those repeats. ContactID 1 and the 'Out of Service' last name are
                // always excluded, and pWhereStr must begin with " AND" because it is appended
                // after the IsActive test.
                string aSelStr = "SELECT MAX(" + SdlCache.GetSharedTableName("SdContacts") + ".ContactID)," +
                    "MAX(" + SdlCache.GetSharedTableName("SdlTitles") + ".Name)," +
                    "MAX(Firstname) AS Firstname," +
                    "ISNULL(Lastname, '') AS Lastname," +
                    "ISNULL(EmailAddress, '') AS EmailAddress," +
                    "ISNULL(TelNumberCell, '') AS TelNumberCell," +
                    "(SELECT TOP 1 " + SdlCache.GetSharedTableName("SlCountries") + ".Name FROM " + SdlCache.GetSharedTableName("SlCountries") + " WHERE " + SdlCache.GetSharedTableName("SlCountries") + ".CountryID=MAX(" + SdlCache.GetSharedTableName("SdContacts") + ".CountryID))," +
                    "(SELECT COUNT(*) FROM SxReservationContacts WHERE SxReservationContacts.ContactID=MAX(" + SdlCache.GetSharedTableName("SdContacts") + ".ContactID) AND SxReservationContacts.ReservationID IN (SELECT ReservationID FROM SdReservations WHERE SdReservations.IsActive=" + SdlDB.SQLBoolean(true) + " AND NoShow=" + SdlDB.SQLBoolean(false) + "))," +
                    "MAX(AddressPostalProv)," +
                    "MAX(AddressPostalCity)," +
                    "MAX(AddressPostalCode)," +
                    "MAX(ContactFlag) " +
                    "FROM " + SdlCache.GetSharedTableName("SdContacts") +
                    " INNER JOIN " + SdlCache.GetSharedTableName("SdlTitles") + " ON " + SdlCache.GetSharedTableName("SdlTitles") + ".TitleID=" + SdlCache.GetSharedTableName("SdContacts") + ".TitleID " +
                    pJoinStr +
                    " WHERE " + SdlCache.GetSharedTableName("SdContacts") + ".ContactID != " + 1.ToString() + " AND " + SdlCache.GetSharedTableName("SdContacts") + ".Lastname != 'Out of Service' AND " + SdlCache.GetSharedTableName("SdContacts") + ".IsActive=" + SdlDB.SQLBoolean(pIsActive) + pWhereStr +
                    " GROUP BY ISNULL(Lastname, ''), ISNULL(EmailAddress, ''), ISNULL(TelNumberCell, '') " +
                    "ORDER BY Firstname, Lastname ";

                DBParam aParam = new DBParam();
                List<DBParam> aParams = new List<DBParam>();

                // Parameters are added only when both dates differ from the MinValue marker; the
                // WHERE text from the caller must then use @StartDate and @EndDate.
                if (pStartDate != SqlDateTime.MinValue.Value && pEndDate != SqlDateTime.MinValue.Value)
                {
                    // Extends the end to the last second of its day: a day D at any time becomes D
                    // 23:59:59. Already-extended values from GenerateButton_Click come out
                    // unchanged, since .Date drops the time first.
                    pEndDate = pEndDate.Date.AddDays(1).AddSeconds(-1);

                    aParam.Name = "@StartDate";
                    aParam.DBType = System.Data.DbType.DateTime;
                    aParam.Value = pStartDate.Date;
                    aParams.Add(aParam);

                    aParam.Name = "@EndDate";
                    aParam.DBType = System.Data.DbType.DateTime;
                    aParam.Value = pEndDate;
                    aParams.Add(aParam);
                }
                this.Cursor = Cursors.WaitCursor;
                DataTable aTable = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet2(aSelStr, aParams));
                Cursor = Cursors.Default;

                // The result is shown modally, so the search form waits until the Marketing dialog
                // closes.
                Marketing aMrktng = new Marketing(aTable);
                aMrktng.ShowDialog();
            }
            catch (Exception aEx)
            {
                // The original exception is kept as the inner exception while its message is
                // repeated on the new one.
                throw new Exception(aEx.Message, aEx);
            }
        }

        private void StartDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the end on or after the start: moving the start past the end pulls the end
            // forward. Assigning an equal value raises no further change, so the two handlers do
            // not loop.
            if (EndDateTimePicker.Value <= StartDateTimePicker.Value)
                EndDateTimePicker.Value = StartDateTimePicker.Value;
        }

        private void EndDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Same rule from the other side: an end picked before the start snaps back to the
            // start.
            if (EndDateTimePicker.Value <= StartDateTimePicker.Value)
                EndDateTimePicker.Value = StartDateTimePicker.Value;
        }

        private void ArrivalRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton aRB = (RadioButton)sender;
            // Both radio buttons use this handler, so the pickers follow whichever button raised
            // the event; unchecking both in ReservationCheckBox_CheckedChanged disables them.
            EndDateTimePicker.Enabled = StartDateTimePicker.Enabled = aRB.Checked;
        }

        private void GenerateButton_Click(object sender, EventArgs e)
        {
            // Nothing happens when SdlDB reports an inactive connection.
            if (!SdlDB.Active) return;
            if (ArrivalRadioButton.Checked || DepartureRadioButton.Checked)
            {
                mStartDate = StartDateTimePicker.Value.Date;
                // The end becomes the last second of the picked day, so reservations on that day
                // still match.
                mEndDate = EndDateTimePicker.Value.Date.AddDays(1).AddSeconds(-1);
            }

            bool aIsCalled = false;
            string aWhereStr = "";
            string aJoinStr = "";

            if (ArrivalRadioButton.Checked || DepartureRadioButton.Checked)
            {
                aIsCalled = true;
                // Although the join is outer, the conditions on SdReservations in the WHERE text
                // drop contacts with no matching active reservation at the active venue.
                aJoinStr = " LEFT OUTER JOIN SdReservations ON SdReservations.ContactID = " + SdlCache.GetSharedTableName("SdContacts") + ".ContactID";
                aWhereStr += " AND SdReservations.IsActive = " + SdlDB.SQLBoolean(true) + " AND SdReservations.VenueID = " + SdlCache.ActiveVenueID.ToString();
                if (ArrivalRadioButton.Checked)
                    aWhereStr += " AND SdReservations.DateArrival >= @StartDate AND SdReservations.DateArrival <= @EndDate";
                else
                    aWhereStr += " AND SdReservations.DateDepart >= @StartDate AND SdReservations.DateDepart <= @EndDate";
            }

            if (ContactText1ComboBox.SelectedItem != null)
            {
                ComboStruct item = (ComboStruct)ContactText1ComboBox.SelectedItem;
                // The "< ALL >" entry has mID -1, so only real entries add a condition.
                if (item.mID > 0)
                {
                    aWhereStr += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".ContactText1ID = " + item.mID.ToString();
                }
            }

            if (ContactText2ComboBox.SelectedItem != null)
            {
                ComboStruct item = (ComboStruct)ContactText2ComboBox.SelectedItem;
                if (item.mID > 0)
                {
                    aWhereStr += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".ContactText2ID	 = " + item.mID.ToString();
                }
            }

            // A selected instance is only possible after a class other than "< ALL >" is chosen;
            // initInstances then selects the first instance, so choosing a class filters on that
            // instance at once.
            if (InstancesComboBox.SelectedIndex >= 0)
            {
                aWhereStr += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".ContactID IN (SELECT ContactID FROM " + SdlCache.GetSharedTableName("SxContactProfileInstance") + " WHERE ProfileInstanceID = " + mInstances[InstancesComboBox.SelectedIndex].mID.ToString() + ")";
            }

            if (CountryCheckBox.Checked)
            {
                // Each address field is tested on its own: a country ID of 0 or less or empty text
                // adds no condition, so only filled-in parts narrow the search.
                if (mContact.AddressPostalCntryID > 0)
                    aWhereStr += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".AddressPostalCntryID	 = " + mContact.AddressPostalCntryID.ToString();

                if (!String.IsNullOrEmpty(mContact.AddressPostalProv))
                    aWhereStr += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".AddressPostalProv = " + SdlDB.SQLString(mContact.AddressPostalProv, false);
                if (!String.IsNullOrEmpty(mContact.AddressPostalCity))
                    aWhereStr += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".AddressPostalCity = " + SdlDB.SQLString(mContact.AddressPostalCity, false);
                if (!String.IsNullOrEmpty(mContact.AddressPostalCode))
                    aWhereStr += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".AddressPostalCode = " + SdlDB.SQLString(mContact.AddressPostalCode, false);
            }

            if (checkBoxBL.Checked)
            {
                // Applied on top of every other filter, so only flagged contacts remain.
                aWhereStr += " AND RedFlag = " + SdlDB.SQLBoolean(true);
            }

            // With no type checked, no type filter is added at all. Otherwise each unchecked type
            // is excluded: checking only Guest and Company excludes type IDs 2, 3, 4, 10, 6 and 8.
            // IDs with no check box here, such as 7 and 9, are never excluded.
            if ((CustomerCheckBox.Checked == true) ||
                (EmployeeCheckBox.Checked == true) ||
                (TravelAgentCheckBox.Checked == true) ||
                (TourOperatorCheckBox.Checked == true) ||
                (IntTourOperatorCheckBox.Checked == true) ||
                (CompanyCheckBox.Checked == true) ||
                (OtherCheckBox.Checked == true) ||
                (PCOCheckBox.Checked == true))
            {
                if (CustomerCheckBox.Checked == false)
                    aWhereStr += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".ContactTypeID <> " + 1.ToString();

                if (EmployeeCheckBox.Checked == false)
                    aWhereStr += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".ContactTypeID <> " + 2.ToString();

                if (TravelAgentCheckBox.Checked == false)
                    aWhereStr += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".ContactTypeID <> " + 3.ToString();

                if (TourOperatorCheckBox.Checked == false)
                    aWhereStr += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".ContactTypeID <> " + 4.ToString();

                if (IntTourOperatorCheckBox.Checked == false)
                    aWhereStr += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".ContactTypeID <> " + 10.ToString();

                if (CompanyCheckBox.Checked == false)
                    aWhereStr += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".ContactTypeID <> " + 5.ToString();

                if (OtherCheckBox.Checked == false)
                    aWhereStr += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".ContactTypeID <> " + 6.ToString();

                if (PCOCheckBox.Checked == false)
                    aWhereStr += " AND " + SdlCache.GetSharedTableName("SdContacts") + ".ContactTypeID <> " + 8.ToString();
            }

            // The date overload is used only when the reservation join was built, because the
            // WHERE text then refers to @StartDate and @EndDate.
            if (aIsCalled)
            {
                getDataTable(mStartDate, mEndDate, aJoinStr, aWhereStr, true);
            }
            else
            {
                getDataTable(aWhereStr, true);
            }
        }

        private void ReservationCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unchecking both radio buttons disables the pickers through their handler, so
            // re-enabling the group starts with no date filter.
            ArrivalRadioButton.Checked = DepartureRadioButton.Checked = false;
            ReservationsGroupBox.Enabled = ReservationCheckBox.Checked;
        }

        private void ClassesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            initInstances();
        }

        private void initInstances()
        {
            InstancesComboBox.BeginUpdate();
            InstancesComboBox.Items.Clear();
            if (ClassesComboBox.SelectedIndex > 0)
            {
                // Subtracting 1 skips the "< ALL >" entry: combo index 3 loads the instances of
                // mClasses[2].
                SdlDB.DBServer.LoadInstances(mClasses[ClassesComboBox.SelectedIndex - 1].mID, ref mInstances);

                foreach (SdlProfiles.profileInstance aProfInst in mInstances)
                {
                    InstancesComboBox.Items.Add(aProfInst.mName);
                }
            }
            InstancesComboBox.EndUpdate();
            // An empty list leaves SelectedIndex at -1, which GenerateButton_Click reads as no
            // instance filter.
            if (InstancesComboBox.Items.Count > 0)
                InstancesComboBox.SelectedIndex = 0;
        }

        private void loadClasses()
        {
            ClassesComboBox.BeginUpdate();
            ClassesComboBox.Items.Clear();
            ClassesComboBox.Items.Add("< ALL >");
            SdlDB.DBServer.LoadProfileClasses(ref mClasses);
            foreach (SdlProfiles.profileClass aProfClass in mClasses)
                ClassesComboBox.Items.Add(aProfClass.mName);
            ClassesComboBox.EndUpdate();
            // Selecting index 0 raises SelectedIndexChanged, which empties the instances combo
            // through initInstances.
            ClassesComboBox.SelectedIndex = 0;
        }
    }
}
