/*
 * Edits one reservation reason's description and active flag through two-way data binding to an
 * object taken from the shared reason cache or newly created by the server. initialise fills the
 * cache if it is empty, builds the controls, picks the reason, wires the OK and Cancel callbacks,
 * then binds and sets length and character validation. OK validates and saves, refreshing the
 * cache on success; Cancel refreshes the cache before closing.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace WelroVex
{
	using SdlBase;
	using ShInterface;
	using SdlBase.SemperWCF;


	public class SolberexReservationReasons : FormTemplate
	{
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.CheckBox chbIsActive;
		private SulOkCancel SulOkCancel;

		private System.ComponentModel.Container components = null;

		private SdlReservationReason mResReason	= null;
		
		private SdlReservationReasons		mResReasons		= null;
		////////////////////////////////////////////
		public SolberexReservationReasons()
		{
			initialise(-1);
		}
		////////////////////////////////////////////
		public SolberexReservationReasons(int reasonId, int pResReasonID)
		{
			// reasonId is not used; only pResReasonID selects the reason.
			initialise(pResReasonID);
		}
		////////////////////////////////////////////
		private void initialise(int pResReasonID)
		{
			mResReason = null;			
			// The cache is filled before the lookup below, which iterates it.
			if (SdlCache.ReservationReasons == null)
				SdlCache.ReservationReasons = SdlDB.DBServer.LoadAllReservationReasons();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// With no active database the form shows empty and the OK and Cancel callbacks are
			// never attached.
			if(!SdlDB.Active) return;

			// IDs 1 to 999 get a read-only description; 0, negatives and 1000 or above stay
			// editable.
			if (pResReasonID > 0 && pResReasonID < 1000) txtDesc.Enabled = false;
			else txtDesc.Enabled = true;
			
			// Zero or a negative ID asks the server for a new reason; otherwise the cached list is
			// searched, and mResReason stays null if no ID matches.
			if(!(pResReasonID>0))
				mResReason = SdlDB.DBServer.LoadReservationReason();
			else
			
			{
				foreach(SdlReservationReason resReason in SdlCache.ReservationReasons)
					if(resReason.ReservationReasonID == pResReasonID)
					{
						mResReason = resReason;
						break;
					}
			}

			this.SulOkCancel.mOKFunc	   +=  new SulOkCancel.SulOkCancelClickFunc(doSave);
			this.SulOkCancel.mCancelFunc   +=  new SulOkCancel.SulOkCancelClickFunc(doCancel);
			
			this.AcceptButton  = this.SulOkCancel.OKButton;
			this.CancelButton = this.SulOkCancel.CancelButton;


			// Without a reason nothing is bound, and doSave then just closes the form.
			if(mResReason	 == null) return;

			// The bindings write control changes into mResReason, which is the object doSave
			// validates and saves.
			txtDesc.DataBindings.Add("Text",mResReason,"Description");

			chbIsActive.DataBindings.Add("Checked",mResReason,"IsActive");
				
			txtDesc.Focus();
            //Check length
            SulValidateText.initialise(txtDesc, SdlCache.UIColumnLength("SdlReservationReasons", "Description"),
                "a-z,A-Z,0-9,\",/,\\,+"
                       + ",-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., "
                       + ",,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);
		}
		////////////////////////////////////////////
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		////////////////////////////////////////////
		private void InitializeComponent()
		{
			this.txtDesc = new TextBox();
			this.lblDesc = new Label();
			this.chbIsActive = new CheckBox();
			this.SulOkCancel = new WelroVex.SulOkCancel();
			this.SuspendLayout();
			// 
			// txtDesc
			// 
			this.txtDesc.Location = new System.Drawing.Point(81, 32);
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.Size = new System.Drawing.Size(250, 20);
			this.txtDesc.TabIndex = 1;
			// 
			// lblDesc
			// 
			this.lblDesc.AutoSize = true;
			this.lblDesc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDesc.Location = new System.Drawing.Point(9, 35);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(66, 13);
			this.lblDesc.TabIndex = 68;
			this.lblDesc.Text = "Description :";
			this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chbIsActive
			// 
			this.chbIsActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.chbIsActive.ForeColor = System.Drawing.Color.Red;
			this.chbIsActive.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chbIsActive.Location = new System.Drawing.Point(243, 6);
			this.chbIsActive.Name = "chbIsActive";
			this.chbIsActive.Size = new System.Drawing.Size(88, 20);
			this.chbIsActive.TabIndex = 0;
			this.chbIsActive.Text = "Is Active";
			// 
			// SulOkCancel
			// 
			this.SulOkCancel.Changed = false;
			this.SulOkCancel.Location = new System.Drawing.Point(158, 58);
			this.SulOkCancel.Name = "SulOkCancel";
			this.SulOkCancel.Size = new System.Drawing.Size(170, 25);
			this.SulOkCancel.TabIndex = 2;
			// 
			// SolberexReservationReasons
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(340, 94);
			this.Controls.Add(this.txtDesc);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.chbIsActive);
			this.Controls.Add(this.SulOkCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(346, 122);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(346, 122);
			this.Name = "SolberexReservationReasons";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Reservation Reasons";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		////////////////////////////////////////////
		private void doSave()
		{
			if(mResReason != null) 
			{
				// Checks the bound object rather than the text box, so the rule holds for whatever
				// the binding pushed.
				if(mResReason.Description.Length == 0)
				{
					MessageBox.Show(this, SdlResources.getValue("strDescNotEmpty"), SdlResources.getValue("strResReasons"));
					txtDesc.Focus();
					return;
				}

				// Saved by ref so the server can hand back the stored reason; the cache is rebuilt
				// only when the save reports success, and the form closes either way.
				if(SdlDB.DBServer.SaveReservationReason(ref mResReason))
					SdlCache.ReservationReasons = SdlDB.DBServer.LoadAllReservationReasons();


			}

			this.Close();
		}
		////////////////////////////////////////////
		private void doCancel()
		{
			// Replaces the cached list with what the server holds, so unsaved edits are not kept
			// in the cache.
			SdlCache.ReservationReasons = SdlDB.DBServer.LoadAllReservationReasons();
			this.Close();
		}
	}
}
