namespace WelroVex
{
	partial class FennolioReviewForm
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
            this.richTextBoxReply = new System.Windows.Forms.RichTextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonReply = new System.Windows.Forms.Button();
            this.labelReviewerName = new System.Windows.Forms.Label();
            this.labelDateReceived = new System.Windows.Forms.Label();
            this.labelReviewHeader = new System.Windows.Forms.Label();
            this.labelReviewPositive = new System.Windows.Forms.Label();
            this.labelNegativeComment = new System.Windows.Forms.Label();
            this.labelReviewScore = new System.Windows.Forms.Label();
            this.labelCleanScore = new System.Windows.Forms.Label();
            this.labelFacilitiesScore = new System.Windows.Forms.Label();
            this.labelLocationScore = new System.Windows.Forms.Label();
            this.labelServicesScore = new System.Windows.Forms.Label();
            this.labelStaffScore = new System.Windows.Forms.Label();
            this.labelValueScore = new System.Windows.Forms.Label();
            this.groupBoxScoring = new System.Windows.Forms.GroupBox();
            this.richTextBoxComfort = new System.Windows.Forms.RichTextBox();
            this.richTextBoxValue = new System.Windows.Forms.RichTextBox();
            this.richTextBoxStaff = new System.Windows.Forms.RichTextBox();
            this.richTextBox1Services = new System.Windows.Forms.RichTextBox();
            this.richTextBoxLocation = new System.Windows.Forms.RichTextBox();
            this.richTextBoxFacilities = new System.Windows.Forms.RichTextBox();
            this.richTextBoxClean = new System.Windows.Forms.RichTextBox();
            this.richTextBoxReview = new System.Windows.Forms.RichTextBox();
            this.labelComfortScore = new System.Windows.Forms.Label();
            this.labelReviewerIsGenius = new System.Windows.Forms.Label();
            this.richTextBoxHeader = new System.Windows.Forms.RichTextBox();
            this.richTextBoxPositive = new System.Windows.Forms.RichTextBox();
            this.richTextBoxNegative = new System.Windows.Forms.RichTextBox();
            this.richTextBoxReviewer = new System.Windows.Forms.RichTextBox();
            this.richTBRevrIsGenius = new System.Windows.Forms.RichTextBox();
            this.richTextBoxReceived = new System.Windows.Forms.RichTextBox();
            this.groupBoxScoring.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBoxReply
            // 
            this.richTextBoxReply.Location = new System.Drawing.Point(15, 221);
            this.richTextBoxReply.Name = "richTextBoxReply";
            this.richTextBoxReply.Size = new System.Drawing.Size(606, 101);
            this.richTextBoxReply.TabIndex = 2;
            this.richTextBoxReply.Text = "";
            this.richTextBoxReply.TextChanged += new System.EventHandler(this.richTextBoxReply_TextChanged);
            // 
            // buttonClose
            // 
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(541, 328);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(80, 25);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonReply
            // 
            this.buttonReply.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonReply.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonReply.Location = new System.Drawing.Point(455, 328);
            this.buttonReply.Name = "buttonReply";
            this.buttonReply.Size = new System.Drawing.Size(80, 25);
            this.buttonReply.TabIndex = 3;
            this.buttonReply.Text = "Reply";
            this.buttonReply.UseVisualStyleBackColor = true;
            this.buttonReply.Click += new System.EventHandler(this.buttonReply_Click);
            // 
            // labelReviewerName
            // 
            this.labelReviewerName.AutoSize = true;
            this.labelReviewerName.Location = new System.Drawing.Point(12, 9);
            this.labelReviewerName.Name = "labelReviewerName";
            this.labelReviewerName.Size = new System.Drawing.Size(58, 13);
            this.labelReviewerName.TabIndex = 4;
            this.labelReviewerName.Text = "Reviewer :";
            // 
            // labelDateReceived
            // 
            this.labelDateReceived.AutoSize = true;
            this.labelDateReceived.Location = new System.Drawing.Point(12, 57);
            this.labelDateReceived.Name = "labelDateReceived";
            this.labelDateReceived.Size = new System.Drawing.Size(59, 13);
            this.labelDateReceived.TabIndex = 5;
            this.labelDateReceived.Text = "Received :";
            // 
            // labelReviewHeader
            // 
            this.labelReviewHeader.AutoSize = true;
            this.labelReviewHeader.Location = new System.Drawing.Point(12, 81);
            this.labelReviewHeader.MaximumSize = new System.Drawing.Size(250, 0);
            this.labelReviewHeader.Name = "labelReviewHeader";
            this.labelReviewHeader.Size = new System.Drawing.Size(85, 13);
            this.labelReviewHeader.TabIndex = 6;
            this.labelReviewHeader.Text = "Review header :";
            // 
            // labelReviewPositive
            // 
            this.labelReviewPositive.AutoSize = true;
            this.labelReviewPositive.Location = new System.Drawing.Point(12, 141);
            this.labelReviewPositive.MaximumSize = new System.Drawing.Size(250, 0);
            this.labelReviewPositive.Name = "labelReviewPositive";
            this.labelReviewPositive.Size = new System.Drawing.Size(97, 13);
            this.labelReviewPositive.TabIndex = 7;
            this.labelReviewPositive.Text = "Positive Comment :";
            // 
            // labelNegativeComment
            // 
            this.labelNegativeComment.AutoSize = true;
            this.labelNegativeComment.Location = new System.Drawing.Point(315, 141);
            this.labelNegativeComment.MaximumSize = new System.Drawing.Size(250, 0);
            this.labelNegativeComment.Name = "labelNegativeComment";
            this.labelNegativeComment.Size = new System.Drawing.Size(103, 13);
            this.labelNegativeComment.TabIndex = 8;
            this.labelNegativeComment.Text = "Negative Comment :";
            // 
            // labelReviewScore
            // 
            this.labelReviewScore.AutoSize = true;
            this.labelReviewScore.Location = new System.Drawing.Point(11, 16);
            this.labelReviewScore.Name = "labelReviewScore";
            this.labelReviewScore.Size = new System.Drawing.Size(49, 13);
            this.labelReviewScore.TabIndex = 9;
            this.labelReviewScore.Text = "Review :";
            // 
            // labelCleanScore
            // 
            this.labelCleanScore.AutoSize = true;
            this.labelCleanScore.Location = new System.Drawing.Point(20, 40);
            this.labelCleanScore.Name = "labelCleanScore";
            this.labelCleanScore.Size = new System.Drawing.Size(40, 13);
            this.labelCleanScore.TabIndex = 10;
            this.labelCleanScore.Text = "Clean :";
            // 
            // labelFacilitiesScore
            // 
            this.labelFacilitiesScore.AutoSize = true;
            this.labelFacilitiesScore.Location = new System.Drawing.Point(7, 64);
            this.labelFacilitiesScore.Name = "labelFacilitiesScore";
            this.labelFacilitiesScore.Size = new System.Drawing.Size(53, 13);
            this.labelFacilitiesScore.TabIndex = 11;
            this.labelFacilitiesScore.Text = "Facilities :";
            // 
            // labelLocationScore
            // 
            this.labelLocationScore.AutoSize = true;
            this.labelLocationScore.Location = new System.Drawing.Point(6, 88);
            this.labelLocationScore.Name = "labelLocationScore";
            this.labelLocationScore.Size = new System.Drawing.Size(54, 13);
            this.labelLocationScore.TabIndex = 12;
            this.labelLocationScore.Text = "Location :";
            // 
            // labelServicesScore
            // 
            this.labelServicesScore.AutoSize = true;
            this.labelServicesScore.Location = new System.Drawing.Point(163, 16);
            this.labelServicesScore.Name = "labelServicesScore";
            this.labelServicesScore.Size = new System.Drawing.Size(54, 13);
            this.labelServicesScore.TabIndex = 13;
            this.labelServicesScore.Text = "Services :";
            // 
            // labelStaffScore
            // 
            this.labelStaffScore.AutoSize = true;
            this.labelStaffScore.Location = new System.Drawing.Point(182, 40);
            this.labelStaffScore.Name = "labelStaffScore";
            this.labelStaffScore.Size = new System.Drawing.Size(35, 13);
            this.labelStaffScore.TabIndex = 14;
            this.labelStaffScore.Text = "Staff :";
            // 
            // labelValueScore
            // 
            this.labelValueScore.AutoSize = true;
            this.labelValueScore.Location = new System.Drawing.Point(177, 64);
            this.labelValueScore.Name = "labelValueScore";
            this.labelValueScore.Size = new System.Drawing.Size(40, 13);
            this.labelValueScore.TabIndex = 15;
            this.labelValueScore.Text = "Value :";
            // 
            // groupBoxScoring
            // 
            this.groupBoxScoring.Controls.Add(this.richTextBoxComfort);
            this.groupBoxScoring.Controls.Add(this.richTextBoxValue);
            this.groupBoxScoring.Controls.Add(this.richTextBoxStaff);
            this.groupBoxScoring.Controls.Add(this.richTextBox1Services);
            this.groupBoxScoring.Controls.Add(this.richTextBoxLocation);
            this.groupBoxScoring.Controls.Add(this.richTextBoxFacilities);
            this.groupBoxScoring.Controls.Add(this.richTextBoxClean);
            this.groupBoxScoring.Controls.Add(this.richTextBoxReview);
            this.groupBoxScoring.Controls.Add(this.labelComfortScore);
            this.groupBoxScoring.Controls.Add(this.labelReviewScore);
            this.groupBoxScoring.Controls.Add(this.labelValueScore);
            this.groupBoxScoring.Controls.Add(this.labelCleanScore);
            this.groupBoxScoring.Controls.Add(this.labelStaffScore);
            this.groupBoxScoring.Controls.Add(this.labelFacilitiesScore);
            this.groupBoxScoring.Controls.Add(this.labelServicesScore);
            this.groupBoxScoring.Controls.Add(this.labelLocationScore);
            this.groupBoxScoring.Location = new System.Drawing.Point(318, 9);
            this.groupBoxScoring.Name = "groupBoxScoring";
            this.groupBoxScoring.Size = new System.Drawing.Size(303, 114);
            this.groupBoxScoring.TabIndex = 16;
            this.groupBoxScoring.TabStop = false;
            this.groupBoxScoring.Text = "Scoring";
            // 
            // richTextBoxComfort
            // 
            this.richTextBoxComfort.Enabled = false;
            this.richTextBoxComfort.Location = new System.Drawing.Point(223, 86);
            this.richTextBoxComfort.Name = "richTextBoxComfort";
            this.richTextBoxComfort.Size = new System.Drawing.Size(50, 18);
            this.richTextBoxComfort.TabIndex = 28;
            this.richTextBoxComfort.Text = "";
            // 
            // richTextBoxValue
            // 
            this.richTextBoxValue.Enabled = false;
            this.richTextBoxValue.Location = new System.Drawing.Point(223, 62);
            this.richTextBoxValue.Name = "richTextBoxValue";
            this.richTextBoxValue.Size = new System.Drawing.Size(50, 18);
            this.richTextBoxValue.TabIndex = 27;
            this.richTextBoxValue.Text = "";
            // 
            // richTextBoxStaff
            // 
            this.richTextBoxStaff.Enabled = false;
            this.richTextBoxStaff.Location = new System.Drawing.Point(223, 38);
            this.richTextBoxStaff.Name = "richTextBoxStaff";
            this.richTextBoxStaff.Size = new System.Drawing.Size(50, 18);
            this.richTextBoxStaff.TabIndex = 26;
            this.richTextBoxStaff.Text = "";
            // 
            // richTextBox1Services
            // 
            this.richTextBox1Services.Enabled = false;
            this.richTextBox1Services.Location = new System.Drawing.Point(223, 14);
            this.richTextBox1Services.Name = "richTextBox1Services";
            this.richTextBox1Services.Size = new System.Drawing.Size(50, 18);
            this.richTextBox1Services.TabIndex = 25;
            this.richTextBox1Services.Text = "";
            // 
            // richTextBoxLocation
            // 
            this.richTextBoxLocation.Enabled = false;
            this.richTextBoxLocation.Location = new System.Drawing.Point(66, 86);
            this.richTextBoxLocation.Name = "richTextBoxLocation";
            this.richTextBoxLocation.Size = new System.Drawing.Size(50, 18);
            this.richTextBoxLocation.TabIndex = 24;
            this.richTextBoxLocation.Text = "";
            // 
            // richTextBoxFacilities
            // 
            this.richTextBoxFacilities.Enabled = false;
            this.richTextBoxFacilities.Location = new System.Drawing.Point(66, 62);
            this.richTextBoxFacilities.Name = "richTextBoxFacilities";
            this.richTextBoxFacilities.Size = new System.Drawing.Size(50, 18);
            this.richTextBoxFacilities.TabIndex = 23;
            this.richTextBoxFacilities.Text = "";
            // 
            // richTextBoxClean
            // 
            this.richTextBoxClean.Enabled = false;
            this.richTextBoxClean.Location = new System.Drawing.Point(66, 38);
            this.richTextBoxClean.Name = "richTextBoxClean";
            this.richTextBoxClean.Size = new System.Drawing.Size(50, 18);
            this.richTextBoxClean.TabIndex = 22;
            this.richTextBoxClean.Text = "";
            // 
            // richTextBoxReview
            // 
            this.richTextBoxReview.Enabled = false;
            this.richTextBoxReview.Location = new System.Drawing.Point(66, 14);
            this.richTextBoxReview.Name = "richTextBoxReview";
            this.richTextBoxReview.Size = new System.Drawing.Size(50, 18);
            this.richTextBoxReview.TabIndex = 21;
            this.richTextBoxReview.Text = "";
            // 
            // labelComfortScore
            // 
            this.labelComfortScore.AutoSize = true;
            this.labelComfortScore.Location = new System.Drawing.Point(168, 88);
            this.labelComfortScore.Name = "labelComfortScore";
            this.labelComfortScore.Size = new System.Drawing.Size(49, 13);
            this.labelComfortScore.TabIndex = 16;
            this.labelComfortScore.Text = "Comfort :";
            // 
            // labelReviewerIsGenius
            // 
            this.labelReviewerIsGenius.AutoSize = true;
            this.labelReviewerIsGenius.Location = new System.Drawing.Point(12, 33);
            this.labelReviewerIsGenius.Name = "labelReviewerIsGenius";
            this.labelReviewerIsGenius.Size = new System.Drawing.Size(105, 13);
            this.labelReviewerIsGenius.TabIndex = 17;
            this.labelReviewerIsGenius.Text = "Reviewer Is Genius :";
            // 
            // richTextBoxHeader
            // 
            this.richTextBoxHeader.Location = new System.Drawing.Point(15, 101);
            this.richTextBoxHeader.Name = "richTextBoxHeader";
            this.richTextBoxHeader.ReadOnly = true;
            this.richTextBoxHeader.Size = new System.Drawing.Size(270, 37);
            this.richTextBoxHeader.TabIndex = 18;
            this.richTextBoxHeader.Text = "";
            // 
            // richTextBoxPositive
            // 
            this.richTextBoxPositive.Location = new System.Drawing.Point(15, 158);
            this.richTextBoxPositive.Name = "richTextBoxPositive";
            this.richTextBoxPositive.ReadOnly = true;
            this.richTextBoxPositive.Size = new System.Drawing.Size(270, 57);
            this.richTextBoxPositive.TabIndex = 19;
            this.richTextBoxPositive.Text = "";
            // 
            // richTextBoxNegative
            // 
            this.richTextBoxNegative.Location = new System.Drawing.Point(318, 158);
            this.richTextBoxNegative.Name = "richTextBoxNegative";
            this.richTextBoxNegative.ReadOnly = true;
            this.richTextBoxNegative.Size = new System.Drawing.Size(273, 57);
            this.richTextBoxNegative.TabIndex = 20;
            this.richTextBoxNegative.Text = "";
            // 
            // richTextBoxReviewer
            // 
            this.richTextBoxReviewer.Enabled = false;
            this.richTextBoxReviewer.Location = new System.Drawing.Point(125, 7);
            this.richTextBoxReviewer.Name = "richTextBoxReviewer";
            this.richTextBoxReviewer.Size = new System.Drawing.Size(160, 18);
            this.richTextBoxReviewer.TabIndex = 22;
            this.richTextBoxReviewer.Text = "";
            // 
            // richTBRevrIsGenius
            // 
            this.richTBRevrIsGenius.Enabled = false;
            this.richTBRevrIsGenius.Location = new System.Drawing.Point(125, 31);
            this.richTBRevrIsGenius.Name = "richTBRevrIsGenius";
            this.richTBRevrIsGenius.Size = new System.Drawing.Size(50, 18);
            this.richTBRevrIsGenius.TabIndex = 23;
            this.richTBRevrIsGenius.Text = "";
            // 
            // richTextBoxReceived
            // 
            this.richTextBoxReceived.Enabled = false;
            this.richTextBoxReceived.Location = new System.Drawing.Point(125, 55);
            this.richTextBoxReceived.Name = "richTextBoxReceived";
            this.richTextBoxReceived.Size = new System.Drawing.Size(100, 18);
            this.richTextBoxReceived.TabIndex = 24;
            this.richTextBoxReceived.Text = "";
            // 
            // FennolioReviewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(633, 365);
            this.Controls.Add(this.richTextBoxReceived);
            this.Controls.Add(this.richTBRevrIsGenius);
            this.Controls.Add(this.richTextBoxReviewer);
            this.Controls.Add(this.richTextBoxNegative);
            this.Controls.Add(this.richTextBoxPositive);
            this.Controls.Add(this.richTextBoxHeader);
            this.Controls.Add(this.labelReviewerIsGenius);
            this.Controls.Add(this.groupBoxScoring);
            this.Controls.Add(this.labelNegativeComment);
            this.Controls.Add(this.labelReviewPositive);
            this.Controls.Add(this.labelReviewHeader);
            this.Controls.Add(this.labelDateReceived);
            this.Controls.Add(this.labelReviewerName);
            this.Controls.Add(this.buttonReply);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.richTextBoxReply);
            this.MaximumSize = new System.Drawing.Size(641, 396);
            this.MinimumSize = new System.Drawing.Size(641, 396);
            this.Name = "FennolioReviewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Booking.com Review Details";
            this.groupBoxScoring.ResumeLayout(false);
            this.groupBoxScoring.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

        private System.Windows.Forms.RichTextBox richTextBoxReply;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonReply;
        private System.Windows.Forms.Label labelReviewerName;
        private System.Windows.Forms.Label labelDateReceived;
        private System.Windows.Forms.Label labelReviewHeader;
        private System.Windows.Forms.Label labelReviewPositive;
        private System.Windows.Forms.Label labelNegativeComment;
        private System.Windows.Forms.Label labelReviewScore;
        private System.Windows.Forms.Label labelCleanScore;
        private System.Windows.Forms.Label labelFacilitiesScore;
        private System.Windows.Forms.Label labelLocationScore;
        private System.Windows.Forms.Label labelServicesScore;
        private System.Windows.Forms.Label labelStaffScore;
        private System.Windows.Forms.Label labelValueScore;
        private System.Windows.Forms.GroupBox groupBoxScoring;
        private System.Windows.Forms.Label labelReviewerIsGenius;
        private System.Windows.Forms.Label labelComfortScore;
        private System.Windows.Forms.RichTextBox richTextBoxComfort;
        private System.Windows.Forms.RichTextBox richTextBoxValue;
        private System.Windows.Forms.RichTextBox richTextBoxStaff;
        private System.Windows.Forms.RichTextBox richTextBox1Services;
        private System.Windows.Forms.RichTextBox richTextBoxLocation;
        private System.Windows.Forms.RichTextBox richTextBoxFacilities;
        private System.Windows.Forms.RichTextBox richTextBoxClean;
        private System.Windows.Forms.RichTextBox richTextBoxReview;
        private System.Windows.Forms.RichTextBox richTextBoxHeader;
        private System.Windows.Forms.RichTextBox richTextBoxPositive;
        private System.Windows.Forms.RichTextBox richTextBoxNegative;
        private System.Windows.Forms.RichTextBox richTextBoxReviewer;
        private System.Windows.Forms.RichTextBox richTBRevrIsGenius;
        private System.Windows.Forms.RichTextBox richTextBoxReceived;
    }
}
