/*
 * Two fixed-size dialog forms edit conference setup data: one edits a conference setup option
 * loaded by its ID, the other creates or edits a conference type. Each form binds its controls to
 * a data object with WinForms data binding, so edits go straight into that object. Its OK handler
 * checks the input, saves the object through SdlDB.DBServer, logs an activity and closes the form.
 * The OK/Cancel callbacks and the bindings are wired only when SdlDB.Active is true, so without an
 * active database the buttons have no handlers attached.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	public class SolberexConferenceSetup : FormTemplate
	{
		/// <summary>
		/// The setup record the controls are bound to. The save in OKClicked passes it by ref, so
		/// the server call may replace it.
		/// </summary>
		public SdhConferenceSetup mConfSetup;
		
		 private SulOkCancel SulOkCancel;
		 private TextBox QTYTextBox;
		 private Label QTYLabel;
		 private Label DescripLabel;
		 private DateTimePicker StartTimePicker;
		 private RichTextBox DescTextBox;
		 private CheckBox IsActiveCheckBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Loads the setup by pSetupID, then overrides its type with pSetupIDTypeID. In initialise,
		/// that type decides whether a time or a quantity is edited.
		/// </summary>
		public SolberexConferenceSetup(int pSetupIDTypeID, int pSetupID)
		{
			SdhConferenceSetup cs = SdlDB.DBServer.LoadConferenceSetup(pSetupID);
			cs.ConferenceSetupTypeID = pSetupIDTypeID;

			initialise(cs);
		}

		private void initialise(SdhConferenceSetup pConfSetup)
		{
			mConfSetup = pConfSetup;
			// Required for Windows Form Designer support
			InitializeComponent();

			// Returning here leaves the callbacks, the length limit and all bindings unset.
			if (!SdlBase.SdlDB.Active) return;
			
			SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(OKClicked);
			SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(CancelClicked);
			SulOkCancel.Changed = false;

			DescTextBox.MaxLength = SdlCache.UIColumnLength("SdlConferenceSetups", "Description");	
			
			SulValidateText.initialise (QTYTextBox, 3, "0-9", false);
			
			// Both editors share one position because only one of them is visible at a time.
			QTYTextBox.Left = 85;
			StartTimePicker.Left = 85;

			// Type 1 edits a start time and sets QTY to -1. Every other type edits a quantity and
			// sets StartTime to null. As a result, a saved record carries only one of the two
			// values.
			if (pConfSetup.ConferenceSetupTypeID == 1)
			{
				QTYTextBox.Visible = false;
				StartTimePicker.Visible = true;
				QTYLabel.Text = "Time :";

				StartTimePicker.DataBindings.Add("Text", mConfSetup, "StartTime");
				mConfSetup.QTY = -1;
				StartTimePicker.Focus();	
				StartTimePicker.Select();
				
			}
			else 
			{
				QTYTextBox.Visible = true;
				StartTimePicker.Visible = false;
				QTYLabel.Text = "Quantity :";

				mConfSetup.StartTime = null;
				QTYTextBox.DataBindings.Add("Text", mConfSetup, "QTY");
				QTYTextBox.Focus();
				QTYTextBox.Select();
			}

			// These two bindings apply to both types, after the type-specific binding above.
			DescTextBox.DataBindings.Add("Text", mConfSetup, "Description");
			IsActiveCheckBox.DataBindings.Add("Checked", mConfSetup, "IsActive");
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexConferenceSetup));
			this.SulOkCancel = new SulOkCancel();
			this.QTYTextBox = new System.Windows.Forms.TextBox();
			this.QTYLabel = new System.Windows.Forms.Label();
			this.DescripLabel = new System.Windows.Forms.Label();
			this.StartTimePicker = new System.Windows.Forms.DateTimePicker();
			this.DescTextBox = new System.Windows.Forms.RichTextBox();
			this.IsActiveCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// SulOkCancel
			// 
			resources.ApplyResources(this.SulOkCancel, "SulOkCancel");
			this.SulOkCancel.Changed = false;
			this.SulOkCancel.Name = "SulOkCancel";
			// 
			// QTYTextBox
			// 
			resources.ApplyResources(this.QTYTextBox, "QTYTextBox");
			this.QTYTextBox.Name = "QTYTextBox";
			// 
			// QTYLabel
			// 
			resources.ApplyResources(this.QTYLabel, "QTYLabel");
			this.QTYLabel.Name = "QTYLabel";
			// 
			// DescripLabel
			// 
			resources.ApplyResources(this.DescripLabel, "DescripLabel");
			this.DescripLabel.Name = "DescripLabel";
			// 
			// StartTimePicker
			// 
			resources.ApplyResources(this.StartTimePicker, "StartTimePicker");
			this.StartTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.StartTimePicker.Name = "StartTimePicker";
			this.StartTimePicker.ShowUpDown = true;
			// 
			// DescTextBox
			// 
			resources.ApplyResources(this.DescTextBox, "DescTextBox");
			this.DescTextBox.Name = "DescTextBox";
			// 
			// IsActiveCheckBox
			// 
			resources.ApplyResources(this.IsActiveCheckBox, "IsActiveCheckBox");
			this.IsActiveCheckBox.ForeColor = System.Drawing.Color.Red;
			this.IsActiveCheckBox.Name = "IsActiveCheckBox";
			// 
			// SolberexConferenceSetup
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.IsActiveCheckBox);
			this.Controls.Add(this.DescTextBox);
			this.Controls.Add(this.StartTimePicker);
			this.Controls.Add(this.QTYTextBox);
			this.Controls.Add(this.DescripLabel);
			this.Controls.Add(this.QTYLabel);
			this.Controls.Add(this.SulOkCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SolberexConferenceSetup";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Checks run in order and stop at the first failure. First, the description must not be
		/// blank after trimming, so "   " fails. Second, the quantity must not be blank, but only
		/// when the quantity box is shown, i.e. for types other than 1.
		/// </summary>
		private void OKClicked()
		{
			if(DescTextBox.Text.Trim().Length <= 0)
			{
				MessageBox.Show(this,SdlResources.getValue("strNoDesc"),"Semper",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Stop);
				DescTextBox.Focus();
				DescTextBox.Select();
				return;
			}

			if(QTYTextBox.Visible && QTYTextBox.Text.Trim().Length <= 0)
			{
				MessageBox.Show(this,SdlResources.getValue("strInCorrQuantity"),"Semper",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Stop);
				QTYTextBox.Focus();
				QTYTextBox.Select();
				return;
			}

			// If the save returns false, the dialog stays open and no activity is logged.
			if(!SdlDB.DBServer.SaveConferenceSetup(ref mConfSetup, SdlCache.ActiveUserID))
				return;

			SdlDB.DBServer.AddActivity("User added/changed a function sheet setup option for the conference rooms ", ActivityCategory.Setup, -1, SdlCache.ActiveUserID);
			Close();
		}

		private void CancelClicked()
		{
			Close();
		}

	}

	/// <summary>
	/// Dialog that edits the name and active flag of a single conference type.
	/// </summary>
	public class SolberexConferenceType : FormTemplate
	{
		 private SulOkCancel SulOkCancel;
		 private TextBox NameTextBox;
		 private CheckBox IsActiveCheckBox;
		 private Label NameLabel;
		/// <summary>
		/// Stays null when an existing ID is requested but not found in the loaded list.
		/// </summary>
		private SdlBase.SemperWCF.SdlConferenceType mConfType =null;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SolberexConferenceType()
		{
			initialise(-1);
		}

		public SolberexConferenceType( int tmp, int ConfTypeID)
		{
			initialise(ConfTypeID);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexConferenceType));
			this.SulOkCancel = new SulOkCancel();
			this.NameTextBox = new System.Windows.Forms.TextBox();
			this.IsActiveCheckBox = new System.Windows.Forms.CheckBox();
			this.NameLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// SulOkCancel
			// 
			resources.ApplyResources(this.SulOkCancel, "SulOkCancel");
			this.SulOkCancel.Changed = false;
			this.SulOkCancel.Name = "SulOkCancel";
			// 
			// NameTextBox
			// 
			resources.ApplyResources(this.NameTextBox, "NameTextBox");
			this.NameTextBox.Name = "NameTextBox";
			// 
			// IsActiveCheckBox
			// 
			resources.ApplyResources(this.IsActiveCheckBox, "IsActiveCheckBox");
			this.IsActiveCheckBox.ForeColor = System.Drawing.Color.Red;
			this.IsActiveCheckBox.Name = "IsActiveCheckBox";
			// 
			// NameLabel
			// 
			resources.ApplyResources(this.NameLabel, "NameLabel");
			this.NameLabel.Name = "NameLabel";
			// 
			// SolberexConferenceType
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.NameTextBox);
			this.Controls.Add(this.IsActiveCheckBox);
			this.Controls.Add(this.NameLabel);
			this.Controls.Add(this.SulOkCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SolberexConferenceType";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// A negative ID creates a new record. It comes from LoadConferenceType with ID -1, active
		/// set, an empty name and the current venue. Otherwise the full list is loaded and searched
		/// in order, and the first entry with a matching ID is used.
		/// </summary>
		private void initialise(int ConfTypeID)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			if (!SdlBase.SdlDB.Active) return;
			if(ConfTypeID < 0)
			{
				mConfType = SdlDB.DBServer.LoadConferenceType();
				mConfType.ConferenceTypeID = -1;
				mConfType.IsActive =true;
				mConfType.Name ="";
				mConfType.VenueID = SdlCache.ActiveVenueID;
	
			}
			else
			{
				SdlBase.SemperWCF.SdlConferenceTypes crts = SdlDB.DBServer.LoadConferenceTypes();
				if (crts.ConferenceTypes != null)
				{
					for(int i=0;i<crts.ConferenceTypes.Count;i++)
					{
						if(crts.ConferenceTypes[i].ConferenceTypeID == ConfTypeID)
						{
							mConfType = crts.ConferenceTypes[i];
							break;
						}
					}
				}
			}
			
			NameTextBox.DataBindings.Add("Text", mConfType, "Name");
			IsActiveCheckBox.DataBindings.Add("Checked", mConfType, "IsActive");
			// The name's maximum length comes from the database column size. The character list
			// allows letters, digits, some punctuation and a set of accented letters.
			SulValidateText.initialise (NameTextBox, SdlCache.UIColumnLength("SdlConferenceTypes", "Name"),@"a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);


			SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
			SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);
			SulOkCancel.Changed = false;
			NameTextBox.Focus();
		}

		#region private methods

		/// <summary>
		/// The name check uses the untrimmed length, so only an empty box is rejected here.
		/// </summary>
		private void OK_Clicked()
		{
			if(NameTextBox.Text.Length <= 0)
			{
				MessageBox.Show(this,SdlResources.getValue("strSpecifyName"),SdlResources.getValue("strHConfType"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Stop);
				NameTextBox.Focus();
				return;
			}

			// Close runs only on a successful save. The activity call below runs either way and
			// records the name as it stands after the save.
			if (SdlDB.DBServer.SaveConferenceType(ref mConfType))
				Close();
			SdlDB.DBServer.AddActivity("User added/changed a type of conference (e.g. Wedding/Business) - " + mConfType.Name,  ActivityCategory.Setup, -1, SdlCache.ActiveUserID);
		}

		private void Cancel_Clicked()
		{
			Close();
		}

		#endregion

	}
}
