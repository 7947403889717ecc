/*
 * Drives the interactive parts of a venue settings form. Event handlers enable, lock and fill
 * related controls, and a super password dialog gates the protected accounting and day-end values.
 * Other handlers save the CRS web address and timer, and run a backup-then-sync workflow for a
 * shared contact database. A replication grid maps each function row to one server column. The
 * handlers share form state such as mActiveVenue, mIgnore and the replication table and view. The
 * replication columns must be built before refreshReplication fills rows, and grid edits reach the
 * venue's bitmask fields only when the grid loses focus.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace WelroVex
{
	public partial class SolberexVenueForm : SdlBase.FormTemplate
	{
		#region Event Handlers


		/// <summary>
		/// Runs when the "always" automation option changes. The generate-all-days box can be used
		/// only with the day-end option and is cleared on every switch. The two confirmation
		/// automation boxes are enabled only with the "always" option and are cleared when it is
		/// off.
		/// </summary>
		private void radioButtonAutomateTransactionsAlways_CheckedChanged(object sender, System.EventArgs e)
		{
			checkBoxGenerateAllDays.Enabled  = radioButtonAutomateTransactionsAtDayEnd.Checked;
			checkBoxGenerateAllDays.Checked = false;
			if(!radioButtonAutomateTransactionsAlways.Checked)
			{
				// A chained assignment evaluates right to left, so Enabled becomes false and then
				// Checked becomes false for each box.
				checkBoxAutomateConfAccom.Checked = checkBoxAutomateConfAccom.Enabled = false;
				checkBoxAutomateConfVenue.Checked = checkBoxAutomateConfVenue.Enabled = false;
			}
			else
			{
				checkBoxAutomateConfAccom.Enabled = true;
				checkBoxAutomateConfVenue.Enabled = true;
			}
		}

		/// <summary>
		/// Toggles the day-end protected group. Unlocking needs the super password dialog to report
		/// acceptance; locking needs no password. If the password is refused, nothing in the group
		/// changes.
		/// </summary>
		private void buttonEditDayEnd_Click(object sender, System.EventArgs e)
		{
			
			if (!groupBoxAccountingProtectedValues.Enabled)
			{
				SulSuperPassword pPassword = new SulSuperPassword();
				pPassword.ShowDialog(this);
				if (pPassword.passwordAccepted)
				{
					buttonEditDayEnd.Text = "Lock Protected Values";
					groupBoxAccountingProtectedValues.Enabled = true;
					// The button width switches between two fixed sizes together with its caption,
					// here and in the lock branch.
					buttonEditDayEnd.Size =new System.Drawing.Size(123, 23);
				}
			}
			else
			{
				buttonEditDayEnd.Text = "Edit Protected Values";
				groupBoxAccountingProtectedValues.Enabled = false;	
				buttonEditDayEnd.Size =new System.Drawing.Size(119, 23);
			}
			// These four controls copy the group's resulting Enabled state after either branch,
			// including after a refused password, when that state is unchanged.
			ForceDayEndDaysCombo.Enabled = groupBoxAccountingProtectedValues.Enabled;
			checkBoxForceCashUp.Enabled = groupBoxAccountingProtectedValues.Enabled;
			PermitActiveOutDayEndCheckBox.Enabled = groupBoxAccountingProtectedValues.Enabled;
			CheckBoxPermitInHouseCheckedOutOnly.Enabled = groupBoxAccountingProtectedValues.Enabled;
		}

		/// <summary>
		/// mIgnore is held true while these boxes are rewritten.
		/// AccountingSystemComboBox_SelectedIndexChanged tests the flag and does nothing while it
		/// is set.
		/// </summary>
		private void ManageByInvoiceControlCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			mIgnore = true;
			if (ManageByInvoiceControlCheckBox.Checked)
			{
				// Invoice control forces "without invoice" off and "without payment" on, and locks
				// both boxes so the user cannot change them.
				CheckOutWithoutInvoiceCheckBox.Checked = CheckOutWithoutInvoiceCheckBox.Enabled = CheckOutWithoutPaymentCheckBox.Enabled = false;
				CheckOutWithoutPaymentCheckBox.Checked = true;
			}
			else
			{
				CheckOutWithoutInvoiceCheckBox.Enabled =  CheckOutWithoutPaymentCheckBox.Enabled = true;
				// Turning invoice control off restores both boxes from the saved venue values
				// rather than keeping the forced ones.
				CheckOutWithoutPaymentCheckBox.Checked = mActiveVenue.AllowCheckOutWithBalance;
				CheckOutWithoutInvoiceCheckBox.Checked = mActiveVenue.AllowCheckOutWithoutInvoice; 
			}
			mIgnore = false;
		}

		/// <summary>
		/// Skipped while mIgnore is set. Each handled change first checks both exclude boxes and
		/// unchecks the live-system box. Indexes 0 and 3 disable the credential, company ID,
		/// company name and posting radio fields and enable the tax group. Index 1 enables the
		/// credentials, company ID and posting radios, checks invoice control and disables the tax
		/// group. Index 2 enables the company name box and forces the totals radio. Any other index
		/// only gets the reset.
		/// </summary>
		private void AccountingSystemComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!mIgnore)
			{
				checkBoxExcludePayments.Checked = ExcludeSuppliersGRVsCheckBox.Checked = true;
				UseLiveSystemCheckBox.Checked = false;
				switch (AccountingSystemComboBox.SelectedIndex)
				{
					case 0:
					case 3:
						UseLiveSystemCheckBox.Enabled = textBoxSagePassword.Enabled = textBoxSageUserName.Enabled = 
						PastelCompanyIDTextBox.Enabled = false;
						TaxGroupBox.Enabled = true;
						PastelCompanyIDTextBox.Text = "";
						AcctgCompanyNametextBox.Enabled = false;
						AcctgCompanyNametextBox.Text = "";
						radioButtonNewAcc.Enabled = false;
						radioButtonTotals.Enabled = radioButtonSingleGuestAcc.Enabled = false;
						break;
					case 1:
						// The whole chain receives true. Checking ManageByInvoiceControlCheckBox
						// raises its handler when the value actually changes, which forces the
						// checkout options.
						radioButtonNewAcc.Enabled= PastelCompanyIDTextBox.Enabled = 
						radioButtonTotals.Enabled = radioButtonSingleGuestAcc.Enabled =                     
						textBoxSageUserName.Enabled = textBoxSagePassword.Enabled = 
						ManageByInvoiceControlCheckBox.Checked = true;
						AcctgCompanyNametextBox.Enabled = false;
						AcctgCompanyNametextBox.Text = "";
						TaxGroupBox.Enabled = false;
						// A negative stored company ID shows as an empty box; for example -1 gives
						// "" and 42 gives "42".
						PastelCompanyIDTextBox.Text = mActiveVenue.PastelCompanyID < 0? "" : mActiveVenue.PastelCompanyID.ToString();
						// The combo is enabled only after the protected values were unlocked. In
						// that case doACCEnabled(true) re-applies the unlocked enables for the
						// newly selected index.
						if(AccountingSystemComboBox.Enabled) doACCEnabled(true);
						break;
					case 2:
						UseLiveSystemCheckBox.Enabled = textBoxSagePassword.Enabled = textBoxSageUserName.Enabled = 
						PastelCompanyIDTextBox.Enabled = TaxGroupBox.Enabled = false;
						PastelCompanyIDTextBox.Text = "";
						AcctgCompanyNametextBox.Enabled = true;
						if(AccountingSystemComboBox.Enabled) doACCEnabled(true);
						radioButtonTotals.Enabled = radioButtonSingleGuestAcc.Enabled = false;
						radioButtonNewAcc.Enabled = false;
						radioButtonTotals.Checked = true;
						break;
				}
			}
		}

		private void checkBoxExcludePayments_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// The Enabled state of ExcludeSuppliersGRVsCheckBox serves as the lock flag for the
		/// accounting group. Disabled means locked, so the click asks for the super password before
		/// unlocking; enabled means unlocked, so the click locks with no password.
		/// </summary>
		private void buttonAccValues_Click(object sender, System.EventArgs e)
		{
			if (!ExcludeSuppliersGRVsCheckBox.Enabled)
			{
				SulSuperPassword pPassword = new SulSuperPassword();
				pPassword.ShowDialog(this);
				if (pPassword.passwordAccepted)
				{
					doACCEnabled(true);
				}
			}
			else
				doACCEnabled(false);
		}
		
		/// <summary>
		/// Unlocking enables the general accounting fields. It enables the credential, company ID,
		/// live-system and posting radio fields only when index 1 is selected. Locking disables all
		/// of them, including the combo, whose Enabled state the selection handler checks before
		/// calling back here.
		/// </summary>
		private void doACCEnabled(bool pEnabled)
		{
			if(pEnabled)
			{
				buttonAccValues.Text = "Lock Protected Values";
				buttonAccValues.Size =new System.Drawing.Size(123, 23);
				checkBoxExcludePayments.Enabled = AccountingSystemComboBox.Enabled = AcctgCompanyNametextBox.Enabled = ExcludeSuppliersGRVsCheckBox.Enabled = true;
				
				// The comparison gives one bool that is assigned right to left across the chain.
				// For example, index 2 leaves all seven of these controls disabled.
				radioButtonNewAcc.Enabled = radioButtonSingleGuestAcc.Enabled = radioButtonTotals.Enabled = 
				UseLiveSystemCheckBox.Enabled = PastelCompanyIDTextBox.Enabled = textBoxSagePassword.Enabled = textBoxSageUserName.Enabled = AccountingSystemComboBox.SelectedIndex == 1? true:false;
			}
			else
			{
				buttonAccValues.Text = "Edit Protected Values";
				buttonAccValues.Size =new System.Drawing.Size(119, 23);
				radioButtonTotals.Enabled = radioButtonSingleGuestAcc.Enabled = radioButtonNewAcc.Enabled = 
				UseLiveSystemCheckBox.Enabled = checkBoxExcludePayments.Enabled = AccountingSystemComboBox.Enabled =                                                          
				PastelCompanyIDTextBox.Enabled  = AcctgCompanyNametextBox.Enabled =  textBoxSagePassword.Enabled = textBoxSageUserName.Enabled= ExcludeSuppliersGRVsCheckBox.Enabled = false;
			}
		}

		/// <summary>
		/// The code combo follows the checkbox. When the box is checked and the combo has items, a
		/// venue foreign currency ID above zero is looked up. A null lookup selects the first item;
		/// otherwise the item whose mID equals the currency number is selected. With no matching
		/// item, or an ID of zero or less, the current selection stays.
		/// </summary>
		private void checkBoxActivateForeignCurrency_CheckedChanged(object sender, System.EventArgs e)
		{
			AltCurrencyCodesCombo.Enabled = checkBoxActivateForeignCurrency.Checked;
			if (checkBoxActivateForeignCurrency.Checked)
			{
				if (AltCurrencyCodesCombo.Items != null && AltCurrencyCodesCombo.Items.Count > 0)
				{
					if (mActiveVenue.ForeignCurrencyID > 0)
					{
						SdhCurrency fc = getVenueForeignCurrency();
						if (fc == null)
						{
							AltCurrencyCodesCombo.SelectedIndex = 0;
							return;
						}
						// foreach casts every item to SdlCache.ComboStruct, so the combo is
						// expected to hold only that type.
						foreach (SdlCache.ComboStruct item in  AltCurrencyCodesCombo.Items)
						{
							if (item.mID == fc.CurrencyNumber)
							{
								AltCurrencyCodesCombo.SelectedItem = item;
								return;
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// Returns null without a lookup when the venue has no foreign currency (an ID of zero or
        /// less). Otherwise it resolves the ID against mCurrencies, and the caller still checks the
        /// result for null.
        /// </summary>
        private SdhCurrency getVenueForeignCurrency()
        {
            if (mActiveVenue.ForeignCurrencyID <= 0)
                return null;
            else
            {
                SdhCurrency fc = SdlCache.GetCurrency(mActiveVenue.ForeignCurrencyID, mCurrencies);
                return fc;
            }
        }

		/// <summary>
		/// Stores the CRS address and timer interval on the venue and saves the venue. It then
		/// writes the address into the cached interfaces record and saves that too. The web client
		/// URL is read from SdlCache.Interfaces before that cache entry is set to null.
		/// </summary>
		private void buttonWebServerChange_Click(object sender, System.EventArgs e)
		{
			// Needs a selected timer entry. loadCRSTimerInfo selects one only when the cached
			// speed is a whole number from 1 to 10.
			TimerSpeedStruct newInterval = (TimerSpeedStruct)CRSTimerSpeedComboBox.SelectedItem;
			SdlDB.DBServer.UpdateCRSAddress(ref mActiveVenue, textBoxCRSWebServer.Text);
			SdlDB.DBServer.UpdateCRSTimer(ref mActiveVenue, newInterval.mInterval);
			SdlDB.DBServer.SaveVenueInfo(ref mActiveVenue);
			SdlInterfaces tmpInterfaces = SdlCache.Interfaces;
			tmpInterfaces.CRSAddress = textBoxCRSWebServer.Text;
			SdlDB.DBServer.SaveInterfaces(ref tmpInterfaces);
			SdlDB.PMS2WEB.Url = SdlCache.Interfaces.CRSAddress;
			SdlCache.Interfaces = null;
    
			MessageBox.Show(this, SdlResources.getValue("strUpdateSucc"),  SdlResources.getValue("strResult"));
		}

		/// <summary>
		/// The timer combo is editable only after an accepted password; a refused password disables
		/// it again.
		/// </summary>
		private void buttonChange_Click(object sender, System.EventArgs e)
		{
			SulSuperPassword pPassword = new SulSuperPassword();
			pPassword.ShowDialog(this);
			CRSTimerSpeedComboBox.Enabled = pPassword.passwordAccepted;
        }
		
		/// <summary>
		/// Appends ten entries for 1 to 10 minutes without clearing the combo first. It selects the
		/// entry whose interval equals the cached CRS timer speed; for example, a cached speed of 4
		/// selects "4 Minutes", and a speed outside 1-10 leaves nothing selected.
		/// </summary>
		private void loadCRSTimerInfo()
		{
			TimerSpeedStruct pTimerSpeedStruct;

			pTimerSpeedStruct = new TimerSpeedStruct();
			pTimerSpeedStruct.mInterval = 1;
			pTimerSpeedStruct.mDescription =  "1 Minute";
			CRSTimerSpeedComboBox.Items.Add(pTimerSpeedStruct);
			if (pTimerSpeedStruct.mInterval == SdlCache.Interfaces.CRSTimerSpeed)
				CRSTimerSpeedComboBox.SelectedItem = pTimerSpeedStruct;

			pTimerSpeedStruct.mInterval = 2;
			pTimerSpeedStruct.mDescription =  "2 Minutes";
			CRSTimerSpeedComboBox.Items.Add(pTimerSpeedStruct);
			if (pTimerSpeedStruct.mInterval == SdlCache.Interfaces.CRSTimerSpeed)
				CRSTimerSpeedComboBox.SelectedItem = pTimerSpeedStruct;

			pTimerSpeedStruct.mInterval = 3;
			pTimerSpeedStruct.mDescription =  "3 Minutes";
			CRSTimerSpeedComboBox.Items.Add(pTimerSpeedStruct);
			if (pTimerSpeedStruct.mInterval == SdlCache.Interfaces.CRSTimerSpeed)
				CRSTimerSpeedComboBox.SelectedItem = pTimerSpeedStruct;

			pTimerSpeedStruct.mInterval = 4;
			pTimerSpeedStruct.mDescription =  "4 Minutes";
			CRSTimerSpeedComboBox.Items.Add(pTimerSpeedStruct);
			if (pTimerSpeedStruct.mInterval == SdlCache.Interfaces.CRSTimerSpeed)
				CRSTimerSpeedComboBox.SelectedItem = pTimerSpeedStruct;

			pTimerSpeedStruct.mInterval = 5;
			pTimerSpeedStruct.mDescription =  "5 Minutes";
			CRSTimerSpeedComboBox.Items.Add(pTimerSpeedStruct);
			if (pTimerSpeedStruct.mInterval == SdlCache.Interfaces.CRSTimerSpeed)
				CRSTimerSpeedComboBox.SelectedItem = pTimerSpeedStruct;

			pTimerSpeedStruct.mInterval = 6;
			pTimerSpeedStruct.mDescription =  "6 Minutes";
			CRSTimerSpeedComboBox.Items.Add(pTimerSpeedStruct);
			if (pTimerSpeedStruct.mInterval == SdlCache.Interfaces.CRSTimerSpeed)
				CRSTimerSpeedComboBox.SelectedItem = pTimerSpeedStruct;

			pTimerSpeedStruct.mInterval = 7;
			pTimerSpeedStruct.mDescription =  "7 Minutes";
			CRSTimerSpeedComboBox.Items.Add(pTimerSpeedStruct);
			if (pTimerSpeedStruct.mInterval == SdlCache.Interfaces.CRSTimerSpeed)
				CRSTimerSpeedComboBox.SelectedItem = pTimerSpeedStruct;

			pTimerSpeedStruct.mInterval = 8;
			pTimerSpeedStruct.mDescription =  "8 Minutes";
			CRSTimerSpeedComboBox.Items.Add(pTimerSpeedStruct);
			if (pTimerSpeedStruct.mInterval == SdlCache.Interfaces.CRSTimerSpeed)
				CRSTimerSpeedComboBox.SelectedItem = pTimerSpeedStruct;

			pTimerSpeedStruct.mInterval = 9;
			pTimerSpeedStruct.mDescription =  "9 Minutes";
			CRSTimerSpeedComboBox.Items.Add(pTimerSpeedStruct);
			if (pTimerSpeedStruct.mInterval == SdlCache.Interfaces.CRSTimerSpeed)
				CRSTimerSpeedComboBox.SelectedItem = pTimerSpeedStruct;

			pTimerSpeedStruct.mInterval = 10;
			pTimerSpeedStruct.mDescription =  "10 Minutes";
			CRSTimerSpeedComboBox.Items.Add(pTimerSpeedStruct);
			if (pTimerSpeedStruct.mInterval == SdlCache.Interfaces.CRSTimerSpeed)
				CRSTimerSpeedComboBox.SelectedItem = pTimerSpeedStruct;
		}
		#endregion


		/// <summary>
		/// The server number must parse as an int above 1. For example, "abc" and "1" are refused
		/// with an error and "2" proceeds.
		/// </summary>
		private void buttonSyncDatabases_Click(object sender, System.EventArgs e)
		{
            int serverId = -1;
            if (!int.TryParse(ServerNoTextBox.Text, out serverId))
            {
                MessageBox.Show(this, "Please provide a valid Server number.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (serverId <= 1)
            {
                MessageBox.Show(this, "Can't sync the master database.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
			
            OK_Clicked(false); //save any other information that they might have updated
			//first attempt to connect to the other database.
            if (SdlDB.DBServer.ShareContactDataBase())
            {
                // When the contact database is shared, the venue's contact database must accept a
                // SQL connection before any prompt is shown.
                if (!SdlDB.DBServer.CheckSQLConnection(mActiveVenue.ContactDatabaseName))
                {
                    MessageBox.Show(this, "Error connecting to shared database !\n\nPlease verify whether details are correct.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
    		}

			string pStrInfo = "This will Sync all Contact and Account Information and may take a while.\n \nPlease ensure your Servers are on the same version as different server versions may result in data loss.\nMerging your accounts and contacts beforehand is also advised.\n \nSynchronize Database Information?";
			DialogResult pDialog = MessageBox.Show(this, pStrInfo, "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
			if (pDialog == DialogResult.Yes)
			{
				bool pSuccess = false;
				pDialog = MessageBox.Show(this, "It is advised that you create a local backup before Database Sync,\n Create local backup?" , "Semper", MessageBoxButtons.YesNo, MessageBoxIcon.Information );
				if (pDialog == DialogResult.Yes)
				{
					bool isRecall = true;
					string dataFileName = null, pFilenName = null;
					// Retries the backup until it succeeds or the user picks Cancel. Answering No
					// to the backup question skips the backup and goes straight to the sync.
					while (isRecall)
					{
                        SulWaitDiag pWait = new SulWaitDiag("Creating backup file.\n\nPlease wait...", "Creating Database Backup");
                        pSuccess = SdlDB.DBServer.DataBaseBackup(ref dataFileName, ref pFilenName, SdlCache.ActiveVenueID);
						// The wait dialog is closed before the result message box appears.
						pWait.kill();
                        if (pSuccess)
                        {
                            MessageBox.Show(this, "Database Backup Successful.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            isRecall = false;
                        }
                        else
                        {
                            if (MessageBox.Show(this, "Database Backup unsuccessful.", "Semper", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) != DialogResult.Retry)
                                isRecall = false;
                        }
					}
				}
				// Reset so that the backup result has no bearing on the sync outcome.
				pSuccess = false;
				SulWaitDiag wait = new SulWaitDiag("Syncing Database Information", "Synchronization");
				// Any exception from SyncDatabaseInfo is swallowed and leaves pSuccess false, so
				// the restore-backup message shows. finally closes the wait dialog in both cases.
				try
                {
                    pSuccess = SdlDB.DBServer.SyncDatabaseInfo();
				}
				catch{}
				finally{wait.kill();}
				
				if (pSuccess)
				{
					MessageBox.Show(this, "Database Synchronization Successful!" , "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
					// After a successful sync, the contact database name can no longer be edited
					// on this form.
					ContactDatabaseNameTextBox.Enabled = false;
					//and reset the cache ...
					SdlDB.DBServer.ResetCache();
					SdlCache.initialise(SdlCache.ActiveUserID);
					//refresh the contact and account maintenance entries ...
					if (callerRefreshFunc != null)
						callerRefreshFunc();
				}
				else
				{
					pStrInfo = "Unable to Synchronize Database Info! \nPlease Restore a backup! \nSee system logs for more Information.";
					MessageBox.Show(this, pStrInfo, "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// The sync button is enabled only when the contact database name box holds non-empty text.
		/// </summary>
		private void enableDatabaseSync()
		{
			if (!string.IsNullOrEmpty(ContactDatabaseNameTextBox.Text))
			{
				if (ContactDatabaseNameTextBox.Text.Length > 0)
				{
					buttonSyncDatabases.Enabled = true;
					return;
				}
			}
			buttonSyncDatabases.Enabled  = false;
			return;
		}

		private void ContactDatabaseNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			enableDatabaseSync();
		}

		
		#region Server Option
		/// <summary>
		/// Builds the table columns and grid styles once; a later call returns at the column check.
		/// The label reads None for an IDPrefix of zero or less, "Master (1)" for 1 and "Slave (n)"
		/// above that, so 3 gives "Current Setup : Slave (3)". Table columns 0-4 are ID, Function
		/// and three bool server columns. The radio styles get ColumnNumber 2-4 to match and share
		/// one click handler.
		/// </summary>
		private void createReplicationGridColumns()
		{
			if (mReplicationDataTable.Columns.Count > 0)
                return;
			labelReplicationType.Text = "Current Setup : ";
            if (mActiveVenue.IDPrefix <= 0)
                labelReplicationType.Text += "None";
            else
            {
                if (mActiveVenue.IDPrefix == 1)
                    labelReplicationType.Text += "Master (1)";
                else
                    labelReplicationType.Text += "Slave (" + mActiveVenue.IDPrefix + ")";
            }
			mReplicationDataTable.Columns.Add(new DataColumn("ID", typeof(Int32)));
			mReplicationDataTable.Columns.Add(new DataColumn("Function", typeof(string)));
			mReplicationDataTable.Columns.Add(new DataColumn("Master (1)", typeof(bool)));
			mReplicationDataTable.Columns.Add(new DataColumn("Slave (2)", typeof(bool)));
            mReplicationDataTable.Columns.Add(new DataColumn("Slave (3)", typeof(bool)));
			
			string pColumnMapping;
			DataGridColumnStyle pDataGridColumnStyle = null;
			SulRadioButtonColumn pSulDataGridColumnStyle = null;
			//make the tablestyles for the grid
			pColumnMapping = "ID";
			pDataGridColumnStyle = new DataGridTextBoxColumn();
			if (pDataGridColumnStyle != null)
			{
				string strHeaderText;
				pDataGridColumnStyle.MappingName = strHeaderText = pColumnMapping;
				pDataGridColumnStyle.HeaderText = strHeaderText;
				pDataGridColumnStyle.ReadOnly = true;
				// A zero width keeps the ID in each row without showing it in the grid.
				pDataGridColumnStyle.Width = 0;
				mReplicationTableStyle.GridColumnStyles.Add(pDataGridColumnStyle);
			}
			
			pColumnMapping = "Function";
			pDataGridColumnStyle = new DataGridTextBoxColumn();
			if (pDataGridColumnStyle != null)
			{
				string strHeaderText;
				pDataGridColumnStyle.MappingName = strHeaderText = pColumnMapping;
				pDataGridColumnStyle.HeaderText = strHeaderText;
				pDataGridColumnStyle.ReadOnly = true;
				pDataGridColumnStyle.Width = 180;
				mReplicationTableStyle.GridColumnStyles.Add(pDataGridColumnStyle);
			}
			pColumnMapping = "Master (1)";
			pSulDataGridColumnStyle = new SulRadioButtonColumn();
			if (pSulDataGridColumnStyle != null)
			{
				string strHeaderText;
				pSulDataGridColumnStyle.MappingName = strHeaderText = pColumnMapping;
				pSulDataGridColumnStyle.HeaderText = strHeaderText;
				pSulDataGridColumnStyle.ReadOnly = false;
				pSulDataGridColumnStyle.Width = 80;
				pSulDataGridColumnStyle.Alignment = HorizontalAlignment.Center; 
				pSulDataGridColumnStyle.ColumnNumber = 2;
				pSulDataGridColumnStyle.Click += new SulRadioButtonColumn.RadioButtonColumnClickHandler(DefaultRadioColumnStyle_Click); 
				mReplicationTableStyle.GridColumnStyles.Add(pSulDataGridColumnStyle);
			}

			pColumnMapping = "Slave (2)";
			pSulDataGridColumnStyle = new SulRadioButtonColumn();
			if (pSulDataGridColumnStyle != null)
			{
				string strHeaderText;
				pSulDataGridColumnStyle.MappingName = strHeaderText = pColumnMapping;
				pSulDataGridColumnStyle.HeaderText = strHeaderText;
				pSulDataGridColumnStyle.ReadOnly = false;
				pSulDataGridColumnStyle.Width = 80;
				pSulDataGridColumnStyle.Alignment = HorizontalAlignment.Center; 
				pSulDataGridColumnStyle.ColumnNumber = 3;
				pSulDataGridColumnStyle.Click += new SulRadioButtonColumn.RadioButtonColumnClickHandler(DefaultRadioColumnStyle_Click); 
				mReplicationTableStyle.GridColumnStyles.Add(pSulDataGridColumnStyle);
			}
            pColumnMapping = "Slave (3)";
            pSulDataGridColumnStyle = new SulRadioButtonColumn();
            if (pSulDataGridColumnStyle != null)
            {
                string strHeaderText;
                pSulDataGridColumnStyle.MappingName = strHeaderText = pColumnMapping;
                pSulDataGridColumnStyle.HeaderText = strHeaderText;
                pSulDataGridColumnStyle.ReadOnly = false;
                pSulDataGridColumnStyle.Width = 80;
                pSulDataGridColumnStyle.Alignment = HorizontalAlignment.Center;
                pSulDataGridColumnStyle.ColumnNumber = 4;
                pSulDataGridColumnStyle.Click += new SulRadioButtonColumn.RadioButtonColumnClickHandler(DefaultRadioColumnStyle_Click);
                mReplicationTableStyle.GridColumnStyles.Add(pSulDataGridColumnStyle);
            }            
			DataGridReplication.TableStyles.Add(mReplicationTableStyle);
			//create the view fort the grid
			mReplicationDataView = new DataView(mReplicationDataTable);
			mReplicationDataView.AllowDelete = false;
			mReplicationDataView.AllowNew = false;
			DataGridReplication.AllowSorting = false;

			//fill the replicate grid
			refreshReplication();
		}

		/// <summary>
		/// Rebuilds the six function rows from the venue's three bitmask fields. Each row holds the
		/// option's int value, its label and one bool per server from SdlCache.MayExecuteOption.
		/// The grid is unbound while rows are cleared and added, then bound again at the end.
		/// </summary>
		private void refreshReplication()
		{
			object[] pRepData = null;

			DataGridReplication.DataSource = null;
			mReplicationDataTable.Rows.Clear();
			//setup & admin 1
			pRepData = new object[5];
			pRepData[0] = (int)ReplicateOptions.OptionSetup;
			pRepData[1] = "Setup & Admin";
			pRepData[2] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsMaster, ReplicateOptions.OptionSetup);
			// The "Slave (2)" column reads ReplicateOptionsSlave1 and "Slave (3)" reads
			// ReplicateOptionsSlave2. DataGridReplication_Leave writes them back with the same
			// mapping.
			pRepData[3] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsSlave1, ReplicateOptions.OptionSetup);
			pRepData[4] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsSlave2, ReplicateOptions.OptionSetup);
			fillReplicationGrid(pRepData);
			//front desk 2
			pRepData = new object[5];
			pRepData[0] = (int)ReplicateOptions.OptionFrontDesk;
			pRepData[1] = "Front Desk";
			pRepData[2] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsMaster, ReplicateOptions.OptionFrontDesk);
			pRepData[3] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsSlave1, ReplicateOptions.OptionFrontDesk);
			pRepData[4] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsSlave2, ReplicateOptions.OptionFrontDesk);
			fillReplicationGrid(pRepData);
			//reservations 3
			pRepData = new object[5];
			pRepData[0] = (int)ReplicateOptions.OptionReservations;
			pRepData[1] = "Reservations";
			pRepData[2] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsMaster, ReplicateOptions.OptionReservations);
			pRepData[3] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsSlave1, ReplicateOptions.OptionReservations);
			pRepData[4] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsSlave2, ReplicateOptions.OptionReservations);
			fillReplicationGrid(pRepData);
			//stock control 4
			pRepData = new object[5];
			pRepData[0] = (int)ReplicateOptions.OptionStockControl;
			pRepData[1] = "Stock Control";
			pRepData[2] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsMaster, ReplicateOptions.OptionStockControl);
			pRepData[3] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsSlave1, ReplicateOptions.OptionStockControl);
			pRepData[4] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsSlave2, ReplicateOptions.OptionStockControl);
			fillReplicationGrid(pRepData);
			//accounting 5
			pRepData = new object[5];
			pRepData[0] = (int)ReplicateOptions.OptionAccounting;
			pRepData[1] = "Accounting";
			pRepData[2] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsMaster, ReplicateOptions.OptionAccounting);
			pRepData[3] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsSlave1, ReplicateOptions.OptionAccounting);
			pRepData[4] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsSlave2, ReplicateOptions.OptionAccounting);
			fillReplicationGrid(pRepData);
			//day end 6
			pRepData = new object[5];
			pRepData[0] = (int)ReplicateOptions.OptionDayEnd;
			pRepData[1] = "Day End";
			pRepData[2] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsMaster, ReplicateOptions.OptionDayEnd);
			pRepData[3] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsSlave1, ReplicateOptions.OptionDayEnd);
			pRepData[4] = SdlCache.MayExecuteOption(mActiveVenue.ReplicateOptionsSlave2, ReplicateOptions.OptionDayEnd);
			fillReplicationGrid(pRepData);
			//fill the grid
			DataGridReplication.DataSource = mReplicationDataTable;
			DataGridReplication.SetDataBinding(mReplicationDataView, "");
		}

		/// <summary>
		/// Makes each row act as a radio group. ItemArray returns a copy, so the edited array has
		/// to be assigned back to the row for the change to take effect.
		/// </summary>
		private void DefaultRadioColumnStyle_Click(RadioButtonColumnEventArgs e)
		{
			//deselect all other columns first, then select the correct column
			deselectAll(e.RowIndex);
			object[] pTemp = mReplicationDataTable.Rows[e.RowIndex].ItemArray;
			pTemp[e.ColIndex] = true;
			mReplicationDataTable.Rows[e.RowIndex].ItemArray = pTemp;
		}

		/// <summary>
		/// Clears columns 2-4 of the row; these indexes must match the bool columns built in
		/// createReplicationGridColumns.
		/// </summary>
		private void deselectAll(int pRow)
		{
			object[] pTemp = mReplicationDataTable.Rows[pRow].ItemArray;
			pTemp[2] = false;
			pTemp[3] = false;
			pTemp[4] = false;
			mReplicationDataTable.Rows[pRow].ItemArray = pTemp;
		}

		/// <summary>
		/// Appends one row in table column order, with the function label trimmed.
		/// </summary>
		private void fillReplicationGrid(object[] pReplicationInfo)
		{
			mReplicationDataTable.Rows.Add(new object[]
				{
					pReplicationInfo[0],
					pReplicationInfo[1].ToString().Trim(),
					pReplicationInfo[2],
					pReplicationInfo[3],
					pReplicationInfo[4]
				});
		}

		/// <summary>
		/// Commits any pending edit in the current row for every column style, without aborting the
		/// edit. It needs the table style added in createReplicationGridColumns.
		/// </summary>
		private void DataGridReplication_MouseLeave(object sender, System.EventArgs e)
		{
			foreach (DataGridColumnStyle dc in DataGridReplication.TableStyles[0].GridColumnStyles)
			{
				DataGridReplication.EndEdit(dc, DataGridReplication.CurrentRowIndex, false);
			}
		}

		/// <summary>
		/// Folds the grid back into the venue. All three masks are zeroed, then each row's function
		/// value is ORed into the mask of its first true column, checked in master, slave1, slave2
		/// order. For example, Front Desk ticked under "Slave (2)" adds its value to
		/// ReplicateOptionsSlave1, and a row with nothing ticked adds to no mask.
		/// </summary>
		private void DataGridReplication_Leave(object sender, System.EventArgs e)
		{
			mActiveVenue.ReplicateOptionsMaster =
				mActiveVenue.ReplicateOptionsSlave1 =
				mActiveVenue.ReplicateOptionsSlave2 = 0;
			foreach (DataRow dr in mReplicationDataTable.Rows)
			{
				// The ID cell holds the option value stored by refreshReplication, which must be
				// an int-convertible value for this conversion.
				int pFunction = Convert.ToInt32(dr.ItemArray[0].ToString());
				//check which column in the row is true
				if ((bool)dr.ItemArray[2])
					//master
					mActiveVenue.ReplicateOptionsMaster |= pFunction;
				else if ((bool)dr.ItemArray[3])
					//slave1
					mActiveVenue.ReplicateOptionsSlave1 |= pFunction;
				else if ((bool)dr.ItemArray[4])
					//slave2
					mActiveVenue.ReplicateOptionsSlave2 |= pFunction;
			}
		}
		#endregion
        #region "Helper Methods"
        /// <summary>
        /// Joins the non-empty first-column strings of the report servers grid with commas. For
        /// example, rows "srv1", "" and "srv2" give "srv1,srv2", and no usable rows give an empty
        /// string. A cell whose value is not a string is skipped, because `as string` yields null
        /// for it.
        /// </summary>
        private string getReportServers()
        {
            string pReportServers = "";
            if (DataGridViewReportServers.RowCount >= 0)
            {
                foreach (DataGridViewRow pRow in DataGridViewReportServers.Rows)
                {
                    if (!string.IsNullOrEmpty(pRow.Cells[0].Value as string))
                    {
                        if (!string.IsNullOrEmpty(pReportServers))
                            pReportServers += ",";
                        pReportServers += pRow.Cells[0].Value.ToString();
                    }
                }
            }

            return pReportServers;
        }
        #endregion
    }
}
