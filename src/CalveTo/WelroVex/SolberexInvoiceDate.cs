/*
 * Dialog for picking an invoice date that must fall after a given limit date. The optional
 * constructor argument sets that limit; DateTime.MinValue turns the check off. OK validates the
 * choice, stores the picked day in NewDate and sets Result to OK. Cancel stores SQL Server's
 * smallest datetime in NewDate and sets Result to Cancel. Callers read Result and NewDate after
 * the dialog closes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;
using SdlBase.SemperWCF.Structs;
using System.Data.SqlTypes;

using SdlBase;
using static SdlBase.SdlDB;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
public class SolberexInvoiceDate : SdlBase.FormTemplate
{
     private System.Windows.Forms.DateTimePicker dateTimePicker;
     private System.Windows.Forms.Label label1;
     private DateTime mNewDate;
     /// <summary>
     /// Set only by the OK and Cancel handlers; closing the window another way leaves it at
     /// DialogResult.None.
     /// </summary>
     public DialogResult Result;
     private DateTime mSelectedDate;
     public DateTime NewDate
     {
          get
          {
               return mNewDate;
          }
     }

     private void sulOkCancel1_mOKFunc()
     {
          if (validateInvoiceDate())
          {
               // Only the day is kept; the picker's time of day is dropped.
               mNewDate = dateTimePicker.Value.Date;
               Result = DialogResult.OK;
               Close();
          }
     }

     private void sulOkCancel1_mCancelFunc()
     {
          mNewDate = SqlDateTime.MinValue.Value;
          Result = DialogResult.Cancel;
          Close();

     }

     private System.ComponentModel.Container components = null;
     private SulOkCancel sulOkCancel1;

     /// <summary>
     /// Passes DateTime.MinValue as the limit, so any picked date is accepted.
     /// </summary>
     public SolberexInvoiceDate() : base()
     {
          mNewDate = SqlDateTime.MinValue.Value;
          components = null;
          InitializeComponent();

          initialise(DateTime.MinValue);
     }

     public SolberexInvoiceDate(DateTime pSelectedDate)
	{
          mNewDate = SqlDateTime.MinValue.Value;
          components = null;
          InitializeComponent();

          initialise(pSelectedDate);
     }

     private void initialise(System.DateTime pSelectedDate)
     {
          sulOkCancel1.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(sulOkCancel1_mOKFunc);
          sulOkCancel1.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(sulOkCancel1_mCancelFunc);
          sulOkCancel1.Changed = false;

          mSelectedDate = pSelectedDate;

          // Enter and Escape run the same OK and Cancel handlers as the buttons.
          this.AcceptButton = sulOkCancel1.OKButton;
          this.CancelButton = sulOkCancel1.CancelButton;        
     }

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
     private void InitializeComponent()
     {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexInvoiceDate));
          this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
          this.label1 = new System.Windows.Forms.Label();
          this.sulOkCancel1 = new SulOkCancel();
          this.SuspendLayout();
          // 
          // dateTimePicker
          // 
          resources.ApplyResources(this.dateTimePicker, "dateTimePicker");
          this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
          this.dateTimePicker.Name = "dateTimePicker";
          // 
          // label1
          // 
          resources.ApplyResources(this.label1, "label1");
          this.label1.Name = "label1";
          // 
          // sulOkCancel1
          // 
          this.sulOkCancel1.Changed = false;
          resources.ApplyResources(this.sulOkCancel1, "sulOkCancel1");
          this.sulOkCancel1.Name = "sulOkCancel1";
          // 
          // SolberexInvoiceDate
          // 
          resources.ApplyResources(this, "$this");
          this.Controls.Add(this.sulOkCancel1);
          this.Controls.Add(this.label1);
          this.Controls.Add(this.dateTimePicker);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
          this.Name = "SolberexInvoiceDate";
          this.ResumeLayout(false);

     }
     #endregion

     private bool validateInvoiceDate()
     {
          if (mSelectedDate != DateTime.MinValue)
          {
               // The limit itself is rejected. Only the day part of each value is compared, so a
               // pick one day after the limit passes whatever its time.
               if (dateTimePicker.Value.Date <= mSelectedDate.Date)
               {
                    MessageBox.Show(this, "The date you selected falls in a period that has already been closed in your accounting system.\n\nPlease select a date that falls after the last \"Close\" date.\n\nPlease refer to the Accounting Close & Post screen where you will find your last closing period.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Resets the picker to the current time and keeps the dialog open, so the user
                    // must choose again.
                    dateTimePicker.Value = DateTime.Now;
                    return false;
               }
          }
          return true;
     }

}

}
