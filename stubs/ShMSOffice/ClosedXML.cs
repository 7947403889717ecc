// Stand-in for Microsoft Excel as the maker's ShMSOffice library drives it: a sheet is written as a
// CSV file in the folder Documents beside the exe, and its path is shown when the sheet is opened.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ShMSOffice
{
	public class ClosedXML
	{
		private readonly string mTitle;
		private readonly SortedDictionary<int, SortedDictionary<int, string>> mCells = new SortedDictionary<int, SortedDictionary<int, string>>();

		public ClosedXML(string pTitle)
		{
			mTitle = pTitle;
		}

		public void setCellValue(int pRow, int pCol, object pValue)
		{
			if (!mCells.ContainsKey(pRow))
				mCells[pRow] = new SortedDictionary<int, string>();
			mCells[pRow][pCol] = Convert.ToString(pValue);
		}

		// Fonts, widths and the page are the look of the sheet: a CSV file has none.
		public void setRowFontBold(int pRow) { }

		public void setColWidth(int pCol, double pWidth) { }

		public void setPageOrientation(bool pLandscape) { }

		public void setRowFontSize(int pRow, int pSize) { }

		public void setColFontSize(int pCol, int pSize) { }

		public void setColAlignment(int pCol, HorizontalAlignment pAlignment) { }

		public void setColFormat(int pCol, string pFormat) { }

		// Writes the sheet and returns its path.
		public string save()
		{
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Documents");
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, mTitle + " " + DateTime.Now.ToString("yyyyMMdd HHmmss") + ".csv");
			int columns = mCells.Values.SelectMany(r => r.Keys).DefaultIfEmpty(0).Max();
			File.WriteAllLines(path, mCells.Values.Select(row => string.Join(",", Enumerable.Range(1, columns).Select(c => cell(row.ContainsKey(c) ? row[c] : "")))));
			return path;
		}

		public void showExcel()
		{
			MessageBox.Show("The sheet was saved as " + save(), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		// A cell as the CSV file holds it: quoted where it must be.
		protected virtual string cell(string pValue)
		{
			return pValue.IndexOfAny(new[] { ',', '"', '\n' }) < 0 ? pValue : "\"" + pValue.Replace("\"", "\"\"") + "\"";
		}
	}

	public enum ReportFormatTypes
	{
		mUnknown = 0,
		mCSV = 1,
	}

	// The maker's older Excel class: a sheet as ClosedXML writes it, with more of the look set. In the
	// CSV format (mReportFormatType) the cells are written as the caller gives them, already quoted.
	public class SulExcelApplication1 : ClosedXML
	{
		public static ReportFormatTypes mReportFormatType = ReportFormatTypes.mUnknown;

		public SulExcelApplication1(string pTitle) : base(pTitle)
		{
		}

		protected override string cell(string pValue)
		{
			return mReportFormatType == ReportFormatTypes.mCSV ? pValue : base.cell(pValue);
		}

		public void setCellAlignment(int pRow, int pCol, HorizontalAlignment pAlignment) { }
	}
}
