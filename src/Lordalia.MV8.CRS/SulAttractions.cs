/*
 * A dialog for adding or editing one attraction record; the caller reads the result from the
 * Attraction property. The constructor fills the controls from a passed record, or from defaults
 * when none is given. Both save handlers call okClicked. okClicked checks the fields in a fixed
 * order and stops at the first problem, showing a message. It builds a new Attraction object only
 * when every check passes, and sets DialogResult to OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;
using SPMS2CRS;

namespace WelroVex
{
	public class SulAttractions : FormTemplate
	{
		private Button btnClose;
		private TextBox textBoxName;
		private Label labelName;
		private Label labelType;
		private ComboBox comboBoxType;
		private Button buttonSaveClose;
		private Label labelDistance;
		private TextBox textBoxDistance;
		private ComboBox comboBoxUnit;
		private CheckBox checkBoxIsActive;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Null until okClicked succeeds; after that it holds a new object built from the form,
		/// never the one passed to the constructor.
		/// </summary>
		public SdlBase.SemperWCF.SdlAttractions Attraction { get; set; }
		/// <summary>
		/// Stays -1 for a new attraction and is copied into the saved record unchanged.
		/// </summary>
		private int AttractionID = -1;

		public SulAttractions(int pVenueID, SdlBase.SemperWCF.SdlAttractions pAttraction = null)
		{
			InitializeComponent();

			if (pAttraction != null)
			{
				AttractionID = pAttraction.AttractionID;
				textBoxName.Text = pAttraction.Name;
				// Records with a positive ID relabel the save button "Edit"; otherwise it keeps
				// its designer text "Add".
				if (AttractionID > 0) buttonSaveClose.Text = "Edit";
				// If the stored type is not in the list, IndexOf returns -1, which clears the
				// selection, and okClicked will then reject the type.
				if (!string.IsNullOrEmpty(pAttraction.Type)) comboBoxType.SelectedIndex = comboBoxType.Items.IndexOf(pAttraction.Type);
				textBoxDistance.Text = pAttraction.Distance.ToString();
				if (!string.IsNullOrEmpty(pAttraction.DistanceUnit)) comboBoxUnit.SelectedIndex = comboBoxUnit.Items.IndexOf(pAttraction.DistanceUnit);
				checkBoxIsActive.Checked = pAttraction.IsActive;
			}
			else
			{
				// Index 0 of the type list is the blank entry, so a new attraction must have a
				// type chosen before it can be saved; the unit defaults to "kilometers".
				comboBoxType.SelectedIndex = 0;
				comboBoxUnit.SelectedIndex = 0;
				checkBoxIsActive.Checked = true;
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			if (System.Windows.Forms.MessageBox.Show(this, "All changes will be discarded.\n\nContinue ?", "Lordalia", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) ==
				System.Windows.Forms.DialogResult.Yes)
			{
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
				Close();
			}
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			okClicked();
		}

		private void buttonSaveClose_Click(object sender, EventArgs e)
		{
			if (okClicked()) Close();
		}

		private bool okClicked()
		{
			if (string.IsNullOrEmpty(textBoxName.Text))
			{
				System.Windows.Forms.MessageBox.Show(this, "Attraction name not specified", "Lordalia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				// Resetting DialogResult to None keeps a modally shown dialog open so the user can
				// correct the field.
				DialogResult = System.Windows.Forms.DialogResult.None;
				return false;
			}
			else if (comboBoxType.SelectedItem == null || string.IsNullOrEmpty(comboBoxType.SelectedItem.ToString()))
			{
				System.Windows.Forms.MessageBox.Show(this, "Attraction type not selected", "Lordalia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				DialogResult = System.Windows.Forms.DialogResult.None;
				return false;
			}
			else if (comboBoxUnit.SelectedItem == null || string.IsNullOrEmpty(comboBoxUnit.SelectedItem.ToString()))
			{
				System.Windows.Forms.MessageBox.Show(this, "Attraction distance unit not selected", "Lordalia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				DialogResult = System.Windows.Forms.DialogResult.None;
				return false;
			}
			else if (string.IsNullOrEmpty(textBoxDistance.Text))
			{
				System.Windows.Forms.MessageBox.Show(this, "Attraction distance not specified", "Lordalia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				DialogResult = System.Windows.Forms.DialogResult.None;
				return false;
			}

			decimal distance;
			// Parsing uses the current culture, so "2.5" is only accepted where '.' is the decimal
			// separator.
			if (!decimal.TryParse(textBoxDistance.Text, out distance))
			{
				System.Windows.Forms.MessageBox.Show(this, "Attraction distance is not a valid number", "Lordalia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				DialogResult = System.Windows.Forms.DialogResult.None;
				return false;
			}

			Attraction = new SdlBase.SemperWCF.SdlAttractions();
			Attraction.AttractionID = AttractionID;
			Attraction.Name = textBoxName.Text;
			Attraction.Type = comboBoxType.SelectedItem.ToString();
			Attraction.Distance = distance;
			Attraction.DistanceUnit = comboBoxUnit.SelectedItem.ToString();
			Attraction.IsActive = checkBoxIsActive.Checked;
			// The venue is taken from SdlCache.ActiveVenueID, not from the constructor's pVenueID.
			Attraction.VenueID = SdlBase.SdlCache.ActiveVenueID;
			// Setting OK here closes a modal dialog on return; buttonSaveClose_Click also calls
			// Close.
			DialogResult = System.Windows.Forms.DialogResult.OK;
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnClose = new Button();
			this.textBoxName = new TextBox();
			this.labelName = new Label();
			this.labelType = new Label();
			this.comboBoxType = new ComboBox();
			this.buttonSaveClose = new Button();
			this.labelDistance = new Label();
			this.textBoxDistance = new TextBox();
			this.comboBoxUnit = new ComboBox();
			this.checkBoxIsActive = new CheckBox();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnClose.Location = new Point(220, 107);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "Cancel";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new Point(75, 12);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new Size(222, 20);
			this.textBoxName.TabIndex = 44;
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Location = new Point(34, 15);
			this.labelName.Name = "labelName";
			this.labelName.Size = new Size(38, 13);
			this.labelName.TabIndex = 45;
			this.labelName.Text = "Name:";
			// 
			// labelType
			// 
			this.labelType.AutoSize = true;
			this.labelType.Location = new Point(38, 44);
			this.labelType.Name = "labelType";
			this.labelType.Size = new Size(34, 13);
			this.labelType.TabIndex = 47;
			this.labelType.Text = "Type:";
			// 
			// comboBoxType
			// 
			this.comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxType.FormattingEnabled = true;
			this.comboBoxType.Items.AddRange(new object[] {
				"",
				"Market",
				"Restaurant",
				"Mountain",
				"Lake",
				"River",
				"Beach",
				"Sea/Ocean",
				"Ski-lift",
				"General Supplies",
				"Cafe/Bar"});
			this.comboBoxType.Location = new Point(75, 41);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new Size(142, 21);
			this.comboBoxType.TabIndex = 48;
			// 
			// buttonSaveClose
			// 
			this.buttonSaveClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonSaveClose.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
			this.buttonSaveClose.ImeMode = ImeMode.NoControl;
			this.buttonSaveClose.Location = new Point(121, 107);
			this.buttonSaveClose.Name = "buttonSaveClose";
			this.buttonSaveClose.Size = new Size(93, 23);
			this.buttonSaveClose.TabIndex = 49;
			this.buttonSaveClose.Text = "Add";
			this.buttonSaveClose.UseMnemonic = false;
			this.buttonSaveClose.Click += new EventHandler(this.buttonSaveClose_Click);
			// 
			// labelDistance
			// 
			this.labelDistance.AutoSize = true;
			this.labelDistance.Location = new Point(20, 73);
			this.labelDistance.Name = "labelDistance";
			this.labelDistance.Size = new Size(52, 13);
			this.labelDistance.TabIndex = 51;
			this.labelDistance.Text = "Distance:";
			// 
			// textBoxDistance
			// 
			this.textBoxDistance.Location = new Point(75, 70);
			this.textBoxDistance.Name = "textBoxDistance";
			this.textBoxDistance.Size = new Size(49, 20);
			this.textBoxDistance.TabIndex = 50;
			// 
			// comboBoxUnit
			// 
			this.comboBoxUnit.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxUnit.FormattingEnabled = true;
			this.comboBoxUnit.Items.AddRange(new object[] {
				"kilometers",
				"miles",
				"feet",
				"meters"});
			this.comboBoxUnit.Location = new Point(130, 70);
			this.comboBoxUnit.Name = "comboBoxUnit";
			this.comboBoxUnit.Size = new Size(87, 21);
			this.comboBoxUnit.TabIndex = 52;
			// 
			// checkBoxIsActive
			// 
			this.checkBoxIsActive.AutoSize = true;
			this.checkBoxIsActive.Location = new Point(230, 43);
			this.checkBoxIsActive.Name = "checkBoxIsActive";
			this.checkBoxIsActive.Size = new Size(67, 17);
			this.checkBoxIsActive.TabIndex = 53;
			this.checkBoxIsActive.Text = "Is Active";
			this.checkBoxIsActive.UseVisualStyleBackColor = true;
			// 
			// SulAttractions
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(307, 142);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Controls.Add(this.checkBoxIsActive);
			this.Controls.Add(this.comboBoxUnit);
			this.Controls.Add(this.labelDistance);
			this.Controls.Add(this.textBoxDistance);
			this.Controls.Add(this.buttonSaveClose);
			this.Controls.Add(this.comboBoxType);
			this.Controls.Add(this.labelType);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.btnClose);
			this.Name = "SulAttractions";
			this.Text = "Attraction";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
