namespace WelroVex
{
    partial class SolberexUploadedRules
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
            cmbRoomTypes = new System.Windows.Forms.ComboBox();
            lblRoomTypes = new System.Windows.Forms.Label();
            pnlModifier = new System.Windows.Forms.Panel();
            ViewDeletedCheckBox = new System.Windows.Forms.CheckBox();
            buttonDeleteAll = new System.Windows.Forms.Button();
            buttonDelete = new System.Windows.Forms.Button();
            rateRuleListView = new System.Windows.Forms.ListView();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            columnHeader3 = new System.Windows.Forms.ColumnHeader();
            columnHeader4 = new System.Windows.Forms.ColumnHeader();
            columnHeader5 = new System.Windows.Forms.ColumnHeader();
            columnHeader6 = new System.Windows.Forms.ColumnHeader();
            columnHeader7 = new System.Windows.Forms.ColumnHeader();
            btnClose = new System.Windows.Forms.Button();
            pnlModifier.SuspendLayout();
            SuspendLayout();
            // 
            // cmbRoomTypes
            // 
            cmbRoomTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbRoomTypes.FormattingEnabled = true;
            cmbRoomTypes.Location = new System.Drawing.Point(12, 26);
            cmbRoomTypes.Name = "cmbRoomTypes";
            cmbRoomTypes.Size = new System.Drawing.Size(155, 21);
            cmbRoomTypes.TabIndex = 1;
            cmbRoomTypes.SelectedIndexChanged += cmbRoomTypes_SelectedIndexChanged;
            cmbRoomTypes.Click += cmbRoomTypes_Click;
            // 
            // lblRoomTypes
            // 
            lblRoomTypes.AutoSize = true;
            lblRoomTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblRoomTypes.Location = new System.Drawing.Point(9, 7);
            lblRoomTypes.Name = "lblRoomTypes";
            lblRoomTypes.Size = new System.Drawing.Size(127, 15);
            lblRoomTypes.TabIndex = 0;
            lblRoomTypes.Text = "Select Room Type:";
            // 
            // pnlModifier
            // 
            pnlModifier.Controls.Add(ViewDeletedCheckBox);
            pnlModifier.Controls.Add(buttonDeleteAll);
            pnlModifier.Controls.Add(buttonDelete);
            pnlModifier.Controls.Add(rateRuleListView);
            pnlModifier.Controls.Add(btnClose);
            pnlModifier.Controls.Add(cmbRoomTypes);
            pnlModifier.Controls.Add(lblRoomTypes);
            pnlModifier.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlModifier.Location = new System.Drawing.Point(0, 0);
            // Mono scales the panel's controls with the font but not its fixed size, which hid the buttons: the docked panel fills the form.
            //pnlModifier.MaximumSize = new System.Drawing.Size(592, 471);
            //pnlModifier.MinimumSize = new System.Drawing.Size(592, 471);
            pnlModifier.Name = "pnlModifier";
            pnlModifier.Size = new System.Drawing.Size(592, 471);
            pnlModifier.TabIndex = 6;
            // 
            // ViewDeletedCheckBox
            // 
            ViewDeletedCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            ViewDeletedCheckBox.AutoSize = true;
            ViewDeletedCheckBox.ForeColor = System.Drawing.Color.Red;
            ViewDeletedCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            ViewDeletedCheckBox.Location = new System.Drawing.Point(272, 440);
            ViewDeletedCheckBox.Name = "ViewDeletedCheckBox";
            ViewDeletedCheckBox.Size = new System.Drawing.Size(89, 17);
            ViewDeletedCheckBox.TabIndex = 7;
            ViewDeletedCheckBox.Text = "View Deleted";
            ViewDeletedCheckBox.UseVisualStyleBackColor = true;
            ViewDeletedCheckBox.CheckedChanged += ViewDeletedCheckBox_CheckedChanged;
            // 
            // buttonDeleteAll
            // 
            buttonDeleteAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonDeleteAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            buttonDeleteAll.Location = new System.Drawing.Point(142, 436);
            buttonDeleteAll.Name = "buttonDeleteAll";
            buttonDeleteAll.Size = new System.Drawing.Size(124, 23);
            buttonDeleteAll.TabIndex = 6;
            buttonDeleteAll.Text = "Remove all";
            buttonDeleteAll.UseVisualStyleBackColor = true;
            buttonDeleteAll.Click += buttonDeleteAll_Click;
            // 
            // buttonDelete
            // 
            buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            buttonDelete.Location = new System.Drawing.Point(12, 436);
            buttonDelete.Name = "buttonDelete";
            buttonDelete.Size = new System.Drawing.Size(124, 23);
            buttonDelete.TabIndex = 5;
            buttonDelete.Text = "Remove selected";
            buttonDelete.UseVisualStyleBackColor = true;
            buttonDelete.Click += buttonDelete_Click;
            // 
            // rateRuleListView
            // 
            rateRuleListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4, columnHeader5, columnHeader6, columnHeader7 });
            rateRuleListView.FullRowSelect = true;
            rateRuleListView.GridLines = true;
            rateRuleListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            rateRuleListView.HideSelection = false;
            rateRuleListView.Location = new System.Drawing.Point(12, 57);
            rateRuleListView.MultiSelect = false;
            rateRuleListView.Name = "rateRuleListView";
            rateRuleListView.Size = new System.Drawing.Size(568, 373);
            rateRuleListView.TabIndex = 2;
            rateRuleListView.UseCompatibleStateImageBehavior = false;
            rateRuleListView.View = System.Windows.Forms.View.Details;
            rateRuleListView.Click += rateRuleListView_Click;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Rule";
            columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "Value";
            columnHeader2.Width = 70;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "From Date";
            columnHeader3.Width = 100;
            // 
            // columnHeader4
            // 
            columnHeader4.Text = "To Date";
            columnHeader4.Width = 100;
            // 
            // columnHeader5
            // 
            columnHeader5.Text = "Date Created";
            columnHeader5.Width = 100;
            // 
            // columnHeader6
            // 
            columnHeader6.Text = "Public Rate ID";
            columnHeader6.Width = 0;
            // 
            // columnHeader7
            // 
            columnHeader7.Text = "CompanyRateID";
            columnHeader7.Width = 0;
            // 
            // btnClose
            // 
            btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnClose.Location = new System.Drawing.Point(505, 436);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 4;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // SolberexUploadedRules
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(592, 470);
            Controls.Add(pnlModifier);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(600, 501);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(600, 501);
            Name = "SolberexUploadedRules";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Uploaded Rules";
            pnlModifier.ResumeLayout(false);
            pnlModifier.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.ComboBox cmbRoomTypes;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblRoomTypes;
        private System.Windows.Forms.Panel pnlModifier;
        private System.Windows.Forms.ListView rateRuleListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.Button buttonDeleteAll;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.CheckBox ViewDeletedCheckBox;
    }
}
