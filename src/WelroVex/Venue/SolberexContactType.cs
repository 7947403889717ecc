/*
 * Shows a fixed-size dialog that lists the cached contact types flagged for display and preselects
 * the one whose ID was passed in. The caller reads the outcome through getContactTypeID after the
 * dialog closes: OK stores the selected type's ID, and Cancel puts back the ID given to the
 * constructor. OK starts disabled, and only the list's selection handler enables it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using SdlBase;

namespace WelroVex
{
	/// <summary>
	/// Summary description for SolberexContactType.
	/// </summary>
	public class SolberexContactType : FormTemplate
	{
		private SulOkCancel SulOkCancel;
		private System.Windows.Forms.ListBox listBox;
		/// <summary>
		/// Keeps the constructor's ID so Cancel can restore it after the working value has changed.
		/// </summary>
		private int mHoldContactTypeID = -1;
		private int mContactTypeID = -1;
	
	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SolberexContactType(int contactTypeID)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			

			mContactTypeID = mHoldContactTypeID = contactTypeID;

			SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
			SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);
			SulOkCancel.Changed = false;
			// OK stays disabled until the list selection changes, because
			// listBox_SelectedIndexChanged is the only code that enables it.
			SulOkCancel.OKButton.Enabled = false;
			this.AcceptButton = SulOkCancel.OKButton;
			this.CancelButton = SulOkCancel.CancelButton;

			foreach (SdlBase.SemperWCF.SdlContactType contactType in SdlBase.SdlCache.LuContactTypes)
			{
                // Only types marked for display are listed, so an ID whose type is hidden or
                // missing from the cache leaves nothing selected.
                if (contactType.mustDisplay == true)
                {
                    listBox.Items.Add(contactType);
                    if (contactType.ContactTypeID == mContactTypeID)
                        listBox.SelectedItem = listBox.Items[listBox.Items.Count-1];
                }
			}
            // Items are the contact type objects themselves, so the list shows their
            // ContactTypeName while SelectedItem still returns the object that OK_Clicked casts
            // back.
            listBox.DisplayMember = "ContactTypeName";
		}

		private void OK_Clicked()
		{
			// With no selection, OK does nothing and the dialog stays open.
			if (listBox.SelectedItem != null)
			{
                SdlBase.SemperWCF.SdlContactType active = (SdlBase.SemperWCF.SdlContactType)listBox.SelectedItem;
				mContactTypeID = active.ContactTypeID;
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void Cancel_Clicked()
		{
			this.DialogResult = DialogResult.Cancel;
			mContactTypeID = mHoldContactTypeID;
			this.Close();
		}

		/// <summary>
		/// Returns the selected ID after OK, and otherwise the ID passed to the constructor.
		/// </summary>
		public int getContactTypeID()
		{
			return mContactTypeID;
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region windows desiger generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SulOkCancel = new SulOkCancel();
			this.listBox = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// SulOkCancel
			// 
			this.SulOkCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.SulOkCancel.Changed = false;
			this.SulOkCancel.Location = new System.Drawing.Point(140, 226);
			this.SulOkCancel.Name = "SulOkCancel";
			this.SulOkCancel.Size = new System.Drawing.Size(170, 25);
			this.SulOkCancel.TabIndex = 2;
			// 
			// listBox
			// 
			this.listBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listBox.Location = new System.Drawing.Point(5, 5);
			this.listBox.Name = "listBox";
			this.listBox.Size = new System.Drawing.Size(305, 212);
			this.listBox.TabIndex = 3;
			this.listBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
			// 
			// SolberexContactType
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(314, 263);
			this.ControlBox = false;
			this.Controls.Add(this.listBox);
			this.Controls.Add(this.SulOkCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SolberexContactType";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Contact Type";
			this.ResumeLayout(false);

		}

		private void listBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.SulOkCancel.OKButton.Enabled = true;
		}
		#endregion
	}
}
