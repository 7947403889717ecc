// Stand-in for the maker's report renderer SuReports: the activity log's report is written as a plain
// file of its rows (tab-separated) in the venue's reports folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SdlBase;
using SdlBase.SemperWCF;

namespace SuReports
{
	public class SulActivityLog
	{
		public string ReportPath { get; private set; }

		// The report is written, not previewed, whatever pPreview asks.
		public SulActivityLog(bool pPreview)
		{
		}

		public void GenerateReport(List<ActivityDetails> pActivities)
		{
			Directory.CreateDirectory(SdlCache.GetReportPath());
			ReportPath = Path.Combine(SdlCache.GetReportPath(), "Activity Log " + DateTime.Now.ToString("yyyyMMdd HHmmss fff") + ".txt");
			File.WriteAllLines(ReportPath, new[] { "Activity Log", "User\tDate\tRef. no\tCategory\tDescription" }.Concat(pActivities.Select(a =>
				a.UserName + "\t" + a.ActionDate + "\t" + (a.Tag <= 0 ? "" : a.Tag.ToString()) + "\t" + (SdlDict.ACTIVITY_CATEGORY)a.Category + "\t" + a.Description)));
		}
	}
}
