/*
 * Finds accommodation product transactions that are not cancelled, carry a reservation ID, and
 * have no active reservation for their product covering their effective date. It shows how many
 * there are, lists them in a spreadsheet, and cancels them. The constructor counts the rows and
 * enables the report button when any are found. ReportButton_Click builds the sheet through
 * printEstHeaderInfo, printReport, printTrans and printDetailedInfo, which share the mRow/mCol
 * cursor and the running totals. It then enables FixTransButton, whose handler re-runs the same
 * filter and cancels each matching transaction.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using ShInterface;
using ShMSOffice;

namespace WelroVex {
	/// <summary>
	/// Summary description for SolberexCheckCharges.
	/// </summary>
	public class SolberexCheckCharges : SdlBase.FormTemplate {
		System.Windows.Forms.Button Close_Button;
		System.Windows.Forms.Label DescriptionLabel;
		/// <summary>
		/// The constructor enables this button when the count is above zero; ReportButton_Click
		/// enables FixTransButton once a report has been shown.
		/// </summary>
		System.Windows.Forms.Button ReportButton;
		System.Windows.Forms.Button FixTransButton;

		///*****************************************************************************/
		///*****************************  Fields   *************************************/
		///*****************************************************************************/
		private ClosedXML mExcelView = null;
		/// <summary>
		/// Sheet cursor shared by every print method; rows advance as lines are written, and the
		/// column is reset to 1 at the start of each line.
		/// </summary>
		int mRow = 1;
		int mCol = 0;
		/// <summary>
		/// Replaced by each row with a positive reservation ID in printDetailedInfo, and read later
		/// in that same row for the guest name.
		/// </summary>
		SdhReservation mReservation = SdlBase.SdlDB.DBServer.LoadReservation();
		/// <summary>
		/// Running totals summed in printDetailedInfo, reset in printReport and written to the
		/// totals row.
		/// </summary>
		decimal mTotalProducts = 0;
		decimal mTotalTax = 0;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SolberexCheckCharges() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Matches rows with no cancelling transaction, a product and a reservation ID, where
			// the product is an Accommodation type. It also requires that no active reservation
			// for that product has DateArrival <= DateEffective < DateDepart. Because the
			// departure test is strict, a charge effective on the departure date counts as
			// uncovered.
			string sql = "WHERE (Cancel_TransactionID IS NULL) AND (ProductID IS NOT NULL) AND (ProductID NOT IN (SELECT ProductID FROM SdReservations WHERE (IsActive = " + SdlDB.SQLBoolean(true) + ") AND (SdTransactions.ProductID = ProductID) AND (DateArrival <= SdTransactions.DateEffective) AND (DateDepart > SdTransactions.DateEffective))) AND (ReservationID IS NOT NULL) AND (ProductID IN (SELECT SdlProducts.ProductID FROM SdlProducts INNER JOIN SdlProductTypes ON SdlProducts.ProductTypeID = SdlProductTypes.ProductTypeID WHERE (SdlProductTypes.ProductTypeType = " + ((int)(SdlBase.SemperWCF.Enums.ProductTypes.Accommodation)).ToString() + ")))";

			// The filter is passed as a WHERE clause for SdTransactions; FixTransButton_Click and
			// printTrans repeat the same conditions.
			int rowsOff = SdlDB.DBServer.CountRows("SdTransactions", sql);

			if (rowsOff > 0) {
				DescriptionLabel.Text = "There are " + rowsOff.ToString() + " transactions without reservations.\n\n" + "Please click the Generate Report button to print out the erroneous transactions, then click the Fix Transactions button.";
				ReportButton.Enabled = true;
			} else {
				DescriptionLabel.Text = "There are 0 transactions without reservations.";
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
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
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexCheckCharges));
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.Close_Button = new System.Windows.Forms.Button();
			this.ReportButton = new System.Windows.Forms.Button();
			this.FixTransButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// DescriptionLabel
			// 
			resources.ApplyResources(this.DescriptionLabel, "DescriptionLabel");
			this.DescriptionLabel.Name = "DescriptionLabel";
			// 
			// Close_Button
			// 
			resources.ApplyResources(this.Close_Button, "Close_Button");
			this.Close_Button.Name = "Close_Button";
			this.Close_Button.Click += new System.EventHandler(this.Close_Button_Click);
			// 
			// ReportButton
			// 
			resources.ApplyResources(this.ReportButton, "ReportButton");
			this.ReportButton.Name = "ReportButton";
			this.ReportButton.Click += new System.EventHandler(this.ReportButton_Click);
			// 
			// FixTransButton
			// 
			resources.ApplyResources(this.FixTransButton, "FixTransButton");
			this.FixTransButton.Name = "FixTransButton";
			this.FixTransButton.Click += new System.EventHandler(this.FixTransButton_Click);
			// 
			// SolberexCheckCharges
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.FixTransButton);
			this.Controls.Add(this.ReportButton);
			this.Controls.Add(this.Close_Button);
			this.Controls.Add(this.DescriptionLabel);
			this.Name = "SolberexCheckCharges";
			this.ResumeLayout(false);

		}
		#endregion
		private void Close_Button_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		private void ReportButton_Click(object sender, System.EventArgs e) {
			// Nothing is built while the database is inactive.
			if (!SdlBase.SdlDB.Active) return;
			// The current cursor is saved so it can be restored after the wait cursor.
			Cursor cursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			// Layout trace: the venue name goes on row 1, leaving mRow at 2. The title goes on row
			// 2 at column 1, since printEstHeaderInfo set mCol to 1, and mRow becomes 3. The
			// column headers then go on row 3 and data starts on row 4.
			mExcelView = new ClosedXML("Transactions without reservations");
			this.printEstHeaderInfo();
			mExcelView.setCellValue(mRow++, mCol, "Transactions without reservations");
			mCol = 1;
			this.printReport();
			mExcelView.showExcel();
			this.Cursor = cursor;
			// The fix step is offered only after the erroneous rows have been reported.
			FixTransButton.Enabled = true;
		}

		private void FixTransButton_Click(object sender, System.EventArgs e) {
			if (!SdlBase.SdlDB.Active) return;
			string sql;
			// A single transaction object is reused as the load target for every ID in the loop.
			SdhTransaction trxOpen = SdlDB.DBServer.LoadTransaction(TransactionTypes.Product);

			try {
				// Same filter as the constructor's count, returning only IDs so each transaction
				// can be loaded and cancelled one at a time.
				sql = "SELECT TransactionID FROM SdTransactions WHERE (Cancel_TransactionID IS NULL) AND (ProductID IS NOT NULL) AND (ProductID NOT IN (SELECT ProductID FROM SdReservations WHERE (IsActive = " + SdlDB.SQLBoolean(true) + ") AND (SdTransactions.ProductID = ProductID) AND (DateArrival <= SdTransactions.DateEffective) AND (DateDepart > SdTransactions.DateEffective))) AND (ReservationID IS NOT NULL) AND (ProductID IN (SELECT SdlProducts.ProductID FROM SdlProducts INNER JOIN SdlProductTypes ON SdlProducts.ProductTypeID = SdlProductTypes.ProductTypeID WHERE (SdlProductTypes.ProductTypeType = " + ((int)(SdlBase.SemperWCF.Enums.ProductTypes.Accommodation)).ToString() + "))) ORDER BY ReservationID";
				DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sql));
				foreach (DataRow dr in dt.Rows) {
					// A row whose load fails is skipped and is not cancelled.
					if (SdlDB.DBServer.LoadTransaction1(ref trxOpen, SdlDB.SQLGetId(dr[0]))) {
						SdlDB.DBServer.CancelTransaction(trxOpen, "Invalid Transaction", SdlCache.ActiveUserID);
					}
				}
			} catch (System.Exception ex) {
				// Any failure is wrapped with its cause. Transactions cancelled earlier in the
				// loop are not reverted by this method.
				throw new System.Exception("Could not fix active transactions", ex);
			}

			// Reached only if the loop finished without an exception; the form then closes.
			MessageBox.Show(this, SdlResources.getValue("strSuccessFixTrans"), SdlResources.getValue("strHFixTrans"), MessageBoxButtons.OK, MessageBoxIcon.Information);
			this.Close();
		}

		///*****************************************************************************/
		///*****************************  Generate Excel Spreadsheet   *****************/
		///*****************************************************************************/
		private void printEstHeaderInfo() {
			mCol = 1;
			// Row styling is applied before the venue name is written into column 1.
			mExcelView.setRowFontBold(mRow);
			mExcelView.setRowFontSize(mRow, 10);
			mExcelView.setCellValue(mRow, mCol, SdlCache.ActiveVenueName);
			mRow++;
		}

		private void printReport() {
			// Totals are reset before printing, so each report sums only its own rows.
			mTotalProducts = mTotalTax = 0;
			printTrans();
		}

		private void printTransDetailsHeader() {
			//set orientation to landscape:
			mExcelView.setPageOrientation(true);

			mExcelView.setRowFontBold(mRow);

			//****************************column 1
			mExcelView.setColFormat(mCol, "@");
			mExcelView.setColFontSize(mCol, 8);
			mExcelView.setColAlignment(mCol, System.Windows.Forms.HorizontalAlignment.Left);
			mExcelView.setColWidth(mCol, 9);
			mExcelView.setCellValue(mRow, mCol++, "Folio");

			//****************************column 2
			mExcelView.setColFormat(mCol, "dd MMMM yy");
			mExcelView.setColFontSize(mCol, 8);
			mExcelView.setColAlignment(mCol, System.Windows.Forms.HorizontalAlignment.Left);
			mExcelView.setColWidth(mCol, 14);
			mExcelView.setCellValue(mRow, mCol++, "Effective");

			//****************************column 3
			mExcelView.setColFormat(mCol, "@");
			mExcelView.setColFontSize(mCol, 8);
			mExcelView.setColAlignment(mCol, System.Windows.Forms.HorizontalAlignment.Left);
			mExcelView.setColWidth(mCol, 14);
			mExcelView.setCellValue(mRow, mCol++, "Capture");

			//****************************column 4
			mExcelView.setColFormat(mCol, "dd MMMM yy");
			mExcelView.setColFontSize(mCol, 8);
			mExcelView.setColAlignment(mCol, System.Windows.Forms.HorizontalAlignment.Left);
			mExcelView.setColWidth(mCol, 14);
			mExcelView.setCellValue(mRow, mCol++, "Arrival");

			//****************************column 5
			mExcelView.setColFormat(mCol, "dd MMMM yy");
			mExcelView.setColFontSize(mCol, 8);
			mExcelView.setColAlignment(mCol, System.Windows.Forms.HorizontalAlignment.Left);
			mExcelView.setColWidth(mCol, 14);
			mExcelView.setCellValue(mRow, mCol++, "Departure");

			//****************************column 6
			mExcelView.setColFormat(mCol, "@");
			mExcelView.setColFontSize(mCol, 8);
			mExcelView.setColAlignment(mCol, System.Windows.Forms.HorizontalAlignment.Left);
			mExcelView.setColWidth(mCol, 10);
			mExcelView.setCellValue(mRow, mCol++, "Name");

			//****************************column 7
			mExcelView.setColFormat(mCol, "@");
			mExcelView.setColFontSize(mCol, 8);
			mExcelView.setColAlignment(mCol, System.Windows.Forms.HorizontalAlignment.Left);
			mExcelView.setColWidth(mCol, 12);
			mExcelView.setCellValue(mRow, mCol++, "Description");

			//****************************column 8
			mExcelView.setColFormat(mCol, "0.00");
			mExcelView.setColFontSize(mCol, 8);
			mExcelView.setColAlignment(mCol, System.Windows.Forms.HorizontalAlignment.Right);
			mExcelView.setColWidth(mCol, 10);
			mExcelView.setCellValue(mRow, mCol++, "Tax");

			//****************************column 9
			mExcelView.setColFormat(mCol, "0.00");
			mExcelView.setColFontSize(mCol, 8);
			mExcelView.setColAlignment(mCol, System.Windows.Forms.HorizontalAlignment.Right);
			mExcelView.setColWidth(mCol, 10);
			mExcelView.setCellValue(mRow, mCol++, "Amount");

			//****************************column 10
			mExcelView.setColFormat(mCol, "0.00");
			mExcelView.setColFontSize(mCol, 8);
			mExcelView.setColAlignment(mCol, System.Windows.Forms.HorizontalAlignment.Left);
			mExcelView.setColWidth(mCol, 12);
			mExcelView.setCellValue(mRow, mCol++, "Account");

			//****************************column 11
			mExcelView.setColFormat(mCol, "@");
			mExcelView.setColFontSize(mCol, 8);
			mExcelView.setColAlignment(mCol, System.Windows.Forms.HorizontalAlignment.Left);
			mExcelView.setColWidth(mCol, 12);
			mExcelView.setCellValue(mRow, mCol++, "Guest");

			//****************************column 12
			mExcelView.setColFormat(mCol, "@");
			mExcelView.setColFontSize(mCol, 8);
			mExcelView.setColAlignment(mCol, System.Windows.Forms.HorizontalAlignment.Left);
			mExcelView.setColWidth(mCol, 12);
			mExcelView.setCellValue(mRow, mCol++, "User");

			// Detail rows start on the line after the headers, back at column 1.
			mRow++;
			mCol = 1;
		}

		private void printTrans() {
			printTransDetailsHeader();
			mCol = 1;

			string sql;

			try {
				sql = "SELECT  ReservationID, DateEffective, DateCreated, ProductID, Comments, AccountID, IsCashSale, (Tax1),  Amount, UserID FROM SdTransactions WHERE (Cancel_TransactionID IS NULL) AND (ProductID IS NOT NULL) AND (ProductID NOT IN (SELECT ProductID FROM SdReservations WHERE (IsActive = " + SdlDB.SQLBoolean(true) + ") AND (SdTransactions.ProductID = ProductID) AND (DateArrival <= SdTransactions.DateEffective) AND (DateDepart > SdTransactions.DateEffective))) AND (ReservationID IS NOT NULL) AND (ProductID IN (SELECT SdlProducts.ProductID FROM SdlProducts INNER JOIN SdlProductTypes ON SdlProducts.ProductTypeID = SdlProductTypes.ProductTypeID WHERE (SdlProductTypes.ProductTypeType = " + ((int)(SdlBase.SemperWCF.Enums.ProductTypes.Accommodation)).ToString() + "))) ORDER BY ReservationID";
				// Rows are ordered by ReservationID, so charges for the same reservation appear
				// together.
				DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sql));
				printDetailedInfo(dt);
			} catch (System.Exception ex) {
				// Rethrows with the same message and keeps the original exception as the inner
				// one.
				throw new Exception(ex.Message, ex);
			}
		}

		private void printDetailedInfo(DataTable dt) {
			// Each row fills 12 columns left to right. mCol advances even when a cell is left
			// empty, so every value stays under its header. For example, a row without an account
			// leaves column 10 blank and still writes the guest in column 11.
			foreach (DataRow dr in dt.Rows) {

				//Reservation Id
				//Only work if we have a reservationId
				if ((int)SdlDB.SQLGetId(dr[0]) > 0) {
					mExcelView.setCellValue(mRow, mCol, SdlDB.SQLGetId(dr[0]));
					mCol++;
				} else mCol++;

				//Effective Transaction Date
				mExcelView.setCellValue(mRow, mCol, SdlDB.SQLGetDateTime(dr[1]).ToShortDateString());
				mCol++;

				//Date Captured
				mExcelView.setCellValue(mRow, mCol, SdlDB.SQLGetDateTime(dr[2]));
				mCol++;
				// The reservation is loaded only for a positive ID and kept in mReservation, which
				// the Guest column below also uses.
				if ((int)SdlDB.SQLGetId(dr[0]) > 0) {
					mReservation = SdlDB.DBServer.LoadReservation1((int)SdlDB.SQLGetId(dr[0]));
					//Date Arrival
					mExcelView.setCellValue(mRow, mCol, mReservation.DateArrival.Date.ToShortDateString());
					mCol++;
					//Date Departure
					mExcelView.setCellValue(mRow, mCol, mReservation.DateDeparture.Date.ToShortDateString());
					mCol++;
				} else {
					// Skips the Arrival and Departure columns when there is no reservation.
					mCol++;
					mCol++;
				}

				//Product
				mExcelView.setCellValue(mRow, mCol, SdlCache.GetProductName((int)SdlDB.SQLGetId(dr[3])));
				mCol++;

				//Comments
				mExcelView.setCellValue(mRow, mCol, SdlDB.SQLGetString(dr[4]).Trim());
				mCol++;

				//Tax
				mTotalTax = mTotalTax + SdlDB.SQLGetDecimal(dr[7]);
				mExcelView.setCellValue(mRow, mCol, SdlDB.SQLGetDecimal(dr[7]));
				mCol++;

				//Amount
				mTotalProducts = mTotalProducts + SdlDB.SQLGetDecimal(dr[8]);
				mExcelView.setCellValue(mRow, mCol, SdlDB.SQLGetDecimal(dr[8]));
				mCol++;

				//Account
				if ((int)SdlDB.SQLGetId(dr[5]) > 0) {
					// The account name is looked up only for a positive AccountID; otherwise the
					// column stays blank.
					mExcelView.setCellValue(mRow, mCol, SdlDB.DBServer.GetAccountName((int)SdlDB.SQLGetId(dr[5])));
					mCol++;
				} else mCol++;

				//Guest
				if (Convert.ToBoolean(dr[6])) {
					mExcelView.setCellValue(mRow, mCol, "Casual Sales");
					mCol++;
				} else {
					if ((int)SdlDB.SQLGetId(dr[0]) >= 0) {
						mExcelView.setCellValue(mRow, mCol, SdlDB.DBServer.GetContactTitleSurname(mReservation.ContactID));
						mCol++;
					} else mCol++;
				}

				//CaptureUser
				mExcelView.setCellValue(mRow, mCol, SdlCache.DisplayName((int)SdlDB.SQLGetId(dr[9])));
				mCol++;
				// Moves to the next sheet line and back to column 1 for the next transaction.
				mRow++;
				mCol = 1;
			}
			mCol = 1;

			// The totals line follows the last data row. Values are written as two-decimal
			// strings, so tax of 1.5 and 2.25 shows "3.75".
			mExcelView.setRowFontBold(mRow);
			mExcelView.setCellValue(mRow, 1, "Totals");
			mExcelView.setCellValue(mRow, 8, mTotalTax.ToString("0.00"));
			mExcelView.setCellValue(mRow, 9, mTotalProducts.ToString("0.00"));
		}
	}
}
