// The maker's Excel classes of ShMSOffice, handing on to the NuGet package ClosedXML: a sheet is written
// as an .xlsx workbook, with its fonts, widths and formats, in the folder Documents beside the exe, and
// its path is shown when the sheet is opened (there is no Excel here to open it in). SulExcelApplication1
// in the CSV format writes a CSV file instead.
extern alias ClosedXMLPackage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXMLPackage::ClosedXML.Excel;

namespace ShMSOffice
{
	public class ClosedXML
	{
		private readonly string mTitle;
		protected readonly IXLWorksheet mSheet = new XLWorkbook().Worksheets.Add("Sheet1");

		public ClosedXML(string pTitle)
		{
			mTitle = pTitle;
		}

		public virtual void setCellValue(int pRow, int pCol, object pValue)
		{
			mSheet.Cell(pRow, pCol).Value = pValue;
		}

		public void setRowFontBold(int pRow)
		{
			mSheet.Row(pRow).Style.Font.Bold = true;
		}

		public void setColWidth(int pCol, double pWidth)
		{
			mSheet.Column(pCol).Width = pWidth;
		}

		public void setPageOrientation(bool pLandscape)
		{
			mSheet.PageSetup.PageOrientation = pLandscape ? XLPageOrientation.Landscape : XLPageOrientation.Portrait;
		}

		public void setRowFontSize(int pRow, int pSize)
		{
			mSheet.Row(pRow).Style.Font.FontSize = pSize;
		}

		public void setColFontSize(int pCol, int pSize)
		{
			mSheet.Column(pCol).Style.Font.FontSize = pSize;
		}

		public void setColAlignment(int pCol, HorizontalAlignment pAlignment)
		{
			mSheet.Column(pCol).Style.Alignment.Horizontal = alignment(pAlignment);
		}

		public void setColFormat(int pCol, string pFormat)
		{
			mSheet.Column(pCol).Style.NumberFormat.Format = pFormat;
		}

		protected static XLAlignmentHorizontalValues alignment(HorizontalAlignment pAlignment)
		{
			return pAlignment == HorizontalAlignment.Right ? XLAlignmentHorizontalValues.Right : pAlignment == HorizontalAlignment.Center ? XLAlignmentHorizontalValues.Center : XLAlignmentHorizontalValues.Left;
		}

		// Writes the sheet and returns its path.
		public virtual string save()
		{
			string path = file(".xlsx");
			mSheet.Workbook.SaveAs(path);
			return path;
		}

		protected string file(string pExtension)
		{
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Documents");
			Directory.CreateDirectory(folder);
			return Path.Combine(folder, mTitle + " " + DateTime.Now.ToString("yyyyMMdd HHmmss") + pExtension);
		}

		public void showExcel()
		{
			MessageBox.Show("The sheet was saved as " + save(), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}

	public enum ReportFormatTypes
	{
		mUnknown = 0,
		mCSV = 1,
	}

	// The maker's older Excel class: a sheet as ClosedXML writes it, with more of the look set. In the
	// CSV format (mReportFormatType) the cells are written to a CSV file as the caller gives them, already quoted.
	public class SulExcelApplication1 : ClosedXML
	{
		public static ReportFormatTypes mReportFormatType = ReportFormatTypes.mUnknown;
		private readonly SortedDictionary<int, SortedDictionary<int, string>> mCells = new SortedDictionary<int, SortedDictionary<int, string>>();

		public SulExcelApplication1(string pTitle) : base(pTitle)
		{
		}

		public override void setCellValue(int pRow, int pCol, object pValue)
		{
			if (!mCells.ContainsKey(pRow))
				mCells[pRow] = new SortedDictionary<int, string>();
			mCells[pRow][pCol] = Convert.ToString(pValue);
			base.setCellValue(pRow, pCol, pValue);
		}

		public override string save()
		{
			if (mReportFormatType != ReportFormatTypes.mCSV)
				return base.save();
			string path = file(".csv");
			int columns = mCells.Values.SelectMany(r => r.Keys).DefaultIfEmpty(0).Max();
			File.WriteAllLines(path, mCells.Values.Select(row => string.Join(",", Enumerable.Range(1, columns).Select(c => row.ContainsKey(c) ? row[c] : ""))));
			return path;
		}

		public void setCellAlignment(int pRow, int pCol, HorizontalAlignment pAlignment)
		{
			mSheet.Cell(pRow, pCol).Style.Alignment.Horizontal = alignment(pAlignment);
		}
	}
}
