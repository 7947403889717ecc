/*
 * Polls the database and shows logged-on users, in-house guests and a growing list of transactions
 * for a chosen period, with running totals. The constructor fills the captions, and initialise
 * starts a one-second timer and sets mActivated; doUpdateList does nothing until that flag is set.
 * Each tick redraws the clock and totals and moves a bold highlight across the four total labels,
 * and every tenth wall-clock second it calls doUpdateList. doUpdateList reloads users and guests
 * in full but only appends transactions newer than mLastTransactionID, adding their amounts to
 * totals that only a change of period resets. Double-clicks open a contact dialog or raise the
 * static callerClickFunc event with a reservation ID, and a failed query stops updating and shows
 * the error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WelroVex;
using SdlBase;
using SdlBase.SemperWCF;
using SharedUtils;

namespace WelroVex
{
	/// <summary>
	/// Summary description for solberexTransactions.
	/// </summary>
	public class SolberexTransactions : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The reload runs when the current clock second is a multiple of this value, so with 10 it
		/// runs at :00, :10 … :50 and not 10 seconds after start.
		/// </summary>
		private const int cRefreshTimeSeconds=10;
		/// <summary>
		/// Created only in initialise, with a 1000 ms interval.
		/// </summary>
		System.Windows.Forms.Timer mTimer;
		/// <summary>
		/// Bold copy of mNormalFont, built in the constructor and used for the rotating highlight
		/// on the total labels.
		/// </summary>
		System.Drawing.Font mBoldFont;
		System.Drawing.Font mNormalFont;

		public delegate void doubleClickFunc(int reservationID);
		/// <summary>
		/// Static, so every subscriber hears double-clicks from every instance; it is raised only
		/// for reservation IDs above zero.
		/// </summary>
		public static event doubleClickFunc callerClickFunc=null;

		private System.Windows.Forms.ColumnHeader FolioHeader;
		private System.Windows.Forms.ColumnHeader AccountHeader;
		private System.Windows.Forms.ColumnHeader ProductHeader;
		private System.Windows.Forms.ColumnHeader DescripHeader;
		private System.Windows.Forms.ColumnHeader AmountHeader;
		private System.Windows.Forms.ColumnHeader UserHeader;
		private System.Windows.Forms.RadioButton DayRadioButton;
		private System.Windows.Forms.RadioButton WeekRadioButton;
		private System.Windows.Forms.RadioButton MonthRadioButton;
		private System.Windows.Forms.GroupBox PeriodGroupBox;
		private System.Windows.Forms.Label ChargeLabel;
		private System.Windows.Forms.TextBox ChargesTextBox;
		private System.Windows.Forms.TextBox PaymentsTextBox;
		private System.Windows.Forms.RadioButton OffRadioButton;
		private System.Windows.Forms.Label ErrorLabel;
		private System.Windows.Forms.GroupBox UsersGroupBox;
		private System.Windows.Forms.ListBox UsersListBox;
		private System.Windows.Forms.GroupBox GuestsGroupBox;
		private System.Windows.Forms.ListBox GuestsListBox;
		private System.Windows.Forms.TextBox TimeTextBox;
		private System.Windows.Forms.Label TimeLabel;
		private System.Windows.Forms.GroupBox DisplayGroupBox;
	    private System.Windows.Forms.ListView TransactsListView;
		private System.Windows.Forms.Label PaymentsLabel;
		private System.Windows.Forms.Label ReversalsLabel;
		private System.Windows.Forms.TextBox ReversalsTextBox;
		private System.Windows.Forms.ColumnHeader TranNoHeader;
		private System.Windows.Forms.ColumnHeader DateHeader;
		private System.Windows.Forms.Label ExpensesLabel;
		private System.Windows.Forms.TextBox ExpensesTextBox;
  
		/// <summary>
		/// Period the list currently holds rows for; DayRadioButton_CheckedChanged compares it with
		/// mCheckedPeriod to decide whether to clear and reload.
		/// </summary>
		private int mLastPeriod = 0;
		/// <summary>
		/// 0 = Off, 1 = today, 2 = week-to-date, 3 = month-to-date. At 0 doUpdateList stops after
		/// the guests and the tick blanks the totals.
		/// </summary>
		private int mCheckedPeriod = 0;
		/// <summary>
		/// Highest TransactionID already listed. The query fetches only larger IDs, so each refresh
		/// appends; -1 loads everything from the period start.
		/// </summary>
		private int mLastTransactionID = -1;
		/// <summary>
		/// Running totals over all appended rows; they are zeroed only when the period changes.
		/// </summary>
		private int mReversals = 0;
		private decimal mCharges = 0;
		private decimal mExpenses = 0;
		private decimal mPayments = 0;
		/// <summary>
		/// Set by initialise and cleared when a query fails. While it is false, doUpdateList
		/// returns at once.
		/// </summary>
		private bool mActivated=false;
		/// <summary>
		/// Which total label is bold on the current tick, from 0 to 3.
		/// </summary>
		private int mCounter=0;
		/// <summary>
		/// List box item whose ToString gives the shown text; mContactID goes to the contact dialog
		/// and is -1 for users not matched in the cache.
		/// </summary>
		private struct ContactInfo
		{
			public int mContactID;
			public string mName;
			public override string ToString()
			{
				return(mName);
			}
		}
		private System.ComponentModel.Container components = null;

		public SolberexTransactions()
		{
			// This call is required by the WinForm Designer.
			InitializeComponent();
			int titles=SdlCache.LuLookupTitles.list.Count;

			SdlReservationStatus status=SdlCache.GetReservationStatus((int)SdlBase.SemperWCF.Enums.ReservationStatus.INHOUSE);
			// Fills the {0} in the guests caption with the description of the INHOUSE status, the
			// same status the guest query filters on.
			GuestsGroupBox.Text=string.Format(GuestsGroupBox.Text,status.Description);

			// Fills the {0} in the label with the refresh interval.
			TimeLabel.Text=string.Format(TimeLabel.Text,cRefreshTimeSeconds.ToString());
			mNormalFont=this.ChargeLabel.Font;
			mBoldFont=new System.Drawing.Font(mNormalFont,System.Drawing.FontStyle.Bold);

			// shuffle the listbox across
			GuestsGroupBox.Left=UsersGroupBox.Left;
			// mActivated is still false here, so this returns without loading anything.
			doUpdateList();
		}
		public void initialise()
		{
			mTimer = new System.Windows.Forms.Timer();
			mTimer.Interval=1000;
			mTimer.Tick+= new System.EventHandler(Timer_Tick);
			mTimer.Start();
			mActivated=true;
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.TransactsListView = new System.Windows.Forms.ListView();
			this.TranNoHeader = new System.Windows.Forms.ColumnHeader();
			this.DateHeader = new System.Windows.Forms.ColumnHeader();
			this.UserHeader = new System.Windows.Forms.ColumnHeader();
			this.FolioHeader = new System.Windows.Forms.ColumnHeader();
			this.AccountHeader = new System.Windows.Forms.ColumnHeader();
			this.ProductHeader = new System.Windows.Forms.ColumnHeader();
			this.DescripHeader = new System.Windows.Forms.ColumnHeader();
			this.AmountHeader = new System.Windows.Forms.ColumnHeader();
			this.DayRadioButton = new System.Windows.Forms.RadioButton();
			this.WeekRadioButton = new System.Windows.Forms.RadioButton();
			this.MonthRadioButton = new System.Windows.Forms.RadioButton();
			this.PeriodGroupBox = new System.Windows.Forms.GroupBox();
			this.PaymentsLabel = new System.Windows.Forms.Label();
			this.ChargeLabel = new System.Windows.Forms.Label();
			this.ChargesTextBox = new System.Windows.Forms.TextBox();
			this.PaymentsTextBox = new System.Windows.Forms.TextBox();
			this.ExpensesLabel = new System.Windows.Forms.Label();
			this.ExpensesTextBox = new System.Windows.Forms.TextBox();
			this.ReversalsLabel = new System.Windows.Forms.Label();
			this.ReversalsTextBox = new System.Windows.Forms.TextBox();
			this.OffRadioButton = new System.Windows.Forms.RadioButton();
			this.ErrorLabel = new System.Windows.Forms.Label();
			this.UsersGroupBox = new System.Windows.Forms.GroupBox();
			this.UsersListBox = new System.Windows.Forms.ListBox();
			this.GuestsGroupBox = new System.Windows.Forms.GroupBox();
			this.GuestsListBox = new System.Windows.Forms.ListBox();
			this.TimeTextBox = new System.Windows.Forms.TextBox();
			this.TimeLabel = new System.Windows.Forms.Label();
			this.DisplayGroupBox = new System.Windows.Forms.GroupBox();
			this.PeriodGroupBox.SuspendLayout();
			this.UsersGroupBox.SuspendLayout();
			this.GuestsGroupBox.SuspendLayout();
			this.DisplayGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// TransactsListView
			// 
			this.TransactsListView.AllowColumnReorder = true;
			this.TransactsListView.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.TransactsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.TranNoHeader,
            this.DateHeader,
            this.UserHeader,
            this.FolioHeader,
            this.AccountHeader,
            this.ProductHeader,
            this.DescripHeader,
            this.AmountHeader});
			this.TransactsListView.Enabled = false;
			this.TransactsListView.FullRowSelect = true;
			this.TransactsListView.GridLines = true;
			this.TransactsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.TransactsListView.LabelWrap = false;
			this.TransactsListView.Location = new System.Drawing.Point(5, 1);
			this.TransactsListView.MultiSelect = false;
			this.TransactsListView.Name = "TransactsListView";
			this.TransactsListView.Size = new System.Drawing.Size(685, 331);
			this.TransactsListView.TabIndex = 0;
			this.TransactsListView.UseCompatibleStateImageBehavior = false;
			this.TransactsListView.View = System.Windows.Forms.View.Details;
			this.TransactsListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.TransactsListView_ColumnClick);
			this.TransactsListView.DoubleClick += new System.EventHandler(this.TransactsListView_DoubleClick);
			// 
			// TranNoHeader
			// 
			this.TranNoHeader.Text = "#";
			// 
			// DateHeader
			// 
			this.DateHeader.Text = "Transact Date";
			this.DateHeader.Width = 125;
			// 
			// UserHeader
			// 
			this.UserHeader.Text = "User";
			// 
			// FolioHeader
			// 
			this.FolioHeader.Text = "Folio";
			this.FolioHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// AccountHeader
			// 
			this.AccountHeader.Text = "Account";
			this.AccountHeader.Width = 95;
			// 
			// ProductHeader
			// 
			this.ProductHeader.Text = "Product";
			this.ProductHeader.Width = 80;
			// 
			// DescripHeader
			// 
			this.DescripHeader.Text = "Description";
			this.DescripHeader.Width = 120;
			// 
			// AmountHeader
			// 
			this.AmountHeader.Text = "Amount";
			this.AmountHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.AmountHeader.Width = 65;
			// 
			// DayRadioButton
			// 
			this.DayRadioButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.DayRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DayRadioButton.Location = new System.Drawing.Point(10, 42);
			this.DayRadioButton.Name = "DayRadioButton";
			this.DayRadioButton.Size = new System.Drawing.Size(110, 20);
			this.DayRadioButton.TabIndex = 8;
			this.DayRadioButton.Text = "Today";
			this.DayRadioButton.CheckedChanged += new System.EventHandler(this.DayRadioButton_CheckedChanged);
			// 
			// WeekRadioButton
			// 
			this.WeekRadioButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.WeekRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.WeekRadioButton.Location = new System.Drawing.Point(10, 62);
			this.WeekRadioButton.Name = "WeekRadioButton";
			this.WeekRadioButton.Size = new System.Drawing.Size(110, 20);
			this.WeekRadioButton.TabIndex = 9;
			this.WeekRadioButton.Text = "Week-to-date";
			this.WeekRadioButton.CheckedChanged += new System.EventHandler(this.DayRadioButton_CheckedChanged);
			// 
			// MonthRadioButton
			// 
			this.MonthRadioButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.MonthRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MonthRadioButton.Location = new System.Drawing.Point(10, 82);
			this.MonthRadioButton.Name = "MonthRadioButton";
			this.MonthRadioButton.Size = new System.Drawing.Size(110, 20);
			this.MonthRadioButton.TabIndex = 10;
			this.MonthRadioButton.Text = "Month-to-date";
			this.MonthRadioButton.CheckedChanged += new System.EventHandler(this.DayRadioButton_CheckedChanged);
			// 
			// PeriodGroupBox
			// 
			this.PeriodGroupBox.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.PeriodGroupBox.BackColor = System.Drawing.SystemColors.Control;
			this.PeriodGroupBox.Controls.Add(this.PaymentsLabel);
			this.PeriodGroupBox.Controls.Add(this.ChargeLabel);
			this.PeriodGroupBox.Controls.Add(this.ChargesTextBox);
			this.PeriodGroupBox.Controls.Add(this.PaymentsTextBox);
			this.PeriodGroupBox.Controls.Add(this.ExpensesLabel);
			this.PeriodGroupBox.Controls.Add(this.ExpensesTextBox);
			this.PeriodGroupBox.Controls.Add(this.ReversalsLabel);
			this.PeriodGroupBox.Controls.Add(this.ReversalsTextBox);
			this.PeriodGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PeriodGroupBox.Location = new System.Drawing.Point(505, 336);
			this.PeriodGroupBox.Name = "PeriodGroupBox";
			this.PeriodGroupBox.Size = new System.Drawing.Size(185, 116);
			this.PeriodGroupBox.TabIndex = 10;
			this.PeriodGroupBox.TabStop = false;
			this.PeriodGroupBox.Text = "Transactions";
			// 
			// PaymentsLabel
			// 
			this.PaymentsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PaymentsLabel.ForeColor = System.Drawing.Color.Blue;
			this.PaymentsLabel.Location = new System.Drawing.Point(5, 90);
			this.PaymentsLabel.Name = "PaymentsLabel";
			this.PaymentsLabel.Size = new System.Drawing.Size(80, 20);
			this.PaymentsLabel.TabIndex = 1;
			this.PaymentsLabel.Text = "Payments :  ";
			this.PaymentsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ChargeLabel
			// 
			this.ChargeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ChargeLabel.ForeColor = System.Drawing.Color.Green;
			this.ChargeLabel.Location = new System.Drawing.Point(5, 40);
			this.ChargeLabel.Name = "ChargeLabel";
			this.ChargeLabel.Size = new System.Drawing.Size(80, 20);
			this.ChargeLabel.TabIndex = 0;
			this.ChargeLabel.Text = "Charges :  ";
			this.ChargeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ChargesTextBox
			// 
			this.ChargesTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ChargesTextBox.ForeColor = System.Drawing.Color.Green;
			this.ChargesTextBox.Location = new System.Drawing.Point(85, 40);
			this.ChargesTextBox.Name = "ChargesTextBox";
			this.ChargesTextBox.ReadOnly = true;
			this.ChargesTextBox.Size = new System.Drawing.Size(95, 20);
			this.ChargesTextBox.TabIndex = 12;
			this.ChargesTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// PaymentsTextBox
			// 
			this.PaymentsTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PaymentsTextBox.ForeColor = System.Drawing.Color.Blue;
			this.PaymentsTextBox.Location = new System.Drawing.Point(85, 90);
			this.PaymentsTextBox.Name = "PaymentsTextBox";
			this.PaymentsTextBox.ReadOnly = true;
			this.PaymentsTextBox.Size = new System.Drawing.Size(95, 20);
			this.PaymentsTextBox.TabIndex = 14;
			this.PaymentsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ExpensesLabel
			// 
			this.ExpensesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ExpensesLabel.ForeColor = System.Drawing.Color.Orange;
			this.ExpensesLabel.Location = new System.Drawing.Point(5, 65);
			this.ExpensesLabel.Name = "ExpensesLabel";
			this.ExpensesLabel.Size = new System.Drawing.Size(80, 20);
			this.ExpensesLabel.TabIndex = 6;
			this.ExpensesLabel.Text = "Expenses :";
			this.ExpensesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ExpensesTextBox
			// 
			this.ExpensesTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ExpensesTextBox.ForeColor = System.Drawing.Color.Orange;
			this.ExpensesTextBox.Location = new System.Drawing.Point(85, 65);
			this.ExpensesTextBox.Name = "ExpensesTextBox";
			this.ExpensesTextBox.ReadOnly = true;
			this.ExpensesTextBox.Size = new System.Drawing.Size(95, 20);
			this.ExpensesTextBox.TabIndex = 13;
			this.ExpensesTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ReversalsLabel
			// 
			this.ReversalsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ReversalsLabel.ForeColor = System.Drawing.Color.Red;
			this.ReversalsLabel.Location = new System.Drawing.Point(5, 15);
			this.ReversalsLabel.Name = "ReversalsLabel";
			this.ReversalsLabel.Size = new System.Drawing.Size(80, 20);
			this.ReversalsLabel.TabIndex = 8;
			this.ReversalsLabel.Text = "Reversals :  ";
			this.ReversalsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ReversalsTextBox
			// 
			this.ReversalsTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ReversalsTextBox.ForeColor = System.Drawing.Color.Red;
			this.ReversalsTextBox.Location = new System.Drawing.Point(85, 15);
			this.ReversalsTextBox.Name = "ReversalsTextBox";
			this.ReversalsTextBox.ReadOnly = true;
			this.ReversalsTextBox.Size = new System.Drawing.Size(95, 20);
			this.ReversalsTextBox.TabIndex = 11;
			this.ReversalsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// OffRadioButton
			// 
			this.OffRadioButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.OffRadioButton.Checked = true;
			this.OffRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.OffRadioButton.Location = new System.Drawing.Point(10, 20);
			this.OffRadioButton.Name = "OffRadioButton";
			this.OffRadioButton.Size = new System.Drawing.Size(110, 20);
			this.OffRadioButton.TabIndex = 7;
			this.OffRadioButton.TabStop = true;
			this.OffRadioButton.Text = "Off";
			this.OffRadioButton.CheckedChanged += new System.EventHandler(this.DayRadioButton_CheckedChanged);
			// 
			// ErrorLabel
			// 
			this.ErrorLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.ErrorLabel.BackColor = System.Drawing.SystemColors.Control;
			this.ErrorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ErrorLabel.ForeColor = System.Drawing.Color.Red;
			this.ErrorLabel.Location = new System.Drawing.Point(175, 293);
			this.ErrorLabel.Name = "ErrorLabel";
			this.ErrorLabel.Size = new System.Drawing.Size(350, 25);
			this.ErrorLabel.TabIndex = 6;
			this.ErrorLabel.Text = "error";
			this.ErrorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ErrorLabel.Visible = false;
			// 
			// UsersGroupBox
			// 
			this.UsersGroupBox.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.UsersGroupBox.Controls.Add(this.UsersListBox);
			this.UsersGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.UsersGroupBox.Location = new System.Drawing.Point(5, 336);
			this.UsersGroupBox.Name = "UsersGroupBox";
			this.UsersGroupBox.Size = new System.Drawing.Size(135, 128);
			this.UsersGroupBox.TabIndex = 2;
			this.UsersGroupBox.TabStop = false;
			this.UsersGroupBox.Text = "\'Logged on\'  Users";
			this.UsersGroupBox.Visible = false;
			// 
			// UsersListBox
			// 
			this.UsersListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.UsersListBox.Location = new System.Drawing.Point(5, 15);
			this.UsersListBox.Name = "UsersListBox";
			this.UsersListBox.Size = new System.Drawing.Size(125, 108);
			this.UsersListBox.TabIndex = 3;
			this.UsersListBox.DoubleClick += new System.EventHandler(this.UsersListBox_DoubleClick);
			// 
			// GuestsGroupBox
			// 
			this.GuestsGroupBox.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.GuestsGroupBox.Controls.Add(this.GuestsListBox);
			this.GuestsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.GuestsGroupBox.Location = new System.Drawing.Point(145, 336);
			this.GuestsGroupBox.Name = "GuestsGroupBox";
			this.GuestsGroupBox.Size = new System.Drawing.Size(160, 128);
			this.GuestsGroupBox.TabIndex = 4;
			this.GuestsGroupBox.TabStop = false;
			this.GuestsGroupBox.Text = "\'{0}\'  Guests";
			// 
			// GuestsListBox
			// 
			this.GuestsListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.GuestsListBox.Location = new System.Drawing.Point(5, 15);
			this.GuestsListBox.Name = "GuestsListBox";
			this.GuestsListBox.Size = new System.Drawing.Size(150, 108);
			this.GuestsListBox.TabIndex = 5;
			this.GuestsListBox.DoubleClick += new System.EventHandler(this.GuestsListBox_DoubleClick);
			// 
			// TimeTextBox
			// 
			this.TimeTextBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.TimeTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.TimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TimeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TimeTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
			this.TimeTextBox.Location = new System.Drawing.Point(365, 442);
			this.TimeTextBox.Name = "TimeTextBox";
			this.TimeTextBox.ReadOnly = true;
			this.TimeTextBox.Size = new System.Drawing.Size(95, 22);
			this.TimeTextBox.TabIndex = 9;
			this.TimeTextBox.TabStop = false;
			this.TimeTextBox.Text = "time";
			this.TimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TimeLabel
			// 
			this.TimeLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.TimeLabel.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TimeLabel.Location = new System.Drawing.Point(520, 452);
			this.TimeLabel.Name = "TimeLabel";
			this.TimeLabel.Size = new System.Drawing.Size(170, 16);
			this.TimeLabel.TabIndex = 10;
			this.TimeLabel.Text = "(Screen updated every {0} seconds)";
			this.TimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DisplayGroupBox
			// 
			this.DisplayGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.DisplayGroupBox.Controls.Add(this.OffRadioButton);
			this.DisplayGroupBox.Controls.Add(this.DayRadioButton);
			this.DisplayGroupBox.Controls.Add(this.WeekRadioButton);
			this.DisplayGroupBox.Controls.Add(this.MonthRadioButton);
			this.DisplayGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DisplayGroupBox.Location = new System.Drawing.Point(350, 336);
			this.DisplayGroupBox.Name = "DisplayGroupBox";
			this.DisplayGroupBox.Size = new System.Drawing.Size(125, 104);
			this.DisplayGroupBox.TabIndex = 6;
			this.DisplayGroupBox.TabStop = false;
			this.DisplayGroupBox.Text = "Display";
			// 
			// SolberexTransactions
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.PeriodGroupBox);
			this.Controls.Add(this.DisplayGroupBox);
			this.Controls.Add(this.TimeTextBox);
			this.Controls.Add(this.GuestsGroupBox);
			this.Controls.Add(this.UsersGroupBox);
			this.Controls.Add(this.ErrorLabel);
			this.Controls.Add(this.TimeLabel);
			this.Controls.Add(this.TransactsListView);
			this.Name = "SolberexTransactions";
			this.Size = new System.Drawing.Size(700, 468);
			this.Load += new System.EventHandler(this.SolberexTransactions_Load);
			this.PeriodGroupBox.ResumeLayout(false);
			this.PeriodGroupBox.PerformLayout();
			this.UsersGroupBox.ResumeLayout(false);
			this.GuestsGroupBox.ResumeLayout(false);
			this.DisplayGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Linear search of the cached titles. A match returns the name plus a dot, e.g. "Mr" gives
		/// "Mr."; a negative or unknown ID gives "".
		/// </summary>
		string getTitleString(int titleID)
		{
			if(titleID >= 0)
			{
				foreach(SdlLookupElement title in SdlCache.LuLookupTitles.list)
				{
					if(title.ID == titleID)
						return(title.name + ".");
				}
			}
			return("");
		}

		private void Timer_Tick(object sender, EventArgs evt)
		{

			// While the control is hidden, neither the clock, the totals nor the list are
			// refreshed.
			if(!this.Visible)
				return;
				
			TimeTextBox.Text=System.DateTime.Now.TimeOfDay.Hours.ToString("00")+":"
						+System.DateTime.Now.TimeOfDay.Minutes.ToString("00")+":"
						+System.DateTime.Now.TimeOfDay.Seconds.ToString("00");
   
			if(System.DateTime.Now.Second%1==0)
			{
				// Reset all four labels first so that the switch below leaves exactly one of them
				// bold.
				Font tempFont=mNormalFont;
				PaymentsLabel.Font=tempFont;
				ChargeLabel.Font=tempFont;
				ReversalsLabel.Font=tempFont;
				ExpensesLabel.Font=tempFont;
  
				if(mCheckedPeriod<1)
				{		
					ReversalsTextBox.Text="";
					PaymentsTextBox.Text="";
					ChargesTextBox.Text="";
					ExpensesTextBox.Text="";
				}
				else
				{	
					ReversalsTextBox.Text=mReversals.ToString();
					PaymentsTextBox.Text=SdlCache.ActiveVenueCurrencySymbol + mPayments.ToString("0.00");
					ChargesTextBox.Text=SdlCache.ActiveVenueCurrencySymbol + mCharges.ToString("0.00");
					ExpensesTextBox.Text=SdlCache.ActiveVenueCurrencySymbol + mExpenses.ToString("0.00");
					// 0 bolds reversals, 1 charges, 2 expenses and 3 payments, then the counter
					// wraps to 0, giving a four-tick cycle.
					switch(mCounter)
					{
						case 0:
							ReversalsLabel.Font=mBoldFont;
							mCounter++;
							break;
						case 1:
							ChargeLabel.Font=mBoldFont;
							mCounter++;
							break;
						case 2:
							ExpensesLabel.Font=mBoldFont;
							mCounter++;
							break;
						case 3:
							PaymentsLabel.Font=mBoldFont;
							mCounter=0;
							break;
					}					
				}		
			}
			// Checks the clock second again, so only ticks that land on a multiple of
			// cRefreshTimeSeconds reload.
			if(System.DateTime.Now.Second%cRefreshTimeSeconds==0)
			{
				doUpdateList();
			}
		}
		
		private void doUpdateList()
		{
			if(!mActivated)
				return;
			if(!this.Visible)
				return;
		   
			//****** Get Logged In Users (from Online users)
			int[] userIDs=SdlDB.appLoggedonUserIDs();
			// A null result leaves the box empty. Each ID shows the cached display name of a
			// matching active user, or "UserID=n" with contact ID -1.
			UsersListBox.Items.Clear();
			if(userIDs != null)
			{
				foreach(int userID in userIDs)
				{
					ContactInfo info=new ContactInfo();
					info.mContactID=-1;
					info.mName="UserID=" + userID.ToString();
	  
					foreach(SdlUser user in SdlCache.Users)
					{
						if(user.UserID==userID && user.IsActive)
						{
							info.mContactID=user.UserID;
							info.mName=SdlCache.DisplayName(user.UserID);
							break;
						}
					}
					UsersListBox.Items.Add(info);
				}
			}						
   
			//******* Get Guests
 
			string SQLCommand="SELECT SdReservations.ReservationID,SdReservations.ContactID,"
				+ SdlCache.GetSharedTableName("SdContacts") + ".Lastname,"
				+ SdlCache.GetSharedTableName("SdContacts") + ".TitleID"
				+ " FROM SdReservations INNER JOIN "
				+ SdlCache.GetSharedTableName("SdContacts")
				+ " ON " + SdlCache.GetSharedTableName("SdContacts") 
				+ ".ContactID=SdReservations.ContactID"
				+ " WHERE SdReservations.IsActive=" + SdlDB.SQLBoolean(true)
				+ " AND SdReservations.VenueID=" + SdlCache.ActiveVenueID.ToString()
				+ " AND SdReservations.ReservationStatusID="
				+ (int)SdlBase.SemperWCF.Enums.ReservationStatus.INHOUSE
				+ " ORDER BY " + SdlCache.GetSharedTableName("SdContacts")
				+ ".Lastname," + "SdReservations.ReservationID";

			try
			{
				// Selects active in-house reservations of the active venue joined to their
				// contact, ordered by surname and then reservation.
				DataTable rows= SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(SQLCommand));

				GuestsListBox.BeginUpdate();
				GuestsListBox.Items.Clear();
				foreach(DataRow iRow in rows.Rows)
				{
					int reservationID=SdlDB.SQLGetId(iRow[0]);
					int contactID=SdlDB.SQLGetId(iRow[1]);
					string cSurname=SdlDB.SQLGetString(iRow[2]);
					int titleID=SdlDB.SQLGetId(iRow[3]);
 
					ContactInfo info=new ContactInfo();
					info.mContactID=contactID;
					// For example, reservation 42 with title "Mrs" and surname Smith gives "42 -
					// Mrs. Smith"; an unknown title gives "42 -  Smith".
					info.mName=reservationID.ToString() + " - " + getTitleString(titleID) 
						+ " " + cSurname;
					GuestsListBox.Items.Add(info);
				}
				GuestsListBox.EndUpdate();
			}
			catch(Exception e)
			{
				// After a failure, updating stops: the period buttons are disabled, the error is
				// shown and Off is checked. Checking Off runs the radio handler, whose reload
				// returns at once because mActivated is now false.
				mActivated=false;
				DayRadioButton.Enabled=false;
				WeekRadioButton.Enabled=false;
				MonthRadioButton.Enabled=false;
				ErrorLabel.Text=e.Message;
				ErrorLabel.Visible=true;
				OffRadioButton.Checked=true;
				return;
			}
	
			//******* Get Transactions for period
			DateTime pFrom;
			// Week start is today minus (DayOfWeek − FirstDayOfWeek + 7) % 7 days. For example,
			// Thursday (4) with Monday (1) as first day gives 3 days back; Sunday (0) gives 6,
			// since the +7 keeps it non-negative.
			if(mCheckedPeriod==1)
				pFrom=DateTime.Today;
			else if(mCheckedPeriod==2)
				pFrom=DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek-(int)System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek+7)%7));
			else if(mCheckedPeriod==3)
				pFrom=new DateTime(DateTime.Today.Year,DateTime.Today.Month,1);
			else
				return;

			// Left joins keep transactions that have no account or reservation. Ordering by ID
			// leaves mLastTransactionID at the highest ID fetched.
			SQLCommand="SELECT SdTransactions.TransactionID,SdTransactions.DateCreated,SdTransactions.ProductID,"
				+ "SdTransactions.LevyID,SdTransactions.ExpenseTypeID,SdTransactions.PaymentTypeID,"
				+ "SdTransactions.Comments,SdTransactions.Amount,SdTransactions.ReservationID,"
				+ "SdTransactions.UserID,SdTransactions.Cancel_TransactionID,"
				+ "A.Name,C.Lastname,C.TitleID"
				+ " FROM SdTransactions "
				+ "LEFT OUTER JOIN " 
				+ SdlCache.GetSharedTableName("SdAccounts") +  " A ON A.AccountID=SdTransactions.AccountID "
				+ "LEFT OUTER JOIN SdReservations ON SdReservations.ReservationID=SdTransactions.ReservationID "
				+ "LEFT OUTER JOIN " 
				+ SdlCache.GetSharedTableName("SdContacts") 
				+ " C ON C.ContactID=SdReservations.ContactID"
				+ " WHERE SdTransactions.VenueID=" + SdlCache.ActiveVenueID.ToString()
				+ " AND SdTransactions.DateCreated>=@DateCreated"
				+ " AND SdTransactions.TransactionID>" + mLastTransactionID.ToString()					
				+ " ORDER BY SdTransactions.TransactionID";

			try
			{
				List<SdlBase.SemperWCF.Structs.DBParam> param = new List<SdlBase.SemperWCF.Structs.DBParam>();
				SdlBase.SemperWCF.Structs.DBParam dbparam = new SdlBase.SemperWCF.Structs.DBParam();
				dbparam.Name = "@DateCreated";
				dbparam.DBType = DbType.DateTime;
				// The period start is passed as a parameter at midnight.
				dbparam.Value = pFrom.Date;
				param.Add(dbparam);

				DataTable rows=SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet2(SQLCommand, param));
				// BeginUpdate is called only once a row exists, and EndUpdate is paired with it
				// under isRows.
				bool isRows=false;
				TransactsListView.Enabled=true;
				foreach(DataRow iRow in rows.Rows)
				{
					if(!isRows)
					{
						isRows=true;
						TransactsListView.BeginUpdate();
					}
					mLastTransactionID=Convert.ToInt32(iRow[0]);
					ListViewItem listItem;
					// The second argument is an image index.
					listItem=new ListViewItem(mLastTransactionID.ToString(),TransactsListView.Items.Count);
					listItem.SubItems.Add(SdlDB.SQLGetDateTime(iRow[1]).ToString());
					int productID=SdlDB.SQLGetId(iRow[2]);
					int levyID=SdlDB.SQLGetId(iRow[3]);
					int expenseTypeID=SdlDB.SQLGetId(iRow[4]);
					int paymentTypeID=SdlDB.SQLGetId(iRow[5]);
					string comments=SdlDB.SQLGetString(iRow[6]);
					decimal amount=(decimal)SdlDB.SQLGetDecimal(iRow[7]);						
					int reservationID=SdlDB.SQLGetId(iRow[8]);						
					int userID=SdlDB.SQLGetId(iRow[9]);
					bool isReversal=(SdlDB.SQLGetId(iRow[10])>0);
					string accountName=SdlDB.SQLGetString(iRow[11]);						
					string cSurname=SdlDB.SQLGetString(iRow[12]);						
					int titleID=SdlDB.SQLGetId(iRow[13]);	
					string productName="";					

					// The first positive of product, levy, expense type and payment type decides
					// the colour and the total. Products and levies count as charges, and the
					// signed amount is added. A row with none of these adds to no total.
					if(productID > 0)
					{
						productName=SdlCache.GetProductName(productID);
						listItem.ForeColor=Color.Green;
						mCharges+=amount;
					}
					else if(levyID > 0)
					{
						productName=SdlCache.GetLevyName(levyID);
						listItem.ForeColor=Color.Green;
						mCharges+=amount;
					}
					else if(expenseTypeID > 0)
					{
						productName=SdlCache.GetExpenseTypeName(expenseTypeID);
						listItem.ForeColor=Color.Orange;
						mExpenses+=amount;
					}
					else if(paymentTypeID > 0)
					{
						productName=SdlCache.GetPaymentTypeName(paymentTypeID);
						listItem.ForeColor=Color.Blue;						
						mPayments+=amount;
					}
					// Any row that cancels another turns red and is counted, on top of its amount
					// already added to its category total above.
					if(isReversal)
					{
						listItem.ForeColor=Color.Red;
						mReversals++;
					}
					string userName="";
					// Uses the user's first name from the cache, or stays empty if the user is not
					// found.
					foreach(SdlUser user in SdlCache.Users)
					{
						if(user.UserID==userID)
						{
							userName=user.Firstname;
							break;
						}
					}
					// With no account and no reservation the row is "Casual Sale"; a reservation
					// without an account shows the guest's title and surname; otherwise the
					// account name is kept.
					if(accountName == "" && reservationID <= 0)
					{
						accountName="Casual Sale";
					}
					else if(reservationID > 0)
					{
						if(accountName == "")
						{
							accountName=getTitleString(titleID) + " " 
								+ cSurname;
						}
					}
					
					listItem.SubItems.Add(userName);
					// The Folio column is blank for a negative reservation ID.
					listItem.SubItems.Add(reservationID < 0 ? "" : reservationID.ToString());
					listItem.SubItems.Add(accountName);
					listItem.SubItems.Add(productName);
					listItem.SubItems.Add(comments);
					// Shows the absolute value, so the sign shows only through the colour. It is
					// left-padded to 10 characters, e.g. -12.5 gives "     12.50".
					string cAmount=Math.Abs(amount).ToString("0.00");
					while(cAmount.Length < 10)
					{
						cAmount=" " + cAmount;
					}
					listItem.SubItems.Add(cAmount);
					// The double-click handler reads the reservation ID back from Tag.
					listItem.Tag=reservationID;
					TransactsListView.Items.Add(listItem);
				}
				if(isRows)
				{
					// Scrolls to the newest appended row.
					TransactsListView.Items[TransactsListView.Items.Count-1].EnsureVisible();
					TransactsListView.EndUpdate();
					// Totals are written here only when new rows arrived; the tick rewrites them
					// each second anyway.
					ExpensesTextBox.Text=mExpenses.ToString();
					ReversalsTextBox.Text=mReversals.ToString();
					ChargesTextBox.Text=SdlCache.ActiveVenueCurrencySymbol + mCharges.ToString("0.00");
					PaymentsTextBox.Text=SdlCache.ActiveVenueCurrencySymbol + mPayments.ToString("0.00");
				}
			}
			catch(Exception e)
			{
				mActivated=false;
				DayRadioButton.Enabled=false;
				WeekRadioButton.Enabled=false;
				MonthRadioButton.Enabled=false;
				ErrorLabel.Text=e.Message;
				ErrorLabel.Visible=true;
				OffRadioButton.Checked=true;
				return;
			}
		}

		/// <summary>
		/// Shared by all four radio buttons and raised for both the unchecked and the newly checked
		/// button. The second call finds the period unchanged and skips the reload.
		/// </summary>
		private void DayRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if(DayRadioButton.Checked)
				mCheckedPeriod=1;
			else if(WeekRadioButton.Checked)
				mCheckedPeriod=2;
			else if(MonthRadioButton.Checked)
				mCheckedPeriod=3;
			else
			{
				mCheckedPeriod=0;
				TransactsListView.Enabled=false;
				ExpensesTextBox.Text="";
				ChargesTextBox.Text="";
				ReversalsTextBox.Text="";
				PaymentsTextBox.Text="";				
			}

			if(mCheckedPeriod!=mLastPeriod)
			{				
				// A new period empties the list and totals and reloads from the start. mLastPeriod
				// is set after the reload.
				mLastTransactionID=-1;
				mPayments=0;
				mCharges=0;
				mExpenses=0;
				mReversals=0;
				TransactsListView.Items.Clear();
				doUpdateList();
				mLastPeriod=mCheckedPeriod;
			}
			this.Focus();
		}

		/// <summary>
		/// The dialog is shown only for contact IDs above zero.
		/// </summary>
		private void showContact(int contactID)
		{
			SolberexContact fContact=new SolberexContact(contactID); 
			if(contactID > 0)
				fContact.ShowDialog();
		}

		private void UsersListBox_DoubleClick(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor resetCursor=System.Windows.Forms.Cursor.Current;
			// The wait cursor stays for the length of the modal dialog and is restored after it
			// closes.
			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.WaitCursor;
			if(UsersListBox.SelectedItem != null)
			{
				ContactInfo info=(ContactInfo)UsersListBox.SelectedItem;					
				showContact(info.mContactID);
			}
			System.Windows.Forms.Cursor.Current=resetCursor;
		}

		private void GuestsListBox_DoubleClick(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor resetCursor=System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.WaitCursor;
			if(GuestsListBox.SelectedItem != null)
			{
				ContactInfo info=(ContactInfo)GuestsListBox.SelectedItem;					
				showContact(info.mContactID);
			}
			System.Windows.Forms.Cursor.Current=resetCursor;
		}

		private void TransactsListView_DoubleClick(object sender, System.EventArgs e)
		{
			if(TransactsListView.SelectedItems.Count > 0)
			{
				// Tag always holds the int set when the row was built.
				int reservationID=(int)TransactsListView.SelectedItems[0].Tag;
				if(reservationID > 0 && callerClickFunc != null)
				{
					callerClickFunc(reservationID);
				}
			}
		}

		private void TransactsListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{			
			SulListViewSorterClass.dataType sortType=SulListViewSorterClass.dataType.sdtText;
			// Column 0 (#) and column 3 (Folio) sort as integers, column 1 as a date, and all
			// other columns as text.
			if(e.Column==0 || e.Column==3)
				sortType=SulListViewSorterClass.dataType.sdtInteger;
			else if(e.Column==1)
				sortType=SulListViewSorterClass.dataType.sdtDateTime;
			SulListViewSorterClass.SortListView(sender,e.Column,sortType);
		}

		private void SolberexTransactions_Load(object sender, EventArgs e)
		{
			
		}
	}
}
