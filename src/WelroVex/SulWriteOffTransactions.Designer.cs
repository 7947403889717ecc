namespace WelroVex
{
    partial class SulWriteOffTransactions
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
            OKButton = new System.Windows.Forms.Button();
            CancelResButton = new System.Windows.Forms.Button();
            CodesDataGrid = new System.Windows.Forms.DataGrid();
            AvailWriteOffTextBox = new System.Windows.Forms.TextBox();
            AvailWriteoffLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)CodesDataGrid).BeginInit();
            SuspendLayout();
            // 
            // OKButton
            // 
            OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            OKButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            OKButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            OKButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            OKButton.Location = new System.Drawing.Point(389, 363);
            OKButton.Name = "OKButton";
            OKButton.Size = new System.Drawing.Size(95, 25);
            OKButton.TabIndex = 68;
            OKButton.Text = "Save && Close";
            OKButton.Click += new System.EventHandler(OKButton_Click);
            // 
            // CancelResButton
            // 
            CancelResButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            CancelResButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            CancelResButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            CancelResButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            CancelResButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CancelResButton.Location = new System.Drawing.Point(490, 363);
            CancelResButton.Name = "CancelResButton";
            CancelResButton.Size = new System.Drawing.Size(85, 25);
            CancelResButton.TabIndex = 70;
            CancelResButton.Text = "Close";
            CancelResButton.Click += new System.EventHandler(CancelResButton_Click);
            // 
            // CodesDataGrid
            // 
            CodesDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            CodesDataGrid.CaptionVisible = false;
            CodesDataGrid.DataMember = "";
            CodesDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            CodesDataGrid.Location = new System.Drawing.Point(12, 12);
            CodesDataGrid.Name = "CodesDataGrid";
            CodesDataGrid.Size = new System.Drawing.Size(563, 345);
            CodesDataGrid.TabIndex = 71;
            // 
            // AvailWriteOffTextBox
            // 
            AvailWriteOffTextBox.Location = new System.Drawing.Point(96, 358);
            AvailWriteOffTextBox.Name = "AvailWriteOffTextBox";
            AvailWriteOffTextBox.Size = new System.Drawing.Size(71, 20);
            AvailWriteOffTextBox.TabIndex = 72;
            // 
            // AvailWriteoffLabel
            // 
            AvailWriteoffLabel.AutoSize = true;
            AvailWriteoffLabel.Location = new System.Drawing.Point(12, 361);
            AvailWriteoffLabel.Name = "AvailWriteoffLabel";
            AvailWriteoffLabel.Size = new System.Drawing.Size(78, 13);
            AvailWriteoffLabel.TabIndex = 73;
            AvailWriteoffLabel.Text = "Avail Balance :";
            // 
            // SulWriteOffTransactions
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(587, 400);
            Controls.Add(AvailWriteoffLabel);
            Controls.Add(AvailWriteOffTextBox);
            Controls.Add(CodesDataGrid);
            Controls.Add(CancelResButton);
            Controls.Add(OKButton);
            Name = "SulWriteOffTransactions";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Write Off";
            ((System.ComponentModel.ISupportInitialize)CodesDataGrid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Button OKButton;
        public System.Windows.Forms.Button CancelResButton;
        private System.Windows.Forms.DataGrid CodesDataGrid;
        private System.Windows.Forms.TextBox AvailWriteOffTextBox;
        private System.Windows.Forms.Label AvailWriteoffLabel;
    }
}
