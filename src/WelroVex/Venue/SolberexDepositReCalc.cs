/*
 * Recalculates and saves a reservation's deposit in a dialog. The constructor may swap in the
 * group folio's reservation and fetches its pro forma transactions for the agent or contact.
 * initControls then seeds the checkboxes, day count, date basis and percentage from venue
 * settings, and from these it works out the due date, the base amount and the amount due. The base
 * amount is the sum of the filtered transaction amounts, less commission where that applies, and
 * the amount due is the base times the percentage. While controls are seeded, mIgnoreEvents stops
 * the handlers from recalculating, and OK writes the deposit values to the reservation and the
 * database.
 */
using System;
using System.Data.SqlTypes;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;

namespace WelroVex
{
	/// <summary>
	/// Summary description for SolberexDepositReCalc.
	/// </summary>
	public class SolberexDepositReCalc : FormTemplate
	{
		private SdlVenueInfo mActiveVenue;
		/// <summary>
		/// This may be the group folio's reservation rather than the one passed in, and Res exposes
		/// it after the dialog closes.
		/// </summary>
		private SdhReservation mRes;
		private List<SdhTransaction> mTrans;
		/// <summary>
		/// Holds the earliest DateCreated among the transactions CalculateAmount counts and serves
		/// as the base for the transaction-date option; it starts at the current time and is only
		/// ever lowered.
		/// </summary>
		private DateTime mFirstAccDate;
		/// <summary>
		/// GetProFormaTransactions1 fills this by reference, and commission can be deducted from
		/// the base amount only when it is true.
		/// </summary>
		private bool mFromRates;
		/// <summary>
		/// Stays true while initControls seeds the controls, so the change handlers skip their
		/// recalculations.
		/// </summary>
		private bool mIgnoreEvents;

		#region windows components

		private System.Windows.Forms.CheckBox chkAccLessComm;
		private System.Windows.Forms.GroupBox grbDepDueDate;
		private System.Windows.Forms.RadioButton rdoResCreated;
		private System.Windows.Forms.RadioButton rdoTransCreated;
		private System.Windows.Forms.RadioButton rdoResArrival;
		private System.Windows.Forms.Label lblNoDays;
		private System.Windows.Forms.TextBox txtDays;
		private System.Windows.Forms.TextBox txtPerc;
		private System.Windows.Forms.Label lblPerc;
		private System.Windows.Forms.GroupBox grpDepositDetails;
		private System.Windows.Forms.Button btnCalculate;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblAccPack;
		private System.Windows.Forms.TextBox txtAmount;
		private System.Windows.Forms.DateTimePicker dtpDueDate;
		private System.Windows.Forms.Label lblDueDate;
		private SulOkCancel SulOkCancel;
		private System.Windows.Forms.RadioButton rdoSelectDate;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.TextBox txtDue;
		private System.Windows.Forms.Label lblAmountDep;
		private System.Windows.Forms.GroupBox grpLine1;
		private System.Windows.Forms.CheckBox checkBoxDepositAccoOnly;

		#endregion

		public SdhReservation Res 
		{
			get { return mRes; }
		}

		/// <summary>
		/// Returns the Deposit Due Amount
		/// </summary>
		public decimal DepositDue
		{
			// Parses the text as it stands, so a non-numeric value throws FormatException instead
			// of returning zero.
			get { return Decimal.Parse(txtDue.Text); }
		}

		/// <summary>
		/// Returns the Deposit Due Percentage
		/// </summary>
		public float Percentage
		{
			get { return float.Parse(txtPerc.Text); }
		}

		/// <summary>
		/// Returns the Deposit Due Date
		/// </summary>
		public DateTime DueDate
		{
			get { return this.dtpDueDate.Value; }
		}

		#region constructor and dispose

		/// <summary>
		/// SolberexDepositReCalc constructor
		/// </summary>
		public SolberexDepositReCalc(SdhReservation pRes, List<SdhTransaction> pTrans)
		{
			mActiveVenue = SdlBase.SdlDB.DBServer.GetActiveVenue();
			mRes = null;
			mTrans = null;
			mFirstAccDate = DateTime.Now;
			mFromRates = false;

			mIgnoreEvents = true;
			InitializeComponent();

			SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
			SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);
			
			// A non-conference charge-master reservation that belongs to a group folio other than
			// itself is replaced by the folio's reservation, so the deposit is computed and saved
			// for the folio.
			if(!pRes.IsConference && pRes.GroupReservationFolio > 0 && pRes.ChargeMaster &&
				pRes.ReservationID != pRes.GroupReservationFolio)
				pRes = SdlBase.SdlDB.DBServer.LoadReservation1(pRes.GroupReservationFolio);

			SdlBase.SemperWCF.Structs.BillAccount pAct = new SdlBase.SemperWCF.Structs.BillAccount();
			pAct.AccountID = pRes.AgentID;
			pAct.ContactID = pRes.ContactID;
			pAct.DisplayText = "";
			// The call also sets mFromRates through its ref argument, which CalculateAmount later
			// uses to decide whether commission applies.
			pTrans = SdlBase.SdlDB.DBServer.GetProFormaTransactions1(ref mFromRates, -1, pRes, pTrans, pAct, 
				SdlBase.SdlCache.ActiveUserID, DateTime.MinValue);

			mRes   = pRes;
			mTrans = pTrans;
			this.initControls();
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

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblHeader = new System.Windows.Forms.Label();
			this.chkAccLessComm = new System.Windows.Forms.CheckBox();
			this.grbDepDueDate = new System.Windows.Forms.GroupBox();
			this.checkBoxDepositAccoOnly = new System.Windows.Forms.CheckBox();
			this.lblNoDays = new System.Windows.Forms.Label();
			this.txtDays = new System.Windows.Forms.TextBox();
			this.rdoSelectDate = new System.Windows.Forms.RadioButton();
			this.rdoTransCreated = new System.Windows.Forms.RadioButton();
			this.rdoResArrival = new System.Windows.Forms.RadioButton();
			this.rdoResCreated = new System.Windows.Forms.RadioButton();
			this.btnCalculate = new System.Windows.Forms.Button();
			this.lblAccPack = new System.Windows.Forms.Label();
			this.txtAmount = new System.Windows.Forms.TextBox();
			this.txtPerc = new System.Windows.Forms.TextBox();
			this.lblPerc = new System.Windows.Forms.Label();
			this.txtDue = new System.Windows.Forms.TextBox();
			this.lblAmountDep = new System.Windows.Forms.Label();
			this.grpDepositDetails = new System.Windows.Forms.GroupBox();
			this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
			this.lblDueDate = new System.Windows.Forms.Label();
			this.grpLine1 = new System.Windows.Forms.GroupBox();
			this.SulOkCancel = new WelroVex.SulOkCancel();
			this.grbDepDueDate.SuspendLayout();
			this.grpDepositDetails.SuspendLayout();
			this.grpLine1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeader
			// 
			this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeader.Location = new System.Drawing.Point(5, 10);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(375, 30);
			this.lblHeader.TabIndex = 0;
			this.lblHeader.Text = "Deposit Calculation Details";
			this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkAccLessComm
			// 
			this.chkAccLessComm.Location = new System.Drawing.Point(147, 24);
			this.chkAccLessComm.Name = "chkAccLessComm";
			this.chkAccLessComm.Size = new System.Drawing.Size(131, 20);
			this.chkAccLessComm.TabIndex = 1;
			this.chkAccLessComm.Text = "Include Commission";
			this.chkAccLessComm.CheckedChanged += new System.EventHandler(this.checkBoxDepositAccoOnly_CheckedChanged);
			// 
			// grbDepDueDate
			// 
			this.grbDepDueDate.Controls.Add(this.checkBoxDepositAccoOnly);
			this.grbDepDueDate.Controls.Add(this.chkAccLessComm);
			this.grbDepDueDate.Location = new System.Drawing.Point(12, 45);
			this.grbDepDueDate.Name = "grbDepDueDate";
			this.grbDepDueDate.Size = new System.Drawing.Size(365, 51);
			this.grbDepDueDate.TabIndex = 12;
			this.grbDepDueDate.TabStop = false;
			this.grbDepDueDate.Text = "Calculate on :";
			// 
			// checkBoxDepositAccoOnly
			// 
			this.checkBoxDepositAccoOnly.Location = new System.Drawing.Point(10, 24);
			this.checkBoxDepositAccoOnly.Name = "checkBoxDepositAccoOnly";
			this.checkBoxDepositAccoOnly.Size = new System.Drawing.Size(131, 20);
			this.checkBoxDepositAccoOnly.TabIndex = 0;
			this.checkBoxDepositAccoOnly.Text = "Accommodation Only";
			this.checkBoxDepositAccoOnly.CheckedChanged += new System.EventHandler(this.checkBoxDepositAccoOnly_CheckedChanged);
			// 
			// lblNoDays
			// 
			this.lblNoDays.Location = new System.Drawing.Point(233, 78);
			this.lblNoDays.Name = "lblNoDays";
			this.lblNoDays.Size = new System.Drawing.Size(70, 20);
			this.lblNoDays.TabIndex = 2;
			this.lblNoDays.Text = "No of Days :";
			this.lblNoDays.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDays
			// 
			this.txtDays.Location = new System.Drawing.Point(309, 79);
			this.txtDays.MaxLength = 3;
			this.txtDays.Name = "txtDays";
			this.txtDays.Size = new System.Drawing.Size(50, 20);
			this.txtDays.TabIndex = 6;
			this.txtDays.Text = "0";
			this.txtDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtDays.TextChanged += new System.EventHandler(this.txtNoDays_TextChanged);
			// 
			// rdoSelectDate
			// 
			this.rdoSelectDate.Location = new System.Drawing.Point(10, 15);
			this.rdoSelectDate.Name = "rdoSelectDate";
			this.rdoSelectDate.Size = new System.Drawing.Size(185, 15);
			this.rdoSelectDate.TabIndex = 2;
			this.rdoSelectDate.Text = "Select a date";
			this.rdoSelectDate.CheckedChanged += new System.EventHandler(this.rdoSelectDate_CheckedChanged);
			// 
			// rdoTransCreated
			// 
			this.rdoTransCreated.Location = new System.Drawing.Point(10, 80);
			this.rdoTransCreated.Name = "rdoTransCreated";
			this.rdoTransCreated.Size = new System.Drawing.Size(215, 20);
			this.rdoTransCreated.TabIndex = 5;
			this.rdoTransCreated.Text = "From generation of transaction date";
			this.rdoTransCreated.CheckedChanged += new System.EventHandler(this.rdoSelectDate_CheckedChanged);
			// 
			// rdoResArrival
			// 
			this.rdoResArrival.Location = new System.Drawing.Point(10, 30);
			this.rdoResArrival.Name = "rdoResArrival";
			this.rdoResArrival.Size = new System.Drawing.Size(185, 30);
			this.rdoResArrival.TabIndex = 3;
			this.rdoResArrival.Text = "From reservation arrival date";
			this.rdoResArrival.CheckedChanged += new System.EventHandler(this.rdoSelectDate_CheckedChanged);
			// 
			// rdoResCreated
			// 
			this.rdoResCreated.Location = new System.Drawing.Point(10, 50);
			this.rdoResCreated.Name = "rdoResCreated";
			this.rdoResCreated.Size = new System.Drawing.Size(185, 35);
			this.rdoResCreated.TabIndex = 4;
			this.rdoResCreated.Text = "From reservation creation date";
			this.rdoResCreated.CheckedChanged += new System.EventHandler(this.rdoSelectDate_CheckedChanged);
			// 
			// btnCalculate
			// 
			this.btnCalculate.Location = new System.Drawing.Point(264, 60);
			this.btnCalculate.Name = "btnCalculate";
			this.btnCalculate.Size = new System.Drawing.Size(95, 20);
			this.btnCalculate.TabIndex = 11;
			this.btnCalculate.Text = "Re-Calculate";
			this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
			// 
			// lblAccPack
			// 
			this.lblAccPack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAccPack.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblAccPack.Location = new System.Drawing.Point(5, 30);
			this.lblAccPack.Name = "lblAccPack";
			this.lblAccPack.Size = new System.Drawing.Size(51, 20);
			this.lblAccPack.TabIndex = 7;
			this.lblAccPack.Text = "Amount :";
			this.lblAccPack.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAmount
			// 
			this.txtAmount.Location = new System.Drawing.Point(55, 30);
			this.txtAmount.MaxLength = 9;
			this.txtAmount.Name = "txtAmount";
			this.txtAmount.ReadOnly = true;
			this.txtAmount.Size = new System.Drawing.Size(65, 20);
			this.txtAmount.TabIndex = 7;
			this.txtAmount.Text = "0.00";
			this.txtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPerc
			// 
			this.txtPerc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtPerc.Location = new System.Drawing.Point(55, 60);
			this.txtPerc.Name = "txtPerc";
			this.txtPerc.Size = new System.Drawing.Size(65, 20);
			this.txtPerc.TabIndex = 9;
			this.txtPerc.Text = "0.00";
			this.txtPerc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblPerc
			// 
			this.lblPerc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPerc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblPerc.Location = new System.Drawing.Point(12, 59);
			this.lblPerc.Name = "lblPerc";
			this.lblPerc.Size = new System.Drawing.Size(44, 20);
			this.lblPerc.TabIndex = 1;
			this.lblPerc.Text = "Perc. :";
			this.lblPerc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDue
			// 
			this.txtDue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtDue.Location = new System.Drawing.Point(194, 60);
			this.txtDue.Name = "txtDue";
			this.txtDue.Size = new System.Drawing.Size(65, 20);
			this.txtDue.TabIndex = 10;
			this.txtDue.Text = "0.00";
			this.txtDue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblAmountDep
			// 
			this.lblAmountDep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAmountDep.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblAmountDep.Location = new System.Drawing.Point(121, 60);
			this.lblAmountDep.Name = "lblAmountDep";
			this.lblAmountDep.Size = new System.Drawing.Size(73, 20);
			this.lblAmountDep.TabIndex = 8;
			this.lblAmountDep.Text = "Total Due:";
			this.lblAmountDep.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpDepositDetails
			// 
			this.grpDepositDetails.Controls.Add(this.txtAmount);
			this.grpDepositDetails.Controls.Add(this.dtpDueDate);
			this.grpDepositDetails.Controls.Add(this.lblDueDate);
			this.grpDepositDetails.Controls.Add(this.btnCalculate);
			this.grpDepositDetails.Controls.Add(this.lblAccPack);
			this.grpDepositDetails.Controls.Add(this.txtPerc);
			this.grpDepositDetails.Controls.Add(this.lblPerc);
			this.grpDepositDetails.Controls.Add(this.txtDue);
			this.grpDepositDetails.Controls.Add(this.lblAmountDep);
			this.grpDepositDetails.Location = new System.Drawing.Point(12, 213);
			this.grpDepositDetails.Name = "grpDepositDetails";
			this.grpDepositDetails.Size = new System.Drawing.Size(365, 90);
			this.grpDepositDetails.TabIndex = 13;
			this.grpDepositDetails.TabStop = false;
			this.grpDepositDetails.Text = "Deposit Details :";
			// 
			// dtpDueDate
			// 
			this.dtpDueDate.Enabled = false;
			this.dtpDueDate.Location = new System.Drawing.Point(194, 30);
			this.dtpDueDate.Name = "dtpDueDate";
			this.dtpDueDate.Size = new System.Drawing.Size(165, 20);
			this.dtpDueDate.TabIndex = 8;
			this.dtpDueDate.CloseUp += new System.EventHandler(this.dtpDueDate_CloseUp);
			this.dtpDueDate.ValueChanged += new System.EventHandler(this.dtpDueDate_ValueChanged);
			// 
			// lblDueDate
			// 
			this.lblDueDate.Location = new System.Drawing.Point(126, 30);
			this.lblDueDate.Name = "lblDueDate";
			this.lblDueDate.Size = new System.Drawing.Size(68, 20);
			this.lblDueDate.TabIndex = 16;
			this.lblDueDate.Text = "Due Date :";
			this.lblDueDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpLine1
			// 
			this.grpLine1.Controls.Add(this.lblNoDays);
			this.grpLine1.Controls.Add(this.txtDays);
			this.grpLine1.Controls.Add(this.rdoSelectDate);
			this.grpLine1.Controls.Add(this.rdoTransCreated);
			this.grpLine1.Controls.Add(this.rdoResArrival);
			this.grpLine1.Controls.Add(this.rdoResCreated);
			this.grpLine1.Location = new System.Drawing.Point(12, 102);
			this.grpLine1.Name = "grpLine1";
			this.grpLine1.Size = new System.Drawing.Size(365, 105);
			this.grpLine1.TabIndex = 14;
			this.grpLine1.TabStop = false;
			// 
			// SulOkCancel
			// 
			this.SulOkCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.SulOkCancel.Changed = false;
			this.SulOkCancel.Location = new System.Drawing.Point(207, 310);
			this.SulOkCancel.Name = "SulOkCancel";
			this.SulOkCancel.Size = new System.Drawing.Size(170, 25);
			this.SulOkCancel.TabIndex = 12;
			// 
			// SolberexDepositReCalc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(389, 346);
			this.Controls.Add(this.grbDepDueDate);
			this.Controls.Add(this.SulOkCancel);
			this.Controls.Add(this.grpDepositDetails);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.grpLine1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(395, 375);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(395, 375);
			this.Name = "SolberexDepositReCalc";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Re-Calculate Deposit Due Details";
			this.grbDepDueDate.ResumeLayout(false);
			this.grpDepositDetails.ResumeLayout(false);
			this.grpDepositDetails.PerformLayout();
			this.grpLine1.ResumeLayout(false);
			this.grpLine1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Save Deposit Values

		/// <summary>
		/// OK_Clicked
		/// </summary>
		private void OK_Clicked()
		{
			decimal chkDue;
			float chkPerc;
			// Validates both fields before saving so the user gets a message; SaveDepositValues
			// would otherwise return silently on bad input.
			if(!decimal.TryParse(txtDue.Text, out chkDue) || !float.TryParse(txtPerc.Text, out chkPerc))
			{
				MessageBox.Show(this, "Please enter a valid deposit amount and percentage.", SdlResources.getValue("strDeposits"));
				return;
			}
			SaveDepositValues();
			this.Close();
		}

		/// <summary>
		/// SaveDepositValues
		/// </summary>
		public void SaveDepositValues()
		{
			decimal depDue = 0;
			float depPerc = 0;
			try 
			{
				depDue  = decimal.Parse(txtDue.Text);
				depPerc = float.Parse(txtPerc.Text);
			}
			catch
			{
				return;
			}

			// Update the reservation    
			mRes.DepositDate = dtpDueDate.Value.Date;
			mRes.DepositPercentage = depPerc;
			mRes.DepositAmount = depDue;

			// CustomDeposit marks a percentage that differs from the cache default for this
			// reservation. For example, with a default of 25, entering 30 sets the flag and
			// entering 25 clears it.
			mRes.CustomDeposit = (depPerc == SdlBase.SdlCache.GetDepositPerc(mRes)) ? false : true;

			// Only these deposit fields are persisted, keyed by reservation and venue.
			SdlBase.SdlDB.DBServer.SaveReservationDepositValues(new ReservationDepositValues()
				{
					ReservationID = mRes.ReservationID,
					DepositDate = mRes.DepositDate,
					DepositPercentage = mRes.DepositPercentage,
					DepositAmount = mRes.DepositAmount,
					CustomDeposit = mRes.CustomDeposit,
					VenueID = mRes.VenueID
				});
		}

		#endregion

		#region Initialize Deposit Controls

		/// <summary>
		/// initControls
		/// </summary>
		private void initControls()
		{
			this.mIgnoreEvents = true;
			int DueDateType = mActiveVenue.DepositDue;
			SdlBase.SulValidateText.initialise(txtDays, 3, "0-9", true);
			SdlBase.SulValidateText.initialise(txtDue, 10, "0-9,.", false);
			SdlBase.SulValidateText.initialise(txtPerc, 5, "0-9,.", false);
			SdlBase.SulValidateText.initialise(txtAmount, 10, "0-9,.", false);
			// A negative venue day count is taken as its absolute value, so -14 becomes 14.
			if(DueDateType < 0)
				DueDateType *= -1;
			checkBoxDepositAccoOnly.Checked = mActiveVenue.DepositAccomOnly;
			chkAccLessComm.Checked = mActiveVenue.DepositLessComm;
			// A stored percentage above zero wins; otherwise the cache's default for the
			// reservation is shown.
			txtPerc.Text    = (mRes.DepositPercentage > 0) ? mRes.DepositPercentage.ToString("0.00") : SdlBase.SdlCache.GetDepositPerc(mRes).ToString("0.00");
			// Date types 0, 1 and 2 select arrival, creation and transaction date. Any other value
			// leaves every radio unchecked, so updateDepDueDate shows the select-option message.
			rdoResArrival.Checked  = (mActiveVenue.DepositDateType == 0);
			rdoResCreated.Checked  = (mActiveVenue.DepositDateType == 1);
			rdoTransCreated.Checked= (mActiveVenue.DepositDateType == 2);			
			txtDays.Text    = DueDateType.ToString("0");
			this.updateDepDueDate();
			// CalculateAmount must run before calculateDepositDue, which reads the amount it
			// writes into txtAmount.
			this.CalculateAmount();
			this.calculateDepositDue();
			this.mIgnoreEvents = false;
		}

		#endregion

		#region Calculate Deposit Due Amount

		/// <summary>
		/// calculateDepositDue
		/// </summary>
		private void calculateDepositDue()
		{
			decimal amt = 0;
			float perc = 0;
			try 
			{
				amt  = decimal.Parse(txtAmount.Text);
				perc = float.Parse(txtPerc.Text);
			}
			catch
			{
				amt = 0;
				perc = 0;
			}
			// The amount due is the amount times the percentage over 100, so 1200.00 at 25 gives
			// 300.00; unparsable input gives 0.00.
			txtDue.Text = ((decimal)(perc / 100) * amt).ToString("0.00");
		}

		/// <summary>
		/// Cancel_Clicked
		/// </summary>
		private void Cancel_Clicked()
		{
			this.Close();
		}

		/// <summary>
		/// dtpDueDate_CloseUp
		/// </summary>
		private void dtpDueDate_CloseUp(object sender, System.EventArgs e)
		{
			// Turns the picked date into a day count from arrival. The resulting text change
			// reruns updateDepDueDate, which keeps the picked value while Select a date is
			// checked.
			if(mIgnoreEvents)
				return;
			// Update No Days 
			txtDays.Text = (dtpDueDate.Value - mRes.DateArrival).Days.ToString();
		}

		/// <summary>
		/// dtpDueDate_ValueChanged
		/// </summary>
		private void dtpDueDate_ValueChanged(object sender, System.EventArgs e)
		{
			// This handler is not gated by mIgnoreEvents, so it also runs during seeding; a due
			// date before today turns the amount and percentage fields red.
			if(dtpDueDate.Value.Date < DateTime.Now.Date)
				txtDue.BackColor = txtPerc.BackColor = Color.Red;
			else
				txtDue.BackColor = txtPerc.BackColor = Color.White;
		}

		#region CalculateAmount

		/// <summary>
		/// CalculateAmount
		/// </summary>
		private void CalculateAmount()
		{
			// Calculate From Rates
			decimal depDue = 0;
			if(mTrans != null)
			{
				for(int i = 0; i < mTrans.Count; ++i)
				{
					// With an agent on the reservation, only that agent's account transactions
					// count. Without one, only transactions that have no account and carry the
					// reservation's contact count.
					if(mRes.AgentID > 0 && mRes.AgentID != mTrans[i].AccountID)
						continue;
					else if(mRes.AgentID <= 0 && (mTrans[i].AccountID > 0 || mRes.ContactID != mTrans[i].ContactID))
						continue;

					if(!includeToDeposit(mTrans[i]))
						continue;

					if(mFirstAccDate > mTrans[i].DateCreated)
					{
						mFirstAccDate = mTrans[i].DateCreated;
					}
					depDue += mTrans[i].Amount;
				}
				// Commission is deducted only for rate-based transactions with the commission box
				// checked, so 1000.00 at 10 percent becomes 900.00.
				if(mFromRates)	// Remove Commission
				{
					if(chkAccLessComm.Checked)
					{
						// Get the commission value
						double comm = SdlBase.SdlDB.DBServer.GetCommissionPercentage(mRes.OtherAccID, mRes.RateNameID);
						if(comm > 0)
						{
							// Get commission amount
							depDue += (decimal)(((float)depDue * comm) / 100) * -1;
						}
					}
				}
			}

			// Only txtAmount is updated here; the amount due changes only at load or on
			// Re-Calculate.
			txtAmount.Text = depDue.ToString("0.00");
		}

		/// <summary>
		/// includeToDeposit
		/// </summary>
		private bool includeToDeposit(SdhTransaction pTran)
		{
			// Keeps only this reservation's non-payment transactions. Expense lines count only
			// when the commission box is checked, and then only for expense type 2.
			if(mRes.ReservationID != pTran.ReservationID)
				return false;
			else if(pTran.PaymentTypeID > 0)
				return false;
			else if(pTran.ExpenseTypeID > 0)
			{
				if(!chkAccLessComm.Checked)
					return false;
				return (pTran.ExpenseTypeID == 2) ? true : false;
			}
			else
			{
				// For conferences, accommodation-only drops lines that have no product or a
				// non-accommodation product. For other reservations it keeps only lines whose
				// product is accommodation.
				if(checkBoxDepositAccoOnly.Checked)
				{
					if(mRes.IsConference)
					{
						if(pTran.ProductID <= 0 || SdlBase.SdlCache.IsNonAccommodation(pTran.ProductID))
							return false;
					}
					else
					{
						if(pTran.ProductID <= 0 || !SdlBase.SdlCache.IsAccommodation(pTran.ProductID))
							return false;
					}
				}
				return true;
			}
		}

		#endregion

		/// <summary>
		/// btnCalculate_Click
		/// </summary>
		private void btnCalculate_Click(object sender, System.EventArgs e)
		{
			calculateDepositDue();
		}

		/// <summary>
		/// txtNoDays_TextChanged
		/// </summary>
		private void txtNoDays_TextChanged(object sender, System.EventArgs e)
		{
			// Recomputes the due date only outside seeding and only when the box holds text.
			if(!mIgnoreEvents)
				if(txtDays.Text.Length > 0)
					if(int.Parse(txtDays.Text) >= 0)
						updateDepDueDate();
		}

		/// <summary>
		/// rdoSelectDate_CheckedChanged
		/// </summary>
		private void rdoSelectDate_CheckedChanged(object sender, System.EventArgs e)
		{
			// All four radio buttons share this handler, so it runs for both the button being
			// unchecked and the one being checked. The picker is editable only for Select a date,
			// and the day count only for the other options.
			dtpDueDate.Enabled = rdoSelectDate.Checked;
			txtDays.Enabled    = !rdoSelectDate.Checked;
			
			if(mIgnoreEvents)
				return;
			
			if (!rdoSelectDate.Checked && !mIgnoreEvents)
				updateDepDueDate();
		}

		/// <summary>
		/// updateDepDueDate
		/// </summary>
		private void updateDepDueDate()
		{
			// Every branch either assigns temp or returns, so this initial value never reaches the
			// picker.
			DateTime temp = SqlDateTime.MinValue.Value;
			if(rdoResArrival.Checked || rdoResCreated.Checked || rdoTransCreated.Checked)
				if(txtDays.Text.Length <= 0)
					txtDays.Text = "0";

			// The arrival option counts days back, while the creation and first-transaction
			// options count forward; for example, 14 days from arrival gives the date two weeks
			// before arrival.
			if(rdoResArrival.Checked == true)
				temp = mRes.DateArrival.AddDays((double)(-int.Parse(txtDays.Text)));
			else if(rdoResCreated.Checked == true)
				temp = mRes.DateCreated.AddDays((double)(int.Parse(txtDays.Text)));
			else if(rdoTransCreated.Checked == true)
				temp = mFirstAccDate.AddDays((double)(int.Parse(txtDays.Text)));
			else if(rdoSelectDate.Checked == true)
				temp = dtpDueDate.Value;
			else
			{
				MessageBox.Show(this, SdlResources.getValue("strSelDateOption"), SdlResources.getValue("strDeposits"));
				rdoResArrival.Focus();
				return;
			}

			// A date outside the picker's range falls back to today, since assigning it to Value
			// would throw.
			if(temp > dtpDueDate.MaxDate)
			{
				temp = DateTime.Today;
			}
			if(temp < dtpDueDate.MinDate)
			{
				temp = DateTime.Today;
			}
			dtpDueDate.Value = temp;
		}

		#endregion

		/// <summary>
		/// checkBoxDepositAccoOnly_CheckedChanged
		/// </summary>
		private void checkBoxDepositAccoOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both checkboxes share this handler, which refreshes only the base amount and leaves
			// the amount due unchanged.
			if(!mIgnoreEvents)
				this.CalculateAmount();
		}
	}
}
