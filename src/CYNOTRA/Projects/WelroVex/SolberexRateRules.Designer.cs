using System;

namespace WelroVex
{
    partial class SolberexRateRules
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private bool ignoreEvents = true;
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent(int pChannelID)
        {
            this.pnlModifierGrid = new System.Windows.Forms.Panel();
            this.pnlClosedDepart = new System.Windows.Forms.Panel();
            this.grpClosedDepart = new System.Windows.Forms.GroupBox();
            this.lblClosedDepartTo = new System.Windows.Forms.Label();
            this.lblClosedDepartFrom = new System.Windows.Forms.Label();
            this.dtpClosedDepartTo = new System.Windows.Forms.DateTimePicker();
            this.cmbClosedDeparture = new System.Windows.Forms.ComboBox();
            this.cmbOffsetType = new System.Windows.Forms.ComboBox();
            this.cmbOffsetType2 = new System.Windows.Forms.ComboBox();
            this.dtpClosedDepartFrom = new System.Windows.Forms.DateTimePicker();
            this.lblClosedDepartValue = new System.Windows.Forms.Label();
            this.chkIncludeClosedDepart = new System.Windows.Forms.CheckBox();
            this.pnlClosedArrival = new System.Windows.Forms.Panel();
            this.grpClosedArrival = new System.Windows.Forms.GroupBox();
            this.lblClosedArrivalTo = new System.Windows.Forms.Label();
            this.lblClosedArrivalFrom = new System.Windows.Forms.Label();
            this.dtpClosedArrivalTo = new System.Windows.Forms.DateTimePicker();
            this.cmbClosedArrival = new System.Windows.Forms.ComboBox();
            this.dtpClosedArrivalFrom = new System.Windows.Forms.DateTimePicker();
            this.lblClosedArrivalValue = new System.Windows.Forms.Label();
            this.chkIncludeClosedArrival = new System.Windows.Forms.CheckBox();
            this.pnlMaxLOS = new System.Windows.Forms.Panel();
            this.grpMaxLOS = new System.Windows.Forms.GroupBox();
            this.numMaxLOS = new System.Windows.Forms.NumericUpDown();
            this.lblMaxLOSTo = new System.Windows.Forms.Label();
            this.lblMaxLOSFrom = new System.Windows.Forms.Label();
            this.dtpMaxLOSTo = new System.Windows.Forms.DateTimePicker();
            this.dtpMaxLOSFrom = new System.Windows.Forms.DateTimePicker();
            this.lblMaxLOSValue = new System.Windows.Forms.Label();
            this.chkIncludeMaxLOS = new System.Windows.Forms.CheckBox();
            this.pnlMaxAdvance = new System.Windows.Forms.Panel();
            this.grpMaxAdvance = new System.Windows.Forms.GroupBox();
            this.numMaxAdvance = new System.Windows.Forms.NumericUpDown();
            this.lblMaxAdvanceValue = new System.Windows.Forms.Label();
            this.lblMaxAdvanceTo = new System.Windows.Forms.Label();
            this.dtpMaxAdvanceTo = new System.Windows.Forms.DateTimePicker();
            this.lblMaxAdvanceFrom = new System.Windows.Forms.Label();
            this.dtpMaxAdvanceFrom = new System.Windows.Forms.DateTimePicker();
            this.chkIncludeMaxAdvance = new System.Windows.Forms.CheckBox();
            this.pnlMinAdvance = new System.Windows.Forms.Panel();
            this.grpMinAdvance = new System.Windows.Forms.GroupBox();
            this.numMinAdvance = new System.Windows.Forms.NumericUpDown();
            this.lblMinAdvanceValue = new System.Windows.Forms.Label();
            this.lblMinAdvanceTo = new System.Windows.Forms.Label();
            this.dtpMinAdvanceTo = new System.Windows.Forms.DateTimePicker();
            this.lblMinAdvanceFrom = new System.Windows.Forms.Label();
            this.dtpMinAdvanceFrom = new System.Windows.Forms.DateTimePicker();
            this.chkIncludeMinAdvance = new System.Windows.Forms.CheckBox();
            this.pnlMinLOS = new System.Windows.Forms.Panel();
            this.grpMinLOS = new System.Windows.Forms.GroupBox();
            this.numMinLOS = new System.Windows.Forms.NumericUpDown();
            this.lblMinLOSTo = new System.Windows.Forms.Label();
            this.lblMinLOSFrom = new System.Windows.Forms.Label();
            this.dtpMinLOSTo = new System.Windows.Forms.DateTimePicker();
            this.dtpMinLOSFrom = new System.Windows.Forms.DateTimePicker();
            this.lblMinLOSValue = new System.Windows.Forms.Label();
            this.chkIncludeMinLOS = new System.Windows.Forms.CheckBox();
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCheckUploadedRules = new System.Windows.Forms.Button();
            this.cmbRoomTypes = new System.Windows.Forms.ComboBox();
            this.lblRoomTypes = new System.Windows.Forms.Label();
            this.pnlCloseRoom = new System.Windows.Forms.Panel();
            this.grpCloseRoom = new System.Windows.Forms.GroupBox();
            this.lblCloseRoomTo = new System.Windows.Forms.Label();
            this.cmbCloseRoom = new System.Windows.Forms.ComboBox();
            this.dtpCloseRoomTo = new System.Windows.Forms.DateTimePicker();
            this.lblCloseRoomValue = new System.Windows.Forms.Label();
            this.lblCloseRoomFrom = new System.Windows.Forms.Label();
            this.dtpCloseRoomFrom = new System.Windows.Forms.DateTimePicker();
            this.chkIncludeCloseRoom = new System.Windows.Forms.CheckBox();
            this.pnlModifier = new System.Windows.Forms.Panel();
            this.pnlModifierGrid.SuspendLayout();
            this.pnlClosedDepart.SuspendLayout();
            this.grpClosedDepart.SuspendLayout();
            this.pnlClosedArrival.SuspendLayout();
            this.grpClosedArrival.SuspendLayout();
            this.pnlMaxLOS.SuspendLayout();
            this.grpMaxLOS.SuspendLayout();
            this.pnlMaxAdvance.SuspendLayout();
            this.grpMaxAdvance.SuspendLayout();
            this.pnlMinAdvance.SuspendLayout();
            this.grpMinAdvance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxLOS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxAdvance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinAdvance)).BeginInit();
            this.pnlMinLOS.SuspendLayout();
            this.grpMinLOS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinLOS)).BeginInit();
            this.pnlCloseRoom.SuspendLayout();
            this.grpCloseRoom.SuspendLayout();
            this.pnlModifier.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlModifierGrid
            // 
            this.pnlModifierGrid.BackColor = System.Drawing.Color.White;
            this.pnlModifierGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlModifierGrid.Controls.Add(this.pnlClosedDepart);
            this.pnlModifierGrid.Controls.Add(this.pnlClosedArrival);
            this.pnlModifierGrid.Controls.Add(this.pnlMaxLOS);
            this.pnlModifierGrid.Controls.Add(this.pnlMinLOS);
            this.pnlModifierGrid.Controls.Add(this.pnlMaxAdvance);
            this.pnlModifierGrid.Controls.Add(this.pnlMinAdvance);
            this.pnlModifierGrid.Controls.Add(this.pnlCloseRoom);
            this.pnlModifierGrid.Location = new System.Drawing.Point(12, 53);
            this.pnlModifierGrid.Name = "pnlModifierGrid";
            this.pnlModifierGrid.Size = new System.Drawing.Size(568, 586);
            this.pnlModifierGrid.TabIndex = 2;
            // 
            // pnlClosedDepart
            // 
            this.pnlClosedDepart.Controls.Add(this.grpClosedDepart);
            this.pnlClosedDepart.Controls.Add(this.chkIncludeClosedDepart);
            this.pnlClosedDepart.Location = new System.Drawing.Point(3, 293);
            this.pnlClosedDepart.Name = "pnlClosedDepart";
            this.pnlClosedDepart.Size = new System.Drawing.Size(567, 70);
            this.pnlClosedDepart.TabIndex = 20;
            if ((int)SdlBase.SdlDB.SourceOfBusiness.AAA == pChannelID)
                this.chkIncludeClosedDepart.Enabled = false;
            else
                this.chkIncludeClosedDepart.Enabled = true;
            // 
            // grpClosedDepart
            // 
            this.grpClosedDepart.Controls.Add(this.lblClosedDepartTo);
            this.grpClosedDepart.Controls.Add(this.lblClosedDepartFrom);
            this.grpClosedDepart.Controls.Add(this.dtpClosedDepartTo);
            this.grpClosedDepart.Controls.Add(this.cmbClosedDeparture);
            this.grpClosedDepart.Controls.Add(this.dtpClosedDepartFrom);
            this.grpClosedDepart.Controls.Add(this.lblClosedDepartValue);
            this.grpClosedDepart.Enabled = false;
            this.grpClosedDepart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpClosedDepart.Location = new System.Drawing.Point(7, 22);
            this.grpClosedDepart.Name = "grpClosedDepart";
            this.grpClosedDepart.Size = new System.Drawing.Size(531, 45);
            this.grpClosedDepart.TabIndex = 15;
            this.grpClosedDepart.TabStop = false;
            // 
            // lblClosedDepartTo
            // 
            this.lblClosedDepartTo.AutoSize = true;
            this.lblClosedDepartTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClosedDepartTo.Location = new System.Drawing.Point(352, 18);
            this.lblClosedDepartTo.Name = "lblClosedDepartTo";
            this.lblClosedDepartTo.Size = new System.Drawing.Size(26, 13);
            this.lblClosedDepartTo.TabIndex = 11;
            this.lblClosedDepartTo.Text = "To:";
            // 
            // lblClosedDepartFrom
            // 
            this.lblClosedDepartFrom.AutoSize = true;
            this.lblClosedDepartFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClosedDepartFrom.Location = new System.Drawing.Point(149, 18);
            this.lblClosedDepartFrom.Name = "lblClosedDepartFrom";
            this.lblClosedDepartFrom.Size = new System.Drawing.Size(38, 13);
            this.lblClosedDepartFrom.TabIndex = 9;
            this.lblClosedDepartFrom.Text = "From:";
            // 
            // dtpClosedDepartTo
            // 
            this.dtpClosedDepartTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpClosedDepartTo.Location = new System.Drawing.Point(384, 15);
            this.dtpClosedDepartTo.Name = "dtpClosedDepartTo";
            this.dtpClosedDepartTo.Size = new System.Drawing.Size(136, 20);
            this.dtpClosedDepartTo.TabIndex = 10;
            this.dtpClosedDepartTo.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // cmbClosedDeparture
            // 
            this.cmbClosedDeparture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClosedDeparture.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbClosedDeparture.FormattingEnabled = true;
            this.cmbClosedDeparture.Items.AddRange(new object[] {
            "Yes",
            "No"});
            this.cmbClosedDeparture.Location = new System.Drawing.Point(55, 15);
            this.cmbClosedDeparture.MaxDropDownItems = 2;
            this.cmbClosedDeparture.Name = "cmbClosedDeparture";
            this.cmbClosedDeparture.Size = new System.Drawing.Size(72, 21);
            this.cmbClosedDeparture.TabIndex = 0;
            this.cmbClosedDeparture.SelectedIndexChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // dtpClosedDepartFrom
            // 
            this.dtpClosedDepartFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpClosedDepartFrom.Location = new System.Drawing.Point(193, 15);
            this.dtpClosedDepartFrom.Name = "dtpClosedDepartFrom";
            this.dtpClosedDepartFrom.Size = new System.Drawing.Size(136, 20);
            this.dtpClosedDepartFrom.TabIndex = 8;
            this.dtpClosedDepartFrom.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // lblClosedDepartValue
            // 
            this.lblClosedDepartValue.AutoSize = true;
            this.lblClosedDepartValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClosedDepartValue.Location = new System.Drawing.Point(6, 18);
            this.lblClosedDepartValue.Name = "lblClosedDepartValue";
            this.lblClosedDepartValue.Size = new System.Drawing.Size(43, 13);
            this.lblClosedDepartValue.TabIndex = 12;
            this.lblClosedDepartValue.Text = "Value:";
            // 
            // chkIncludeClosedDepart
            // 
            this.chkIncludeClosedDepart.AutoSize = true;
            this.chkIncludeClosedDepart.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeClosedDepart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIncludeClosedDepart.Location = new System.Drawing.Point(10, 6);
            this.chkIncludeClosedDepart.Name = "chkIncludeClosedDepart";
            this.chkIncludeClosedDepart.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkIncludeClosedDepart.Size = new System.Drawing.Size(142, 17);
            this.chkIncludeClosedDepart.TabIndex = 16;
            this.chkIncludeClosedDepart.Text = "Closed on Departure";
            this.chkIncludeClosedDepart.UseVisualStyleBackColor = true;
            this.chkIncludeClosedDepart.CheckedChanged += new System.EventHandler(this.chkIncludeClosedDepart_CheckedChanged);
            // 
            // pnlClosedArrival
            // 
            this.pnlClosedArrival.Controls.Add(this.grpClosedArrival);
            this.pnlClosedArrival.Controls.Add(this.chkIncludeClosedArrival);
            this.pnlClosedArrival.Location = new System.Drawing.Point(3, 221);
            this.pnlClosedArrival.Name = "pnlClosedArrival";
            this.pnlClosedArrival.Size = new System.Drawing.Size(567, 70);
            this.pnlClosedArrival.TabIndex = 19;
            if ((int)SdlBase.SdlDB.SourceOfBusiness.AAA == pChannelID)
                this.chkIncludeClosedArrival.Enabled = false;
            else
                this.chkIncludeClosedArrival.Enabled = true;
            // 
            // grpClosedArrival
            // 
            this.grpClosedArrival.Controls.Add(this.lblClosedArrivalTo);
            this.grpClosedArrival.Controls.Add(this.lblClosedArrivalFrom);
            this.grpClosedArrival.Controls.Add(this.dtpClosedArrivalTo);
            this.grpClosedArrival.Controls.Add(this.cmbClosedArrival);
            this.grpClosedArrival.Controls.Add(this.dtpClosedArrivalFrom);
            this.grpClosedArrival.Controls.Add(this.lblClosedArrivalValue);
            this.grpClosedArrival.Enabled = false;
            this.grpClosedArrival.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpClosedArrival.Location = new System.Drawing.Point(8, 21);
            this.grpClosedArrival.Name = "grpClosedArrival";
            this.grpClosedArrival.Size = new System.Drawing.Size(531, 45);
            this.grpClosedArrival.TabIndex = 13;
            this.grpClosedArrival.TabStop = false;
            // 
            // lblClosedArrivalTo
            // 
            this.lblClosedArrivalTo.AutoSize = true;
            this.lblClosedArrivalTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClosedArrivalTo.Location = new System.Drawing.Point(352, 19);
            this.lblClosedArrivalTo.Name = "lblClosedArrivalTo";
            this.lblClosedArrivalTo.Size = new System.Drawing.Size(26, 13);
            this.lblClosedArrivalTo.TabIndex = 11;
            this.lblClosedArrivalTo.Text = "To:";
            // 
            // lblClosedArrivalFrom
            // 
            this.lblClosedArrivalFrom.AutoSize = true;
            this.lblClosedArrivalFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClosedArrivalFrom.Location = new System.Drawing.Point(149, 19);
            this.lblClosedArrivalFrom.Name = "lblClosedArrivalFrom";
            this.lblClosedArrivalFrom.Size = new System.Drawing.Size(38, 13);
            this.lblClosedArrivalFrom.TabIndex = 9;
            this.lblClosedArrivalFrom.Text = "From:";
            // 
            // dtpClosedArrivalTo
            // 
            this.dtpClosedArrivalTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpClosedArrivalTo.Location = new System.Drawing.Point(384, 16);
            this.dtpClosedArrivalTo.Name = "dtpClosedArrivalTo";
            this.dtpClosedArrivalTo.Size = new System.Drawing.Size(136, 20);
            this.dtpClosedArrivalTo.TabIndex = 10;
            this.dtpClosedArrivalTo.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // cmbClosedArrival
            // 
            this.cmbClosedArrival.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClosedArrival.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbClosedArrival.FormattingEnabled = true;
            this.cmbClosedArrival.Items.AddRange(new object[] {
            "Yes",
            "No"});
            this.cmbClosedArrival.Location = new System.Drawing.Point(55, 16);
            this.cmbClosedArrival.MaxDropDownItems = 2;
            this.cmbClosedArrival.Name = "cmbClosedArrival";
            this.cmbClosedArrival.Size = new System.Drawing.Size(72, 21);
            this.cmbClosedArrival.TabIndex = 0;
            this.cmbClosedArrival.SelectedIndexChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // dtpClosedArrivalFrom
            // 
            this.dtpClosedArrivalFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpClosedArrivalFrom.Location = new System.Drawing.Point(193, 16);
            this.dtpClosedArrivalFrom.Name = "dtpClosedArrivalFrom";
            this.dtpClosedArrivalFrom.Size = new System.Drawing.Size(136, 20);
            this.dtpClosedArrivalFrom.TabIndex = 8;
            this.dtpClosedArrivalFrom.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // lblClosedArrivalValue
            // 
            this.lblClosedArrivalValue.AutoSize = true;
            this.lblClosedArrivalValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClosedArrivalValue.Location = new System.Drawing.Point(6, 19);
            this.lblClosedArrivalValue.Name = "lblClosedArrivalValue";
            this.lblClosedArrivalValue.Size = new System.Drawing.Size(43, 13);
            this.lblClosedArrivalValue.TabIndex = 12;
            this.lblClosedArrivalValue.Text = "Value:";
            // 
            // chkIncludeClosedArrival
            // 
            this.chkIncludeClosedArrival.AutoSize = true;
            this.chkIncludeClosedArrival.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeClosedArrival.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIncludeClosedArrival.Location = new System.Drawing.Point(10, 5);
            this.chkIncludeClosedArrival.Name = "chkIncludeClosedArrival";
            this.chkIncludeClosedArrival.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkIncludeClosedArrival.Size = new System.Drawing.Size(122, 17);
            this.chkIncludeClosedArrival.TabIndex = 14;
            this.chkIncludeClosedArrival.Text = "Closed on Arrival";
            this.chkIncludeClosedArrival.UseVisualStyleBackColor = true;
            this.chkIncludeClosedArrival.CheckedChanged += new System.EventHandler(this.chkIncludeClosedArrival_CheckedChanged);
            // 
            // pnlMaxLOS
            // 
            this.pnlMaxLOS.Controls.Add(this.grpMaxLOS);
            this.pnlMaxLOS.Controls.Add(this.chkIncludeMaxLOS);
            this.pnlMaxLOS.Location = new System.Drawing.Point(3, 145);
            this.pnlMaxLOS.Name = "pnlMaxLOS";
            this.pnlMaxLOS.Size = new System.Drawing.Size(567, 70);
            this.pnlMaxLOS.TabIndex = 14;
            // 
            // grpMaxLOS
            // 
            this.grpMaxLOS.Controls.Add(this.numMaxLOS);
            this.grpMaxLOS.Controls.Add(this.lblMaxLOSTo);
            this.grpMaxLOS.Controls.Add(this.lblMaxLOSFrom);
            this.grpMaxLOS.Controls.Add(this.dtpMaxLOSTo);
            this.grpMaxLOS.Controls.Add(this.dtpMaxLOSFrom);
            this.grpMaxLOS.Controls.Add(this.lblMaxLOSValue);
            this.grpMaxLOS.Enabled = false;
            this.grpMaxLOS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpMaxLOS.Location = new System.Drawing.Point(7, 22);
            this.grpMaxLOS.Name = "grpMaxLOS";
            this.grpMaxLOS.Size = new System.Drawing.Size(531, 45);
            this.grpMaxLOS.TabIndex = 13;
            this.grpMaxLOS.TabStop = false;
            // 
            // numMaxLOS
            // 
            this.numMaxLOS.InterceptArrowKeys = false;
            this.numMaxLOS.Location = new System.Drawing.Point(55, 17);
            this.numMaxLOS.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numMaxLOS.Name = "numMaxLOS";
            this.numMaxLOS.Size = new System.Drawing.Size(72, 20);
            this.numMaxLOS.TabIndex = 13;
            this.numMaxLOS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numMaxLOS.Value = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numMaxLOS.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // lblMaxLOSTo
            // 
            this.lblMaxLOSTo.AutoSize = true;
            this.lblMaxLOSTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxLOSTo.Location = new System.Drawing.Point(352, 19);
            this.lblMaxLOSTo.Name = "lblMaxLOSTo";
            this.lblMaxLOSTo.Size = new System.Drawing.Size(26, 13);
            this.lblMaxLOSTo.TabIndex = 11;
            this.lblMaxLOSTo.Text = "To:";
            // 
            // lblMaxLOSFrom
            // 
            this.lblMaxLOSFrom.AutoSize = true;
            this.lblMaxLOSFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxLOSFrom.Location = new System.Drawing.Point(149, 19);
            this.lblMaxLOSFrom.Name = "lblMaxLOSFrom";
            this.lblMaxLOSFrom.Size = new System.Drawing.Size(38, 13);
            this.lblMaxLOSFrom.TabIndex = 9;
            this.lblMaxLOSFrom.Text = "From:";
            // 
            // dtpMaxLOSTo
            // 
            this.dtpMaxLOSTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpMaxLOSTo.Location = new System.Drawing.Point(384, 16);
            this.dtpMaxLOSTo.Name = "dtpMaxLOSTo";
            this.dtpMaxLOSTo.Size = new System.Drawing.Size(136, 20);
            this.dtpMaxLOSTo.TabIndex = 10;
            this.dtpMaxLOSTo.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // dtpMaxLOSFrom
            // 
            this.dtpMaxLOSFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpMaxLOSFrom.Location = new System.Drawing.Point(193, 16);
            this.dtpMaxLOSFrom.Name = "dtpMaxLOSFrom";
            this.dtpMaxLOSFrom.Size = new System.Drawing.Size(136, 20);
            this.dtpMaxLOSFrom.TabIndex = 8;
            this.dtpMaxLOSFrom.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // lblMaxLOSValue
            // 
            this.lblMaxLOSValue.AutoSize = true;
            this.lblMaxLOSValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxLOSValue.Location = new System.Drawing.Point(6, 19);
            this.lblMaxLOSValue.Name = "lblMaxLOSValue";
            this.lblMaxLOSValue.Size = new System.Drawing.Size(43, 13);
            this.lblMaxLOSValue.TabIndex = 12;
            this.lblMaxLOSValue.Text = "Value:";
            // 
            // chkIncludeMaxLOS
            // 
            this.chkIncludeMaxLOS.AutoSize = true;
            this.chkIncludeMaxLOS.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeMaxLOS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIncludeMaxLOS.Location = new System.Drawing.Point(9, 6);
            this.chkIncludeMaxLOS.Margin = new System.Windows.Forms.Padding(0);
            this.chkIncludeMaxLOS.Name = "chkIncludeMaxLOS";
            this.chkIncludeMaxLOS.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkIncludeMaxLOS.Size = new System.Drawing.Size(164, 17);
            this.chkIncludeMaxLOS.TabIndex = 14;
            this.chkIncludeMaxLOS.Text = "Maximum Length of Stay";
            this.chkIncludeMaxLOS.UseVisualStyleBackColor = true;
            this.chkIncludeMaxLOS.CheckedChanged += new System.EventHandler(this.chkIncludeMaxLOS_CheckedChanged);
            // 
            // pnlMaxAdvance
            // 
            pnlMaxAdvance.Controls.Add(this.grpMaxAdvance);
            pnlMaxAdvance.Controls.Add(this.chkIncludeMaxAdvance);
            pnlMaxAdvance.Location = new System.Drawing.Point(3, 472);
            pnlMaxAdvance.Name = "pnlMaxAdvance";
            pnlMaxAdvance.Size = new System.Drawing.Size(567, 103);
            pnlMaxAdvance.TabIndex = 14;
            // 
            // grpMaxAdvance
            // 
            this.grpMaxAdvance.Controls.Add(this.numMaxAdvance);
            this.grpMaxAdvance.Controls.Add(this.cmbOffsetType);
            this.grpMaxAdvance.Controls.Add(this.lblMaxAdvanceTo);
            this.grpMaxAdvance.Controls.Add(this.dtpMaxAdvanceTo);
            this.grpMaxAdvance.Controls.Add(this.lblMaxAdvanceValue);
            this.grpMaxAdvance.Controls.Add(this.lblMaxAdvanceFrom);
            this.grpMaxAdvance.Controls.Add(this.dtpMaxAdvanceFrom);
            this.grpMaxAdvance.Enabled = false;
            this.grpMaxAdvance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpMaxAdvance.Location = new System.Drawing.Point(7, 22);
            this.grpMaxAdvance.Name = "grpMaxAdvance";
            this.grpMaxAdvance.Size = new System.Drawing.Size(531, 78);
            this.grpMaxAdvance.TabIndex = 13;
            this.grpMaxAdvance.TabStop = false;
            // 
            // cmbOffsetType
            // 
            this.cmbOffsetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOffsetType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbOffsetType.FormattingEnabled = true;
            this.cmbOffsetType.Items.AddRange(new object[] {
            "Hours",
            "Days",
            "Months",
            "Years"});
            this.cmbOffsetType.Location = new System.Drawing.Point(55, 45);
            this.cmbOffsetType.MaxDropDownItems = 2;
            this.cmbOffsetType.Name = "cmbOffsetType";
            this.cmbOffsetType.Size = new System.Drawing.Size(72, 20);
            this.cmbOffsetType.TabIndex = 0;
            this.cmbOffsetType.SelectedIndexChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // numMaxAdvance
            // 
            this.numMaxAdvance.InterceptArrowKeys = false;
            this.numMaxAdvance.Location = new System.Drawing.Point(55, 17);
            this.numMaxAdvance.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numMaxAdvance.Name = "numMaxAdvance";
            this.numMaxAdvance.Size = new System.Drawing.Size(72, 20);
            this.numMaxAdvance.TabIndex = 13;
            this.numMaxAdvance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numMaxAdvance.Value = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numMaxAdvance.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // lblMaxAdvanceValue
            // 
            this.lblMaxAdvanceValue.AutoSize = true;
            this.lblMaxAdvanceValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxAdvanceValue.Location = new System.Drawing.Point(6, 19);
            this.lblMaxAdvanceValue.Name = "lblMaxAdvanceValue";
            this.lblMaxAdvanceValue.Size = new System.Drawing.Size(43, 13);
            this.lblMaxAdvanceValue.TabIndex = 12;
            this.lblMaxAdvanceValue.Text = "Value:";
            // 
            // lblMaxAdvanceTo
            // 
            this.lblMaxAdvanceTo.AutoSize = true;
            this.lblMaxAdvanceTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxAdvanceTo.Location = new System.Drawing.Point(352, 17);
            this.lblMaxAdvanceTo.Name = "lblMaxAdvanceTo";
            this.lblMaxAdvanceTo.Size = new System.Drawing.Size(38, 13);
            this.lblMaxAdvanceTo.Text = "To:";            
            // 
            // dtpMaxAdvanceTo
            // 
            this.dtpMaxAdvanceTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpMaxAdvanceTo.Location = new System.Drawing.Point(384, 15);
            this.dtpMaxAdvanceTo.Name = "dtpMaxAdvanceTo";
            this.dtpMaxAdvanceTo.Size = new System.Drawing.Size(136, 20);
            this.dtpMaxAdvanceTo.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // lblMaxAdvanceFrom
            // 
            this.lblMaxAdvanceFrom.AutoSize = true;
            this.lblMaxAdvanceFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxAdvanceFrom.Location = new System.Drawing.Point(149, 17);
            this.lblMaxAdvanceFrom.Name = "lblMaxAdvanceFrom";
            this.lblMaxAdvanceFrom.Size = new System.Drawing.Size(38, 13);
            this.lblMaxAdvanceFrom.Text = "From:";
            // 
            // dtpMaxAdvanceFrom
            // 
            this.dtpMaxAdvanceFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpMaxAdvanceFrom.Location = new System.Drawing.Point(193, 15);
            this.dtpMaxAdvanceFrom.Name = "dtpMaxAdvanceFrom";
            this.dtpMaxAdvanceFrom.Size = new System.Drawing.Size(136, 20);
            this.dtpMaxAdvanceFrom.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // chkIncludeMaxAdvance
            // 
            this.chkIncludeMaxAdvance.AutoSize = true;
            this.chkIncludeMaxAdvance.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeMaxAdvance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIncludeMaxAdvance.Location = new System.Drawing.Point(9, 6);
            this.chkIncludeMaxAdvance.Margin = new System.Windows.Forms.Padding(0);
            this.chkIncludeMaxAdvance.Name = "chkIncludeMaxAdvance";
            this.chkIncludeMaxAdvance.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkIncludeMaxAdvance.Size = new System.Drawing.Size(164, 17);
            this.chkIncludeMaxAdvance.TabIndex = 14;
            this.chkIncludeMaxAdvance.Text = "Maximum Advance";
            this.chkIncludeMaxAdvance.UseVisualStyleBackColor = true;
            this.chkIncludeMaxAdvance.CheckedChanged += new System.EventHandler(this.chkIncludeMaxAdvance_CheckedChanged);
            // 
            // pnlMinAdvance
            // 
            this.pnlMinAdvance.Controls.Add(this.grpMinAdvance);
            this.pnlMinAdvance.Controls.Add(this.chkIncludeMinAdvance);
            this.pnlMinAdvance.Location = new System.Drawing.Point(3, 365);
            this.pnlMinAdvance.Name = "pnlMinAdvance";
            this.pnlMinAdvance.Size = new System.Drawing.Size(567, 103);
            this.pnlMinAdvance.TabIndex = 14;
            // 
            // grpMinAdvance
            // 
            this.grpMinAdvance.Controls.Add(this.numMinAdvance);
            this.grpMinAdvance.Controls.Add(this.cmbOffsetType2);
            this.grpMinAdvance.Controls.Add(this.lblMinAdvanceTo);
            this.grpMinAdvance.Controls.Add(this.dtpMinAdvanceTo);
            this.grpMinAdvance.Controls.Add(this.lblMinAdvanceValue);
            this.grpMinAdvance.Controls.Add(this.lblMinAdvanceFrom);
            this.grpMinAdvance.Controls.Add(this.dtpMinAdvanceFrom);
            this.grpMinAdvance.Enabled = false;
            this.grpMinAdvance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpMinAdvance.Location = new System.Drawing.Point(7, 22);
            this.grpMinAdvance.Name = "grpMinAdvance";
            this.grpMinAdvance.Size = new System.Drawing.Size(531, 78);
            this.grpMinAdvance.TabIndex = 13;
            this.grpMinAdvance.TabStop = false;
            // 
            // numMinAdvance
            // 
            this.numMinAdvance.InterceptArrowKeys = false;
            this.numMinAdvance.Location = new System.Drawing.Point(55, 17);
            this.numMinAdvance.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numMinAdvance.Name = "numMinAdvance";
            this.numMinAdvance.Size = new System.Drawing.Size(72, 20);
            this.numMinAdvance.TabIndex = 13;
            this.numMinAdvance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numMinAdvance.Value = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numMinAdvance.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // cmbOffsetType2
            // 
            this.cmbOffsetType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOffsetType2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbOffsetType2.FormattingEnabled = true;
            this.cmbOffsetType2.Items.AddRange(new object[] {
            "Hours",
            "Days",
            "Months",
            "Years"});
            this.cmbOffsetType2.Location = new System.Drawing.Point(55, 45);
            this.cmbOffsetType2.MaxDropDownItems = 2;
            this.cmbOffsetType2.Name = "cmbOffsetType2";
            this.cmbOffsetType2.Size = new System.Drawing.Size(72, 20);
            this.cmbOffsetType2.TabIndex = 0;
            this.cmbOffsetType2.SelectedIndexChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // lblMinAdvanceValue
            // 
            this.lblMinAdvanceValue.AutoSize = true;
            this.lblMinAdvanceValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinAdvanceValue.Location = new System.Drawing.Point(6, 19);
            this.lblMinAdvanceValue.Name = "lblMinAdvanceValue";
            this.lblMinAdvanceValue.Size = new System.Drawing.Size(43, 13);
            this.lblMinAdvanceValue.TabIndex = 12;
            this.lblMinAdvanceValue.Text = "Value:";
            // 
            // lblMinAdvanceTo
            // 
            this.lblMinAdvanceTo.AutoSize = true;
            this.lblMinAdvanceTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinAdvanceTo.Location = new System.Drawing.Point(352, 17);
            this.lblMinAdvanceTo.Name = "lblMinAdvanceTo";
            this.lblMinAdvanceTo.Size = new System.Drawing.Size(38, 13);
            this.lblMinAdvanceTo.Text = "To:";            
            // 
            // dtpMinAdvanceTo
            // 
            this.dtpMinAdvanceTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpMinAdvanceTo.Location = new System.Drawing.Point(384, 15);
            this.dtpMinAdvanceTo.Name = "dtpMinAdvanceTo";
            this.dtpMinAdvanceTo.Size = new System.Drawing.Size(136, 20);
            this.dtpMinAdvanceTo.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // lblMinAdvanceFrom
            // 
            this.lblMinAdvanceFrom.AutoSize = true;
            this.lblMinAdvanceFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinAdvanceFrom.Location = new System.Drawing.Point(149, 17);
            this.lblMinAdvanceFrom.Name = "lblMinAdvanceFrom";
            this.lblMinAdvanceFrom.Size = new System.Drawing.Size(38, 13);
            this.lblMinAdvanceFrom.Text = "From:";
            // 
            // dtpMinAdvanceFrom
            // 
            this.dtpMinAdvanceFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpMinAdvanceFrom.Location = new System.Drawing.Point(193, 15);
            this.dtpMinAdvanceFrom.Name = "dtpMinAdvanceFrom";
            this.dtpMinAdvanceFrom.Size = new System.Drawing.Size(136, 20);
            this.dtpMinAdvanceFrom.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // chkIncludeMinAdvance
            // 
            this.chkIncludeMinAdvance.AutoSize = true;
            this.chkIncludeMinAdvance.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeMinAdvance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIncludeMinAdvance.Location = new System.Drawing.Point(9, 6);
            this.chkIncludeMinAdvance.Margin = new System.Windows.Forms.Padding(0);
            this.chkIncludeMinAdvance.Name = "chkIncludeMinAdvance";
            this.chkIncludeMinAdvance.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkIncludeMinAdvance.Size = new System.Drawing.Size(164, 17);
            this.chkIncludeMinAdvance.TabIndex = 14;
            this.chkIncludeMinAdvance.Text = "Minimum Advance";
            this.chkIncludeMinAdvance.UseVisualStyleBackColor = true;
            this.chkIncludeMinAdvance.CheckedChanged += new System.EventHandler(this.chkIncludeMinAdvance_CheckedChanged);
            // 
            // pnlMinLOS
            // 
            this.pnlMinLOS.Controls.Add(this.grpMinLOS);
            this.pnlMinLOS.Controls.Add(this.chkIncludeMinLOS);
            this.pnlMinLOS.Location = new System.Drawing.Point(3, 73);
            this.pnlMinLOS.Name = "pnlMinLOS";
            this.pnlMinLOS.Size = new System.Drawing.Size(567, 70);
            this.pnlMinLOS.TabIndex = 18;
            // 
            // grpMinLOS
            // 
            this.grpMinLOS.Controls.Add(this.numMinLOS);
            this.grpMinLOS.Controls.Add(this.lblMinLOSTo);
            this.grpMinLOS.Controls.Add(this.lblMinLOSFrom);
            this.grpMinLOS.Controls.Add(this.dtpMinLOSTo);
            this.grpMinLOS.Controls.Add(this.dtpMinLOSFrom);
            this.grpMinLOS.Controls.Add(this.lblMinLOSValue);
            this.grpMinLOS.Enabled = false;
            this.grpMinLOS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpMinLOS.Location = new System.Drawing.Point(7, 21);
            this.grpMinLOS.Name = "grpMinLOS";
            this.grpMinLOS.Size = new System.Drawing.Size(531, 45);
            this.grpMinLOS.TabIndex = 13;
            this.grpMinLOS.TabStop = false;
            // 
            // numMinLOS
            // 
            this.numMinLOS.InterceptArrowKeys = false;
            this.numMinLOS.Location = new System.Drawing.Point(55, 16);
            this.numMinLOS.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numMinLOS.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMinLOS.Name = "numMinLOS";
            this.numMinLOS.Size = new System.Drawing.Size(72, 20);
            this.numMinLOS.TabIndex = 3;
            this.numMinLOS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numMinLOS.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMinLOS.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // lblMinLOSTo
            // 
            this.lblMinLOSTo.AutoSize = true;
            this.lblMinLOSTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinLOSTo.Location = new System.Drawing.Point(352, 18);
            this.lblMinLOSTo.Name = "lblMinLOSTo";
            this.lblMinLOSTo.Size = new System.Drawing.Size(26, 13);
            this.lblMinLOSTo.TabIndex = 11;
            this.lblMinLOSTo.Text = "To:";
            // 
            // lblMinLOSFrom
            // 
            this.lblMinLOSFrom.AutoSize = true;
            this.lblMinLOSFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinLOSFrom.Location = new System.Drawing.Point(149, 18);
            this.lblMinLOSFrom.Name = "lblMinLOSFrom";
            this.lblMinLOSFrom.Size = new System.Drawing.Size(38, 13);
            this.lblMinLOSFrom.TabIndex = 9;
            this.lblMinLOSFrom.Text = "From:";
            // 
            // dtpMinLOSTo
            // 
            this.dtpMinLOSTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpMinLOSTo.Location = new System.Drawing.Point(384, 15);
            this.dtpMinLOSTo.Name = "dtpMinLOSTo";
            this.dtpMinLOSTo.Size = new System.Drawing.Size(136, 20);
            this.dtpMinLOSTo.TabIndex = 10;
            this.dtpMinLOSTo.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // dtpMinLOSFrom
            // 
            this.dtpMinLOSFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpMinLOSFrom.Location = new System.Drawing.Point(193, 15);
            this.dtpMinLOSFrom.Name = "dtpMinLOSFrom";
            this.dtpMinLOSFrom.Size = new System.Drawing.Size(136, 20);
            this.dtpMinLOSFrom.TabIndex = 8;
            this.dtpMinLOSFrom.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // lblMinLOSValue
            // 
            this.lblMinLOSValue.AutoSize = true;
            this.lblMinLOSValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinLOSValue.Location = new System.Drawing.Point(6, 18);
            this.lblMinLOSValue.Name = "lblMinLOSValue";
            this.lblMinLOSValue.Size = new System.Drawing.Size(43, 13);
            this.lblMinLOSValue.TabIndex = 12;
            this.lblMinLOSValue.Text = "Value:";
            // 
            // chkIncludeMinLOS
            // 
            this.chkIncludeMinLOS.AutoSize = true;
            this.chkIncludeMinLOS.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeMinLOS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIncludeMinLOS.Location = new System.Drawing.Point(9, 5);
            this.chkIncludeMinLOS.Name = "chkIncludeMinLOS";
            this.chkIncludeMinLOS.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkIncludeMinLOS.Size = new System.Drawing.Size(161, 17);
            this.chkIncludeMinLOS.TabIndex = 14;
            this.chkIncludeMinLOS.Text = "Minimum Length of Stay";
            this.chkIncludeMinLOS.UseVisualStyleBackColor = true;
            this.chkIncludeMinLOS.CheckedChanged += new System.EventHandler(this.chkIncludeMinLOS_CheckedChanged);
            // 
            // btnUpload
            // 
            this.btnUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpload.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpload.Location = new System.Drawing.Point(424, 654);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(75, 23);
            this.btnUpload.TabIndex = 5;
            this.btnUpload.Text = "Upload";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(505, 654);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCheckUploadedRules
            // 
            this.btnCheckUploadedRules.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckUploadedRules.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCheckUploadedRules.Location = new System.Drawing.Point(12, 654);
            this.btnCheckUploadedRules.Name = "btnCheckUploadedRules";
            this.btnCheckUploadedRules.Size = new System.Drawing.Size(100, 23);
            this.btnCheckUploadedRules.TabIndex = 4;
            this.btnCheckUploadedRules.Text = "Check Uploaded Rules";
            this.btnCheckUploadedRules.UseVisualStyleBackColor = true;
            this.btnCheckUploadedRules.Click += new System.EventHandler(this.btnCheckUploadedRules_Click);
            // 
            // cmbRoomTypes
            // 
            this.cmbRoomTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRoomTypes.FormattingEnabled = true;
            this.cmbRoomTypes.Location = new System.Drawing.Point(12, 26);
            this.cmbRoomTypes.Name = "cmbRoomTypes";
            this.cmbRoomTypes.Size = new System.Drawing.Size(155, 21);
            this.cmbRoomTypes.TabIndex = 1;
            this.cmbRoomTypes.SelectedIndexChanged += new System.EventHandler(this.cmbRoomTypes_SelectedIndexChanged);
            this.cmbRoomTypes.Click += new System.EventHandler(this.cmbRoomTypes_Click);
            // 
            // lblRoomTypes
            // 
            this.lblRoomTypes.AutoSize = true;
            this.lblRoomTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRoomTypes.Location = new System.Drawing.Point(9, 7);
            this.lblRoomTypes.Name = "lblRoomTypes";
            this.lblRoomTypes.Size = new System.Drawing.Size(127, 15);
            this.lblRoomTypes.TabIndex = 0;
            this.lblRoomTypes.Text = "Select Room Type:";
            // 
            // pnlCloseRoom
            // 
            this.pnlCloseRoom.Controls.Add(this.grpCloseRoom);
            this.pnlCloseRoom.Controls.Add(this.chkIncludeCloseRoom);
            this.pnlCloseRoom.Location = new System.Drawing.Point(3, 0);
            this.pnlCloseRoom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCloseRoom.Name = "pnlCloseRoom";
            this.pnlCloseRoom.Size = new System.Drawing.Size(567, 70);
            this.pnlCloseRoom.TabIndex = 17;
            // 
            // grpCloseRoom
            // 
            this.grpCloseRoom.Controls.Add(this.lblCloseRoomTo);
            this.grpCloseRoom.Controls.Add(this.cmbCloseRoom);
            this.grpCloseRoom.Controls.Add(this.dtpCloseRoomTo);
            this.grpCloseRoom.Controls.Add(this.lblCloseRoomValue);
            this.grpCloseRoom.Controls.Add(this.lblCloseRoomFrom);
            this.grpCloseRoom.Controls.Add(this.dtpCloseRoomFrom);
            this.grpCloseRoom.Enabled = false;
            this.grpCloseRoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpCloseRoom.Location = new System.Drawing.Point(7, 22);
            this.grpCloseRoom.Name = "grpCloseRoom";
            this.grpCloseRoom.Size = new System.Drawing.Size(531, 45);
            this.grpCloseRoom.TabIndex = 6;
            this.grpCloseRoom.TabStop = false;
            // 
            // lblCloseRoomTo
            // 
            this.lblCloseRoomTo.AutoSize = true;
            this.lblCloseRoomTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCloseRoomTo.Location = new System.Drawing.Point(352, 17);
            this.lblCloseRoomTo.Name = "lblCloseRoomTo";
            this.lblCloseRoomTo.Size = new System.Drawing.Size(26, 13);
            this.lblCloseRoomTo.TabIndex = 11;
            this.lblCloseRoomTo.Text = "To:";
            // 
            // cmbCloseRoom
            // 
            this.cmbCloseRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCloseRoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCloseRoom.FormattingEnabled = true;
            this.cmbCloseRoom.Items.AddRange(new object[] {
            "Yes",
            "No"});
            this.cmbCloseRoom.Location = new System.Drawing.Point(57, 14);
            this.cmbCloseRoom.MaxDropDownItems = 2;
            this.cmbCloseRoom.Name = "cmbCloseRoom";
            this.cmbCloseRoom.Size = new System.Drawing.Size(72, 21);
            this.cmbCloseRoom.TabIndex = 0;
            this.cmbCloseRoom.SelectedIndexChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // dtpCloseRoomTo
            // 
            this.dtpCloseRoomTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpCloseRoomTo.Location = new System.Drawing.Point(384, 15);
            this.dtpCloseRoomTo.Name = "dtpCloseRoomTo";
            this.dtpCloseRoomTo.Size = new System.Drawing.Size(136, 20);
            this.dtpCloseRoomTo.TabIndex = 10;
            this.dtpCloseRoomTo.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // lblCloseRoomValue
            // 
            this.lblCloseRoomValue.AutoSize = true;
            this.lblCloseRoomValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCloseRoomValue.Location = new System.Drawing.Point(8, 17);
            this.lblCloseRoomValue.Name = "lblCloseRoomValue";
            this.lblCloseRoomValue.Size = new System.Drawing.Size(43, 13);
            this.lblCloseRoomValue.TabIndex = 12;
            this.lblCloseRoomValue.Text = "Value:";
            // 
            // lblCloseRoomFrom
            // 
            this.lblCloseRoomFrom.AutoSize = true;
            this.lblCloseRoomFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCloseRoomFrom.Location = new System.Drawing.Point(149, 17);
            this.lblCloseRoomFrom.Name = "lblCloseRoomFrom";
            this.lblCloseRoomFrom.Size = new System.Drawing.Size(38, 13);
            this.lblCloseRoomFrom.TabIndex = 9;
            this.lblCloseRoomFrom.Text = "From:";
            // 
            // dtpCloseRoomFrom
            // 
            this.dtpCloseRoomFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpCloseRoomFrom.Location = new System.Drawing.Point(193, 15);
            this.dtpCloseRoomFrom.Name = "dtpCloseRoomFrom";
            this.dtpCloseRoomFrom.Size = new System.Drawing.Size(136, 20);
            this.dtpCloseRoomFrom.TabIndex = 8;
            this.dtpCloseRoomFrom.ValueChanged += new System.EventHandler(this.SetUnsaved);
            // 
            // chkIncludeCloseRoom
            // 
            this.chkIncludeCloseRoom.AutoSize = true;
            this.chkIncludeCloseRoom.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeCloseRoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIncludeCloseRoom.Location = new System.Drawing.Point(9, 6);
            this.chkIncludeCloseRoom.Margin = new System.Windows.Forms.Padding(0);
            this.chkIncludeCloseRoom.Name = "chkIncludeCloseRoom";
            this.chkIncludeCloseRoom.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkIncludeCloseRoom.Size = new System.Drawing.Size(93, 17);
            this.chkIncludeCloseRoom.TabIndex = 7;
            this.chkIncludeCloseRoom.Text = "Close Room";
            this.chkIncludeCloseRoom.UseVisualStyleBackColor = true;
            this.chkIncludeCloseRoom.CheckedChanged += new System.EventHandler(this.chkInludeCloseRoom_CheckedChanged);
            // 
            // pnlModifier
            // 
            this.pnlModifier.Controls.Add(this.pnlModifierGrid);
            this.pnlModifier.Controls.Add(this.btnUpload);
            this.pnlModifier.Controls.Add(this.btnClose);
            this.pnlModifier.Controls.Add(this.btnCheckUploadedRules);
            this.pnlModifier.Controls.Add(this.cmbRoomTypes);
            this.pnlModifier.Controls.Add(this.lblRoomTypes);
            this.pnlModifier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlModifier.Location = new System.Drawing.Point(0, 0);
            // Mono scales the panel's controls with the font but not its fixed size, which hid the buttons: the docked panel fills the form.
            //this.pnlModifier.MaximumSize = new System.Drawing.Size(592, 689);
            //this.pnlModifier.MinimumSize = new System.Drawing.Size(592, 689);
            this.pnlModifier.Name = "pnlModifier";
            this.pnlModifier.Size = new System.Drawing.Size(592, 689);
            this.pnlModifier.TabIndex = 6;
            // 
            // SolberexRateRules
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 688);
            this.Controls.Add(this.pnlModifier);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(600, 719);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 719);
            this.Name = "SolberexRateRules";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rate Rules";
            this.Load += new System.EventHandler(this.SolberexRateRules_Load);
            this.pnlModifierGrid.ResumeLayout(false);
            this.pnlClosedDepart.ResumeLayout(false);
            this.pnlClosedDepart.PerformLayout();
            this.grpClosedDepart.ResumeLayout(false);
            this.grpClosedDepart.PerformLayout();
            this.pnlClosedArrival.ResumeLayout(false);
            this.pnlClosedArrival.PerformLayout();
            this.grpClosedArrival.ResumeLayout(false);
            this.grpClosedArrival.PerformLayout();
            this.pnlMaxLOS.ResumeLayout(false);
            this.pnlMaxLOS.PerformLayout();
            this.grpMaxLOS.ResumeLayout(false);
            this.grpMaxLOS.PerformLayout();
            this.pnlMaxAdvance.ResumeLayout(false);
            this.pnlMaxAdvance.PerformLayout();
            this.grpMaxAdvance.ResumeLayout(false);
            this.grpMaxAdvance.PerformLayout();
            this.pnlMinAdvance.ResumeLayout(false);
            this.pnlMinAdvance.PerformLayout();
            this.grpMinAdvance.ResumeLayout(false);
            this.grpMinAdvance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxLOS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxAdvance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinAdvance)).EndInit();
            pnlMinLOS.ResumeLayout(false);
            pnlMinLOS.PerformLayout();
            grpMinLOS.ResumeLayout(false);
            grpMinLOS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinLOS)).EndInit();
            pnlCloseRoom.ResumeLayout(false);
            pnlCloseRoom.PerformLayout();
            grpCloseRoom.ResumeLayout(false);
            grpCloseRoom.PerformLayout();
            pnlModifier.ResumeLayout(false);
            pnlModifier.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlModifierGrid;
        private System.Windows.Forms.ComboBox cmbRoomTypes;
        private System.Windows.Forms.Label lblRoomTypes;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnCheckUploadedRules;
        private System.Windows.Forms.GroupBox grpCloseRoom;
        private System.Windows.Forms.Label lblCloseRoomTo;
        private System.Windows.Forms.DateTimePicker dtpCloseRoomTo;
        private System.Windows.Forms.Label lblCloseRoomFrom;
        private System.Windows.Forms.DateTimePicker dtpCloseRoomFrom;
        private System.Windows.Forms.ComboBox cmbCloseRoom;
        private System.Windows.Forms.CheckBox chkIncludeClosedDepart;
        private System.Windows.Forms.CheckBox chkIncludeClosedArrival;
        private System.Windows.Forms.GroupBox grpClosedDepart;
        private System.Windows.Forms.Label lblClosedDepartTo;
        private System.Windows.Forms.Label lblClosedDepartFrom;
        private System.Windows.Forms.DateTimePicker dtpClosedDepartTo;
        private System.Windows.Forms.ComboBox cmbClosedDeparture;
        private System.Windows.Forms.ComboBox cmbOffsetType;
        private System.Windows.Forms.ComboBox cmbOffsetType2;
        private System.Windows.Forms.DateTimePicker dtpClosedDepartFrom;
        private System.Windows.Forms.Label lblClosedDepartValue;
        private System.Windows.Forms.CheckBox chkIncludeMaxLOS;
        private System.Windows.Forms.CheckBox chkIncludeMaxAdvance;
        private System.Windows.Forms.CheckBox chkIncludeMinAdvance;
        private System.Windows.Forms.GroupBox grpClosedArrival;
        private System.Windows.Forms.Label lblClosedArrivalTo;
        private System.Windows.Forms.Label lblClosedArrivalFrom;
        private System.Windows.Forms.DateTimePicker dtpClosedArrivalTo;
        private System.Windows.Forms.ComboBox cmbClosedArrival;
        private System.Windows.Forms.DateTimePicker dtpClosedArrivalFrom;
        private System.Windows.Forms.Label lblClosedArrivalValue;
        private System.Windows.Forms.CheckBox chkIncludeMinLOS;
        private System.Windows.Forms.GroupBox grpMaxLOS;
        private System.Windows.Forms.NumericUpDown numMaxLOS;
        private System.Windows.Forms.Label lblMaxLOSTo;
        private System.Windows.Forms.Label lblMaxLOSFrom;
        private System.Windows.Forms.DateTimePicker dtpMaxLOSTo;
        private System.Windows.Forms.DateTimePicker dtpMaxLOSFrom;
        private System.Windows.Forms.Label lblMaxLOSValue;
        private System.Windows.Forms.GroupBox grpMaxAdvance;
        private System.Windows.Forms.NumericUpDown numMaxAdvance;
        private System.Windows.Forms.Label lblMaxAdvanceValue;
        private System.Windows.Forms.Label lblMaxAdvanceTo;
        private System.Windows.Forms.DateTimePicker dtpMaxAdvanceTo;
        private System.Windows.Forms.Label lblMaxAdvanceFrom;
        private System.Windows.Forms.DateTimePicker dtpMaxAdvanceFrom;
        private System.Windows.Forms.GroupBox grpMinAdvance;
        private System.Windows.Forms.NumericUpDown numMinAdvance;
        private System.Windows.Forms.Label lblMinAdvanceValue;
        private System.Windows.Forms.Label lblMinAdvanceTo;
        private System.Windows.Forms.DateTimePicker dtpMinAdvanceTo;
        private System.Windows.Forms.Label lblMinAdvanceFrom;
        private System.Windows.Forms.DateTimePicker dtpMinAdvanceFrom;
        private System.Windows.Forms.CheckBox chkIncludeCloseRoom;
        private System.Windows.Forms.GroupBox grpMinLOS;
        private System.Windows.Forms.NumericUpDown numMinLOS;
        private System.Windows.Forms.Label lblMinLOSTo;
        private System.Windows.Forms.Label lblMinLOSFrom;
        private System.Windows.Forms.DateTimePicker dtpMinLOSTo;
        private System.Windows.Forms.DateTimePicker dtpMinLOSFrom;
        private System.Windows.Forms.Label lblMinLOSValue;
        private System.Windows.Forms.Label lblCloseRoomValue;
        private System.Windows.Forms.Panel pnlModifier;
        private System.Windows.Forms.Panel pnlClosedDepart;
        private System.Windows.Forms.Panel pnlClosedArrival;
        private System.Windows.Forms.Panel pnlMaxAdvance;
        private System.Windows.Forms.Panel pnlMinAdvance;
        private System.Windows.Forms.Panel pnlMaxLOS;
        private System.Windows.Forms.Panel pnlMinLOS;
        private System.Windows.Forms.Panel pnlCloseRoom;
    }
}
