namespace WelroVex
{
	partial class InternetRoomSetupForm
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
			this.panelMain = new System.Windows.Forms.Panel();
			this.labelRoomSize = new System.Windows.Forms.Label();
			this.textBoxSize = new System.Windows.Forms.TextBox();
			this.checkBoxSmoking = new System.Windows.Forms.CheckBox();
			this.groupBoxBedSetup = new System.Windows.Forms.GroupBox();
			this.buttonRemoveBedSetup = new System.Windows.Forms.Button();
			this.buttonAddBedSetup = new System.Windows.Forms.Button();
			this.dataGridViewSetupBeds = new System.Windows.Forms.DataGridView();
			this.buttonUnCheckAll = new System.Windows.Forms.Button();
			this.groupBoxAmenities = new System.Windows.Forms.GroupBox();
			this.checkedListBoxFacilities = new System.Windows.Forms.CheckedListBox();
			this.groupBoxChildrenPolicy = new System.Windows.Forms.GroupBox();
			this.richTextBoxChildrenPolicy = new System.Windows.Forms.RichTextBox();
			this.groupBoxDescription = new System.Windows.Forms.GroupBox();
			this.richTextBoxDescription = new System.Windows.Forms.RichTextBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.textBoxRoomType = new System.Windows.Forms.TextBox();
			this.labelRoomType = new System.Windows.Forms.Label();
			this.Bed = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.Persons = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Quantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SubRoomNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SubRoomType = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.PrivateBathroom = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.panelMain.SuspendLayout();
			this.groupBoxBedSetup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSetupBeds)).BeginInit();
			this.groupBoxAmenities.SuspendLayout();
			this.groupBoxChildrenPolicy.SuspendLayout();
			this.groupBoxDescription.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelMain
			// 
			this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panelMain.AutoSize = true;
			this.panelMain.Controls.Add(this.labelRoomSize);
			this.panelMain.Controls.Add(this.textBoxSize);
			this.panelMain.Controls.Add(this.checkBoxSmoking);
			this.panelMain.Controls.Add(this.groupBoxBedSetup);
			this.panelMain.Controls.Add(this.buttonUnCheckAll);
			this.panelMain.Controls.Add(this.groupBoxAmenities);
			this.panelMain.Controls.Add(this.groupBoxChildrenPolicy);
			this.panelMain.Controls.Add(this.groupBoxDescription);
			this.panelMain.Controls.Add(this.buttonClose);
			this.panelMain.Controls.Add(this.buttonSave);
			this.panelMain.Controls.Add(this.textBoxRoomType);
			this.panelMain.Controls.Add(this.labelRoomType);
			this.panelMain.Location = new System.Drawing.Point(12, 12);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(1003, 682);
			this.panelMain.TabIndex = 1;
			// 
			// labelRoomSize
			// 
			this.labelRoomSize.AutoSize = true;
			this.labelRoomSize.Location = new System.Drawing.Point(352, 9);
			this.labelRoomSize.Name = "labelRoomSize";
			this.labelRoomSize.Size = new System.Drawing.Size(47, 13);
			this.labelRoomSize.TabIndex = 13;
			this.labelRoomSize.Text = "Size (m²)";
			// 
			// textBoxSize
			// 
			this.textBoxSize.Location = new System.Drawing.Point(410, 5);
			this.textBoxSize.Name = "textBoxSize";
			this.textBoxSize.Size = new System.Drawing.Size(100, 20);
			this.textBoxSize.TabIndex = 12;
			// 
			// checkBoxSmoking
			// 
			this.checkBoxSmoking.AutoSize = true;
			this.checkBoxSmoking.Location = new System.Drawing.Point(279, 8);
			this.checkBoxSmoking.Name = "checkBoxSmoking";
			this.checkBoxSmoking.Size = new System.Drawing.Size(67, 17);
			this.checkBoxSmoking.TabIndex = 11;
			this.checkBoxSmoking.Text = "Smoking";
			this.checkBoxSmoking.UseVisualStyleBackColor = true;
			// 
			// groupBoxBedSetup
			// 
			this.groupBoxBedSetup.Controls.Add(this.buttonRemoveBedSetup);
			this.groupBoxBedSetup.Controls.Add(this.buttonAddBedSetup);
			this.groupBoxBedSetup.Controls.Add(this.dataGridViewSetupBeds);
			this.groupBoxBedSetup.Location = new System.Drawing.Point(15, 354);
			this.groupBoxBedSetup.Name = "groupBoxBedSetup";
			this.groupBoxBedSetup.Size = new System.Drawing.Size(445, 292);
			this.groupBoxBedSetup.TabIndex = 0;
			this.groupBoxBedSetup.TabStop = false;
			this.groupBoxBedSetup.Text = "Bed Setup";
			// 
			// buttonRemoveBedSetup
			// 
			this.buttonRemoveBedSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonRemoveBedSetup.Location = new System.Drawing.Point(297, 263);
			this.buttonRemoveBedSetup.Name = "buttonRemoveBedSetup";
			this.buttonRemoveBedSetup.Size = new System.Drawing.Size(68, 23);
			this.buttonRemoveBedSetup.TabIndex = 181;
			this.buttonRemoveBedSetup.Text = "Remove";
			this.buttonRemoveBedSetup.UseVisualStyleBackColor = true;
			this.buttonRemoveBedSetup.Click += new System.EventHandler(this.buttonRemoveBedSetup_Click);
			// 
			// buttonAddBedSetup
			// 
			this.buttonAddBedSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonAddBedSetup.Location = new System.Drawing.Point(371, 263);
			this.buttonAddBedSetup.Name = "buttonAddBedSetup";
			this.buttonAddBedSetup.Size = new System.Drawing.Size(68, 23);
			this.buttonAddBedSetup.TabIndex = 180;
			this.buttonAddBedSetup.Text = "Add";
			this.buttonAddBedSetup.UseVisualStyleBackColor = true;
			this.buttonAddBedSetup.Click += new System.EventHandler(this.buttonAddBedSetup_Click);
			// 
			// dataGridViewSetupBeds
			// 
			this.dataGridViewSetupBeds.AllowUserToAddRows = false;
			this.dataGridViewSetupBeds.AllowUserToDeleteRows = false;
			this.dataGridViewSetupBeds.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewSetupBeds.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dataGridViewSetupBeds.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGridViewSetupBeds.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewSetupBeds.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Bed,
			this.Persons,
			this.Quantity,
			this.SubRoomNo,
			this.SubRoomType,
			this.PrivateBathroom});
			this.dataGridViewSetupBeds.Location = new System.Drawing.Point(6, 19);
			this.dataGridViewSetupBeds.Name = "dataGridViewSetupBeds";
			this.dataGridViewSetupBeds.Size = new System.Drawing.Size(433, 238);
			this.dataGridViewSetupBeds.TabIndex = 179;
			// 
			// buttonUnCheckAll
			// 
			this.buttonUnCheckAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonUnCheckAll.Location = new System.Drawing.Point(9, 329);
			this.buttonUnCheckAll.Name = "buttonUnCheckAll";
			this.buttonUnCheckAll.Size = new System.Drawing.Size(97, 23);
			this.buttonUnCheckAll.TabIndex = 10;
			this.buttonUnCheckAll.Text = "Un-check All";
			this.buttonUnCheckAll.UseVisualStyleBackColor = true;
			this.buttonUnCheckAll.Click += new System.EventHandler(this.buttonUnCheckAll_Click);
			// 
			// groupBoxAmenities
			// 
			this.groupBoxAmenities.Controls.Add(this.checkedListBoxFacilities);
			this.groupBoxAmenities.Location = new System.Drawing.Point(3, 31);
			this.groupBoxAmenities.Name = "groupBoxAmenities";
			this.groupBoxAmenities.Size = new System.Drawing.Size(997, 292);
			this.groupBoxAmenities.TabIndex = 9;
			this.groupBoxAmenities.TabStop = false;
			this.groupBoxAmenities.Text = "Amenities";
			// 
			// checkedListBoxFacilities
			// 
			this.checkedListBoxFacilities.ColumnWidth = 250;
			this.checkedListBoxFacilities.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.checkedListBoxFacilities.FormattingEnabled = true;
			this.checkedListBoxFacilities.Location = new System.Drawing.Point(6, 19);
			this.checkedListBoxFacilities.MultiColumn = true;
			this.checkedListBoxFacilities.Name = "checkedListBoxFacilities";
			this.checkedListBoxFacilities.Size = new System.Drawing.Size(983, 259);
			this.checkedListBoxFacilities.Sorted = true;
			this.checkedListBoxFacilities.TabIndex = 1;
			// 
			// groupBoxChildrenPolicy
			// 
			this.groupBoxChildrenPolicy.Controls.Add(this.richTextBoxChildrenPolicy);
			this.groupBoxChildrenPolicy.Location = new System.Drawing.Point(732, 354);
			this.groupBoxChildrenPolicy.Name = "groupBoxChildrenPolicy";
			this.groupBoxChildrenPolicy.Size = new System.Drawing.Size(260, 296);
			this.groupBoxChildrenPolicy.TabIndex = 8;
			this.groupBoxChildrenPolicy.TabStop = false;
			this.groupBoxChildrenPolicy.Text = "Children Policy";
			// 
			// richTextBoxChildrenPolicy
			// 
			this.richTextBoxChildrenPolicy.Location = new System.Drawing.Point(9, 19);
			this.richTextBoxChildrenPolicy.Name = "richTextBoxChildrenPolicy";
			this.richTextBoxChildrenPolicy.Size = new System.Drawing.Size(244, 271);
			this.richTextBoxChildrenPolicy.TabIndex = 1;
			this.richTextBoxChildrenPolicy.Text = "";
			// 
			// groupBoxDescription
			// 
			this.groupBoxDescription.Controls.Add(this.richTextBoxDescription);
			this.groupBoxDescription.Location = new System.Drawing.Point(466, 354);
			this.groupBoxDescription.Name = "groupBoxDescription";
			this.groupBoxDescription.Size = new System.Drawing.Size(260, 296);
			this.groupBoxDescription.TabIndex = 7;
			this.groupBoxDescription.TabStop = false;
			this.groupBoxDescription.Text = "Description";
			// 
			// richTextBoxDescription
			// 
			this.richTextBoxDescription.Location = new System.Drawing.Point(9, 19);
			this.richTextBoxDescription.Name = "richTextBoxDescription";
			this.richTextBoxDescription.Size = new System.Drawing.Size(244, 271);
			this.richTextBoxDescription.TabIndex = 0;
			this.richTextBoxDescription.Text = "";
			// 
			// buttonClose
			// 
			this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonClose.Location = new System.Drawing.Point(895, 656);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(97, 23);
			this.buttonClose.TabIndex = 6;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonSave.Location = new System.Drawing.Point(792, 656);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(97, 23);
			this.buttonSave.TabIndex = 5;
			this.buttonSave.Text = "Save";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// textBoxRoomType
			// 
			this.textBoxRoomType.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxRoomType.Enabled = false;
			this.textBoxRoomType.Location = new System.Drawing.Point(83, 5);
			this.textBoxRoomType.Name = "textBoxRoomType";
			this.textBoxRoomType.Size = new System.Drawing.Size(190, 20);
			this.textBoxRoomType.TabIndex = 0;
			// 
			// labelRoomType
			// 
			this.labelRoomType.AutoSize = true;
			this.labelRoomType.Location = new System.Drawing.Point(12, 8);
			this.labelRoomType.Name = "labelRoomType";
			this.labelRoomType.Size = new System.Drawing.Size(65, 13);
			this.labelRoomType.TabIndex = 0;
			this.labelRoomType.Text = "RoomType :";
			// 
			// Bed
			// 
			this.Bed.HeaderText = "Bed";
			this.Bed.Items.AddRange(new object[] {
			"Single",
			"Twin",
			"Double",
			"Large Double",
			"Extra Large Double",
			"Futon Mat",
			"Sofa Bed",
			"Bunk Bed"});
			this.Bed.Name = "Bed";
			this.Bed.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Bed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.Bed.Width = 50;
			// 
			// Persons
			// 
			this.Persons.HeaderText = "Persons";
			this.Persons.Name = "Persons";
			this.Persons.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Persons.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Persons.Width = 50;
			// 
			// Quantity
			// 
			this.Quantity.HeaderText = "Quantity";
			this.Quantity.Name = "Quantity";
			this.Quantity.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Quantity.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Quantity.Width = 50;
			// 
			// SubRoomNo
			// 
			this.SubRoomNo.HeaderText = "Sub Room No";
			this.SubRoomNo.Name = "SubRoomNo";
			this.SubRoomNo.Width = 82;
			// 
			// SubRoomType
			// 
			this.SubRoomType.HeaderText = "Sub Room Type";
			this.SubRoomType.Items.AddRange(new object[] {
			"Bedroom",
			"Living room",
			"Bathroom"});
			this.SubRoomType.Name = "SubRoomType";
			this.SubRoomType.Width = 80;
			// 
			// PrivateBathroom
			// 
			this.PrivateBathroom.HeaderText = "Private Bathroom";
			this.PrivateBathroom.Items.AddRange(new object[] {
			"Yes",
			"No"});
			this.PrivateBathroom.Name = "PrivateBathroom";
			this.PrivateBathroom.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.PrivateBathroom.Width = 80;
			// 
			// InternetRoomSetupForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1016, 705);
			this.Controls.Add(this.panelMain);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(1024, 736);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(1024, 736);
			this.Name = "InternetRoomSetupForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Room Setup";
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			this.groupBoxBedSetup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSetupBeds)).EndInit();
			this.groupBoxAmenities.ResumeLayout(false);
			this.groupBoxChildrenPolicy.ResumeLayout(false);
			this.groupBoxDescription.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.TextBox textBoxRoomType;
		private System.Windows.Forms.Label labelRoomType;
		private System.Windows.Forms.GroupBox groupBoxAmenities;
		private System.Windows.Forms.GroupBox groupBoxChildrenPolicy;
		private System.Windows.Forms.RichTextBox richTextBoxChildrenPolicy;
		private System.Windows.Forms.GroupBox groupBoxDescription;
		private System.Windows.Forms.RichTextBox richTextBoxDescription;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.CheckedListBox checkedListBoxFacilities;
		private System.Windows.Forms.Button buttonUnCheckAll;
		private System.Windows.Forms.Label labelRoomSize;
		private System.Windows.Forms.TextBox textBoxSize;
		private System.Windows.Forms.CheckBox checkBoxSmoking;
		private System.Windows.Forms.GroupBox groupBoxBedSetup;
		private System.Windows.Forms.Button buttonAddBedSetup;
		private System.Windows.Forms.DataGridView dataGridViewSetupBeds;
		private System.Windows.Forms.Button buttonRemoveBedSetup;
		private System.Windows.Forms.DataGridViewComboBoxColumn Bed;
		private System.Windows.Forms.DataGridViewTextBoxColumn Persons;
		private System.Windows.Forms.DataGridViewTextBoxColumn Quantity;
		private System.Windows.Forms.DataGridViewTextBoxColumn SubRoomNo;
		private System.Windows.Forms.DataGridViewComboBoxColumn SubRoomType;
		private System.Windows.Forms.DataGridViewComboBoxColumn PrivateBathroom;
	}
}
