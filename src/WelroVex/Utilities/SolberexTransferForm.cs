/*
 * Dialog that lists the other in-house reservations of the same group at the active venue and
 * returns the one the user picks. The parameterised constructor stores the excluded reservation
 * and group, wires the OK and Cancel callbacks, and fills the list only in reservation mode. OK
 * copies the chosen row's reservation ID into mReservationAccountID and closes. Cancel sets it to
 * -1 and closes. Callers read the Selected properties after the dialog has closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

using SdlBase;
using SdlDlgs;
using SdlSharedBasFuncs;

namespace WelroVex
{
	/// <summary>
	/// Summary description for SolberexTransferForm.
	/// </summary>
	public class SolberexTransferForm : SdlBase.FormTemplate
	{
		private WelroVex.SulOkCancel SulOkCancel;
		private System.Windows.Forms.ListView ReservationlistView;
		private System.Windows.Forms.ColumnHeader ResIDHeader;
		private System.Windows.Forms.ColumnHeader ProdNameHeader;
		private System.Windows.Forms.ColumnHeader LastNameHeader;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region "CLASS METHODS AND PROPERTIES"

		/// <summary>
		/// Set by the parameterised constructor; when false the list is hidden and OK does nothing.
		/// </summary>
		private bool mIsReservation = false;
		/// <summary>
		/// Reservation left out of the list; it goes into the query as ReservationID&lt;&gt;value.
		/// </summary>
		private int mResAccID = -1;

		/// <summary>
		/// Result exposed through SelectedReservationAccountID; it stays -1 unless OK is pressed
		/// with a row selected, and Cancel puts it back to -1.
		/// </summary>
		private int mReservationAccountID = -1;
        /// <summary>
        /// Group whose in-house members are listed; also returned unchanged through
        /// SelectedGroupResID.
        /// </summary>
        private int mGroupResID = -1;
		/// <summary>
		/// Cleared on both OK and Cancel; nothing in this form gives it a non-empty value.
		/// </summary>
		private string mAccountName = "";

		public int SelectedReservationAccountID
		{
			get
			{
				return this.mReservationAccountID;
			}
		}

		public string SelectedAccountName
		{
			get
			{
				return this.mAccountName;
			}
		}
        public int SelectedGroupResID
        {
            get
            {
                return this.mGroupResID;
            }
        }

		//-------------------------------------------------------------------------------------------------------
		// SolberexTransferForm()
		//-------------------------------------------------------------------------------------------------------
		public SolberexTransferForm()
		{

			// This constructor attaches no handlers to SulOkCancel and loads no rows; only the
			// parameterised one does.
			InitializeComponent();

            this.mResAccID = -1;
            this.mGroupResID = -1;
			this.mAccountName = "";
			this.mIsReservation = false;

        }

		//-------------------------------------------------------------------------------------------------------
		// SolberexTransferForm(int pResAccID, bool pIsReservation, int pGroupResID)
		//-------------------------------------------------------------------------------------------------------
		public SolberexTransferForm(int pResAccID, bool pIsReservation, int pGroupResID)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // With the database inactive the form keeps its controls but gets no handlers and no
            // data.
            if (!SdlDB.Active) return;

			// OK runs SendReservation and Cancel runs CloseForm; with ControlBox off, these two
			// are the form's own ways of closing.
			this.SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(this.SendReservation);
			this.SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(this.CloseForm);

			this.mResAccID = pResAccID;
            this.mGroupResID = pGroupResID;
			this.mIsReservation = pIsReservation;
            // loadReservations builds its query from mResAccID and mGroupResID, so both must be
            // assigned before this call.
            if(this.mIsReservation)
			{
				this.loadReservations();
                this.ReservationlistView.Visible = true;
			}
			else
			{
                this.ReservationlistView.Visible = false;
			}

        }

        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelroVex.SolberexTransferForm));
            this.ReservationlistView = new System.Windows.Forms.ListView();
            this.ResIDHeader = new System.Windows.Forms.ColumnHeader();
            this.ProdNameHeader = new System.Windows.Forms.ColumnHeader();
            this.LastNameHeader = new System.Windows.Forms.ColumnHeader();
            this.SulOkCancel = new WelroVex.SulOkCancel();
            this.SuspendLayout();
            // 
            // ReservationlistView
            // 
            this.ReservationlistView.AllowColumnReorder = true;
            resources.ApplyResources(this.ReservationlistView, "ReservationlistView");
            this.ReservationlistView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ResIDHeader,
            this.ProdNameHeader,
            this.LastNameHeader});
            this.ReservationlistView.FullRowSelect = true;
            this.ReservationlistView.GridLines = true;
            this.ReservationlistView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ReservationlistView.HideSelection = false;
            this.ReservationlistView.MultiSelect = false;
            this.ReservationlistView.Name = "ReservationlistView";
            this.ReservationlistView.UseCompatibleStateImageBehavior = false;
            this.ReservationlistView.View = System.Windows.Forms.View.Details;
            // 
            // ResIDHeader
            // 
            resources.ApplyResources(this.ResIDHeader, "ResIDHeader");
            // 
            // ProdNameHeader
            // 
            resources.ApplyResources(this.ProdNameHeader, "ProdNameHeader");
            // 
            // LastNameHeader
            // 
            resources.ApplyResources(this.LastNameHeader, "LastNameHeader");
            // 
            // SulOkCancel
            // 
            resources.ApplyResources(this.SulOkCancel, "SulOkCancel");
            this.SulOkCancel.Changed = false;
            this.SulOkCancel.Name = "SulOkCancel";
            // 
            // SolberexTransferForm
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.SulOkCancel);
            this.Controls.Add(this.ReservationlistView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SolberexTransferForm";
            this.ResumeLayout(false);

		}
        #endregion

		#region "MANAGE THE RESERVATIONS AND ACCOUNTS"


		private void loadReservations()
		{
			int i = 0;
			int resID = 0;

			try
			{
				string sql;
				
				// Selects reservations in the same group, at the active venue, with the
				// guest-in-house status, excluding mResAccID. The values are joined into the SQL
				// text as numbers.
				sql = "SELECT R.ReservationID, P.Name, C.Lastname " +
                      "FROM SdReservations R " +
                        "INNER JOIN " + SdlCache.GetSharedTableName("SdContacts") + " C ON R.ContactID=C.ContactID " +
                        "INNER JOIN SdlProducts P ON R.ProductID=P.ProductID " +
						  "WHERE R.ReservationID<>" + this.mResAccID.ToString() +
                             " AND R.Group_ReservationID=" + this.mGroupResID.ToString() + 
                             " AND R.ReservationStatusID=" + ((int)ReservationState.GuestInHouse).ToString() +
                             " AND R.VenueID=" + SdlCache.ActiveVenueID.ToString();
				DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sql));
				// BeginUpdate and EndUpdate batch the redraw; Clear drops rows from any earlier
				// load.
				this.ReservationlistView.BeginUpdate();
				this.ReservationlistView.Items.Clear();
				foreach(DataRow dr in dt.Rows)
				{
					resID = SdlDB.SQLGetId(dr[0]);
					// The row counter is passed as the image index, so row n gets index n.
					ListViewItem lstItem = new ListViewItem(resID.ToString(), i);
					
					// An empty product name or last name becomes a single space, so every row
					// still has three columns.
					if(SdlDB.SQLGetString(dr[1]) == "") lstItem.SubItems.Add(" "); else lstItem.SubItems.Add(SdlDB.SQLGetString(dr[1]).Trim());
					if(SdlDB.SQLGetString(dr[2]) == "") lstItem.SubItems.Add(" "); else lstItem.SubItems.Add(SdlDB.SQLGetString(dr[2]).Trim());

					// The ID is stored as a boxed int, which SendReservation unboxes with an (int)
					// cast.
					lstItem.Tag = resID;
					this.ReservationlistView.Items.Add(lstItem);

					i++;
				}
				
				this.ReservationlistView.EndUpdate();
			}
			catch(Exception ex)
			{
				// Any failure is rethrown with a fixed message and the original exception as its
				// inner exception.
				throw(new Exception("Could not load reservation details", ex));
			}
			

		}

		#endregion
		#region "SEND AND CLOSE"

		private void SendReservation()
		{
			if(this.mIsReservation)
			{
				// Without a selection an information message is shown and the form stays open.
				if(this.ReservationlistView.SelectedItems.Count > 0)
				{
					this.mAccountName = "";
					// The ID comes from the Tag set in loadReservations.
					this.mReservationAccountID = (int)this.ReservationlistView.FocusedItem.Tag;
                    this.Close();
				}
				else
				{
					MessageBox.Show(this, SdlBase.SdlResources.getValue("strFirstSelRes"),"Semper",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			else
			{
			}

		}

		/// <summary>
		/// Cancel path: -1 tells the caller that nothing was chosen.
		/// </summary>
		private void CloseForm()
		{
			this.mAccountName = "";
			this.mReservationAccountID = -1;

            this.Close();
		}


		#endregion

	}
}
