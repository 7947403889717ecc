/*
 * Edits one payment type in a fixed-size dialog. A positive ID picks that record out of a freshly
 * loaded list of all payment types. Any other ID asks the server for a new one. The name,
 * description and three flags are data-bound straight to the chosen object. OK checks the name,
 * saves through the server and reloads the cached list, while Cancel reloads the cache without
 * saving. Handlers and bindings are set up only when the database is active.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using SdlBase;
using LordaliaWCF = SdlBase.SemperWCF;

namespace WelroVex 
{
	/// <summary>
	/// Summary description for SolberexPaymentTypes.
	/// </summary>
	public class SolberexPaymentTypes : SdlBase.FormTemplate
	{
		private SulOkCancel SulOkCancel;
		private CheckBox IsActiveCheckBox;
		private TextBox DescTextBox;
		private TextBox NameTextBox;
		private Label DescLabel;
		private Label NameLabel;
		private CheckBox DispSelectionCheckBox;
		private CheckBox POSSelectableCheckBox;

		private LordaliaWCF.SdlPaymentType mPaymentType = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Opens the dialog for a new payment type, since initialise treats any ID of zero or less
		/// as new.
		/// </summary>
		public SolberexPaymentTypes()
		{
			this.initialise(-1);
		}
		/// <summary>
		/// The first argument is not read; only paymentTypeID decides between editing and adding.
		/// </summary>
		public SolberexPaymentTypes(int dummy, int paymentTypeID)
		{
			this.initialise(paymentTypeID);
		}
		private void initialise(int paymentTypeID)
		{
			InitializeComponent();
			if (!SdlDB.Active) return;

			if (paymentTypeID <=0)
			{
				mPaymentType = SdlDB.DBServer.LoadPaymentType();
			}
			else
			{
				// In edit mode mPaymentType becomes the very object held in SdlCache.Payments, so
				// the bindings below write edits into the cache as the user types; doCancel drops
				// those edits by reloading the cache.
				SdlCache.Payments = SdlDB.DBServer.LoadAllPaymentTypes();

				foreach (LordaliaWCF.SdlPaymentType iPayment in SdlCache.Payments) 
				{
					if (iPayment.PaymentTypeID == paymentTypeID) 
					{
						mPaymentType = iPayment;
						break;
					} // endif
				} // endfor

				// For an existing type the name, description and active flag are locked, leaving
				// only the two selection flags editable.
				IsActiveCheckBox.Enabled = NameTextBox.Enabled = DescTextBox.Enabled = false;
			} // endif

			this.SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(doSave);
			this.SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(doCancel);
			this.AcceptButton = this.SulOkCancel.OKButton;
			this.CancelButton = this.SulOkCancel.CancelButton;

			// If no loaded element matches the ID, the fields stay unbound and doSave goes
			// straight to closing.
			if (mPaymentType != null) 
			{
				NameTextBox.DataBindings.Add("Text", mPaymentType, "Name");
				DescTextBox.DataBindings.Add("Text", mPaymentType, "Description");
				IsActiveCheckBox.DataBindings.Add("Checked", mPaymentType, "IsActive");
				DispSelectionCheckBox.DataBindings.Add("Checked", mPaymentType, "DispSelection");
				POSSelectableCheckBox.DataBindings.Add("Checked", mPaymentType, "PosSelectable");
				
				if (paymentTypeID == 20)
					DispSelectionCheckBox.Enabled = false;
				if (paymentTypeID == 1 || paymentTypeID == 2) //Cash & Cheque
					POSSelectableCheckBox.Enabled = false;

				NameTextBox.Focus();
				// Restricts each text box to its listed characters and to the column length the
				// cache reports for the SdlPaymentTypes table.
				SulValidateText.initialise(NameTextBox, 
					SdlCache.UIColumnLength("SdlPaymentTypes", "Name"), "a-z,A-Z,0-9,&, ,’,`,´,',.,-,+,(,),/," +
					"ß,ê,é,ë,è,ê,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);
				SulValidateText.initialise(DescTextBox, 
					SdlCache.UIColumnLength("SdlPaymentTypes", "Description"), "a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,," +
					",?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", false);
			} // endif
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
			this.SulOkCancel = new SulOkCancel();
			this.IsActiveCheckBox = new System.Windows.Forms.CheckBox();
			this.DescTextBox = new System.Windows.Forms.TextBox();
			this.NameTextBox = new System.Windows.Forms.TextBox();
			this.DescLabel = new System.Windows.Forms.Label();
			this.NameLabel = new System.Windows.Forms.Label();
			this.DispSelectionCheckBox = new System.Windows.Forms.CheckBox();
			this.POSSelectableCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// SulOkCancel
			// 
			this.SulOkCancel.Changed = false;
			this.SulOkCancel.Location = new System.Drawing.Point(180, 85);
			this.SulOkCancel.Name = "SulOkCancel";
			this.SulOkCancel.Size = new System.Drawing.Size(170, 25);
			this.SulOkCancel.TabIndex = 3;
			// 
			// IsActiveCheckBox
			// 
			this.IsActiveCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.IsActiveCheckBox.ForeColor = System.Drawing.Color.Red;
			this.IsActiveCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.IsActiveCheckBox.Location = new System.Drawing.Point(280, 5);
			this.IsActiveCheckBox.Name = "IsActiveCheckBox";
			this.IsActiveCheckBox.Size = new System.Drawing.Size(70, 20);
			this.IsActiveCheckBox.TabIndex = 1;
			this.IsActiveCheckBox.Text = "Is Active";
			// 
			// DescTextBox
			// 
			this.DescTextBox.Location = new System.Drawing.Point(100, 30);
			this.DescTextBox.Name = "DescTextBox";
			this.DescTextBox.Size = new System.Drawing.Size(250, 20);
			this.DescTextBox.TabIndex = 2;
			// 
			// NameTextBox
			// 
			this.NameTextBox.Location = new System.Drawing.Point(100, 5);
			this.NameTextBox.MaxLength = 15;
			this.NameTextBox.Name = "NameTextBox";
			this.NameTextBox.Size = new System.Drawing.Size(165, 20);
			this.NameTextBox.TabIndex = 0;
			// 
			// DescLabel
			// 
			this.DescLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.DescLabel.Location = new System.Drawing.Point(5, 30);
			this.DescLabel.Name = "DescLabel";
			this.DescLabel.Size = new System.Drawing.Size(94, 20);
			this.DescLabel.TabIndex = 63;
			this.DescLabel.Text = "Description :";
			this.DescLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// NameLabel
			// 
			this.NameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.NameLabel.Location = new System.Drawing.Point(5, 5);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Size = new System.Drawing.Size(94, 20);
			this.NameLabel.TabIndex = 62;
			this.NameLabel.Text = "Name :";
			this.NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// DispSelectionCheckBox
			// 
			this.DispSelectionCheckBox.Checked = true;
			this.DispSelectionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.DispSelectionCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.DispSelectionCheckBox.ForeColor = System.Drawing.Color.Red;
			this.DispSelectionCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.DispSelectionCheckBox.Location = new System.Drawing.Point(29, 56);
			this.DispSelectionCheckBox.Name = "DispSelectionCheckBox";
			this.DispSelectionCheckBox.Size = new System.Drawing.Size(145, 20);
			this.DispSelectionCheckBox.TabIndex = 64;
			this.DispSelectionCheckBox.Text = "Display for Selection";
			// 
			// POSSelectableCheckBox
			// 
			this.POSSelectableCheckBox.Checked = true;
			this.POSSelectableCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.POSSelectableCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.POSSelectableCheckBox.ForeColor = System.Drawing.Color.Red;
			this.POSSelectableCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.POSSelectableCheckBox.Location = new System.Drawing.Point(205, 56);
			this.POSSelectableCheckBox.Name = "POSSelectableCheckBox";
			this.POSSelectableCheckBox.Size = new System.Drawing.Size(145, 20);
			this.POSSelectableCheckBox.TabIndex = 65;
			this.POSSelectableCheckBox.Text = "POS Selectable";
			// 
			// SolberexPaymentTypes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(364, 122);
			this.Controls.Add(this.POSSelectableCheckBox);
			this.Controls.Add(this.DispSelectionCheckBox);
			this.Controls.Add(this.DescTextBox);
			this.Controls.Add(this.NameTextBox);
			this.Controls.Add(this.DescLabel);
			this.Controls.Add(this.NameLabel);
			this.Controls.Add(this.IsActiveCheckBox);
			this.Controls.Add(this.SulOkCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(370, 151);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(370, 151);
			this.Name = "SolberexPaymentTypes";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Payment Types";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Button Events
		private void doSave()
		{
			if (mPaymentType != null) 
			{
				if (mPaymentType.Name.Length <= 0) 
				{
					MessageBox.Show(this, SdlResources.getValue("strMayNotEmpty"), SdlResources.getValue("strPayType"));
					NameTextBox.Focus();
					return;
				}

				// SavePaymentType takes the object by ref, so mPaymentType may be replaced by the
				// server's copy; only a reported success refreshes the cache, and the form closes
				// either way.
				if (SdlDB.DBServer.SavePaymentType(ref mPaymentType))
					SdlCache.Payments = SdlDB.DBServer.LoadAllPaymentTypes();
			} // endif

			this.Close();
		}
		private void doCancel()
		{
			SdlCache.Payments = SdlDB.DBServer.LoadAllPaymentTypes();
			this.Close();
		}
		#endregion
	}
}
