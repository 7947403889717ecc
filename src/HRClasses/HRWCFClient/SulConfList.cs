/*
 * Lists active conference reservations (excluding conference-room bookings) that depart today or
 * later, and lets the user pick one. The constructor builds the controls and fills the list
 * straight away. Picking a row with the Add button or by double-click stores its reservation ID in
 * mConfID, logs an activity and closes the form, so the caller reads mConfID once the form has
 * closed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace WelroVex
{
	/// <summary>
	/// Summary description for SulConfList.
	/// </summary>
	public class SulConfList : FormTemplate
	{
		private System.Windows.Forms.ListView listViewConferences;
		private System.Windows.Forms.ColumnHeader columnHeaderFolio;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderArrival;
		private System.Windows.Forms.ColumnHeader columnHeaderDeparture;
		private System.Windows.Forms.Button AddButton;
		private System.Windows.Forms.Button Close_Button;

		/// <summary>
		/// Stays -1 if the form is closed without a pick, so -1 tells the caller nothing was
		/// chosen.
		/// </summary>
		public int mConfID = -1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SulConfList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Has to run after InitializeComponent, because it fills listViewConferences, which
			// that call creates.
			loadConferences();
		}

		private void loadConferences()
		{
			int ResID = -1;
			listViewConferences.BeginUpdate();
			listViewConferences.Items.Clear();

			// The flags are built into the text through SQLBoolean, while the date is passed as a
			// parameter. Because DateTime.Today is midnight and the test is >=, a reservation
			// departing today is still listed.
			var sql = "SELECT ReservationID,GroupName,DateArrival,DateDepart FROM SdReservations WHERE IsConference=" + SdlDB.SQLBoolean(true) + " AND IsConfRoom=" + SdlDB.SQLBoolean(false) +
					  " AND Isactive=" + SdlDB.SQLBoolean(true) + " AND DateDepart>=@DateDepart";
			try
			{
				var dbParam = new DBParam {Name = "@DateDepart", DBType = System.Data.DbType.DateTime, Value = DateTime.Today};
				var listDbParams = new List<DBParam>();
				listDbParams.Add(dbParam);

				var tableReservations = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet2(sql, listDbParams));

				// Columns are read by position, so they must stay in the SELECT order: ID, group
				// name, arrival, departure.
				foreach (System.Data.DataRow rowReservation in tableReservations.Rows)
				{
					ResID = SdlDB.SQLGetId(rowReservation[0]);
					var item = new ListViewItem(ResID.ToString());
					item.SubItems.Add(SdlDB.SQLGetString(rowReservation[1]));
					item.SubItems.Add(SdlDB.SQLGetDateTime(rowReservation[2]).ToString("dd MMMM yyyy"));
					item.SubItems.Add(SdlDB.SQLGetDateTime(rowReservation[3]).ToString("dd MMMM yyyy"));
					// The ID is kept in Tag as well as in the first column, so addGroupToConf can
					// convert it back without parsing text.
					item.Tag = ResID;

					listViewConferences.Items.Add(item);
				} // end foreach (System.Data.DataRow rowReservation in tableReservations.Rows)
				listViewConferences.EndUpdate();
			}
			catch (Exception ee)
			{
				throw new Exception(ee.Message);
			}
		}
	
		private void Close_Button_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			addGroupToConf();
		}

		private void listViewConferences_DoubleClick(object sender, System.EventArgs e)
		{
			addGroupToConf();
		}

		private void addGroupToConf()
		{
			// With no row selected this does nothing and the form stays open.
			if (listViewConferences.SelectedItems.Count > 0)
			{
				mConfID = Convert.ToInt32(listViewConferences.SelectedItems[0].Tag);
				SdlDB.DBServer.AddActivity("User added group #" + listViewConferences.FocusedItem.SubItems[0].Text + " to conference", ActivityCategory.Group,
											-1, SdlCache.ActiveUserID);
				this.Close();
			}		
		}

		#region Windows Form Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.listViewConferences = new System.Windows.Forms.ListView();
            this.columnHeaderFolio = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderArrival = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDeparture = new System.Windows.Forms.ColumnHeader();
            this.AddButton = new System.Windows.Forms.Button();
            this.Close_Button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewConferences
            // 
            this.listViewConferences.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewConferences.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFolio,
            this.columnHeaderName,
            this.columnHeaderArrival,
            this.columnHeaderDeparture});
            this.listViewConferences.FullRowSelect = true;
            this.listViewConferences.GridLines = true;
            this.listViewConferences.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewConferences.Location = new System.Drawing.Point(13, 13);
            this.listViewConferences.Name = "listViewConferences";
            this.listViewConferences.Size = new System.Drawing.Size(405, 202);
            this.listViewConferences.TabIndex = 0;
            this.listViewConferences.UseCompatibleStateImageBehavior = false;
            this.listViewConferences.View = System.Windows.Forms.View.Details;
            this.listViewConferences.DoubleClick += new System.EventHandler(this.listViewConferences_DoubleClick);
            // 
            // columnHeaderFolio
            // 
            this.columnHeaderFolio.Text = "Folio";
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 150;
            // 
            // columnHeaderArrival
            // 
            this.columnHeaderArrival.Text = "Arrival Date";
            this.columnHeaderArrival.Width = 90;
            // 
            // columnHeaderDeparture
            // 
            this.columnHeaderDeparture.Text = "Departure Date";
            this.columnHeaderDeparture.Width = 90;
            // 
            // AddButton
            // 
            this.AddButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AddButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.AddButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AddButton.Location = new System.Drawing.Point(223, 221);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(110, 25);
            this.AddButton.TabIndex = 1;
            this.AddButton.Text = "Add to Conference";
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // Close_Button
            // 
            this.Close_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Close_Button.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.Close_Button.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Close_Button.Location = new System.Drawing.Point(338, 221);
            this.Close_Button.Name = "Close_Button";
            this.Close_Button.Size = new System.Drawing.Size(80, 25);
            this.Close_Button.TabIndex = 2;
            this.Close_Button.Text = "Close";
            this.Close_Button.Click += new System.EventHandler(this.Close_Button_Click);
            // 
            // SulConfList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 258);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.Close_Button);
            this.Controls.Add(this.listViewConferences);
            this.MinimumSize = new System.Drawing.Size(436, 190);
            this.Name = "SulConfList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Conferences";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
