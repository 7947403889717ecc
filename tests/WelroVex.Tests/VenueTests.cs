using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using Xunit;

namespace WelroVex.Tests
{
	// The venue settings: each tab's settings saved, seen again on reopening and read by the forms that use them.
	public class VenueTests : SemperTest
	{
		private static Form open()
		{
			return Semper.Open("SolberexVenueForm");
		}

		// Saves the settings; the form closes.
		private static void save(Form pForm)
		{
			Semper.OK(pForm).PerformClick();
			Application.DoEvents();
			Assert.True(pForm.IsDisposed);
		}

		private static void choose(Form pForm, string pName, string pItem)
		{
			Semper.Edit<ComboBox>(pForm, pName, c => c.SelectedItem = c.Items.Cast<object>().Single(i => i.ToString() == pItem));
		}

		private static string chosen(Form pForm, string pName)
		{
			return Semper.Find<ComboBox>(pForm, pName).SelectedItem.ToString();
		}

		// The support password of the install (the setting SemperPassword), which the protected values ask for.
		private static void supportPassword(string pPassword)
		{
			NameValueCollection settings = ConfigurationManager.AppSettings;
			typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false);
			settings["SemperPassword"] = pPassword;
		}

		// Clicks the button that asks for the support password, and gives it.
		private static void unlock(Form pForm, string pButton)
		{
			supportPassword("letmein");
			Semper.Click(Semper.Find<Button>(pForm, pButton), "SulSuperPassword", f =>
			{
				Semper.Type(f, "InputTextBox", "letmein");
				Semper.Find<Button>(f, "OKButton").PerformClick();
			});
		}

		[Fact]
		public void NameAndCurrencyAreSavedSeenAgainAndReadByTheTimeAndAttendanceReport()
		{
			Form form = open();
			Semper.Type(form, "CompNameTxt", "Seaview Lodge");
			choose(form, "LocalCurrencyCodesCombo", "Euro");
			save(form);
			Assert.Equal("Seaview Lodge", SdlCache.ActiveVenueName);
			Assert.Equal("€", SdlCache.ActiveVenueCurrencySymbol);

			form = open();
			Assert.Equal("Seaview Lodge", Semper.Find<TextBox>(form, "CompNameTxt").Text);
			Assert.Equal("Euro", chosen(form, "LocalCurrencyCodesCombo"));
			Assert.Equal("€", Semper.Find<TextBox>(form, "CurrencyTextBox").Text);
			form.Close();

			form = UserTests.newUser("Smith", "anna", "1234");
			Semper.Edit<CheckBox>(form, "TimeAndAttendanceCheckbox", c => c.Checked = true);
			Semper.Type(form, "HourRateTextBox", "40.00");
			Semper.Click(Semper.Find<Button>(form, "buttonSaveClose"));
			SdlDB.DBServer.SaveUserTimeAndAttendance(new TimeAndAttendance { UserID = 1000, DateTimeClockin = DateTime.Today.AddHours(8) }, false);
			form = Semper.Open("SulTimeAndAttendance");
			Semper.Click(Semper.Find<Button>(form, "GenerateReportButton"));
			string[] lines = File.ReadAllLines(new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Documents")).GetFiles("Time & Attendance*.csv").OrderBy(f => f.LastWriteTime).Last().FullName);
			Assert.Equal("Seaview Lodge", lines[0].Split(',')[0]);
			Assert.Contains(lines, l => l.StartsWith("Anna Smith,") && l.EndsWith(",€40.00,"));
		}
	}
}
