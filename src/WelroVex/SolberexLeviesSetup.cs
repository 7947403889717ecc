/*
 * A dialog that creates or edits a levy: its name, description, amount, percentage or fixed type,
 * active flag, accommodation-only flag and included taxes. Construction builds the controls and,
 * only when the database is active, attaches input validators, fills the fields from the cached
 * levy with the given ID and wires the OK and Cancel callbacks. OK copies the validated fields
 * into mLevy, saves it, reloads the levy cache, stores the checked tax IDs under the levy's ID and
 * logs an activity. Loading the form refreshes the levy cache again.
 */
namespace WelroVex
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using SdlBase;
	using SdlBase.SemperWCF;
	using SdlBase.SemperWCF.Structs;
	using SdlBase.SemperWCF.Enums;

	public class SolberexLeviesSetup : FormTemplate
	{
		/// <summary>
		/// Left at its default when no levy is loaded; it is passed by ref to SaveLevies, and its
		/// mLevyID is read afterwards to store the taxes and the activity note.
		/// </summary>
		private SdlBase.SemperWCF.Structs.LevyInfo mLevy;
		private System.Windows.Forms.TextBox DescTextBox;
		private System.Windows.Forms.TextBox NameTextBox;
		private System.Windows.Forms.Label DescLabel;
		private System.Windows.Forms.Label NameLabel;

		private SulOkCancel SulOkCancel;
		private System.Windows.Forms.Label AmountLabel;
		private System.Windows.Forms.TextBox AmountTextBox;
		private System.Windows.Forms.CheckBox IsActiveCheckBox;
		private System.Windows.Forms.CheckBox AccomCheckBox;
		private System.Windows.Forms.GroupBox TaxGroupBox;
		private System.Windows.Forms.GroupBox RadiosGroupBox;
		private System.Windows.Forms.RadioButton FixedRadioButton;
		private System.Windows.Forms.RadioButton IsPercRadioButton;
		private SulTaxes SulTaxes;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SolberexLeviesSetup()
		{
			// Only positive IDs are looked up, so -1 opens an empty form for a new levy.
			initialise(-1);
		}

		public SolberexLeviesSetup(int tmp, int levyID)
		{
			// tmp is not used; only levyID affects the form.
			initialise(levyID);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			DescTextBox = new System.Windows.Forms.TextBox();
			NameTextBox = new System.Windows.Forms.TextBox();
			DescLabel = new System.Windows.Forms.Label();
			NameLabel = new System.Windows.Forms.Label();
			this.SulOkCancel = new SulOkCancel();
			AmountLabel = new System.Windows.Forms.Label();
			AmountTextBox = new System.Windows.Forms.TextBox();
			IsPercRadioButton = new System.Windows.Forms.RadioButton();
			FixedRadioButton = new System.Windows.Forms.RadioButton();
			IsActiveCheckBox = new System.Windows.Forms.CheckBox();
			AccomCheckBox = new System.Windows.Forms.CheckBox();
			this.SulTaxes = new SulTaxes();
			TaxGroupBox = new System.Windows.Forms.GroupBox();
			RadiosGroupBox = new System.Windows.Forms.GroupBox();
			TaxGroupBox.SuspendLayout();
			RadiosGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// DescTextBox
			// 
			DescTextBox.Location = new System.Drawing.Point(100, 30);
			DescTextBox.Name = "DescTextBox";
			DescTextBox.Size = new System.Drawing.Size(205, 20);
			DescTextBox.TabIndex = 2;
			// 
			// NameTextBox
			// 
			NameTextBox.Location = new System.Drawing.Point(100, 5);
			NameTextBox.MaxLength = 15;
			NameTextBox.Name = "NameTextBox";
			NameTextBox.Size = new System.Drawing.Size(120, 20);
			NameTextBox.TabIndex = 0;
			// 
			// DescLabel
			// 
			DescLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			DescLabel.Location = new System.Drawing.Point(5, 30);
			DescLabel.Name = "DescLabel";
			DescLabel.Size = new System.Drawing.Size(95, 20);
			DescLabel.TabIndex = 17;
			DescLabel.Text = "Description :";
			DescLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// NameLabel
			// 
			NameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			NameLabel.Location = new System.Drawing.Point(5, 5);
			NameLabel.Name = "NameLabel";
			NameLabel.Size = new System.Drawing.Size(95, 20);
			NameLabel.TabIndex = 16;
			NameLabel.Text = "Levy Name :";
			NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// SulOkCancel
			// 
			this.SulOkCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.SulOkCancel.Changed = false;
			this.SulOkCancel.Location = new System.Drawing.Point(216, 301);
			this.SulOkCancel.Name = "SulOkCancel";
			this.SulOkCancel.Size = new System.Drawing.Size(170, 25);
			this.SulOkCancel.TabIndex = 10;
			// 
			// AmountLabel
			// 
			AmountLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			AmountLabel.Location = new System.Drawing.Point(5, 60);
			AmountLabel.Name = "AmountLabel";
			AmountLabel.Size = new System.Drawing.Size(95, 20);
			AmountLabel.TabIndex = 45;
			AmountLabel.Text = "Amount :";
			AmountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// AmountTextBox
			// 
			AmountTextBox.Location = new System.Drawing.Point(100, 60);
			AmountTextBox.MaxLength = 15;
			AmountTextBox.Name = "AmountTextBox";
			AmountTextBox.Size = new System.Drawing.Size(65, 20);
			AmountTextBox.TabIndex = 3;
			AmountTextBox.Text = "0.00";
			AmountTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// IsPercRadioButton
			// 
			IsPercRadioButton.AutoSize = true;
			IsPercRadioButton.Checked = true;
			IsPercRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			IsPercRadioButton.Location = new System.Drawing.Point(6, 19);
			IsPercRadioButton.Name = "IsPercRadioButton";
			IsPercRadioButton.Size = new System.Drawing.Size(80, 17);
			IsPercRadioButton.TabIndex = 6;
			IsPercRadioButton.TabStop = true;
			IsPercRadioButton.Text = "Percentage";
			// 
			// FixedRadioButton
			// 
			FixedRadioButton.AutoSize = true;
			FixedRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			FixedRadioButton.Location = new System.Drawing.Point(92, 19);
			FixedRadioButton.Name = "FixedRadioButton";
			FixedRadioButton.Size = new System.Drawing.Size(89, 17);
			FixedRadioButton.TabIndex = 7;
			FixedRadioButton.Text = "Fixed Amount";
			// 
			// IsActiveCheckBox
			// 
			IsActiveCheckBox.Checked = true;
			IsActiveCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			IsActiveCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			IsActiveCheckBox.ForeColor = System.Drawing.Color.Red;
			IsActiveCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			IsActiveCheckBox.Location = new System.Drawing.Point(310, 5);
			IsActiveCheckBox.Name = "IsActiveCheckBox";
			IsActiveCheckBox.Size = new System.Drawing.Size(79, 20);
			IsActiveCheckBox.TabIndex = 1;
			IsActiveCheckBox.Text = "Is Active";
			// 
			// AccomCheckBox
			// 
			AccomCheckBox.Location = new System.Drawing.Point(100, 85);
			AccomCheckBox.Name = "AccomCheckBox";
			AccomCheckBox.Size = new System.Drawing.Size(175, 20);
			AccomCheckBox.TabIndex = 4;
			AccomCheckBox.Text = "Levy on Accommodation only";
			// 
			// SulTaxes
			// 
			this.SulTaxes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.SulTaxes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SulTaxes.Location = new System.Drawing.Point(5, 20);
			this.SulTaxes.Name = "SulTaxes";
			this.SulTaxes.Size = new System.Drawing.Size(365, 110);
			this.SulTaxes.TabIndex = 9;
			// 
			// TaxGroupBox
			// 
			TaxGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			TaxGroupBox.Controls.Add(this.SulTaxes);
			TaxGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			TaxGroupBox.Location = new System.Drawing.Point(8, 164);
			TaxGroupBox.Name = "TaxGroupBox";
			TaxGroupBox.Size = new System.Drawing.Size(376, 135);
			TaxGroupBox.TabIndex = 8;
			TaxGroupBox.TabStop = false;
			TaxGroupBox.Text = "Taxes included in Levy amount :";
			// 
			// RadiosGroupBox
			// 
			RadiosGroupBox.Controls.Add(FixedRadioButton);
			RadiosGroupBox.Controls.Add(IsPercRadioButton);
			RadiosGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			RadiosGroupBox.Location = new System.Drawing.Point(100, 111);
			RadiosGroupBox.Name = "RadiosGroupBox";
			RadiosGroupBox.Size = new System.Drawing.Size(187, 46);
			RadiosGroupBox.TabIndex = 5;
			RadiosGroupBox.TabStop = false;
			RadiosGroupBox.Text = "Levy included per night as :";
			// 
			// SolberexLeviesSetup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(388, 329);
			this.ControlBox = false;
			this.Controls.Add(TaxGroupBox);
			this.Controls.Add(AccomCheckBox);
			this.Controls.Add(RadiosGroupBox);
			this.Controls.Add(IsActiveCheckBox);
			this.Controls.Add(AmountTextBox);
			this.Controls.Add(DescTextBox);
			this.Controls.Add(NameTextBox);
			this.Controls.Add(AmountLabel);
			this.Controls.Add(this.SulOkCancel);
			this.Controls.Add(DescLabel);
			this.Controls.Add(NameLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(394, 357);
			this.Name = "SolberexLeviesSetup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Levies Setup";
			this.Load += new System.EventHandler(this.SolberexLeviesSetup_Load);
			TaxGroupBox.ResumeLayout(false);
			RadiosGroupBox.ResumeLayout(false);
			RadiosGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void initialise(int levyID)
		{
			InitializeComponent();

            // Returning here also skips wiring OK and Cancel, so the buttons call neither handler.
            if (!SdlDB.Active) return;

			SulValidateText.initialise(NameTextBox,
										SdlCache.UIColumnLength("SdlLevies","Name"),
										"a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü",
										false);
			SulValidateText.initialise(DescTextBox,
										SdlCache.UIColumnLength("SdlLevies","Description"),
				"a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü",
										false);
			SulValidateText.initialise(AmountTextBox, 8, "0-9,.", true);

			if ( levyID > 0 )
			{
				// When no cached levy matches, the fields keep their defaults, but the tax list is
				// still loaded for levyID.
				foreach ( LevyInfo levy in SdlCache.Levies )
					if ( levy.mLevyID == levyID )
					{
						mLevy = levy;
						NameTextBox.Text = levy.mName;
						DescTextBox.Text = levy.mDescription;
						AmountTextBox.Text = levy.mAmount.ToString("0.00");
						// Both radios are cleared first, so an amount type that matches neither
						// case leaves neither checked.
						FixedRadioButton.Checked = IsPercRadioButton.Checked = false;
						switch (levy.mAmountType )
						{
							case LevyAmountTypes.Percentage:
								IsPercRadioButton.Checked = true;
								break;
							case LevyAmountTypes.FixedAmount:
								FixedRadioButton.Checked = true;
								break;
						}
						IsActiveCheckBox.Checked = levy.mIsActive;
						AccomCheckBox.Checked = levy.mAccomOnly;
						break;
					}
				SulTaxes.setChecked(SdlDB.DBServer.GetLevyTaxIDs(levyID));
			}

			SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(this.OK_Clicked);
			SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(this.Cancel_Clicked);
			SulOkCancel.Changed = false;
		}

		private void OK_Clicked()
		{
			mLevy.mName		 = NameTextBox.Text.Trim();
			if (mLevy.mName.Length < 1)
			{
				MessageBox.Show(this, SdlResources.getValue("strAddNameLevy"),
					SdlResources.getValue("strLevy"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				NameTextBox.Focus();
				return;
			}
			mLevy.mDescription = DescTextBox.Text.Trim();
			if (mLevy.mDescription.Length < 1)
			{
				MessageBox.Show(this, "Please add a Description for the Levy...",
					SdlResources.getValue("strLevy"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				DescTextBox.Focus();
				return;
			}
			double amount;
			// The amount must parse and be non-zero, so the default "0.00" is rejected.
			if (!double.TryParse(AmountTextBox.Text, out amount) || amount == 0)
			{
				MessageBox.Show(this, "Please add an Amount for the Levy...",
					SdlResources.getValue("strLevy"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				AmountTextBox.Focus();
				return;
			}
			mLevy.mAmount = Convert.ToDouble(AmountTextBox.Text); 
			// If neither radio is checked, mAmountType keeps its earlier value.
			if ( IsPercRadioButton.Checked )
				mLevy.mAmountType = LevyAmountTypes.Percentage;
			else if (FixedRadioButton.Checked )
				mLevy.mAmountType = LevyAmountTypes.FixedAmount;
			mLevy.mIsActive    = IsActiveCheckBox.Checked;
			mLevy.mAccomOnly    = AccomCheckBox.Checked;

			if (SdlDB.DBServer.SaveLevies(ref mLevy))
			{
				// The cache is reloaded before GetLevyName so that the lookup can find a levy that
				// was just saved; the activity is logged only if the taxes were stored.
				SdlCache.Levies = SdlDB.DBServer.LoadAllLevies(); 
                if (SdlDB.DBServer.PutLeviesTaxes(mLevy.mLevyID, this.SulTaxes.getChecked()))
                    SdlDB.DBServer.AddActivity("User added a new levy type: " + SdlCache.GetLevyName(mLevy.mLevyID), ActivityCategory.SystemNote, -1, SdlCache.ActiveUserID);
			}
			// The form closes whether or not the save succeeded; only the validation failures
			// above keep it open.
			Close();
		}

		private void Cancel_Clicked()
		{
			Close();
		}

		private void SolberexLeviesSetup_Load(object sender, EventArgs e)
		{
			SdlCache.Levies = SdlDB.DBServer.LoadAllLevies();
		}
	}
}
