using System;

using System.Windows.Forms;
using System.Collections.Generic;


using SdlBase;
using SdlBase.SemperWCF;
using static SdlBase.SdlDB;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;
using SharedUtils;

namespace WelroVex
{
	public partial class SolberexInvoiceOptions : FormTemplate
	{
        private List<SdhTransaction> mTranArr = null;

        public List<SdhTransaction> tranArr
        {
            get { return mTranArr; }
            set { mTranArr = value; }
        }

        private String mAddress = "";

        public String Address
        {
            get { return mAddress; }
        }


        private System.Windows.Forms.TextBox AddressTextBox;
		private System.Windows.Forms.Label AddressLabel;
		private System.Windows.Forms.ComboBox ToComboBox;
		private System.Windows.Forms.GroupBox OptionsGroupBox;
		private System.Windows.Forms.RadioButton SummerizeRadioButton;
		private System.Windows.Forms.RadioButton DetailedRadioButton;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Button RunButton;
		private System.Windows.Forms.Label InvToLabel;
        private System.Windows.Forms.Label InvTypeLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public SolberexInvoiceOptions(SdlBase.SemperWCF.Enums.invType type)
        {
            InitializeComponent();
            switch (type)
            {
                case invType.PROFORMA:
                    InvTypeLabel.Text = "Proforma Invoice";
                    break;
                case invType.INVOICE:
                    InvTypeLabel.Text = "Invoice";
                    break;
                case invType.DEPOSIT_PROFORMA:
                    InvTypeLabel.Text = "Deposit Proforma Invoice";
                    break;
            }
        }

        //init tostruct
        toStruct initToStruct()
        {
            toStruct temp = new toStruct();
            temp.mAccountID = -1;
            temp.mReservationID = -1;
            temp.mName = "";
            return temp;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexInvoiceOptions));
			this.AddressTextBox = new System.Windows.Forms.TextBox();
			this.AddressLabel = new System.Windows.Forms.Label();
			this.InvToLabel = new System.Windows.Forms.Label();
			this.ToComboBox = new System.Windows.Forms.ComboBox();
			this.OptionsGroupBox = new System.Windows.Forms.GroupBox();
			this.DetailedRadioButton = new System.Windows.Forms.RadioButton();
			this.SummerizeRadioButton = new System.Windows.Forms.RadioButton();
			this.CloseButton = new System.Windows.Forms.Button();
			this.RunButton = new System.Windows.Forms.Button();
			this.InvTypeLabel = new System.Windows.Forms.Label();
			this.OptionsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// AddressTextBox
			// 
			resources.ApplyResources(this.AddressTextBox, "AddressTextBox");
			this.AddressTextBox.Name = "AddressTextBox";
			// 
			// AddressLabel
			// 
			resources.ApplyResources(this.AddressLabel, "AddressLabel");
			this.AddressLabel.Name = "AddressLabel";
			// 
			// InvToLabel
			// 
			resources.ApplyResources(this.InvToLabel, "InvToLabel");
			this.InvToLabel.Name = "InvToLabel";
			// 
			// ToComboBox
			// 
			resources.ApplyResources(this.ToComboBox, "ToComboBox");
			this.ToComboBox.Name = "ToComboBox";
			this.ToComboBox.SelectedIndexChanged += new System.EventHandler(this.ToComboBox_SelectedIndexChanged);
            this.ToComboBox.DisplayMember = "mName";
			// 
			// OptionsGroupBox
			// 
			resources.ApplyResources(this.OptionsGroupBox, "OptionsGroupBox");
			this.OptionsGroupBox.Controls.Add(this.DetailedRadioButton);
			this.OptionsGroupBox.Controls.Add(this.SummerizeRadioButton);
			this.OptionsGroupBox.Name = "OptionsGroupBox";
			this.OptionsGroupBox.TabStop = false;
			// 
			// DetailedRadioButton
			// 
			resources.ApplyResources(this.DetailedRadioButton, "DetailedRadioButton");
			this.DetailedRadioButton.Name = "DetailedRadioButton";
			// 
			// SummerizeRadioButton
			// 
			this.SummerizeRadioButton.Checked = true;
			resources.ApplyResources(this.SummerizeRadioButton, "SummerizeRadioButton");
			this.SummerizeRadioButton.Name = "SummerizeRadioButton";
			this.SummerizeRadioButton.TabStop = true;
			// 
			// CloseButton
			// 
			resources.ApplyResources(this.CloseButton, "CloseButton");
			this.CloseButton.Name = "CloseButton";
			// 
			// RunButton
			// 
			resources.ApplyResources(this.RunButton, "RunButton");
			this.RunButton.Name = "RunButton";
			// 
			// InvTypeLabel
			// 
			resources.ApplyResources(this.InvTypeLabel, "InvTypeLabel");
			this.InvTypeLabel.Name = "InvTypeLabel";
			// 
			// SolberexInvoiceOptions
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.InvTypeLabel);
			this.Controls.Add(this.RunButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.OptionsGroupBox);
			this.Controls.Add(this.ToComboBox);
			this.Controls.Add(this.InvToLabel);
			this.Controls.Add(this.AddressLabel);
			this.Controls.Add(this.AddressTextBox);
			this.Name = "SolberexInvoiceOptions";
			this.OptionsGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        public void initInv(int invoiceID)
        {
            toStruct tempRec = initToStruct();
            SdhInvoice invoice = DBServer.LoadInvoice();
            DBServer.LoadInvoice1(ref invoice, invoiceID);
            ToComboBox.BeginUpdate();
            ToComboBox.Items.Clear();

            if (invoice.ReservationID > 0)
            {
                tempRec = initToStruct();
                tempRec.mReservationID = invoice.ReservationID;
                tempRec.mName = DBServer.GetGuestName(invoice.ReservationID);
                ToComboBox.Items.Add(tempRec);
            }

            if (invoice.AccountID > 0)
            {
                tempRec = initToStruct();
                tempRec.mAccountID = invoice.AccountID;
                tempRec.mName = DBServer.GetAccountName(invoice.AccountID);
                ToComboBox.Items.Add(tempRec);
            }                

            ToComboBox.EndUpdate();
        }

        public void initProforma(int reservationID)
        {
            toStruct tempRec = initToStruct();
            SdhReservation reservation = DBServer.LoadReservation1(reservationID);
            ToComboBox.BeginUpdate();
            ToComboBox.Items.Clear();

            if (reservation.ReservationID > 0)
            {
                tempRec = initToStruct();
                tempRec.mReservationID = reservation.ReservationID;
                tempRec.mName = DBServer.GetGuestName(reservation.ReservationID);
                ToComboBox.Items.Add(tempRec);
            }

            if (reservation.AgentID > 0)
            {
                tempRec = initToStruct();
                tempRec.mAccountID = reservation.AgentID;
                tempRec.mName = DBServer.GetAccountName(reservation.AgentID);
                ToComboBox.Items.Add(tempRec);
            }

            if (reservation.AgentID <= 0 && reservation.OtherAccID > 0)
            {
                tempRec = initToStruct();
                tempRec.mAccountID = reservation.OtherAccID;
                tempRec.mName = DBServer.GetAccountName(reservation.OtherAccID);
                ToComboBox.Items.Add(tempRec);
            }

            if (reservation.AgentID > 0 && reservation.OtherAccID > 0)
            {
                if (reservation.AgentID != reservation.OtherAccID)
                {
                    tempRec = initToStruct();
                    tempRec.mAccountID = reservation.OtherAccID;
                    tempRec.mName = DBServer.GetAccountName(reservation.OtherAccID);
                    ToComboBox.Items.Add(tempRec);
                }
            }

            ToComboBox.EndUpdate();
        }


        #region ToComboBox  plainToAddress

        private void ToComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ToComboBox.SelectedIndex != -1)
            {
                AddressTextBox.Enabled = true;
                toStruct tempCro = initToStruct();
                tempCro = (toStruct)ToComboBox.SelectedItem;

                if (tempCro.mReservationID > 0)
                {
                    getDetails(tempCro.mReservationID, false);
                }
                else if (tempCro.mAccountID > 0)
                {
                    getDetails(tempCro.mAccountID, true);
                }

            }
        }

        // init the invoice details
        private void getDetails(int resAccID, Boolean isAccount)
        {
            String temp = "";
            if (isAccount == true)
            {
                SdlAccount account = DBServer.LoadAccount(resAccID);

                temp = account.AddressPostalAddress + "\n";
                temp += account.AddressPostalCity + ", ";
                temp += account.AddressPostalCode;
            }
            else
            {
                SdlContact contact = DBServer.LoadContact(DBServer.LoadReservation1(resAccID).ContactID);

                temp = contact.AddressPostalAddress + "\n";
                temp += contact.AddressPostalCity + ", ";
                temp += contact.AddressPostalCode;
            }
            AddressTextBox.Text = temp;
        }
        #endregion

    }
}
