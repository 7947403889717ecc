namespace WelroVex {
    partial class GuestOnlineService {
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
        private void InitializeComponent() {
            this.DataGridView = new System.Windows.Forms.DataGridView();
            this.ActionedBtn = new System.Windows.Forms.Button();
            this.ViewHistoricCbx = new System.Windows.Forms.CheckBox();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.ConvertToNoteBtn = new System.Windows.Forms.Button();
            this.ToDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.CloseBtn = new System.Windows.Forms.Button();
            this.ReservationID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GuestName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GuestLastname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Room = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimeDelay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionBy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // DataGridView
            // 
            this.DataGridView.AllowUserToAddRows = false;
            this.DataGridView.AllowUserToDeleteRows = false;
            this.DataGridView.AllowUserToResizeRows = false;
            this.DataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ReservationID,
            this.GuestName,
            this.GuestLastname,
            this.Room,
            this.DateTime,
            this.Message,
            this.TimeDelay,
            this.ActionBy});
            this.DataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DataGridView.GridColor = System.Drawing.SystemColors.Window;
            this.DataGridView.Location = new System.Drawing.Point(12, 12);
            this.DataGridView.Name = "DataGridView";
            this.DataGridView.RowHeadersVisible = false;
            this.DataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView.Size = new System.Drawing.Size(805, 349);
            this.DataGridView.TabIndex = 1;
            this.DataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellDoubleClick);
            // 
            // ActionedBtn
            // 
            this.ActionedBtn.Location = new System.Drawing.Point(12, 367);
            this.ActionedBtn.Name = "ActionedBtn";
            this.ActionedBtn.Size = new System.Drawing.Size(126, 25);
            this.ActionedBtn.TabIndex = 2;
            this.ActionedBtn.Text = "Actioned && Remove";
            this.ActionedBtn.UseVisualStyleBackColor = true;
            this.ActionedBtn.Click += new System.EventHandler(this.ActionedBtn_Click);
            // 
            // ViewHistoricCbx
            // 
            this.ViewHistoricCbx.AutoSize = true;
            this.ViewHistoricCbx.Location = new System.Drawing.Point(309, 370);
            this.ViewHistoricCbx.Name = "ViewHistoricCbx";
            this.ViewHistoricCbx.Size = new System.Drawing.Size(87, 17);
            this.ViewHistoricCbx.TabIndex = 3;
            this.ViewHistoricCbx.Text = "View Historic";
            this.ViewHistoricCbx.UseVisualStyleBackColor = true;
            this.ViewHistoricCbx.CheckedChanged += new System.EventHandler(this.ViewHistoricCbx_CheckedChanged);
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromDateTimePicker.Location = new System.Drawing.Point(444, 367);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new System.Drawing.Size(109, 20);
            this.fromDateTimePicker.TabIndex = 4;
            this.fromDateTimePicker.ValueChanged += new System.EventHandler(this.fromDateTimePicker_ValueChanged);
            // 
            // ConvertToNoteBtn
            // 
            this.ConvertToNoteBtn.Location = new System.Drawing.Point(144, 367);
            this.ConvertToNoteBtn.Name = "ConvertToNoteBtn";
            this.ConvertToNoteBtn.Size = new System.Drawing.Size(126, 25);
            this.ConvertToNoteBtn.TabIndex = 5;
            this.ConvertToNoteBtn.Text = "Convert To Note";
            this.ConvertToNoteBtn.UseVisualStyleBackColor = true;
            this.ConvertToNoteBtn.Click += new System.EventHandler(this.ConvertToNoteBtn_Click);
            // 
            // ToDateTimePicker
            // 
            this.ToDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ToDateTimePicker.Location = new System.Drawing.Point(591, 367);
            this.ToDateTimePicker.Name = "ToDateTimePicker";
            this.ToDateTimePicker.Size = new System.Drawing.Size(109, 20);
            this.ToDateTimePicker.TabIndex = 6;
            this.ToDateTimePicker.ValueChanged += new System.EventHandler(this.ToDateTimePicker_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(402, 371);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "From :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(559, 371);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "To :";
            // 
            // CloseBtn
            // 
            this.CloseBtn.Location = new System.Drawing.Point(735, 365);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(82, 25);
            this.CloseBtn.TabIndex = 9;
            this.CloseBtn.Text = "Close";
            this.CloseBtn.UseVisualStyleBackColor = true;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // ReservationID
            // 
            this.ReservationID.HeaderText = "ReservationID";
            this.ReservationID.Name = "ReservationID";
            this.ReservationID.ReadOnly = true;
            this.ReservationID.Visible = false;
            // 
            // GuestName
            // 
            this.GuestName.HeaderText = "Guest Name";
            this.GuestName.Name = "GuestName";
            this.GuestName.ReadOnly = true;
            // 
            // GuestLastname
            // 
            this.GuestLastname.HeaderText = "Lastname";
            this.GuestLastname.Name = "GuestLastname";
            this.GuestLastname.ReadOnly = true;
            // 
            // Room
            // 
            this.Room.HeaderText = "Room";
            this.Room.Name = "Room";
            this.Room.ReadOnly = true;
            // 
            // DateTime
            // 
            this.DateTime.HeaderText = "Date Time";
            this.DateTime.Name = "DateTime";
            this.DateTime.ReadOnly = true;
            // 
            // Message
            // 
            this.Message.HeaderText = "Message";
            this.Message.Name = "Message";
            this.Message.ReadOnly = true;
            this.Message.Width = 200;
            // 
            // TimeDelay
            // 
            this.TimeDelay.HeaderText = "Elapsed time since message sent by guest";
            this.TimeDelay.Name = "TimeDelay";
            this.TimeDelay.ReadOnly = true;
            // 
            // ActionBy
            // 
            this.ActionBy.HeaderText = "Action By";
            this.ActionBy.Name = "ActionBy";
            this.ActionBy.ReadOnly = true;
            // 
            // GuestOnlineService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(827, 404);
            this.Controls.Add(this.CloseBtn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ToDateTimePicker);
            this.Controls.Add(this.ConvertToNoteBtn);
            this.Controls.Add(this.fromDateTimePicker);
            this.Controls.Add(this.ViewHistoricCbx);
            this.Controls.Add(this.ActionedBtn);
            this.Controls.Add(this.DataGridView);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(835, 435);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(835, 435);
            this.Name = "GuestOnlineService";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Guest Online Service Requests";
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView DataGridView;
        private System.Windows.Forms.Button ActionedBtn;
        private System.Windows.Forms.CheckBox ViewHistoricCbx;
        private System.Windows.Forms.DateTimePicker fromDateTimePicker;
        private System.Windows.Forms.Button ConvertToNoteBtn;
        private System.Windows.Forms.DateTimePicker ToDateTimePicker;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReservationID;
        private System.Windows.Forms.DataGridViewTextBoxColumn GuestName;
        private System.Windows.Forms.DataGridViewTextBoxColumn GuestLastname;
        private System.Windows.Forms.DataGridViewTextBoxColumn Room;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Message;
        private System.Windows.Forms.DataGridViewTextBoxColumn TimeDelay;
        private System.Windows.Forms.DataGridViewTextBoxColumn ActionBy;

    }
}
