// Stand-in for Microsoft Excel as ShMSOffice's SulExcelApplication1 drives it: the sheet is written as
// a CSV file in Documents beside the exe (see ClosedXML), and its path shown. In the CSV format
// (mReportFormatType) the cells are written as the caller gives them, already quoted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ShMSOffice
{
	public enum ReportFormatTypes
	{
		mUnknown = 0,
		mCSV = 1,
	}

	public class SulExcelApplication1
	{
		public static ReportFormatTypes mReportFormatType = ReportFormatTypes.mUnknown;

		private readonly ClosedXML mSheet;
		private readonly string mTitle;
		private readonly SortedDictionary<int, SortedDictionary<int, string>> mCells = new SortedDictionary<int, SortedDictionary<int, string>>();

		public SulExcelApplication1(string pTitle)
		{
			mTitle = pTitle;
			mSheet = new ClosedXML(pTitle);
		}

		public void setCellValue(int pRow, int pCol, object pValue)
		{
			if (!mCells.ContainsKey(pRow))
				mCells[pRow] = new SortedDictionary<int, string>();
			mCells[pRow][pCol] = Convert.ToString(pValue);
			mSheet.setCellValue(pRow, pCol, pValue);
		}

		public void showExcel()
		{
			if (mReportFormatType != ReportFormatTypes.mCSV)
			{
				mSheet.showExcel();
				return;
			}
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Documents");
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, mTitle + " " + DateTime.Now.ToString("yyyyMMdd HHmmss") + ".csv");
			int columns = mCells.Values.SelectMany(r => r.Keys).DefaultIfEmpty(0).Max();
			File.WriteAllLines(path, mCells.Values.Select(row => string.Join(",", Enumerable.Range(1, columns).Select(c => row.ContainsKey(c) ? row[c] : ""))));
			MessageBox.Show("The sheet was saved as " + path, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
