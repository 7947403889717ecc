/*
 * Shows, for the active venue, how many rooms of each active 24-hour accommodation product type
 * are free on each night of a chosen month. The year and month combos pick the month, and the back
 * and next buttons step it. Each change reloads the grid through loadAvailData. mIgnoreEvents
 * suppresses the combo handlers while code sets both combos, so only one reload runs per change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	public class SolberexAvailability : FormTemplate
	{
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.ComboBox YearCombo;
		private System.Windows.Forms.ComboBox MonthCombo;
		private System.Windows.Forms.Button MonthBackButton;
		private System.Windows.Forms.Button MonthNextButton;
		private System.Windows.Forms.ListView AvailListView;

		/// <summary>
		/// Starts true so combo changes made before the columns exist do not trigger a load.
		/// </summary>
		private bool		mIgnoreEvents = true;

		#region Standard
		private System.ComponentModel.Container components = null;
		public SolberexAvailability()
		{
			InitializeComponent();
			
			if (!SdlDB.Active)
				return;

			mIgnoreEvents = true;

			YearCombo.Text = System.DateTime.Today.Year.ToString();
			// Combo indices 0 to 11 stand for months 1 to 12; loadAvailData adds the 1 back.
			MonthCombo.SelectedIndex = System.DateTime.Today.Month -1;

			createColumns();

			mIgnoreEvents = false;

			loadAvailData();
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
		#endregion
		#region Component Designer generated code
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexAvailability));
            this.CloseButton = new System.Windows.Forms.Button();
            this.YearCombo = new System.Windows.Forms.ComboBox();
            this.MonthCombo = new System.Windows.Forms.ComboBox();
            this.MonthBackButton = new System.Windows.Forms.Button();
            this.MonthNextButton = new System.Windows.Forms.Button();
            this.AvailListView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // YearCombo
            // 
            resources.ApplyResources(this.YearCombo, "YearCombo");
            this.YearCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.YearCombo.Items.AddRange(new object[] {
            resources.GetString("YearCombo.Items"),
            resources.GetString("YearCombo.Items1"),
            resources.GetString("YearCombo.Items2"),
            resources.GetString("YearCombo.Items3"),
            resources.GetString("YearCombo.Items4"),
            resources.GetString("YearCombo.Items5"),
            resources.GetString("YearCombo.Items6"),
            resources.GetString("YearCombo.Items7"),
            resources.GetString("YearCombo.Items8"),
            resources.GetString("YearCombo.Items9"),
            resources.GetString("YearCombo.Items10"),
            resources.GetString("YearCombo.Items11"),
            resources.GetString("YearCombo.Items12"),
            resources.GetString("YearCombo.Items13"),
            resources.GetString("YearCombo.Items14"),
            resources.GetString("YearCombo.Items15"),
            resources.GetString("YearCombo.Items16"),
            resources.GetString("YearCombo.Items17"),
            resources.GetString("YearCombo.Items18"),
            resources.GetString("YearCombo.Items19"),
            resources.GetString("YearCombo.Items20")});
            this.YearCombo.Name = "YearCombo";
            this.YearCombo.SelectedIndexChanged += new System.EventHandler(this.YearCombo_SelectedIndexChanged);
            // 
            // MonthCombo
            // 
            resources.ApplyResources(this.MonthCombo, "MonthCombo");
            this.MonthCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MonthCombo.Items.AddRange(new object[] {
            resources.GetString("MonthCombo.Items"),
            resources.GetString("MonthCombo.Items1"),
            resources.GetString("MonthCombo.Items2"),
            resources.GetString("MonthCombo.Items3"),
            resources.GetString("MonthCombo.Items4"),
            resources.GetString("MonthCombo.Items5"),
            resources.GetString("MonthCombo.Items6"),
            resources.GetString("MonthCombo.Items7"),
            resources.GetString("MonthCombo.Items8"),
            resources.GetString("MonthCombo.Items9"),
            resources.GetString("MonthCombo.Items10"),
            resources.GetString("MonthCombo.Items11")});
            this.MonthCombo.Name = "MonthCombo";
            this.MonthCombo.SelectedIndexChanged += new System.EventHandler(this.MonthCombo_SelectedIndexChanged);
            // 
            // MonthBackButton
            // 
            resources.ApplyResources(this.MonthBackButton, "MonthBackButton");
            this.MonthBackButton.Name = "MonthBackButton";
            this.MonthBackButton.Click += new System.EventHandler(this.MonthBackButton_Click);
            // 
            // MonthNextButton
            // 
            resources.ApplyResources(this.MonthNextButton, "MonthNextButton");
            this.MonthNextButton.Name = "MonthNextButton";
            this.MonthNextButton.Click += new System.EventHandler(this.MonthNextButton_Click);
            // 
            // AvailListView
            // 
            resources.ApplyResources(this.AvailListView, "AvailListView");
            this.AvailListView.FullRowSelect = true;
            this.AvailListView.GridLines = true;
            this.AvailListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.AvailListView.HideSelection = false;
            this.AvailListView.MultiSelect = false;
            this.AvailListView.Name = "AvailListView";
            this.AvailListView.UseCompatibleStateImageBehavior = false;
            this.AvailListView.View = System.Windows.Forms.View.Details;
            // 
            // SolberexAvailability
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.AvailListView);
            this.Controls.Add(this.MonthNextButton);
            this.Controls.Add(this.MonthBackButton);
            this.Controls.Add(this.YearCombo);
            this.Controls.Add(this.MonthCombo);
            this.Controls.Add(this.CloseButton);
            this.MaximizeBox = false;
            this.Name = "SolberexAvailability";
            this.ResumeLayout(false);

		}
		#endregion
		private void createColumns()
		{
			if (AvailListView.Columns.Count > 0)
				return;

			AvailListView.Columns.Add("Product Type", 100, HorizontalAlignment.Left);

			// All 31 day columns are created once; days past the month's length are left blank
			// when loading.
			for	(int col = 1; col <=31 ; col++)
			{
				AvailListView.Columns.Add(col.ToString(), 40, HorizontalAlignment.Center);
			}

		}

		// The rooms of each room type that are free on each night of the month chosen.
		private void loadAvailData()
		{
			if (MonthCombo.SelectedIndex < 0 || YearCombo.Text.Length == 0)
				return;
			// Controls are disabled under a wait cursor during the database calls and re-enabled
			// at the end.
			enableAll(false);
			DateTime first = new DateTime(Convert.ToInt32(YearCombo.Text), MonthCombo.SelectedIndex + 1, 1);
			int days = DateTime.DaysInMonth(first.Year, first.Month);
			// One reservation list per night, each covering that day to the next.
			List<int>[] booked = new List<int>[days];
			for (int day = 0; day < days; day++)
				booked[day] = SdlDB.DBServer.CountReservationsOnAllProducts(first.AddDays(day), first.AddDays(day + 1), "", "", -1);

			AvailListView.BeginUpdate();
			AvailListView.Items.Clear();
			foreach (SdhProductType type in SdlCache.ProductTypes)
			{
				// Only active, 24-hour accommodation types of the active venue get a row.
				if (!type.IsActive || !type.Is24Hours || type.ProductTypeType != ProductTypeTypes.Accommodation || type.VenueID != SdlCache.ActiveVenueID)
					continue;
				ListViewItem item = new ListViewItem(type.Name);
				for (int day = 0; day < 31; day++)
				{
					int free = 0;
					// The day < days test skips counting for columns past the month's end, so a
					// 30-day month leaves column 31 blank. booked[day][i] is read with the same
					// index as SdlCache.Products, so the code relies on each list following that
					// product order. A product counts as free when its entry is 0.
					for (int i = 0; day < days && i < SdlCache.Products.Count; i++)
						if (SdlCache.Products[i].ProductTypeID == type.ProductTypeID && SdlCache.Products[i].IsActive && !SdlCache.Products[i].IsHidden && booked[day][i] == 0)
							free++;
					item.SubItems.Add(day < days ? free.ToString() : "");
				}
				AvailListView.Items.Add(item);
			}
			AvailListView.EndUpdate();
			enableAll(true);
		}

		private void enableAll(bool enable)
		{
			if (!enable)
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			}

			foreach (Control c in this.Controls)
			{
				c.Enabled = enable;
			}
			if (enable)
			{
				// Shrinking and restoring the width by one pixel triggers a resize, so the form
				// redraws.
				this.Width -=1;
				this.Width +=1;
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
			
			// Processes pending window messages so the cursor and enabled state show during the
			// load.
			Application.DoEvents();
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void MonthCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (mIgnoreEvents)
				return;
			loadAvailData();
		}
		private void YearCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (mIgnoreEvents)
				return;
			loadAvailData();
		}

		private void MonthBackButton_Click(object sender, System.EventArgs e)
		{
			changeDate(false);		
		}
		
		private void MonthNextButton_Click(object sender, System.EventArgs e)
		{
			changeDate(true);
		}

		private void changeDate(bool add)
		{
			mIgnoreEvents = true;
			if (add)
			{
				// From December the month wraps to January of the next year item, but only if one
				// exists; otherwise nothing changes.
				if (MonthCombo.SelectedIndex ==11)
				{
					if (YearCombo.SelectedIndex < YearCombo.Items.Count - 1)
					{
						MonthCombo.SelectedIndex = 0;
						YearCombo.SelectedIndex++;
					}
				}
				else
				{
					MonthCombo.SelectedIndex++;
				}
			}
			else
			{
				// From January the month goes to December and the year item steps back by one.
				if (MonthCombo.SelectedIndex ==0)
				{
					MonthCombo.SelectedIndex = 11;
					YearCombo.SelectedIndex--;
				}
				else
				{
					MonthCombo.SelectedIndex--;
				}
			}

			mIgnoreEvents = false;

			// A single reload runs after both combos are set, since their handlers were
			// suppressed.
			loadAvailData();
		}
	}
}
