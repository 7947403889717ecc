/*
 * Handles the venue settings form's buttons and control events. OK validates the inputs, copies
 * control values onto mActiveVenue and SdlCache.Interfaces, saves or queues images, and updates
 * the foreign currency row. It then saves the venue and interfaces to the database and deletes
 * images the user removed. Image editing uses shared fields: the picture context menu sets
 * mPictureBox and mImageType, and the file dialog or remove item then sets or clears the matching
 * bitmap field, which OK later saves. The deposit radio handlers keep the sign of the day counts
 * in step with the chosen due-date basis.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.Drawing;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	public partial class SolberexVenueForm : FormTemplate
	{
		#region --- button actions ---

		/// <summary>
		/// Saves and then closes the form; the other overload with false saves but leaves the form
		/// open.
		/// </summary>
		private void OK_Clicked()
		{
			OK_Clicked(true);
		}

		/// <summary>
		/// Every validation step comes before any value is written, so a rejected click leaves
		/// mActiveVenue and SdlCache.Interfaces as they were. After the numeric check there is no
		/// further early return: field copies, image saves, currency changes and the two database
		/// saves run in this order.
		/// </summary>
		private void OK_Clicked(bool pDoClose)
		{
			// With no venue loaded there is nothing to validate or save, so the click does nothing
			// and the form stays open.
			if (mActiveVenue == null)
				return;

			// The shared contacts database is only probed when sharing is on, and a failed
			// connection stops the save.
			if (SdlDB.DBServer.ShareContactDataBase())
			{
				if (!SdlDB.DBServer.CheckSQLConnection(mActiveVenue.ContactDatabaseName))
				{
					MessageBox.Show(this,
						"Error connecting to shared contacts database !\n\nPlease verify whether details are correct.",
						"Lordalia",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					return;
				}

			}

			// Accounting system index 1 needs a company ID and index 2 needs a company name. The
			// user is moved to the settings tab with the missing field focused.
			if (AccountingSystemComboBox.SelectedIndex == 1 && string.IsNullOrEmpty(PastelCompanyIDTextBox.Text))
			{
				MessageBox.Show(this,
					"Please enter the Company ID.",
					"Lordalia",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);

				VenueTabControl.SelectedTab = TabSettings2;
				PastelCompanyIDTextBox.Focus();
				return;
			}

			if (AccountingSystemComboBox.SelectedIndex == 2 && string.IsNullOrEmpty(AcctgCompanyNametextBox.Text))
			{
				MessageBox.Show(this,
					"Please enter the Company Name.",
					"Lordalia",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);

				VenueTabControl.SelectedTab = TabSettings2;
				AcctgCompanyNametextBox.Focus();
				return;
			}

			// doForeignCurrencyChecks shows its own message and sets focus, so a false result only
			// has to return here.
			if (!doForeignCurrencyChecks())
				return;

			int parsedInt;
			long parsedLong;
			// The optional ID and port fields may be blank but must parse when filled, and both
			// deposit day fields must parse. This check lets the Convert calls on these same
			// fields further down run without a format error. For example, a Zapper port of "80a"
			// fails int.TryParse and stops the save.
			if ((!string.IsNullOrEmpty(PastelCompanyIDTextBox.Text) && !int.TryParse(PastelCompanyIDTextBox.Text, out parsedInt))
				|| (!string.IsNullOrEmpty(textBoxZapperMerchantID.Text) && !long.TryParse(textBoxZapperMerchantID.Text, out parsedLong))
				|| (!string.IsNullOrEmpty(textBoxZapperSiteID.Text) && !long.TryParse(textBoxZapperSiteID.Text, out parsedLong))
				|| (!string.IsNullOrEmpty(textBoxZapperPort.Text) && !int.TryParse(textBoxZapperPort.Text, out parsedInt))
				|| !int.TryParse(DaysTextBox.Text, out parsedInt)
				|| !int.TryParse(ConfDaysTextBox.Text, out parsedInt))
			{
				MessageBox.Show(this,
					"Please enter valid numeric values.",
					"Lordalia",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			// The activity is logged before any value is copied, so it is recorded even if a later
			// step throws.
			SdlDB.DBServer.AddActivity("User updated venue settings", ActivityCategory.Sales, -1, SdlCache.ActiveUserID);

			mActiveVenue.SkinType = SkinTypes.E;
			mActiveVenue.ExportPath = ExportTextBox.Text.Trim();
			// Combo indexes start at 0, so adding 1 stores the first entry as 1. For example, the
			// third year-end item (index 2) is stored as YearEnd 3. The template and format combos
			// below follow the same rule.
			mActiveVenue.YearEnd = YearEndComboBox.SelectedIndex + 1;
			mActiveVenue.PastelCategory = PastelCategoryComboBox.SelectedIndex;
			mActiveVenue.PrimaryTaxCode = comboBoxPrimaryTaxCode.SelectedIndex;
			mActiveVenue.LongStayTaxCode = comboBoxLongStayTaxCode.SelectedIndex;
			mActiveVenue.ZeroRatedTaxCode = comboBoxZeroRatedTaxCode.SelectedIndex;
			mActiveVenue.StandardAccommodationTaxCode = comboBoxSTDAccomTaxCode.SelectedIndex;
			mActiveVenue.BadDebtTaxCode = comboBoxBadDebtTaxCode.SelectedIndex;
			mActiveVenue.GDCCharacter = comboBoxGDCCharacter.SelectedItem.ToString();
			mActiveVenue.WordProformaTemplate = WordProformaTemplateComboBox.SelectedIndex + 1;
			mActiveVenue.WordInvoiceTemplate = WordInvoiceTemplateComboBox.SelectedIndex + 1;
			mActiveVenue.WordDepositTemplate = WordDepositTemplateComboBox.SelectedIndex + 1;
			mActiveVenue.WordQuotationTemplate = WordQuotationTemplateComboBox.SelectedIndex + 1;
			mActiveVenue.WordWaitlistTemplate = WordWaitlistTemplateComboBox.SelectedIndex + 1;
			mActiveVenue.ProformaFormat = comboBoxProformaFormat.SelectedIndex + 1;
			mActiveVenue.InvoiceFormat = comboBoxInvoiceFormat.SelectedIndex + 1;
			mActiveVenue.DepositFormat = comboBoxDepositFormat.SelectedIndex + 1;
			mActiveVenue.QuotationFormat = comboBoxQuotationFormat.SelectedIndex + 1;
			mActiveVenue.WaitlistFormat = comboBoxWaitlistFormat.SelectedIndex + 1;
			// Index 3 of the accounting combo is stored as 0, the same as index 0. Indexes 1 and 2
			// are stored unchanged.
			mActiveVenue.AccountingSystem = AccountingSystemComboBox.SelectedIndex == 3 ? 0 : AccountingSystemComboBox.SelectedIndex;
			// A blank entry is stored as -1. This method uses -1 throughout to mark an unset
			// numeric id or port.
			mActiveVenue.PastelCompanyID = string.IsNullOrEmpty(PastelCompanyIDTextBox.Text) ? -1 : Convert.ToInt32(PastelCompanyIDTextBox.Text);
			mActiveVenue.AccountingCompanyName = AcctgCompanyNametextBox.Text;
			mActiveVenue.ZapperMerchantID = string.IsNullOrEmpty(textBoxZapperMerchantID.Text) ? Convert.ToInt64(-1) : Convert.ToInt64(textBoxZapperMerchantID.Text);
			mActiveVenue.ZapperSiteID = string.IsNullOrEmpty(textBoxZapperSiteID.Text) ? Convert.ToInt64(-1) : Convert.ToInt64(textBoxZapperSiteID.Text);
			mActiveVenue.ZapperIP = textBoxZapperIP.Text;
			mActiveVenue.ZapperPort = string.IsNullOrEmpty(textBoxZapperPort.Text) ? Convert.ToInt32(-1) : Convert.ToInt32(textBoxZapperPort.Text);

			// The ESD flag is kept from before the change, so an activation or deactivation can be
			// logged once the new value is set.
			bool esdActive = SdlCache.Interfaces.ESDActive;

			// Fiscal index 0 turns ESD off. Any higher index turns it on and is also stored as the
			// device id.
			SdlCache.Interfaces.ESDActive = FiscalComboBox.SelectedIndex > 0;
			SdlCache.Interfaces.ESDDeviceID = FiscalComboBox.SelectedIndex;

			// Connection details are only kept for indexes above 1. For index 0 or 1 the serial,
			// vendor, host and port are cleared, and the start date is left unchanged.
			if (FiscalComboBox.SelectedIndex > 1)
			{
				SdlCache.Interfaces.ESDPosSerialNumber = textBoxESDPosSerialNumber.Text;
				SdlCache.Interfaces.ESDPosVendor = textBoxESDPosVendor.Text;
				SdlCache.Interfaces.ESDHostName = textBoxESDIP.Text;
				SdlCache.Interfaces.ESDPort = string.IsNullOrEmpty(textBoxESDPort.Text) ? Convert.ToInt32(-1) : Convert.ToInt32(textBoxESDPort.Text);
				SdlCache.Interfaces.ESDStartDate = ESDStartDatePicker.Value;
			}
			else
			{
				SdlCache.Interfaces.ESDPosSerialNumber = string.Empty;
				SdlCache.Interfaces.ESDPosVendor = string.Empty;
				SdlCache.Interfaces.ESDHostName = string.Empty;
				SdlCache.Interfaces.ESDPort = -1;
			}

			SdlCache.Interfaces.SurveyEmailAddress = SurveyEmailTextBox.Text;

			SdlCache.Interfaces.RevinateUsername = RevinateUsernameTextBox.Text;
			SdlCache.Interfaces.RevinatePassword = RevinatePasswordTextBox.Text;

			SdlCache.Interfaces.EverlyticUserName = EverlyticUserNameTextBox.Text;
			SdlCache.Interfaces.EverlyticAPIKey = EverlyticAPIKeyTextBox.Text;

			SdlCache.Interfaces.AutoMoveTempBookings = AutoMoveTempStorage.Checked;

			SdlCache.Interfaces.CRSSync = CRSCheckBox.Checked;

			// For example, turning ESD on with fiscal index 2 logs "User Activated ESD Printer",
			// and going back to index 0 logs "User De-Activated ESD Printer".
			if (esdActive != SdlCache.Interfaces.ESDActive)
				SdlDB.DBServer.AddActivity("User " + (SdlCache.Interfaces.ESDActive ? "" : "De-") + "Activated ESD Printer", ActivityCategory.Sales, -1, SdlCache.ActiveUserID);

			// A token that is not a valid GUID is saved as Guid.Empty and the parse error is
			// logged, so a bad token does not stop the save. The key below is handled the same
			// way.
			try
			{ mActiveVenue.ZapperToken = string.IsNullOrEmpty(textBoxZapperPosToken.Text) ? Guid.Empty : new Guid(textBoxZapperPosToken.Text); }
			catch (Exception ex) { mActiveVenue.ZapperToken = Guid.Empty; SdlDB.WriteLog(new Exception("Error parsing Zapper pos token", ex), SdlDB.LogType.Error); }

			try
			{ mActiveVenue.ZapperKey = string.IsNullOrEmpty(textBoxZapperPosKey.Text) ? Guid.Empty : new Guid(textBoxZapperPosKey.Text); }
			catch (Exception ex) { mActiveVenue.ZapperKey = Guid.Empty; SdlDB.WriteLog(new Exception("Error parsing Zapper pos key", ex), SdlDB.LogType.Error); }

			// The currency is matched by the combo's display text against mZapperCurrencies. An
			// exception here is logged, and ZapperCurrencyID keeps its earlier value when the
			// exception comes before the assignment.
			try
			{
				if (comboBoxZapperCurrencY.SelectedItem != null && !SdlCache.ListIsNullOrEmpty(mZapperCurrencies))
				{
					ComboStruct currency = mZapperCurrencies.Find(C => (C.Text == comboBoxZapperCurrencY.SelectedItem.ToString()));
					mActiveVenue.ZapperCurrencyID = currency.ID;
				}
			}
			catch (Exception ex) { SdlDB.WriteLog(ex, SdlDB.LogType.Error); }

			// these properties get saved when the interfaces are saved
			SdlCache.Interfaces.AutoMoveTempBookings = AutoMoveTempStorage.Checked;

			// Ids of images the user removed are held here. They are deleted only after
			// SaveVenueInfo, by which time the saved venue already refers to -1 for them.
			int oldLogoImageID, oldMapImageID, oldBrochureImageID, oldWatermarkImageID;

			oldLogoImageID = -1;
			oldMapImageID = -1;
			oldBrochureImageID = -1;
			oldWatermarkImageID = -1;
			SdlImage hotelImage;

			// A picked bitmap is put into the record loaded for the current id and saved by ref.
			// The venue then takes the ImageID the record holds after the save. With no bitmap, an
			// existing id above 0 is queued for deletion and the venue's id is set to -1. The map,
			// brochure and watermark blocks below follow the same pattern.
			if (mLogoImage != null)
			{
				hotelImage = SdlDB.DBServer.LoadImage(mActiveVenue.LogoImageID);
				hotelImage.Image = mLogoImage;
				SdlDB.DBServer.SaveImage(ref hotelImage);
				mActiveVenue.LogoImageID = hotelImage.ImageID;
			}
			else
			{
				if (mActiveVenue.LogoImageID > 0)
				{
					oldLogoImageID = mActiveVenue.LogoImageID;
					mActiveVenue.LogoImageID = -1;
				}
			}

			if (mMapImage != null)
			{
				hotelImage = SdlDB.DBServer.LoadImage(mActiveVenue.MapImageID);
				hotelImage.Image = mMapImage;
				SdlDB.DBServer.SaveImage(ref hotelImage);
				mActiveVenue.MapImageID = hotelImage.ImageID;
			}
			else
			{
				if (mActiveVenue.MapImageID > 0)
				{
					oldMapImageID = mActiveVenue.MapImageID;
					mActiveVenue.MapImageID = -1;
				}
			}

			if (mBrochureImage != null)
			{
				hotelImage = SdlDB.DBServer.LoadImage(mActiveVenue.BrochureImageID);
				hotelImage.Image = mBrochureImage;
				SdlDB.DBServer.SaveImage(ref hotelImage);
				mActiveVenue.BrochureImageID = hotelImage.ImageID;
			}
			else
			{
				if (mActiveVenue.BrochureImageID > 0)
				{
					oldBrochureImageID = mActiveVenue.BrochureImageID;
					mActiveVenue.BrochureImageID = -1;
				}
			}

			if (mWatermarkImage != null)
			{
				hotelImage = SdlDB.DBServer.LoadImage(mActiveVenue.WatermarkImageID);
				hotelImage.Image = mWatermarkImage;
				SdlDB.DBServer.SaveImage(ref hotelImage);
				mActiveVenue.WatermarkImageID = hotelImage.ImageID;
			}
			else
			{
				if (mActiveVenue.WatermarkImageID > 0)
				{
					oldWatermarkImageID = mActiveVenue.WatermarkImageID;
					mActiveVenue.WatermarkImageID = -1;
				}
			}


			// The combo holds UserStruct items, and the selected item's mID becomes the interface
			// user. With nothing selected, the venue keeps its earlier value.
			if (InterfaceComboBox.SelectedItem != null)
			{
				UserStruct user = (UserStruct)InterfaceComboBox.SelectedItem;
				mActiveVenue.InterfaceUserID = user.mID;
			}

			if (comboBoxBDCReviewuser.SelectedItem != null)
			{
				UserStruct user = (UserStruct)comboBoxBDCReviewuser.SelectedItem;
				SdlCache.Interfaces.BDCReviewUserID = user.mID;
			}

			mActiveVenue.AllowTransReverseAny = TransReverseAnyCheckBox.Checked;
			mActiveVenue.AllowTransEditAny = TransEditAnyCheckBox.Checked;
			mActiveVenue.AllowInvoiceCancel = AllowInviceCancelcheckBox.Checked;
			mActiveVenue.CancelReservationWithPayments = AllowCancelPayCheckBox.Checked;
			mActiveVenue.AllowCheckOutWithoutInvoice = CheckOutWithoutInvoiceCheckBox.Checked;
			mActiveVenue.AllowCheckOutWithBalance = CheckOutWithoutPaymentCheckBox.Checked;
			mActiveVenue.ManageByInvoiceControl = ManageByInvoiceControlCheckBox.Checked;

			mActiveVenue.DepositDue = Convert.ToInt32(DaysTextBox.Text);
			mActiveVenue.ConfDepositDue = Convert.ToInt32(ConfDaysTextBox.Text);

			// Both a blank box and "0" mean no eGuest id and are stored as -1.
			SdlCache.Interfaces.EstID = eGuestEstIDtextBox.Text == "" || eGuestEstIDtextBox.Text == "0" ? -1 : Convert.ToInt32(eGuestEstIDtextBox.Text);
			SdlCache.Interfaces.eGuestSurvUID = eGuestUserIDtextBox.Text == "" || eGuestUserIDtextBox.Text == "0" ? -1 : Convert.ToInt32(eGuestUserIDtextBox.Text);
			SdlCache.Interfaces.eGuestSurvPDW = eGuestPasswordtextBox.Text;

			mActiveVenue.SagePassword = textBoxSagePassword.Text;
			mActiveVenue.SageUserName = textBoxSageUserName.Text;

			mActiveVenue.ManageRESGratuities = resGratuityRadio.Checked;
			mActiveVenue.ManagePOSGratuities = posGratuityRadio.Checked;

			// The "always" button is checked first, then the "at day end" button. If neither is
			// checked, the venue is stored with no automation.
			if (radioButtonAutomateTransactionsAlways.Checked) mActiveVenue.AutomateTrans = AutomateTransConsts.Automate;
			else
				if (radioButtonAutomateTransactionsAtDayEnd.Checked) mActiveVenue.AutomateTrans = AutomateTransConsts.AutomateAtDayEnd;
				else mActiveVenue.AutomateTrans = AutomateTransConsts.None;

			// Day view is stored as 2, week view as 1, and anything else as 0.
			if (radioButtonCMSDayView.Checked) mActiveVenue.DefaultCMSCalenderView = 2;
			else if (radioButtonCMSWeekView.Checked) mActiveVenue.DefaultCMSCalenderView = 1;
			else mActiveVenue.DefaultCMSCalenderView = 0;

			// These three venue flags store the opposite of their check boxes, so a ticked box
			// stores false.
			mActiveVenue.GenerateAllDays = !checkBoxGenerateAllDays.Checked;
			mActiveVenue.CMSAutomateAccomChg = !checkBoxAutomateConfAccom.Checked;
			mActiveVenue.CMSAutomateConfChg = !checkBoxAutomateConfVenue.Checked;

			// Falls back to "Hotel" when no venue type is chosen.
			if (comboBoxVenueType != null && comboBoxVenueType.SelectedItem != null)
				mActiveVenue.VenueType = comboBoxVenueType.SelectedItem.ToString();
			else
				mActiveVenue.VenueType = "Hotel";

			mActiveVenue.Pastel_UseLiveSystem = UseLiveSystemCheckBox.Checked;
			mActiveVenue.PastelExcludePayments = checkBoxExcludePayments.Checked;
			mActiveVenue.PastelExludeSuppliersGRVs = ExcludeSuppliersGRVsCheckBox.Checked;
			mActiveVenue.PostSummary = radioButtonSingleGuestAcc.Checked;
			mActiveVenue.PostSummaryTotals = radioButtonTotals.Checked;

			mActiveVenue.PayNowID = string.IsNullOrEmpty(PayNowIDTextBox.Text) ? -1 : Convert.ToInt32(PayNowIDTextBox.Text);
			mActiveVenue.PayGateCompanyID = string.IsNullOrEmpty(PayGateTokenTextBox.Text) ? -1 : Convert.ToInt64(PayGateTokenTextBox.Text);
			mActiveVenue.PayGatePassword = PayGatePasswordTextBox.Text;

			mActiveVenue.PermitInHouseCheckedOutOnly = CheckBoxPermitInHouseCheckedOutOnly.Checked;
			mActiveVenue.ForceDayEndDays = ForceDayEndDaysCombo.SelectedIndex;

			// saveForeignCurrency writes to the database as it runs, so the currency row is
			// inserted or replaced before the venue itself is saved. Activation is only kept when
			// a currency id above 0 comes back.
			mActiveVenue.CurrencyNumber = getLocalCurrencyNumber();
			mActiveVenue.ForeignCurrencyID = saveForeignCurrency();
			mActiveVenue.ActivateForeignCurrency = (mActiveVenue.ForeignCurrencyID > 0) ? checkBoxActivateForeignCurrency.Checked : false;

			mActiveVenue.ReportServers = getReportServers();

			mActiveVenue.GOAText = GOARichTextBox.Text.Trim();

			//if sms phone number is set and allowed sms is false
			if (!string.IsNullOrEmpty(mActiveVenue.GOSMsgCellNo) && !mActiveVenue.AllowSMSWebservice)
			{
				// This question only appears when a cell number is set but the SMS service is off.
				// No clears the number; Yes shows the account warning and turns the service on.
				DialogResult dlgResult = MessageBox.Show("The sms can only be sent if sms account has been activated.\nMust it be activated now?", "Lordalia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if (dlgResult == DialogResult.No)
					mActiveVenue.GOSMsgCellNo = string.Empty;
				if (dlgResult == DialogResult.Yes)
				{
					MessageBox.Show(this, SdlResources.getValue("strWarning") + "\n\n" + SdlResources.getValue("strSmsMsg") + "\n\n" + SdlResources.getValue("strNoAction"), SdlResources.getValue("strSmsStatus"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					mActiveVenue.AllowSMSWebservice = true;
				}
			}

			int posRemoteIPPort;
			// A port that does not parse is stored as 0, because int.TryParse sets its out value
			// to 0 on failure.
			int.TryParse(POSRemoteResIPPortTextBox.Text, out posRemoteIPPort);
			mActiveVenue.POSRemoteRes = new POSRemoteRes()
			{
				IPAddressString = POSRemoteResIPAddrTextBox.Text,
				IPPort = posRemoteIPPort,
				PostCasualSales = POSRemoteResPostCasualSalesCbx.Checked
			};

			mActiveVenue.NightsBridgeBBID = NightsBridgeBBIDTxb.Text.Trim();

			//It is just now that the AutoCancelReservations is stored...
			mActiveVenue.POSRemoteRes = new POSRemoteRes()
			{
				IPAddressString = POSRemoteResIPAddrTextBox.Text,
				IPPort = posRemoteIPPort,
				PostCasualSales = POSRemoteResPostCasualSalesCbx.Checked
			};

			// The enabled flag is copied from the auto-cancel setup control, and that control
			// saves its own settings before the venue is saved.
			mActiveVenue.AutoCancelReservations = autoCancelReservationsSetup.AutoCancelReservationsEnabled;
			autoCancelReservationsSetup.Save();
			mActiveVenue.AllocateSupervisorPaymentsToWaiter = checkBoxAllocatePayToWaiter.Checked;

			// The venue is saved and the cached venue reset before the interfaces are saved. After
			// that, SdlCache.Interfaces is set to null.
			SdlDB.DBServer.SaveVenueInfo(ref mActiveVenue);
			SdlCache.ResetVenue();

			SdlInterfaces interfaces = (SdlInterfaces)SdlCache.Interfaces;
			SdlDB.DBServer.SaveInterfaces(ref interfaces);
			SdlCache.Interfaces = null;

			// Each removed image is loaded by its old id and deleted now that the saved venue no
			// longer refers to it.
			if (oldLogoImageID > 0)
			{
				hotelImage = SdlDB.DBServer.LoadImage(oldLogoImageID);
				SdlDB.DBServer.DeleteImage(hotelImage);
			}

			if (oldMapImageID > 0)
			{
				hotelImage = SdlDB.DBServer.LoadImage(oldMapImageID);
				SdlDB.DBServer.DeleteImage(hotelImage);
			}

			if (oldBrochureImageID > 0)
			{
				hotelImage = SdlDB.DBServer.LoadImage(oldBrochureImageID);
				SdlDB.DBServer.DeleteImage(hotelImage);
			}

			if (oldWatermarkImageID > 0)
			{
				hotelImage = SdlDB.DBServer.LoadImage(oldWatermarkImageID);
				SdlDB.DBServer.DeleteImage(hotelImage);
			}

			// With false, the form stays open after the save.
			if (pDoClose)
				Close();
		}

		/// <summary>
		/// When no local currency is chosen, the fallback number is returned. Otherwise the
		/// selected item's mID is the currency number.
		/// </summary>
		private int getLocalCurrencyNumber()
		{
			if (LocalCurrencyCodesCombo == null || LocalCurrencyCodesCombo.SelectedItem == null)
				return 710; // SA Rand
			else
				return Convert.ToInt32(((SdlCache.ComboStruct)LocalCurrencyCodesCombo.SelectedItem).mID);
		}

		/// <summary>
		/// Returns the currency id the venue should store. This is -1 when foreign currency is off
		/// or nothing is selected, the existing id when the same code is still selected, and
		/// otherwise the id of a newly inserted row. In that last case the old row is first looked
		/// up in mCurrencies, which doForeignCurrencyChecks reloaded, and deleted.
		/// </summary>
		private int saveForeignCurrency()
		{
			if (!checkBoxActivateForeignCurrency.Checked || AltCurrencyCodesCombo.SelectedItem == null)
			{
				//none selected
				return -1;
			}

			SdlCache.ComboStruct activeCombo = (SdlCache.ComboStruct)AltCurrencyCodesCombo.SelectedItem;
			SdhCurrency activeCurrency = SdlCache.GetVenueAltCurrency();

			if (activeCurrency == null)
			{
				//no current selected currency - insert fresh
				return insertNewCurrency(activeCombo.mID);
			}
			else if (activeCombo.mID == activeCurrency.CurrencyNumber)
			{
				//selected was previously selected - do nothing
				return activeCurrency.CurrencyID;
			}
			else
			{
				//selected is different from current active - save new one & delete old one
				foreach (SdhCurrency currency in mCurrencies)
				{
					// The loop stops at the first match. If the old currency is not in
					// mCurrencies, nothing is deleted, but a new row is still inserted.
					if (currency.CurrencyID == activeCurrency.CurrencyID)
					{
						SdlDB.DBServer.DeleteCurrency(currency, -1);
						break;
					}
				}

				return insertNewCurrency(activeCombo.mID);
			}
		}

		/// <summary>
		/// Builds a currency from the code's name and symbol, with CurrencyID -1 and an exchange
		/// rate of 1.00, then saves it. On success it reloads mCurrencies and returns the id held
		/// after the save; on failure it returns -1, which also leaves ActivateForeignCurrency
		/// false.
		/// </summary>
		private int insertNewCurrency(int pCurrencyCodeNumber)
		{
			CurrencyCode currencyCode = SdlCache.GetCurrencyCode(pCurrencyCodeNumber);
			SdhCurrency currency = SdlDB.DBServer.LoadCurrency();
			currency.CurrencyID = -1;
			currency.CurrencyNumber = pCurrencyCodeNumber;
			currency.Name = currencyCode.Name;
			currency.Symbol = currencyCode.Symbol;
			currency.ExchangeRate = 1.00m;

			if (SdlDB.DBServer.SaveCurrency(ref currency, -1))
			{
				mCurrencies = SdlDB.DBServer.LoadAllCurrencies();
				return currency.CurrencyID;
			}
			else
				return -1;
		}

		/// <summary>
		/// When foreign currency is ticked, returns false if no currency is chosen or if the chosen
		/// code already belongs to another currency row. Each failure shows a message and focuses
		/// the currency combo on the System tab. Nothing is checked when the box is unticked.
		/// </summary>
		private bool doForeignCurrencyChecks()
		{
			//check for currency selection
			if (checkBoxActivateForeignCurrency.Checked)
			{
				if (AltCurrencyCodesCombo.SelectedItem == null)
				{
					MessageBox.Show(this,
						"Please select the Alternative Currency.",
						"Lordalia",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);

					VenueTabControl.SelectedTab = TabSystem;
					AltCurrencyCodesCombo.Focus();
					return false;
				}

				SdlCache.ComboStruct selectedCurrency = (SdlCache.ComboStruct)AltCurrencyCodesCombo.SelectedItem;
				int selectedCurrencyCodeID = selectedCurrency.mID;

				//reload all current currencies
				mCurrencies = SdlDB.DBServer.LoadAllCurrencies();

				//check that selected currency is not already selected previously
				if (mCurrencies != null && mCurrencies.Count > 0)
				{
					foreach (SdhCurrency currency in mCurrencies)
					{
						// The venue's current foreign currency row is skipped, so selecting the
						// currency already in use still passes.
						if (mActiveVenue.ForeignCurrencyID > 0 && currency.CurrencyID == mActiveVenue.ForeignCurrencyID)
							continue;

						if (currency.CurrencyNumber == selectedCurrencyCodeID)
						{
							MessageBox.Show(this, "Currency is already used. First delete the same currency entry in the Foreign Exchange function (under the Front Desk tab) and then try again.", "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Error);
							VenueTabControl.SelectedTab = TabSystem;
							AltCurrencyCodesCombo.Focus();
							return false;
						}
					}
				}
			}

			return true;
		}

		private void Cancel_Clicked()
		{
			Close();
		}

		#endregion

		#region --- control textchanged events ---

		private void Txt_TextChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// A non-empty selected path is copied with a backslash added. For example, C:\Exports
		/// becomes C:\Exports\.
		/// </summary>
		private void BrowseDirButton_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog.ShowDialog();
			if (FolderBrowserDialog.SelectedPath != "")
			{
				ExportTextBox.Text = FolderBrowserDialog.SelectedPath + "\\";
			}
		}

		/// <summary>
		/// A deposit due before arrival is held as a negative day count: a value of 7 in
		/// DaysTextBox becomes -7 when this option is chosen. Text that does not parse counts as 0
		/// and is left as it is. Date type 0 is stored for this option.
		/// </summary>
		private void DepositArrivalRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			int temp;
			int days = 0;

			int.TryParse(DaysTextBox.Text, out temp);

			if (DepositArrivalRadioButton.Checked)
			{
				if (temp > 0)
				{
					days = temp * -1;
					DaysTextBox.Text = days.ToString();
					mActiveVenue.DepositDue = days;
				}

				mActiveVenue.DepositDateType = 0;
			}
		}

		/// <summary>
		/// Does the reverse of the arrival option: a negative count such as -7 becomes 7, and date
		/// type 1 is stored.
		/// </summary>
		private void DepositCreateRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			int temp;
			int days = 0;

			int.TryParse(DaysTextBox.Text, out temp);

			if (DepositCreateRadioButton.Checked)
			{
				if (temp < 0)
				{
					days = temp * -1;
					DaysTextBox.Text = days.ToString();
					mActiveVenue.DepositDue = days;
				}

				mActiveVenue.DepositDateType = 1;
			}
		}

		/// <summary>
		/// Uses the same sign handling as the creation option, and DepositDateType is set to 2.
		/// </summary>
		private void rdoFirstTransCap_CheckedChanged(object sender, EventArgs e)
		{
			int temp;
			int days = 0;

			int.TryParse(DaysTextBox.Text, out temp);

			if (rdoFirstTransCap.Checked)
			{
				if (temp < 0)
				{
					days = temp * -1;
					DaysTextBox.Text = days.ToString();
					mActiveVenue.DepositDue = days;
				}
			}
			mActiveVenue.DepositDateType = 2;
		}

		/// <summary>
		/// The conference counterpart of the arrival option: a positive ConfDaysTextBox value is
		/// negated. No date type is stored here.
		/// </summary>
		private void ConfDepositArrivalRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			int temp;
			int days = 0;

			int.TryParse(ConfDaysTextBox.Text, out temp);

			if (ConfDepositArrivalRadioButton.Checked)
			{
				if (temp > 0)
				{
					days = temp * -1;
					ConfDaysTextBox.Text = days.ToString();
					mActiveVenue.ConfDepositDue = days;
				}
			}
		}

		/// <summary>
		/// When the conference creation option is chosen, a negative count such as -3 becomes 3.
		/// </summary>
		private void ConfDepositCreateRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			int temp;
			int days = 0;

			int.TryParse(ConfDaysTextBox.Text, out temp);

			if (ConfDepositCreateRadioButton.Checked)
			{
				if (temp < 0)
				{
					days = temp * -1;
					ConfDaysTextBox.Text = days.ToString();
					mActiveVenue.ConfDepositDue = days;
				}
			}
		}

		/// <summary>
		/// Only sets up and shows the dialog; the chosen file is handled in OpenFileDialog_FileOk.
		/// </summary>
		private void AddMenuItem_Click(object sender, EventArgs e)
		{
			OpenFileDialog.Multiselect = false;
			OpenFileDialog.Title = "Select an image file.";
			OpenFileDialog.Filter = "All Image Files (*.bmp;*.jpg;*.png;*.gif)|*.bmp;*.jpg;*.png;*.gif";
			OpenFileDialog.ShowDialog(this);

		}

		/// <summary>
		/// Clears the display and the bitmap field selected by mImageType, which
		/// PictureContextMenu_Popup set. A null field makes OK_Clicked queue the stored image for
		/// deletion.
		/// </summary>
		private void RemoveMenuItem_Click(object sender, System.EventArgs e)
		{
			mPictureBox.Image = null;
			switch (mImageType)
			{
				case imageType.logo:
					mLogoImage = null;
					break;
				case imageType.map:
					mMapImage = null;
					break;
				case imageType.brochure:
					mBrochureImage = null;
					break;
				case imageType.watermark:
					mWatermarkImage = null;
					break;
			}
		}

		/// <summary>
		/// Does nothing when either argument is null; otherwise it shows the bitmap in the given
		/// box.
		/// </summary>
		private void addImage(PictureBox pPictureBox, Bitmap pBitmap)
		{
			if (pPictureBox == null)
				return;

			if (pBitmap == null)
				return;

			pPictureBox.Image = pBitmap;
		}

		/// <summary>
		/// Loads the chosen file into a Bitmap, shows it in mPictureBox and stores it in the field
		/// for mImageType, so that OK_Clicked saves it.
		/// </summary>
		private void OpenFileDialog_FileOk(object sender, CancelEventArgs e)
		{

			Bitmap newImage = new Bitmap(OpenFileDialog.FileName);

			if (mPictureBox == null)
				return;

			if (newImage == null)
				return;

			addImage(mPictureBox, newImage);

			switch (mImageType)
			{
				case imageType.logo:
					mLogoImage = newImage;
					break;
				case imageType.map:
					mMapImage = newImage;
					break;
				case imageType.brochure:
					mBrochureImage = newImage;
					break;
				case imageType.watermark:
					mWatermarkImage = newImage;
					break;
			}
		}

		/// <summary>
		/// The picture box is taken as the first child of the parent of the control the menu was
		/// opened on. It is then compared with the four picture boxes to set mImageType; a box that
		/// matches none leaves mImageType unchanged.
		/// </summary>
		private void PictureContextMenu_Popup(object sender, EventArgs e)
		{
			ContextMenu menu = (ContextMenu)sender;

			this.mPictureBox = (PictureBox)menu.SourceControl.Parent.Controls[0];


			if (mPictureBox == LogoPictureBox)
			{
				mImageType = imageType.logo;
			}
			else if (mPictureBox == MapPictureBox)
			{
				mImageType = imageType.map;
			}
			else if (mPictureBox == BrochurePictureBox)
			{
				mImageType = imageType.brochure;
			}
			else if (mPictureBox == WatermarkPictureBox)
			{
				mImageType = imageType.watermark;
			}
		}

		#endregion

		#region --- event handlers ---

		/// <summary>
		/// A value above 100 is set to 100 both in the box and on the venue. Lower or unparsable
		/// values leave the venue untouched here.
		/// </summary>
		private void ConfPercTextBox_Leave(object sender, EventArgs e)
		{
			float percent;

			float.TryParse(ConfPercTextBox.Text, out percent);
			if (percent > 100.00F)
			{
				ConfPercTextBox.Text = "100";
				mActiveVenue.ConfDepositPercentage = 100.00F;
			}
		}

		/// <summary>
		/// Applies the same limit of 100 to the standard deposit percentage.
		/// </summary>
		private void PercTextBox_Leave(object sender, EventArgs e)
		{
			float percent;

			float.TryParse(PercTextBox.Text, out percent);
			if (percent > 100.00F)
			{
				PercTextBox.Text = "100";
				mActiveVenue.DepositPercentage = 100.00F;
			}
		}


		/// <summary>
		/// Toggles the protected settings group. Unlocking needs the super password form to accept
		/// the password; relocking does not. The contact database name can only be edited while it
		/// is still empty.
		/// </summary>
		private void EnableButton_Click(object sender, EventArgs e)
		{
			if (!ActivateGroupBox.Enabled)
			{
				SulSuperPassword superPasswordForm = new SulSuperPassword();
				superPasswordForm.ShowDialog(this);

				if (superPasswordForm.passwordAccepted)
				{
					EnableButton.Text = "Lock Protected Values";
					ActivateGroupBox.Enabled = true;

					ContactDatabaseNameTextBox.Enabled = string.IsNullOrEmpty(ContactDatabaseNameTextBox.Text) ? true : false;
				}
			}
			else
			{
				EnableButton.Text = "Edit Protected Values";
				ActivateGroupBox.Enabled = false;
			}
		}

		/// <summary>
		/// Shows a warning when SMS is ticked and a different notice when it is unticked. The check
		/// box state itself is not changed here.
		/// </summary>
		private void SMSCheckBox_Click(object sender, EventArgs e)
		{
			if ((SMSCheckBox.Checked) == true)
				MessageBox.Show(this, SdlResources.getValue("strWarning") + "\n\n" + SdlResources.getValue("strSmsMsg") + "\n\n" + SdlResources.getValue("strNoAction"), SdlResources.getValue("strSmsStatus"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else
				MessageBox.Show(this, SdlResources.getValue("strNotifySemp") + "\n\n" + SdlResources.getValue("strLiableAmt"), SdlResources.getValue("strSmsStatus"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		#endregion

	}
}
