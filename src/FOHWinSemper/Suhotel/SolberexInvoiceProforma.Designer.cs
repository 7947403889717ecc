namespace WelroVex
{
    partial class SolberexInvoiceProforma
    {
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexInvoiceProforma));
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.TranListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SelectAllCheckBox = new System.Windows.Forms.CheckBox();
            this.DocumentsButton = new System.Windows.Forms.Button();
            this.GroupCheckBox = new System.Windows.Forms.CheckBox();
            this.IncludeInvCheckBox = new System.Windows.Forms.CheckBox();
            this.checkBoxUseGroupPax = new System.Windows.Forms.CheckBox();
            this.GenerateCustomButton = new WelroVex.SulEmailDisplayButton();
            this.SuspendLayout();
            // 
            // DescriptionLabel
            // 
            resources.ApplyResources(this.DescriptionLabel, "DescriptionLabel");
            this.DescriptionLabel.Name = "DescriptionLabel";
            // 
            // TranListView
            // 
            this.TranListView.AllowColumnReorder = true;
            resources.ApplyResources(this.TranListView, "TranListView");
            this.TranListView.CheckBoxes = true;
            this.TranListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader6,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.TranListView.FullRowSelect = true;
            this.TranListView.GridLines = true;
            this.TranListView.Name = "TranListView";
            this.TranListView.UseCompatibleStateImageBehavior = false;
            this.TranListView.View = System.Windows.Forms.View.Details;
            this.TranListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.TranListView_ItemCheck);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SelectAllCheckBox
            // 
            resources.ApplyResources(this.SelectAllCheckBox, "SelectAllCheckBox");
            this.SelectAllCheckBox.Name = "SelectAllCheckBox";
            this.SelectAllCheckBox.CheckedChanged += new System.EventHandler(this.SelectAllCheckBox_CheckedChanged);
            // 
            // DocumentsButton
            // 
            resources.ApplyResources(this.DocumentsButton, "DocumentsButton");
            this.DocumentsButton.Name = "DocumentsButton";
            this.DocumentsButton.Click += new System.EventHandler(this.DocumentsButton_Click);
            // 
            // GroupCheckBox
            // 
            resources.ApplyResources(this.GroupCheckBox, "GroupCheckBox");
            this.GroupCheckBox.Name = "GroupCheckBox";
            this.GroupCheckBox.CheckedChanged += new System.EventHandler(this.GroupCheckBox_CheckedChanged);
            // 
            // IncludeInvCheckBox
            // 
            resources.ApplyResources(this.IncludeInvCheckBox, "IncludeInvCheckBox");
            this.IncludeInvCheckBox.Name = "IncludeInvCheckBox";
            this.IncludeInvCheckBox.CheckedChanged += new System.EventHandler(this.IncludeInvCheckBox_CheckedChanged);
            // 
            // checkBoxUseGroupPax
            // 
            this.checkBoxUseGroupPax.Checked = true;
            this.checkBoxUseGroupPax.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxUseGroupPax, "checkBoxUseGroupPax");
            this.checkBoxUseGroupPax.Name = "checkBoxUseGroupPax";
            // 
            // GenerateCustomButton
            // 
            resources.ApplyResources(this.GenerateCustomButton, "GenerateCustomButton");
            this.GenerateCustomButton.BackColor = System.Drawing.SystemColors.Control;
            this.GenerateCustomButton.ButtonEnabled = true;
            this.GenerateCustomButton.ButtonText = "Generate Proforma";
            this.GenerateCustomButton.ForeColor = System.Drawing.Color.Black;
            this.GenerateCustomButton.Name = "GenerateCustomButton";
            this.GenerateCustomButton.RadioButton1Text = "Email";
            this.GenerateCustomButton.RadioButton2Text = "Display";
            this.GenerateCustomButton.evButtonClick += new WelroVex.SulEmailDisplayButton.delButtonClick(this.SulProformaEmailDisplayButton_evButtonClick);
            // 
            // SolberexInvoiceProforma
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.GenerateCustomButton);
            this.Controls.Add(this.checkBoxUseGroupPax);
            this.Controls.Add(this.IncludeInvCheckBox);
            this.Controls.Add(this.GroupCheckBox);
            this.Controls.Add(this.DocumentsButton);
            this.Controls.Add(this.SelectAllCheckBox);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.TranListView);
            this.Controls.Add(this.DescriptionLabel);
            this.Name = "SolberexInvoiceProforma";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
