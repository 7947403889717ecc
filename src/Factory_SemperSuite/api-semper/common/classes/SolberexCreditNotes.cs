/*
 * A Windows form that issues a credit note against one invoice. The constructor wires the OK and
 * Cancel callbacks and calls initialise. initialise loads the invoice, lists its eligible
 * transactions and sets input rules on the two text boxes. Checking rows, directly or through the
 * select-all box, reruns updateAmount so the amount box shows the total of the checked rows. OK
 * stays disabled until the reason is long enough; clicking it saves a new credit note for the
 * checked transaction IDs, logs an activity and closes the form.
 */
namespace WelroVex
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using SdlBase;
    using SdlBase.SemperWCF;
    using SdlBase.SemperWCF.Enums;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    //main credit notes entry form
    /// <summary>
    /// Summary description for SolberexCreditNotes.
    /// </summary>
    public class SolberexCreditNotes : FormTemplate
    {
        private ListView TransactionListView;
        private System.Windows.Forms.ColumnHeader dateHeader;
        private System.Windows.Forms.ColumnHeader ProductHeader;
        private System.Windows.Forms.ColumnHeader DescriptionHeader;
        private System.Windows.Forms.ColumnHeader AmountHeader;
        private System.Windows.Forms.Label InvoiceLabel;
        private TextBox CommentsTextBox;
        private SulOkCancel SulOkCancel;
        private System.Windows.Forms.Label ReasonLabel;
        private TextBox AmountTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox SelectAllCheckBox;

        /// <summary>
        /// Invoice being credited; stays -1 unless initialise receives a positive ID.
        /// </summary>
        private int mInvID = -1;
        private string mComments = "";

        private SdhInvoice mInvoice = null;
        private SdhCreditNote mCreditNote = null;

        private List<int> mTransactions = null;

        /// <summary>
        /// Re-entrancy guard for TransactionListView_ItemCheck, which sets Checked itself and would
        /// otherwise re-enter.
        /// </summary>
        private bool mIgnore = false;


        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;


        public SolberexCreditNotes(int pInvoiceID)
        {     
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // With no active database connection the form stays empty: no OK or Cancel callbacks
            // are attached and no invoice is loaded.
            if (!SdlDB.Active)
                return;

            this.SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
            this.SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);

            this.SulOkCancel.Changed = false; //so we don't bugger the processing up in the following lines
            // OK stays disabled until CommentsTextBox_TextChanged sees a reason longer than 10
            // characters.
            this.SulOkCancel.OKButton.Enabled = false;

            initialise( pInvoiceID);
        }

        /// <summary>
        /// Does nothing for an ID of zero or less. LoadInvoice supplies an instance, or a new one
        /// if it returns null, which LoadInvoice1 then fills by reference with the invoice details
        /// and transactions.
        /// </summary>
        public void initialise(int pInvoiceID)
        {
            if (pInvoiceID > 0)
            {
                mInvID = pInvoiceID;
                InvoiceLabel.Text = "Credit Note on Invoice Number : " + pInvoiceID.ToString();

                //load invoice
                mInvoice = SdlDB.DBServer.LoadInvoice();
                if (mInvoice == null)
                    mInvoice = new SdhInvoice();

                SdlDB.DBServer.LoadInvoice1(ref mInvoice , mInvID); //load existing invoice with all details


                SulValidateText.initialise(this.CommentsTextBox, 255, "a-z,A-Z,0-9,\",/,\\,+,-,±,½,¼,°,=,_,(,),{,},[,],<,>,*,&,%,$,£,€,¥,#,@,!,:,;,’,',`,´,“,”,., ,,,?,|,ß,ê,é,ë,è,ê,É,â,ä,à,å,Ä,ô,ö,ò,Å,á,ó,ú,û,ù,ü,Ö,Ü", true);
                SulValidateText.initialise(this.AmountTextBox, SdlCache.UIColumnLength("SdCreditNotes", "Amount"), "0-9,.", true);

                CommentsTextBox.BackColor = SulValidateText.BackcolorEnforced;
                AmountTextBox.BackColor = SulValidateText.BackcolorEnforced;

                // The reason box is enabled only when at least one transaction was listed, so with
                // nothing to credit the user cannot type a reason and OK stays disabled.
                CommentsTextBox.Enabled = loadTransactions(pInvoiceID);
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexCreditNotes));
            this.TransactionListView = new System.Windows.Forms.ListView();
            this.dateHeader = new System.Windows.Forms.ColumnHeader();
            this.ProductHeader = new System.Windows.Forms.ColumnHeader();
            this.DescriptionHeader = new System.Windows.Forms.ColumnHeader();
            this.AmountHeader = new System.Windows.Forms.ColumnHeader();
            this.InvoiceLabel = new System.Windows.Forms.Label();
            this.CommentsTextBox = new System.Windows.Forms.TextBox();
            this.SulOkCancel = new WelroVex.SulOkCancel();
            this.ReasonLabel = new System.Windows.Forms.Label();
            this.AmountTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SelectAllCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // TransactionListView
            // 
            resources.ApplyResources(this.TransactionListView, "TransactionListView");
            this.TransactionListView.CheckBoxes = true;
            this.TransactionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.dateHeader,
            this.ProductHeader,
            this.DescriptionHeader,
            this.AmountHeader});
            this.TransactionListView.FullRowSelect = true;
            this.TransactionListView.GridLines = true;
            this.TransactionListView.HideSelection = false;
            this.TransactionListView.Name = "TransactionListView";
            this.TransactionListView.UseCompatibleStateImageBehavior = false;
            this.TransactionListView.View = System.Windows.Forms.View.Details;
            this.TransactionListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.TransactionListView_ItemCheck);
            // 
            // dateHeader
            // 
            resources.ApplyResources(this.dateHeader, "dateHeader");
            // 
            // ProductHeader
            // 
            resources.ApplyResources(this.ProductHeader, "ProductHeader");
            // 
            // DescriptionHeader
            // 
            resources.ApplyResources(this.DescriptionHeader, "DescriptionHeader");
            // 
            // AmountHeader
            // 
            resources.ApplyResources(this.AmountHeader, "AmountHeader");
            // 
            // InvoiceLabel
            // 
            resources.ApplyResources(this.InvoiceLabel, "InvoiceLabel");
            this.InvoiceLabel.Name = "InvoiceLabel";
            // 
            // CommentsTextBox
            // 
            resources.ApplyResources(this.CommentsTextBox, "CommentsTextBox");
            this.CommentsTextBox.Name = "CommentsTextBox";
            this.CommentsTextBox.TextChanged += new System.EventHandler(this.CommentsTextBox_TextChanged);
            // 
            // SulOkCancel
            // 
            resources.ApplyResources(this.SulOkCancel, "SulOkCancel");
            this.SulOkCancel.Changed = false;
            this.SulOkCancel.Name = "SulOkCancel";
            // 
            // ReasonLabel
            // 
            resources.ApplyResources(this.ReasonLabel, "ReasonLabel");
            this.ReasonLabel.Name = "ReasonLabel";
            // 
            // AmountTextBox
            // 
            resources.ApplyResources(this.AmountTextBox, "AmountTextBox");
            this.AmountTextBox.Name = "AmountTextBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // SelectAllCheckBox
            // 
            resources.ApplyResources(this.SelectAllCheckBox, "SelectAllCheckBox");
            this.SelectAllCheckBox.Name = "SelectAllCheckBox";
            this.SelectAllCheckBox.CheckedChanged += new System.EventHandler(this.SelectAllCheckBox_CheckedChanged);
            // 
            // SolberexCreditNotes
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.SelectAllCheckBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.AmountTextBox);
            this.Controls.Add(this.CommentsTextBox);
            this.Controls.Add(this.ReasonLabel);
            this.Controls.Add(this.SulOkCancel);
            this.Controls.Add(this.InvoiceLabel);
            this.Controls.Add(this.TransactionListView);
            this.Name = "SolberexCreditNotes";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion


        /// <summary>
        /// Lists only transactions whose PaymentTypeID and CreditNoteID are both zero or less, and
        /// returns true when at least one row was added. Each row's Tag holds the TransactionID
        /// that OK_Clicked later collects. The amount column is written with two decimals because
        /// updateAmount parses it back.
        /// </summary>
        private bool loadTransactions(int pInvoiceID)
        {
            bool loaded = false;

            if (pInvoiceID > 0)
            {
                if (mInvoice.Transactions != null)
                {
                    if (mInvoice.Transactions.Count > 0)
                    {
                        ListViewItem item = null;

                        TransactionListView.Items.Clear();

                        TransactionListView.BeginUpdate();

                        for (int i = 0; i < mInvoice.Transactions.Count; i++)
                        {
                            if ((mInvoice.Transactions[i].PaymentTypeID <= 0) && (mInvoice.Transactions[i].CreditNoteID <= 0))
                            {
                                if (!loaded)
                                    loaded = true;

                                item = new ListViewItem((mInvoice.Transactions[i].DateEffective).ToShortDateString(), i);

                                item.SubItems.Add((SdlCache.GetProductName(mInvoice.Transactions[i].ProductID)));
                                item.SubItems.Add((SdlCache.GetProductDescription( mInvoice.Transactions[i].ProductID)));
                                item.SubItems.Add((mInvoice.Transactions[i].Amount).ToString("0.00"));

                                item.Tag = mInvoice.Transactions[i].TransactionID; //record the Transaction ID

                                TransactionListView.Items.Add(item);
                            }
                        }

                        TransactionListView.EndUpdate();
                    }
                }
            }

            return loaded;
        }


        /// <summary>
        /// Enables OK and the amount box only while the reason is longer than 10 characters;
        /// exactly 10 characters keeps both disabled.
        /// </summary>
        private void CommentsTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (CommentsTextBox.Text.Length > 10)
            {
                this.SulOkCancel.OKButton.Enabled = true;
                AmountTextBox.Enabled = true;
            }
            else
            {
                this.SulOkCancel.OKButton.Enabled = false;
                AmountTextBox.Enabled = false;
            }
        }


        /// <summary>
        /// Rejects a reason shorter than 10 characters, and an empty selection, with a warning that
        /// leaves the form open. Otherwise it collects the TransactionIDs from the checked rows'
        /// Tags and saves them as one new credit note with the trimmed reason, current time, user
        /// and venue. It then records a user activity against the invoice and closes the form.
        /// </summary>
        private void OK_Clicked()
        {
            if (CommentsTextBox.Text.Length < 10) //10 char reason inc punctuation, spaces
            {             
                MessageBox.Show(this, SdlResources.getValue("strCreditNoteReason"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommentsTextBox.Focus();
            }
            else
            {
                if (TransactionListView.CheckedItems.Count > 0)
                {
                    mTransactions = new List<int>();

                    for(int i = 0; i < TransactionListView.CheckedItems.Count; i++)
                        mTransactions.Add((int)(TransactionListView.CheckedItems[i].Tag));

                    mComments =  CommentsTextBox.Text.Trim();

                    // LoadCreditNote only provides an instance for SaveAllCreditNotes to fill by
                    // reference; a null result is replaced so the ref argument is not null.
                    mCreditNote = SdlDB.DBServer.LoadCreditNote();
                    if (mCreditNote == null)
                        mCreditNote = new SdhCreditNote(); //force instance

                    //second param is credit note ID, -1 mean new (1st note for invoice)
                    SdlDB.DBServer.SaveAllCreditNotes(ref mCreditNote, -1, mInvID, DateTime.Now, SdlCache.ActiveUser.UserID, SdlCache.ActiveVenueID, mComments, mTransactions, SdlCache.ActiveUserID);
                    SdlDB.DBServer.AddActivity("User issued new credit note", ActivityCategory.User, mInvID, SdlCache.ActiveUserID);

                    this.Close();
                }
                else
                {
                    MessageBox.Show(this, SdlResources.getValue("strOneMoreTrans"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }


        private void Cancel_Clicked()
        {  
            this.Close();
        }


        /// <summary>
        /// ListView raises ItemCheck before the check state changes, so CheckedItems still shows
        /// the old state here. Setting Checked directly applies the new state first so updateAmount
        /// sees it, and mIgnore stops the ItemCheck raised by that assignment from re-entering. An
        /// indeterminate value skips the assignment but still recalculates.
        /// </summary>
        private void TransactionListView_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            if (!mIgnore)
            {
                mIgnore = true;

                if (e.NewValue == CheckState.Checked)
                {
                    this.TransactionListView.Items[e.Index].Checked = true;
                }
                else if (e.NewValue == CheckState.Unchecked)
                {
                    this.TransactionListView.Items[e.Index].Checked = false;
                }

                updateAmount();

                mIgnore = false;
            }
        }


        /// <summary>
        /// Sums the amount column of every checked row and writes the total with two decimals. For
        /// checked rows showing 12.50 and 7.25 the box shows 19.75; with nothing checked it shows
        /// 0.00.
        /// </summary>
        private void updateAmount()
        {
            decimal dbl;
            decimal total;
            dbl = default(decimal);
            total = default(decimal);

            for (int i = 0; i < this.TransactionListView.CheckedItems.Count; i++)
            {
                if (Convert.ToDecimal(this.TransactionListView.CheckedItems[i].SubItems[3].Text) != 0)
                {
                    dbl = Convert.ToDecimal(this.TransactionListView.CheckedItems[i].SubItems[3].Text);

                    total += dbl;
                }
            }

            this.AmountTextBox.Text = total.ToString("0.00");
        }

        /// <summary>
        /// Sets every row's Checked to match the box. Each change raises ItemCheck, so the amount
        /// is recalculated once per row; an empty list does nothing.
        /// </summary>
        private void SelectAllCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (TransactionListView.Items.Count > 0)
            {
                if (SelectAllCheckBox.Checked)
                {
                    for(int i = 0; i < TransactionListView.Items.Count; i++)
                    {
                        TransactionListView.Items[i].Checked = true;
                    }
                }
                else
                {
                    for (int i = 0; i < TransactionListView.Items.Count; i++)
                    {
                        TransactionListView.Items[i].Checked = false;
                    }
                }
            }
        }
    }
}
