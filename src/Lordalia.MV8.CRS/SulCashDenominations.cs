/*
 * A fixed-size dialog that edits one cash denomination record, loaded and saved through
 * SdlDB.DBServer. initialize loads the record and fills a two-item Coin/Note combo. Records with
 * IDs 1–999 have their type and value locked. doSave checks for a blank value, rejects a
 * type-and-value pair that already exists, then writes the record back. The Close button discards
 * changes without asking.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SdlBase;
using System.Diagnostics;
using LordaliaWCF = SdlBase.SemperWCF;

namespace WelroVex
{
	public class SulCashDenominations : FormTemplate
	{
		private ComboBox DenominationTypeCombo;
		private Label DenominationTypeLabel;
		private TextBox ValueTextBox;
		private Label ValueLabel;
		private Button CancelButton;
		private Button SaveCloseButton;
		private CheckBox IsActiveCheckBox;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Loaded in initialize and updated in place by doSave, then passed by ref to the save
		/// call.
		/// </summary>
		private SdlBase.SemperWCF.SdlCashDenominations mCashDemonination = null;
		private int mDenominationID = -1;

		public SulCashDenominations(int pID, int pDenominationID)
		{	
			InitializeComponent();
			mDenominationID = pDenominationID;
			initialize();
		}	

		#region -- Init

		private void initialize()
		{
			// Sets up input checking on the value box through SulValidateText, with the allowed
			// characters given as "0-9,.".
			SdlBase.SulValidateText.initialise(ValueTextBox, 10, "0-9,.", true);

			mCashDemonination = SdlBase.SdlDB.DBServer.LoadCashDemonination(mDenominationID);

			bool sel = false;

			DenominationTypeCombo.Items.Clear();
			
			SdlBase.SdlCache.ComboStruct ss1;

			ss1 =  new SdlCache.ComboStruct();

			ss1.mDesc = LordaliaWCF.Enums.CashDenominationType.Coin.ToString();
			ss1.mID = (int)LordaliaWCF.Enums.CashDenominationType.Coin;
			DenominationTypeCombo.Items.Add(ss1);
			// A stored type of 2 selects the Coin item and 1 selects the Note item.
			if(mCashDemonination != null && mCashDemonination.CashDenominationType == 2)
			{
				DenominationTypeCombo.SelectedItem = ss1;
				sel = true;
			}

			ss1 =  new SdlCache.ComboStruct();
			ss1.mDesc = LordaliaWCF.Enums.CashDenominationType.Note.ToString();
			ss1.mID = (int)LordaliaWCF.Enums.CashDenominationType.Note;
			DenominationTypeCombo.Items.Add(ss1);
			if(mCashDemonination != null && mCashDemonination.CashDenominationType == 1) 
			{
				DenominationTypeCombo.SelectedItem = ss1;
				sel = true;
			}
		
			// When neither type matched, including when no record was loaded, ss1 still refers to
			// the Note item, so Note becomes the default.
			if(!sel) DenominationTypeCombo.SelectedItem =  ss1;

			if(mCashDemonination.CashDenominationID > 0)
			{
				// The value is shown with two decimals, so 5 appears as "5.00".
				ValueTextBox.Text = mCashDemonination.Value.ToString("0.00");
				IsActiveCheckBox.Checked = mCashDemonination.IsActive;
			}

			// IDs from 1 to 999 lock the type and value. For example, ID 50 is locked, while 0
			// (new) or 1200 stay editable.
			this.DenominationTypeCombo.Enabled = this.ValueTextBox.Enabled = (mCashDemonination.CashDenominationID >0 && mCashDemonination.CashDenominationID < 1000 ) ? false : true;
		}

		#endregion

		private void SaveCloseButton_Click(object sender, EventArgs e)
		{
			if(this.doSave()) this.Close();
		}

		#region -- Saving Data

		private bool doSave()
		{
			bool ret = false;
			string str;

			try
			{
				// Only an empty box or the exact text "0.00" is rejected here.
				if( string.IsNullOrEmpty(this.ValueTextBox.Text) || this.ValueTextBox.Text == "0.00")
				{
					MessageBox.Show("Please enter valid amount","",MessageBoxButtons.OK, MessageBoxIcon.Warning);
					
					this.ValueTextBox.Text = string.Empty;
					this.ValueTextBox.Focus();
					return false;
				}
                SdlBase.SdlCache.ComboStruct ss1 = (SdlBase.SdlCache.ComboStruct)this.DenominationTypeCombo.SelectedItem;

				// The value is written with InvariantCulture, so the SQL always uses '.', e.g. 2.5
				// becomes "2.50". When editing, the record's own ID is excluded so it does not
				// count as its own duplicate.
				str = " WHERE CashDenominationType = "+ ss1.mID.ToString()+" AND Value = "+ Convert.ToDecimal(ValueTextBox.Text).ToString(System.Globalization.CultureInfo.InvariantCulture) +(mCashDemonination.CashDenominationID > 0 ? " AND CashDenominationID <> " + mCashDemonination.CashDenominationID.ToString() :"");

				if (SdlBase.SdlDB.DBServer.CountRows("SdlCashDenominations",str) > 0)
				{
					MessageBox.Show("Cash Demonination already exist","",MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}

				mCashDemonination.IsActive = IsActiveCheckBox.Checked;
				// Locked records (IDs 1–999) keep their stored value and type; only IsActive
				// changes.
				if(mCashDemonination.CashDenominationID <= 0 || mCashDemonination.CashDenominationID >=1000)
				{
					mCashDemonination.Value = Convert.ToDecimal(ValueTextBox.Text);
					mCashDemonination.CashDenominationType = ss1.mID;

				}
				ret = SdlBase.SdlDB.DBServer.SaveCashDemonination( ref mCashDemonination, SdlBase.SdlCache.ActiveUserID);
			}
			catch(Exception ex)
			{
				// Any failure is logged and asserted in debug builds, and ret stays false, so Save
				// & Close leaves the form open.
				SdlDB.WriteLog(ex, SdlDB.LogType.Error);
				Debug.Assert(false, ex.Message);
			}

			return ret;
		}

		#endregion

		private void ButtonCancel_Click(object sender, EventArgs e)
		{	
			this.Close();
		}

		private void ButtonSave_Click(object sender, EventArgs e)
		{
			this.doSave();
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
			this.DenominationTypeCombo = new ComboBox();
			this.DenominationTypeLabel = new Label();
			this.ValueTextBox = new TextBox();
			this.ValueLabel = new Label();
			this.CancelButton = new Button();
			this.SaveCloseButton = new Button();
			this.IsActiveCheckBox = new CheckBox();
			this.SuspendLayout();
			// 
			// DenominationTypeCombo
			// 
			this.DenominationTypeCombo.FormattingEnabled = true;
			this.DenominationTypeCombo.Location = new Point(119, 12);
			this.DenominationTypeCombo.Name = "DenominationTypeCombo";
			this.DenominationTypeCombo.Size = new Size(121, 21);
			this.DenominationTypeCombo.TabIndex = 1;
			// 
			// DenominationTypeLabel
			// 
			this.DenominationTypeLabel.AutoSize = true;
			this.DenominationTypeLabel.Location = new Point(8, 15);
			this.DenominationTypeLabel.Name = "DenominationTypeLabel";
			this.DenominationTypeLabel.Size = new Size(105, 13);
			this.DenominationTypeLabel.TabIndex = 2;
			this.DenominationTypeLabel.Text = "Denomination Type :";
			// 
			// ValueTextBox
			// 
			this.ValueTextBox.Location = new Point(119, 39);
			this.ValueTextBox.Name = "ValueTextBox";
			this.ValueTextBox.Size = new Size(121, 20);
			this.ValueTextBox.TabIndex = 3;
			// 
			// ValueLabel
			// 
			this.ValueLabel.AutoSize = true;
			this.ValueLabel.Location = new Point(73, 42);
			this.ValueLabel.Name = "ValueLabel";
			this.ValueLabel.Size = new Size(40, 13);
			this.ValueLabel.TabIndex = 4;
			this.ValueLabel.Text = "Value :";
			// 
			// CancelButton
			// 
			this.CancelButton.Location = new Point(225, 65);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new Size(85, 25);
			this.CancelButton.TabIndex = 108;
			this.CancelButton.Text = "Close";
			this.CancelButton.UseVisualStyleBackColor = true;
			this.CancelButton.Click += new EventHandler(this.ButtonCancel_Click);
			// 
			// SaveCloseButton
			// 
			this.SaveCloseButton.Location = new Point(135, 65);
			this.SaveCloseButton.Name = "SaveCloseButton";
			this.SaveCloseButton.Size = new Size(85, 25);
			this.SaveCloseButton.TabIndex = 107;
			this.SaveCloseButton.Text = "Save && Close";
			this.SaveCloseButton.UseVisualStyleBackColor = true;
			this.SaveCloseButton.Click += new EventHandler(this.SaveCloseButton_Click);
			// 
			// IsActiveCheckBox
			// 
			this.IsActiveCheckBox.Checked = true;
			this.IsActiveCheckBox.CheckState = CheckState.Checked;
			this.IsActiveCheckBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
			this.IsActiveCheckBox.ForeColor = Color.Red;
			this.IsActiveCheckBox.ImeMode = ImeMode.NoControl;
			this.IsActiveCheckBox.Location = new Point(246, 13);
			this.IsActiveCheckBox.Name = "IsActiveCheckBox";
			this.IsActiveCheckBox.Size = new Size(81, 20);
			this.IsActiveCheckBox.TabIndex = 106;
			this.IsActiveCheckBox.Text = "Is Active";
			// 
			// SulCashDenominations
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(322, 99);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.SaveCloseButton);
			this.Controls.Add(this.IsActiveCheckBox);
			this.Controls.Add(this.ValueLabel);
			this.Controls.Add(this.ValueTextBox);
			this.Controls.Add(this.DenominationTypeLabel);
			this.Controls.Add(this.DenominationTypeCombo);
			this.MaximumSize = new Size(330, 130);
			this.MinimumSize = new Size(330, 130);
			this.Name = "SulCashDenominations";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Cash Denominations";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
