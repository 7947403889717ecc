/*
 * Drives the venue settings form tab by tab. Values are typed or chosen, the form is saved with
 * its OK button, and a new form is opened to see them restored, with the server's venue record,
 * interface settings or cache checked in between. Some controls stay disabled until the support
 * password is given. Message boxes raised while saving are recorded by caption and answered in
 * turn. Other forms that read the settings, such as the time and attendance report, the GL codes
 * and the correspondence, are opened to see the effect.
 */
using System;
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
		/// <summary>
		/// Each call opens a new form, so a reopened form shows only what was saved.
		/// </summary>
		private static Form open()
		{
			return Semper.Open("SolberexVenueForm");
		}

		// Shows the tab, as a user clicks it.
		internal static void show(Form pForm, string pTab)
		{
			// Selecting the tab and then pumping messages lets the tab's own handlers run, as they
			// would on a real click.
			Semper.Find<TabControl>(pForm, "VenueTabControl").SelectedTab = Semper.Find<TabPage>(pForm, pTab);
			Application.DoEvents();
		}

		// Saves the settings; the form closes.
		internal static void save(Form pForm)
		{
			// Asserting disposal makes a refused save fail here. Tests that expect a refusal click
			// OK inside answering instead.
			Semper.OK(pForm).PerformClick();
			Application.DoEvents();
			Assert.True(pForm.IsDisposed);
		}

		private static void choose(Form pForm, string pName, string pItem)
		{
			// Items are matched by their text, and Single throws if no item, or more than one, has
			// it.
			Semper.Edit<ComboBox>(pForm, pName, c => c.SelectedItem = c.Items.Cast<object>().Single(i => i.ToString() == pItem));
		}

		private static string chosen(Form pForm, string pName)
		{
			// Throws if nothing is selected.
			return Semper.Find<ComboBox>(pForm, pName).SelectedItem.ToString();
		}

		// Clicks the button that asks for the support password, and gives that of the tests' install (App.config).
		private static void unlock(Form pForm, string pButton)
		{
			// The password dialog is filled in and confirmed while it is open. The button's
			// protected controls are checked as enabled only after it closes.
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
			Semper.Type(form, "AccHoldTxt", "Seaview Trust");
			// The address control's inner text box is set directly, with focus moved onto it and
			// then away as a user would, so the control can take up the new text when it loses
			// focus.
			Control street = Semper.Find<SulAddress>(form, "SulPhyAddress").Controls.Find("AddrTextBox", true).Single();
			street.Focus();
			street.Text = "1 Beach Road";
			Semper.Find<TextBox>(form, "AccHoldTxt").Focus();
			show(form, "TabSystem");
			choose(form, "LocalCurrencyCodesCombo", "Euro");
			save(form);
			Assert.Equal("Seaview Lodge", SdlCache.ActiveVenueName);
			// The cache is read straight after saving, and the chosen Euro gives its symbol.
			Assert.Equal("€", SdlCache.ActiveVenueCurrencySymbol);

			form = open();
			Assert.Equal("Seaview Lodge", Semper.Find<TextBox>(form, "CompNameTxt").Text);
			Assert.Equal("Seaview Trust", Semper.Find<TextBox>(form, "AccHoldTxt").Text);
			Assert.Equal("1 Beach Road", Semper.Find<SulAddress>(form, "SulPhyAddress").Address);
			Assert.Equal("Euro", chosen(form, "LocalCurrencyCodesCombo"));
			Assert.Equal("€", Semper.Find<TextBox>(form, "CurrencyTextBox").Text);
			form.Close();

			form = UserTests.newUser("Smith", "anna", "1234");
			Semper.Edit<CheckBox>(form, "TimeAndAttendanceCheckbox", c => c.Checked = true);
			Semper.Type(form, "HourRateTextBox", "40.00");
			Semper.Click(Semper.Find<Button>(form, "buttonSaveClose"));
			// A clock-in with no clock-out gives a report line with the rate but an empty wage,
			// hence the trailing comma. The rate now carries € instead of the R seen before the
			// currency changed.
			SdlDB.DBServer.SaveUserTimeAndAttendance(new TimeAndAttendance { UserID = 1000, DateTimeClockin = DateTime.Today.AddHours(8) }, false);
			form = Semper.Open("SulTimeAndAttendance");
			Semper.Click(Semper.Find<Button>(form, "GenerateReportButton"));
			string[] lines = Semper.Lines(Semper.Sheet("Time & Attendance"));
			// The first cell of the report's first line is the venue name.
			Assert.Equal("Seaview Lodge", lines[0].Split(',')[0]);
			Assert.Contains(lines, l => l.StartsWith("Anna Smith,") && l.EndsWith(",€40.00,"));
		}

		// Answers the message boxes that the action shows: a question with its first answer of pAnswers
		// (in turn), any other by closing it; the captions seen.
		private static System.Collections.Generic.List<string> answering(Action pDo, params string[] pAnswers)
		{
			System.Collections.Generic.List<string> captions = new System.Collections.Generic.List<string>();
			System.Collections.Generic.HashSet<Form> seen = new System.Collections.Generic.HashSet<Form>();
			int answer = 0;
			// The callback can see the same box more than once. The seen set keeps each box
			// recorded and answered only once.
			Semper.While("MessageBoxForm", f =>
			{
				if (!seen.Add(f))
					return;
				captions.Add(f.Text);
				// A box counts as a question when it has a Yes button, ignoring the & of its
				// mnemonic. It then takes the next of pAnswers, so passing too few answers throws.
				if (f.Controls.OfType<Button>().Any(b => b.Text.Replace("&", "") == "Yes"))
				{
					string text = pAnswers[answer++];
					f.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == text).PerformClick();
				}
			}, pDo);
			return captions;
		}

		// Right-clicks the picture and chooses the menu's item.
		private static void pictureMenu(Form pForm, string pPicture, string pItem)
		{
			PictureBox picture = Semper.Find<PictureBox>(pForm, pPicture);
			ContextMenu menu = picture.ContextMenu;
			// The menu is never shown, so its source control is set through the non-public
			// src_control field and OnPopup is raised by hand, as a right-click would. With pItem
			// null, only the popup runs.
			typeof(ContextMenu).GetField("src_control", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(menu, picture);
			typeof(ContextMenu).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
			if (pItem != null)
				menu.MenuItems.Cast<MenuItem>().Single(i => i.Text == pItem).PerformClick();
		}

		[Fact]
		public void LogoIsAddedSavedSeenAgainThenRemoved()
		{
			// A 12 by 8 image with one red pixel at (3, 2) gives something to compare after the
			// round trip. The unique name keeps separate runs from sharing a file.
			string file = Path.Combine(Path.GetTempPath(), "logo-" + Guid.NewGuid().ToString("N") + ".png");
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(12, 8))
			{
				bitmap.SetPixel(3, 2, System.Drawing.Color.Red);
				bitmap.Save(file);
			}
			Form form = open();
			// The file chosen in the form's file dialog (its FileOk), without the dialog's own window.
			OpenFileDialog dialog = (OpenFileDialog)form.GetType().GetField("OpenFileDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			pictureMenu(form, "LogoPictureBox", null);
			dialog.FileName = file;
			typeof(FileDialog).GetMethod("OnFileOk", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { new System.ComponentModel.CancelEventArgs() });
			Assert.NotNull(Semper.Find<PictureBox>(form, "LogoPictureBox").Image);
			save(form);
			SdlVenueInfo venue = SdlDB.DBServer.GetActiveVenue();
			// The stored image is reloaded through the venue's LogoImageID, and the red pixel is
			// compared as ARGB.
			Assert.Equal(System.Drawing.Color.Red.ToArgb(), SdlDB.DBServer.LoadImage(venue.LogoImageID).Image.GetPixel(3, 2).ToArgb());

			form = open();
			Assert.Equal(12, Semper.Find<PictureBox>(form, "LogoPictureBox").Image.Width);
			// Only the logo was set, so the map stays empty.
			Assert.Null(Semper.Find<PictureBox>(form, "MapPictureBox").Image);
			pictureMenu(form, "LogoPictureBox", "Remove Image");
			save(form);
			// Removing the image leaves the id as -1 and no row in SdImages.
			Assert.Equal(-1, SdlDB.DBServer.GetActiveVenue().LogoImageID);
			Assert.Equal(0, SdlDB.DBServer.CountRows("SdImages", ""));
		}

		[Fact]
		public void ReservationTimesAndCaptionsAreReadByTheCache()
		{
			Form form = open();
			show(form, "TabSettings");
			// Only the time of day counts, and the cache holds it as the text 15:00.
			Semper.Edit<DateTimePicker>(form, "ArrivalDateTimePicker", p => p.Value = DateTime.Today.AddHours(15));
			Semper.Type(form, "Child1TextBox", "Infant");
			Semper.Edit<CheckBox>(form, "checkBoxSingleGroupContact", c => c.Checked = true);
			save(form);
			Assert.Equal("15:00", SdlCache.ActiveVenueTimeArrive);
			Assert.Equal("Infant", SdlCache.ActiveVenueChild1Text);
			Assert.True(SdlCache.ActiveVenueSingleGroupContact);

			form = open();
			Assert.Equal("15:00", Semper.Find<DateTimePicker>(form, "ArrivalDateTimePicker").Value.ToString("HH:mm"));
			Assert.Equal("Infant", Semper.Find<TextBox>(form, "Child1TextBox").Text);
		}

		[Fact]
		public void DepositRulesAreKeptAndSeenAgain()
		{
			Form form = open();
			show(form, "TabDeposits");
			Semper.Type(form, "PercTextBox", "150");
			// A percentage above 100 is cut back to 100 as it is typed.
			Assert.Equal("100", Semper.Find<TextBox>(form, "PercTextBox").Text);
			Semper.Type(form, "DaysTextBox", "7");
			Semper.Edit<RadioButton>(form, "DepositCreateRadioButton", r => r.Checked = true);
			// Days before arrival are kept as a negative number.
			Semper.Type(form, "ConfDaysTextBox", "14");
			Semper.Edit<RadioButton>(form, "ConfDepositCreateRadioButton", r => r.Checked = true);
			Semper.Edit<RadioButton>(form, "ConfDepositArrivalRadioButton", r => r.Checked = true);
			// 14 days typed, followed by choosing the arrival option, becomes -14: days before
			// arrival.
			Assert.Equal("-14", Semper.Find<TextBox>(form, "ConfDaysTextBox").Text);
			Semper.Edit<CheckBox>(form, "ForceDepositCheckBox", c => c.Checked = true);
			// Provisional reservations whose deposit is not paid are cancelled 3 days after it is due.
			Assert.False(Semper.Find<NumericUpDown>(form, "DaysUpDown").Enabled);
			Semper.Edit<CheckBox>(form, "EnabledCheckBox", c => c.Checked = true);
			Semper.Edit<NumericUpDown>(form, "DaysUpDown", u => u.Value = 3);
			save(form);
			SdlVenueInfo venue = SdlDB.DBServer.GetActiveVenue();
			Assert.Equal(100F, venue.DepositPercentage);
			Assert.Equal(7, venue.DepositDue);
			// 1 is the value saved for the creation option, and the 7 days are kept as typed.
			Assert.Equal(1, venue.DepositDateType);
			Assert.Equal(-14, venue.ConfDepositDue);
			Assert.True(venue.ForceDeposit);
			Assert.True(venue.AutoCancelReservations);

			form = open();
			Assert.True(Semper.Find<RadioButton>(form, "DepositCreateRadioButton").Checked);
			Assert.Equal("7", Semper.Find<TextBox>(form, "DaysTextBox").Text);
			Assert.True(Semper.Find<RadioButton>(form, "ConfDepositArrivalRadioButton").Checked);
			Assert.True(Semper.Find<CheckBox>(form, "ForceDepositCheckBox").Checked);
			Assert.True(Semper.Find<CheckBox>(form, "EnabledCheckBox").Checked);
			Assert.Equal(3, Semper.Find<NumericUpDown>(form, "DaysUpDown").Value);
		}

		[Fact]
		public void AccountingSystemAndDayEndNeedTheSupportPasswordAndAreReadByTheGLCodes()
		{
			Form form = open();
			show(form, "TabSettings2");
			// The accounting system combo stays locked until buttonAccValues is unlocked.
			Assert.False(Semper.Find<ComboBox>(form, "AccountingSystemComboBox").Enabled);
			unlock(form, "buttonAccValues");
			Assert.True(Semper.Find<ComboBox>(form, "AccountingSystemComboBox").Enabled);
			choose(form, "AccountingSystemComboBox", "Xero");
			// Xero needs the name of the company.
			Assert.Equal(new[] { "Lordalia" }, answering(() => Semper.OK(form).PerformClick()));
			Assert.False(form.IsDisposed);
			Semper.Type(form, "AcctgCompanyNametextBox", "Seaview Ltd");
			unlock(form, "buttonEditDayEnd");
			Assert.True(Semper.Find<ComboBox>(form, "ForceDayEndDaysCombo").Enabled);
			choose(form, "ForceDayEndDaysCombo", "3");
			Semper.Edit<CheckBox>(form, "checkBoxForceCashUp", c => c.Checked = true);
			save(form);
			SdlVenueInfo venue = SdlDB.DBServer.GetActiveVenue();
			// The Xero choice is saved as the enum's int value.
			Assert.Equal((int)SharedUtils.SulAccounting.Accounting.Xero, venue.AccountingSystem);
			Assert.Equal("Seaview Ltd", venue.AccountingCompanyName);
			Assert.Equal(3, venue.ForceDayEndDays);
			Assert.True(venue.ForceCashupsBeforeDayEnd);

			form = open();
			Assert.Equal("Xero", chosen(form, "AccountingSystemComboBox"));
			Assert.Equal("3", chosen(form, "ForceDayEndDaysCombo"));
			form.Close();
			// The GL codes form reads the saved system and shows its Xero connect button.
			Assert.True(Semper.Find<Button>(Semper.Open("SolberexGLCodes"), "buttonConnectXero").Visible);
		}

		[Fact]
		public void ProtectedValuesStayLockedWithoutTheSupportPassword()
		{
			Form form = open();
			show(form, "TabSettings2");
			string caption = null;
			Semper.Click(Semper.Find<Button>(form, "buttonAccValues"), "SulSuperPassword", f =>
			{
				Semper.Type(f, "InputTextBox", "guess");
				// The wrong password's message is caught inside the dialog. Afterwards the combo
				// stays disabled and the button keeps its caption.
				caption = Semper.Click(Semper.Find<Button>(f, "OKButton"));
			});
			Assert.Equal("Semper", caption);
			Assert.False(Semper.Find<ComboBox>(form, "AccountingSystemComboBox").Enabled);
			Assert.Equal("Edit Protected Values", Semper.Find<Button>(form, "buttonAccValues").Text);
		}

		[Fact]
		public void ForeignCurrencyIsAddedAndReadByTheCache()
		{
			Form form = open();
			show(form, "TabSystem");
			Semper.Edit<CheckBox>(form, "checkBoxActivateForeignCurrency", c => c.Checked = true);
			// It needs its currency.
			Assert.Equal(new[] { "Lordalia" }, answering(() => Semper.OK(form).PerformClick()));
			Assert.Equal("TabSystem", Semper.Find<TabControl>(form, "VenueTabControl").SelectedTab.Name);
			choose(form, "AltCurrencyCodesCombo", "US Dollar");
			save(form);
			Assert.True(SdlCache.ActiveVenueActivateForeignCurrency);
			SdhCurrency currency = SdlCache.GetVenueAltCurrency();
			// 840 is the ISO 4217 number of the US dollar.
			Assert.Equal(840, currency.CurrencyNumber);
			Assert.Equal("$", currency.Symbol);

			form = open();
			Assert.True(Semper.Find<CheckBox>(form, "checkBoxActivateForeignCurrency").Checked);
			Assert.Equal("US Dollar", chosen(form, "AltCurrencyCodesCombo"));
			// The foreign currency is not offered as the local one.
			Assert.DoesNotContain(Semper.Find<ComboBox>(form, "LocalCurrencyCodesCombo").Items.Cast<object>(), i => i.ToString() == "US Dollar");
		}

		[Fact]
		public void CRSAddressAndTimerAreKeptByTheWebServiceStandIn()
		{
			Form form = open();
			show(form, "TabSystem");
			// A new venue is given the CRS's own address, which is never called.
			Assert.Equal("https://crs.example/crs/pms2web.asmx", Semper.Find<TextBox>(form, "textBoxCRSWebServer").Text);
			// A new venue starts with the same address in its text box and in PMS2WEB's Url.
			Assert.Equal("https://crs.example/crs/pms2web.asmx", SdlDB.PMS2WEB.Url);
			// The timer speed stays locked until buttonChange is unlocked.
			Assert.False(Semper.Find<ComboBox>(form, "CRSTimerSpeedComboBox").Enabled);
			unlock(form, "buttonChange");
			Assert.True(Semper.Find<ComboBox>(form, "CRSTimerSpeedComboBox").Enabled);
			choose(form, "CRSTimerSpeedComboBox", "10 Minutes");
			Semper.Type(form, "textBoxCRSWebServer", "https://crs.test/pms2web.asmx");
			// Changing the server returns Result. It applies the new address to PMS2WEB and the
			// timer to the cache at once, without the OK button.
			Assert.Equal("Result", Semper.Click(Semper.Find<Button>(form, "buttonWebServerChange")));
			Assert.Equal("https://crs.test/pms2web.asmx", SdlDB.PMS2WEB.Url);
			Assert.Equal(10, SdlCache.Interfaces.CRSTimerSpeed);
			form.Close();

			form = open();
			Assert.Equal("https://crs.test/pms2web.asmx", Semper.Find<TextBox>(form, "textBoxCRSWebServer").Text);
			Assert.Equal("10 Minutes", chosen(form, "CRSTimerSpeedComboBox"));
		}

		[Fact]
		public void ContactsAreSyncedIntoTheSharedDatabase()
		{
			// A second database file beside the active one, with a unique name, is used as the
			// shared contacts database. Its titles are emptied so the titles the sync copies can
			// be counted.
			SemperServer master = new SemperServer(Path.Combine(Path.GetDirectoryName(SdlDB.DBServer.DatabasePath), "Master" + Guid.NewGuid().ToString("N") + ".db"));
			string name = Path.GetFileNameWithoutExtension(master.DatabasePath);
			master.SetDataSet1("DELETE FROM SdlTitles");
			Form form = open();
			show(form, "TabSystem");
			unlock(form, "EnableButton");
			Assert.True(Semper.Find<TextBox>(form, "ContactDatabaseNameTextBox").Enabled);
			// The name typed is the file's name without its extension.
			Semper.Type(form, "ContactDatabaseNameTextBox", name);
			// The master (server 1) is not synced.
			Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(form, "buttonSyncDatabases")));
			Semper.Type(form, "ServerNoTextBox", "2");
			// As server 2 the sync shows four messages, and the two questions among them are
			// answered Yes. It leaves the form open with the database name locked.
			Assert.Equal(new[] { "Semper", "Semper", "Semper", "Semper" }, answering(() => Semper.Find<Button>(form, "buttonSyncDatabases").PerformClick(), "Yes", "Yes"));
			Assert.False(form.IsDisposed);
			Assert.False(Semper.Find<TextBox>(form, "ContactDatabaseNameTextBox").Enabled);
			Assert.Equal(name, SdlCache.ActiveVenueContactDatabaseName);
			// Five titles end up in the shared database, and the active server can read them with
			// the database name as prefix.
			Assert.Equal(5, master.CountRows("SdlTitles", ""));
			Assert.Equal(5, SdlDB.DBServer.CountRows(name + ".SdlTitles", ""));
			// One backup of the active database is made in the Backups folder beside it, named
			// after the database with an underscore suffix.
			Assert.Single(Directory.GetFiles(Path.Combine(Path.GetDirectoryName(SdlDB.DBServer.DatabasePath), "Backups"), Path.GetFileNameWithoutExtension(SdlDB.DBServer.DatabasePath) + "_*"));
		}

		[Fact]
		public void DocumentTemplatesAndReportServersAreSeenAgain()
		{
			Form form = open();
			show(form, "TabInvoices");
			choose(form, "comboBoxInvoiceFormat", "PDF template");
			// A PDF template is one of two.
			Assert.Equal(2, Semper.Find<ComboBox>(form, "WordInvoiceTemplateComboBox").Items.Count);
			choose(form, "WordInvoiceTemplateComboBox", "Template2");
			Semper.Type(form, "InvoiceTextBox", "TAX INVOICE");
			Semper.Edit<CheckBox>(form, "BankingInvoiceCheckBox", c => c.Checked = true);
			DataGridView servers = Semper.Find<DataGridView>(form, "DataGridViewReportServers");
			// Report servers are added as grid rows and saved joined by commas, in row order.
			servers.Rows.Add("reports01");
			servers.Rows.Add("reports02");
			save(form);
			SdlVenueInfo venue = SdlDB.DBServer.GetActiveVenue();
			// PDF template is saved as format 4, and Template2 as 2.
			Assert.Equal(4, venue.InvoiceFormat);
			Assert.Equal(2, venue.WordInvoiceTemplate);
			Assert.Equal("reports01,reports02", venue.ReportServers);
			Assert.True(venue.InvoiceBanking);

			form = open();
			Assert.Equal("PDF template", chosen(form, "comboBoxInvoiceFormat"));
			Assert.Equal("Template2", chosen(form, "WordInvoiceTemplateComboBox"));
			Assert.Equal("TAX INVOICE", Semper.Find<TextBox>(form, "InvoiceTextBox").Text);
			Assert.Equal("reports02", Semper.Find<DataGridView>(form, "DataGridViewReportServers").Rows[1].Cells[0].Value);
		}

		[Fact]
		public void FiscalDeviceIsSavedAndItsStatusAskedOfTheStandIn()
		{
			Form form = open();
			show(form, "TabFiscal");
			// The device address stays disabled until a network device is chosen.
			Assert.False(Semper.Find<TextBox>(form, "textBoxESDIP").Enabled);
			choose(form, "FiscalComboBox", "ESD device on the network");
			Semper.Type(form, "textBoxESDPosSerialNumber", "123456");
			Semper.Type(form, "textBoxESDPosVendor", "Semper");
			Semper.Type(form, "textBoxESDIP", "esd.local");
			Semper.Type(form, "textBoxESDPort", "8090");
			// The settings are saved before the device is asked; no device answers.
			Assert.Equal("", Semper.Click(Semper.Find<Button>(form, "buttonCheckESDStatus")));
			SdlInterfaces interfaces = SdlDB.DBServer.LoadInterfaces();
			Assert.True(interfaces.ESDActive);
			// The network device choice is saved as device id 2.
			Assert.Equal(2, interfaces.ESDDeviceID);
			Assert.Equal("esd.local", interfaces.ESDHostName);
			Assert.Equal(8090, interfaces.ESDPort);
			string message;
			Assert.False(SdlDB.DBServer.CheckESDStatus(out message, SdlDB.DBServer.GetActiveVenue()));
			// The failure message names the host and port tried.
			Assert.Equal("No fiscal device answers at esd.local:8090", message);
			form.Close();

			form = open();
			Assert.Equal("ESD device on the network", chosen(form, "FiscalComboBox"));
			Assert.Equal("123456", Semper.Find<TextBox>(form, "textBoxESDPosSerialNumber").Text);
			Assert.True(Semper.Find<TextBox>(form, "textBoxESDIP").Enabled);
		}

		[Fact]
		public void SMSNumberActivatesTheSMSServiceThatTheCorrespondenceReads()
		{
			Form form = open();
			show(form, "TabMessages");
			Semper.Type(form, "GOSMsgCellNo", "0821234567");
			// Saving with an SMS number asks one question. Yes activates the service, and an SMS
			// Status message follows before the form closes.
			Assert.Equal(new[] { "Lordalia", "SMS Status" }, answering(() => Semper.OK(form).PerformClick(), "Yes"));
			Assert.True(form.IsDisposed);
			Assert.True(SdlCache.ActiveVenueAllowSMSWebservice);

			form = open();
			Assert.True(Semper.Find<CheckBox>(form, "SMSCheckBox").Checked);
			Assert.Equal("0821234567", Semper.Find<TextBox>(form, "GOSMsgCellNo").Text);
			form.Close();

			// The correspondence's SMS needs no activation now.
			form = Semper.Open("SolberexAutomateCorrespondence");
			Semper.Edit<CheckBox>(form, "checkBoxRule2", c => c.Checked = true);
			Semper.Edit<CheckBox>(form, "checkBoxSMS2", c => c.Checked = true);
			Semper.Type(form, "textBoxValue2", "3");
			Semper.Click(Semper.Find<Button>(form, "buttonMessage2"), "SolberexSMSMessage", f =>
			{
				Semper.Type(f, "MessageTextBox", "Welcome");
				Semper.OK(f).PerformClick();
			});
			// With the service active, the correspondence saves an SMS rule without showing any
			// message.
			Assert.Empty(answering(() => Semper.OK(form).PerformClick()));
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void SMSNumberIsDroppedWhenTheServiceIsNotActivated()
		{
			Form form = open();
			show(form, "TabMessages");
			Semper.Type(form, "GOSMsgCellNo", "0821234567");
			// Answering No saves the venue without the service and drops the number.
			Assert.Equal(new[] { "Lordalia" }, answering(() => Semper.OK(form).PerformClick(), "No"));
			SdlVenueInfo venue = SdlDB.DBServer.GetActiveVenue();
			Assert.False(venue.AllowSMSWebservice);
			Assert.Equal("", venue.GOSMsgCellNo);
		}

		[Fact]
		public void POSOptionsAndTheRemoteReservationsPOSAreSeenAgain()
		{
			Form form = open();
			show(form, "TabPosSettings");
			Semper.Edit<CheckBox>(form, "BlockPosCheckBox", c => c.Checked = true);
			show(form, "tabPageRemote");
			Semper.Type(form, "NightsBridgeBBIDTxb", "4711");
			// A remote POS address and a NightsBridge ID exclude each other.
			Semper.Type(form, "POSRemoteResIPAddrTextBox", "10.0.0.5");
			// Typing a remote POS address clears the NightsBridge ID.
			Assert.Equal("", Semper.Find<TextBox>(form, "NightsBridgeBBIDTxb").Text);
			Semper.Type(form, "POSRemoteResIPPortTextBox", "9100");
			Semper.Edit<CheckBox>(form, "POSRemoteResPostCasualSalesCbx", c => c.Checked = false);
			save(form);
			SdlVenueInfo venue = SdlDB.DBServer.GetActiveVenue();
			Assert.True(venue.BlockPos);
			Assert.Equal("10.0.0.5", venue.POSRemoteRes.IPAddressString);
			Assert.Equal(9100, venue.POSRemoteRes.IPPort);
			Assert.False(venue.POSRemoteRes.PostCasualSales);

			form = open();
			Assert.True(Semper.Find<CheckBox>(form, "BlockPosCheckBox").Checked);
			Assert.Equal("9100", Semper.Find<TextBox>(form, "POSRemoteResIPPortTextBox").Text);
			Assert.False(Semper.Find<CheckBox>(form, "POSRemoteResPostCasualSalesCbx").Checked);
		}

		[Fact]
		public void UserWithoutTheRightIsRefused()
		{
			Form form = UserTests.newUser("Smith", "anna", "1234");
			Semper.Click(Semper.Find<Button>(form, "buttonSaveClose"));
			// The new user 1000 becomes the active one, and this user holds no rights.
			SdlCache.initialise(1000);
			Form venueForm = null;
			// Opening the form shows one message, and the form is disposed at once. The variable
			// is set inside the action so it can be checked afterwards.
			Assert.Equal(new[] { "Semper" }, answering(() => venueForm = open()));
			Assert.True(venueForm.IsDisposed);
		}
	}
}
