/*
 * Dialog that lets the user pick an account type from the cached list and returns the chosen
 * type's ID, or the starting ID if the user cancels.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SdlBase;

namespace WelroVex
{
	/// <summary>
	/// Dialog for choosing an account type.
	/// </summary>
	public class SolberexAccountType : SdlBase.FormTemplate
	{
		private SulOkCancel SulOkCancel;
		private System.Windows.Forms.ListBox listBox;
		/// <summary>
		/// Holds the ID passed in, so Cancel can put it back.
		/// </summary>
		private int mHoldAccountTypeID = -1;
		private int mAccountTypeID = -1;

		private System.ComponentModel.Container components = null;
	
		public SolberexAccountType(int accountTypeID)
		{
			mAccountTypeID = mHoldAccountTypeID = accountTypeID;
			InitializeComponent();
			
			// The OK and Cancel buttons report clicks through these callbacks rather than by
			// closing the form themselves.
			SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
			SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);

			SulOkCancel.Changed = false;
			SulOkCancel.OKButton.Enabled = false;
			AcceptButton = SulOkCancel.OKButton;
			CancelButton = SulOkCancel.CancelButton;
			
			foreach (SdlBase.SemperWCF.SdlAccountType Item in SdlCache.LuAccountTypes) 
			{
				// Only types flagged for display with an ID above 1 are listed.
				if (Item.mustDisplay && Item.AccountTypeID > 1)
				{
					listBox.Items.Add(Item);
					// Preselecting the current type raises SelectedIndexChanged, which enables OK
					// again after it was disabled above.
					if (Item.AccountTypeID == mAccountTypeID)
						listBox.SelectedItem = listBox.Items[listBox.Items.Count-1];
				}
			}
			listBox.DisplayMember = "Name";
		}
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.SulOkCancel = new SulOkCancel();
			this.listBox = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// SulOkCancel
			// 
			this.SulOkCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.SulOkCancel.Changed = false;
			this.SulOkCancel.Location = new System.Drawing.Point(20, 223);
			this.SulOkCancel.Name = "SulOkCancel";
			this.SulOkCancel.Size = new System.Drawing.Size(170, 25);
			this.SulOkCancel.TabIndex = 1;
			// 
			// listBox
			// 
			this.listBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listBox.Location = new System.Drawing.Point(5, 5);
			this.listBox.Name = "listBox";
			this.listBox.Size = new System.Drawing.Size(185, 212);
			this.listBox.TabIndex = 0;
			this.listBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
			// 
			// SolberexAccountType
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.ClientSize = new System.Drawing.Size(194, 260);
			this.ControlBox = false;
			this.Controls.Add(this.listBox);
			this.Controls.Add(this.SulOkCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SolberexAccountType";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Account Types";
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// With nothing selected, OK leaves the dialog open.
		/// </summary>
		private void OK_Clicked()
		{
			if (listBox.SelectedItem != null)
			{
				SdlBase.SemperWCF.SdlAccountType AT = (SdlBase.SemperWCF.SdlAccountType)listBox.SelectedItem;
				mAccountTypeID = AT.AccountTypeID;
				DialogResult = DialogResult.OK;
				Close();
			}
		}
		private void Cancel_Clicked()
		{
			DialogResult = DialogResult.Cancel;
			mAccountTypeID = mHoldAccountTypeID;
			Close();
		}
		/// <summary>
		/// Returns the chosen ID after OK, otherwise the ID passed to the constructor.
		/// </summary>
		public int getAccountTypeID()
		{
			return mAccountTypeID;
		}

		private void listBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			SulOkCancel.OKButton.Enabled = true;
		}

	}
}
