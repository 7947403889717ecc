/*
 * A dialog for creating or editing a reservation type. A negative ID creates a new object from the
 * database, and any other ID picks the matching entry from the cached list. The text boxes and
 * check boxes are data-bound to that object, so edits write straight into it. OK validates Code
 * and Description, saves, and refreshes the cache. Cancel reloads the cached list from the
 * database, so edits made to a cached instance through the bindings don't remain in the cache.
 */
using System.Drawing ;
using System.Drawing.Drawing2D ;
using System.Windows.Forms ;

using SdlBase;
using SdlBase.SemperWCF ;
using SdlBase.SemperWCF.Enums ;
using SdlBase.SemperWCF.Helpers ;

namespace WelroVex
{
	public class SolberexReservationTypes : FormTemplate
	{
		private TextBox txtDesc;
		private TextBox txtName;
		private Label lblDesc;
		private Label lblName;
		private CheckBox chbIsActive;
		private SulOkCancel SulOkCancel;

		private CheckBox chbIsComp;
		private System.ComponentModel.Container components = null;
		
		private SdlReservationType	mResType = null ;

		public SolberexReservationTypes()
		{
			initialise(-1) ;
		}
		
		public SolberexReservationTypes(int typeID, int pResTypeID)
		{
			initialise(pResTypeID) ;
		}
		
		private void initialise(int pResTypeID)
		{
			InitializeComponent();

			// Without an active database the form shows its controls, but no OK or Cancel handlers
			// are wired.
			if (!SdlDB.Active)
				return ;
			
			// IDs 0 to 999 keep their name and description locked. New types (-1) and IDs of 1000
			// or more can edit them.
			if (pResTypeID >= 0 && pResTypeID < 1000)
				txtName.Enabled = txtDesc.Enabled = false ;
			else
				txtName.Enabled = txtDesc.Enabled = true ;
			
			// If the ID isn't in the cache, mResType stays null. Nothing is then bound, and OK
			// just closes.
			if (pResTypeID < 0)
				mResType = SdlDB.DBServer.LoadReservationType();
			else
			{
				if (SdlCache.ResTypes != null)
				{
					foreach (SdlReservationType resType in SdlCache.ResTypes)
						if (resType.ReservationTypeID == pResTypeID)
						{
							mResType = resType ;
							break ;
						}
				}
			}
			// Reservation type ID 1 cannot change its complimentary flag.
			chbIsComp.Enabled = (mResType != null && mResType.ReservationTypeID == 1?false:true);
					
			this.SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(doSave) ;
			this.SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(doCancel) ;
			
			this.AcceptButton = SulOkCancel.OKButton ;
			this.CancelButton = SulOkCancel.CancelButton ;
					
			if (mResType != null)
			{
				txtName.DataBindings.Add("Text", mResType, "Code");
				txtDesc.DataBindings.Add("Text", mResType, "Description");
				chbIsActive.DataBindings.Add("Checked", mResType, "IsActive");
				chbIsComp.DataBindings.Add("Checked", mResType, "IsComplimentary");
						
				txtName.Focus() ;
						
				// Limits input to the database column length and the listed characters.
				SulValidateText.initialise(txtName, SdlCache.UIColumnLength("SdlReservationTypes", "Code"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/,ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false) ;
				SulValidateText.initialise(txtDesc, SdlCache.UIColumnLength("SdlReservationTypes", "Description"), "a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false) ;
			}
		}
		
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
		
		private void InitializeComponent()
		{
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblDesc = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.chbIsActive = new System.Windows.Forms.CheckBox();
			this.SulOkCancel = new SulOkCancel();
			this.chbIsComp = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// txtDesc
			// 
			this.txtDesc.Location = new System.Drawing.Point(97, 50);
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.Size = new System.Drawing.Size(250, 20);
			this.txtDesc.TabIndex = 66;
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(97, 20);
			this.txtName.MaxLength = 15;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(165, 20);
			this.txtName.TabIndex = 65;
			// 
			// lblDesc
			// 
			this.lblDesc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDesc.Location = new System.Drawing.Point(2, 50);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(94, 20);
			this.lblDesc.TabIndex = 68;
			this.lblDesc.Text = "Description :";
			this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblName
			// 
			this.lblName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblName.Location = new System.Drawing.Point(2, 20);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(94, 20);
			this.lblName.TabIndex = 67;
			this.lblName.Text = "Name :";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chbIsActive
			// 
			this.chbIsActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chbIsActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.chbIsActive.ForeColor = System.Drawing.Color.Red;
			this.chbIsActive.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chbIsActive.Location = new System.Drawing.Point(310, 20);
			this.chbIsActive.Name = "chbIsActive";
			this.chbIsActive.Size = new System.Drawing.Size(70, 20);
			this.chbIsActive.TabIndex = 64;
			this.chbIsActive.Text = "Is Active";
			// 
			// SulOkCancel
			// 
			this.SulOkCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.SulOkCancel.Changed = false;
			this.SulOkCancel.Location = new System.Drawing.Point(205, 149);
			this.SulOkCancel.Name = "SulOkCancel";
			this.SulOkCancel.Size = new System.Drawing.Size(170, 25);
			this.SulOkCancel.TabIndex = 63;
			// 
			// chbIsComp
			// 
			this.chbIsComp.Location = new System.Drawing.Point(95, 80);
			this.chbIsComp.Name = "chbIsComp";
			this.chbIsComp.Size = new System.Drawing.Size(155, 25);
			this.chbIsComp.TabIndex = 69;
			this.chbIsComp.Text = "Is Complimentary";
			// 
			// SolberexReservationTypes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(382, 183);
			this.Controls.Add(this.chbIsComp);
			this.Controls.Add(this.txtDesc);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.chbIsActive);
			this.Controls.Add(this.SulOkCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SolberexReservationTypes";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Reservation Types";
			this.ResumeLayout(false);
			this.PerformLayout();

		}


		private void doSave()
		{
			if (mResType != null)
			{
				// Checks the bound object rather than the text boxes. An empty value keeps the
				// dialog open and focuses the field.
				if (mResType.Code.Length <= 0)
				{
					MessageBox.Show(this, SdlResources.getValue("strMayNotEmpty"), SdlResources.getValue("strResTypes")) ;
					txtName.Focus() ;
					return ;
				}
				if (mResType.Description.Length <= 0)
				{
					MessageBox.Show(this, SdlResources.getValue("strDescNotEmpty"), SdlResources.getValue("strResTypes")) ;
					txtDesc.Focus() ;
					return ;
				}
			
				// The cache reloads only after a successful save, but the dialog closes either
				// way.
				if (SdlDB.DBServer.SaveReservationType(ref mResType))
					SdlCache.ResTypes = SdlDB.DBServer.LoadAllResTypes() ;
			}
			
			Close() ;
		}
		
		private void doCancel()
		{
			SdlCache.ResTypes = SdlDB.DBServer.LoadAllResTypes() ;
			Close() ;
		}
	}
}
