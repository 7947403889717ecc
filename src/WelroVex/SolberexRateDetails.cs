/*
 * Shows one rate name's prices for a product type as a grid, with one column per day and one row
 * per price category. initialise walks the dates and reloads month rates whenever a day falls
 * outside the month held. For each day it appends one sub-item to the rows, through addRateDetail
 * when a rate matches the product type or addEmptyValue otherwise. The row fields collect their
 * sub-items first. Only the group matching the last matched rate type is added to the list view at
 * the end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SdlBase ;
using SdlBase.SemperWCF ;

namespace WelroVex
{
	public class SolberexRateDetails : FormTemplate
	{
		private ListView listViewRates;

		/// <summary>
		/// Each field is one display row whose sub-items become the day columns in order.
		/// addEmptyValue fills all 17 rows, while addRateDetail fills only the rows of its rate
		/// type.
		/// </summary>
		private ListViewItem adult1 = new ListViewItem("Adult1");
		private ListViewItem adult2 = new ListViewItem("Adult2");
		private ListViewItem adult3 = new ListViewItem("Adult3");
		private ListViewItem adult4 = new ListViewItem("Adult4");
		private ListViewItem adult5 = new ListViewItem("Adult5");
		private ListViewItem adult6 = new ListViewItem("Adult6");
		private ListViewItem adult7 = new ListViewItem("Adult7");
		private ListViewItem adult8 = new ListViewItem("Adult8");
		private ListViewItem adult9p = new ListViewItem("Adult9p");
		private ListViewItem child1 = new ListViewItem("Child1");
		private ListViewItem child2 = new ListViewItem("Child2");
		private ListViewItem child3 = new ListViewItem("Child3");

		private ListViewItem adultpp = new ListViewItem("Adultpp");
		private ListViewItem child1pp = new ListViewItem("Child1pp");
		private ListViewItem child2pp = new ListViewItem("Child2pp");
		private ListViewItem child3pp = new ListViewItem("Child3pp");

		private ListViewItem unit = new ListViewItem("Unit");
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Start and end are the same date, so the day count is 0 and is clamped to one column.
		/// </summary>
		public SolberexRateDetails(int pRateNameID, int pProdTypeID, DateTime pDate)
		{
			InitializeComponent();
			initialise(pRateNameID, pProdTypeID, pDate, pDate);
		}

		public SolberexRateDetails(int pRateNameID, int pProdTypeID, DateTime pStartDate, DateTime pEndDate)
		{
			InitializeComponent();
			initialise(pRateNameID, pProdTypeID, pStartDate, pEndDate);
		}

		private void initialise(int pRateNameID, int pProdTypeID, DateTime pStartDate, DateTime pEndDate)
		{
			
			SdhProductType myPT = SdlCache.GetProductType(pProdTypeID) ;
			SdhMonthRates myMR = SdlDB.DBServer.LoadAllMonthRates1(pStartDate.Month, pStartDate.Year, pRateNameID);
			// The end date is exclusive. For example, 1 to 4 March gives 3 columns: 01/03, 02/03
			// and 03/03.
			int myCnt = (pEndDate - pStartDate).Days ;
			if (myCnt <= 0)
				myCnt = 1 ;
			// This starts one below the start day because it is incremented at the top of each
			// loop. It carries the 1-based day of the month into addRateDetail.
			int myDay = pStartDate.Day - 1 ;
			// Each matching rate overwrites this, so the rows shown follow the last matched day.
			// If nothing matches, the Adult rows are shown.
			int myRateType = 2 ; // default Adult rate

			if (myPT != null)
				this.Text += " - " + myPT.Name + " / " + myPT.Description ;
			
			listViewRates.BeginUpdate();
			listViewRates.Items.Clear();
			listViewRates.Columns.Add("Type");
 			for (int i = 0 ; i < myCnt ; ++i)
 			{
				++myDay ;
				listViewRates.Columns.Add(pStartDate.AddDays(i).ToString("dd/MM"));
				// When the start month had no data, a reload is tried only when the walk reaches
				// the 1st of a later month.
				if ((myMR == null || myMR.mRateVals == null) && i > 0 && pStartDate.AddDays(i).Day == 1)
				{
					myMR = SdlDB.DBServer.LoadAllMonthRates1(pStartDate.AddDays(i).Month, pStartDate.AddDays(i).Year, pRateNameID);
					myDay = 1 ;
				}
				if (myMR == null || myMR.mRateVals == null)
					addEmptyValue() ;
				else
				{
					// Days advance one at a time, so the month held first differs from the current
					// date on the 1st of the next month. For example, starting 30 Jan over 3 days,
					// i=2 is 1 Feb, which reloads February and resets myDay to 1.
					if (myMR.mRateVals[0].mMonth != pStartDate.AddDays(i).Month || myMR.mRateVals[0].mYear != pStartDate.AddDays(i).Year)
					{
						if (!SdlDB.DBServer.LoadMonthRates(ref myMR, pRateNameID, pStartDate.AddDays(i).Month, pStartDate.AddDays(i).Year))
						{
							addEmptyValue() ;
							continue ;
						}
						if (myMR == null || myMR.mRateVals == null)
						{
							addEmptyValue() ;
							continue ;
						}
						myDay = 1 ;
					}

					int j ;
					for (j = 0 ; j < myMR.mRateVals.Count ; ++j)
					{
						if (myMR.mRateVals[j].mProductTypeID == pProdTypeID)
						{
							myRateType = myMR.mRateVals[j].mRateType ;
							addRateDetail(myDay, myMR.mRateVals[j]) ;
							break ;
						}
					}
					// The inner loop ran to the end without a match for this product type, so the
					// column gets zeros.
					if (j == myMR.mRateVals.Count)
						addEmptyValue() ;
				}
			}

			// Only one group is shown. The zeros that addEmptyValue adds to the other groups stay
			// out of the view.
			if (myRateType == 2) // Adult
			{
				listViewRates.Items.Add(adult1) ;
				listViewRates.Items.Add(adult2) ;
				listViewRates.Items.Add(adult3) ;
				listViewRates.Items.Add(adult4) ;
				listViewRates.Items.Add(adult5) ;
				listViewRates.Items.Add(adult6) ;
				listViewRates.Items.Add(adult7) ;
				listViewRates.Items.Add(adult8) ;
				listViewRates.Items.Add(adult9p) ;
				listViewRates.Items.Add(child1) ;
				listViewRates.Items.Add(child2) ;
				listViewRates.Items.Add(child3) ;
			}
			else if (myRateType == 1) // Per Person
			{
				listViewRates.Items.Add(adultpp) ;
				listViewRates.Items.Add(child1pp) ;
				listViewRates.Items.Add(child2pp) ;
				listViewRates.Items.Add(child3pp) ;
			}
			else if (myRateType == 0) // Unit
			{
				listViewRates.Items.Add(unit) ;
			}
			listViewRates.EndUpdate();

			// Keeps the rate window above other windows once it is filled.
			this.TopMost = true ;
			this.BringToFront() ;
		}

		/// <summary>
		/// pIndex is a 1-based day of the month. For example, day 15 reads element 14 of each rate
		/// array.
		/// </summary>
		private void addRateDetail(int pIndex, SdhMonthRates.kRateVals rate)
		{
			pIndex-- ;
			if (rate.mRateType == 2)
			{
				adult1.SubItems.Add(rate.mAdult1[pIndex].ToString()) ;
				adult2.SubItems.Add(rate.mAdult2[pIndex].ToString()) ;
				adult3.SubItems.Add(rate.mAdult3[pIndex].ToString()) ;
				adult4.SubItems.Add(rate.mAdult4[pIndex].ToString()) ;
				adult5.SubItems.Add(rate.mAdult5[pIndex].ToString()) ;
				adult6.SubItems.Add(rate.mAdult6[pIndex].ToString()) ;
				adult7.SubItems.Add(rate.mAdult7[pIndex].ToString()) ;
				adult8.SubItems.Add(rate.mAdult8[pIndex].ToString()) ;
				adult9p.SubItems.Add(rate.mAdult9p[pIndex].ToString()) ;
				child1.SubItems.Add(rate.mChild1[pIndex].ToString()) ;
				child2.SubItems.Add(rate.mChild2[pIndex].ToString()) ;
				child3.SubItems.Add(rate.mChild3[pIndex].ToString()) ;
			}
			else if (rate.mRateType == 1)
			{
				adultpp.SubItems.Add(rate.mAdultpp[pIndex].ToString()) ;
				child1pp.SubItems.Add(rate.mChild1pp[pIndex].ToString()) ;
				child2pp.SubItems.Add(rate.mChild2pp[pIndex].ToString()) ;
				child3pp.SubItems.Add(rate.mChild3pp[pIndex].ToString()) ;
			}
			else if (rate.mRateType == 0)
				unit.SubItems.Add(rate.mUnit[pIndex].ToString()) ;
		}

		/// <summary>
		/// Adds "0.00" to every row, whatever the rate type, so the shown group keeps one cell per
		/// day column.
		/// </summary>
		private void addEmptyValue()
		{
			adult1.SubItems.Add("0.00") ;
			adult2.SubItems.Add("0.00") ;
			adult3.SubItems.Add("0.00") ;
			adult4.SubItems.Add("0.00") ;
			adult5.SubItems.Add("0.00") ;
			adult6.SubItems.Add("0.00") ;
			adult7.SubItems.Add("0.00") ;
			adult8.SubItems.Add("0.00") ;
			adult9p.SubItems.Add("0.00") ;
			child1.SubItems.Add("0.00") ;
			child2.SubItems.Add("0.00") ;
			child3.SubItems.Add("0.00") ;
			adultpp.SubItems.Add("0.00") ;
			child1pp.SubItems.Add("0.00") ;
			child2pp.SubItems.Add("0.00") ;
			child3pp.SubItems.Add("0.00") ;
			unit.SubItems.Add("0.00") ;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.listViewRates = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// listViewRates
			// 
			this.listViewRates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewRates.FullRowSelect = true;
			this.listViewRates.GridLines = true;
			this.listViewRates.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewRates.HideSelection = false;
			this.listViewRates.Location = new System.Drawing.Point(12, 12);
			this.listViewRates.Name = "listViewRates";
			this.listViewRates.Size = new System.Drawing.Size(570, 232);
			this.listViewRates.TabIndex = 0;
			this.listViewRates.UseCompatibleStateImageBehavior = false;
			this.listViewRates.View = System.Windows.Forms.View.Details;
			// 
			// SolberexRateDetails
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(594, 252);
			this.Controls.Add(this.listViewRates);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MinimumSize = new System.Drawing.Size(600, 280);
			this.Name = "SolberexRateDetails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = " Rate Info";
			this.ResumeLayout(false);

		}
	}
}
