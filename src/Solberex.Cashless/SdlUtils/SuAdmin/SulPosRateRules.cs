/*
 * Windows form for attaching POS rate rules. The upper list shows rule templates whose text holds
 * placeholders such as (Rate), (Product), (Category), (ReplaceValue1) to (ReplaceValue4), (From)
 * and (To), and the lower list shows rules already applied. Selecting a template enables only the
 * inputs its placeholders need. Add validates those inputs, builds a rule record with a seven-flag
 * weekday string, asks the database for an overlapping active rule and saves only when none is
 * found. View Deleted switches the lower list to deactivated rules and turns Remove into
 * Re-Instate, which saves the rule with its IsActive flag flipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using SdlBase;
using SdlBase.SemperWCF;
using Enums = SdlBase.SemperWCF.Enums;

namespace WelroVex
{
	public partial class SulPosRateRules : SdlBase.FormTemplate
	{
		/// <summary>
		/// Cached product types whose ProductTypeType is Product. The category combo and the
		/// product filter both read this list, and loadCatogaryComboBox replaces it with a copy
		/// sorted by name.
		/// </summary>
		private List<SdhProductType> mProductTypes;
		/// <summary>
		/// Cached products whose type appears in mProductTypes. This is the source list for the
		/// product combo.
		/// </summary>
		private List<SdhProduct> mProducts;
		/// <summary>
		/// Current rate, product and category selections. -1 means nothing is chosen, and every
		/// check in this form tests for "&gt; 0", so 0 also counts as unselected.
		/// </summary>
		private int mRateNameID = -1, mProductID = -1, mProductTypeID = -1;
		/// <summary>
		/// Terminal number picked in the terminal combo. An empty string, or the "&lt; ALL &gt;"
		/// text, makes AddRuleButton_Click store a null TerminalNo, which applies the rule to all
		/// terminals.
		/// </summary>
		private string mTerminalNo = "";

        /// <summary>
        /// Designer container. Dispose releases it when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button DeSelectAllButton;
        private System.Windows.Forms.Button SelectAllButton;
        private System.Windows.Forms.CheckBox ViewDeletedCheckBox;
        private System.Windows.Forms.Button RemoveAllButton;
        private System.Windows.Forms.Button RemoveButton;
        private System.Windows.Forms.Button AddRuleButton;
        private System.Windows.Forms.ListView ActiveRulesListView;
        private System.Windows.Forms.ColumnHeader ActiveRules;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Label ToLabel;
        private System.Windows.Forms.DateTimePicker ToDateTimePicker;
        private System.Windows.Forms.Label FromLabel;
        private System.Windows.Forms.DateTimePicker FromDateTimePicker;
        private System.Windows.Forms.TextBox ReplaceValue2TextBox;
        private System.Windows.Forms.TextBox ReplaceValue1TextBox;
        private System.Windows.Forms.Label ReplaceValue2Label;
        private System.Windows.Forms.Label ReplaceValue1Label;
        private System.Windows.Forms.CheckBox SunCheckBox;
        private System.Windows.Forms.CheckBox SatCheckBox;
        private System.Windows.Forms.CheckBox FriCheckBox;
        private System.Windows.Forms.CheckBox ThurCheckBox;
        private System.Windows.Forms.CheckBox WedCheckBox;
        private System.Windows.Forms.CheckBox TueCheckBox;
        private System.Windows.Forms.Label ValidForLabel;
        private System.Windows.Forms.CheckBox MonCheckBox;
        private System.Windows.Forms.ListView PosRateRulesListView;
        private System.Windows.Forms.ColumnHeader PosRateRules;
        private System.Windows.Forms.TextBox ReplaceValue4TextBox;
        private System.Windows.Forms.TextBox ReplaceValue3TextBox;
        private System.Windows.Forms.Label ReplaceValue4Label;
        private System.Windows.Forms.Label ReplaceValue3Label;
        private System.Windows.Forms.ComboBox RateComboBox;
        private System.Windows.Forms.ComboBox ProductComboBox;
        private System.Windows.Forms.ComboBox CategoryComboBox;
        private System.Windows.Forms.Label RateLabel;
        private System.Windows.Forms.Label ProductLabel;
        private System.Windows.Forms.Label CatogaryLabel;
        private System.Windows.Forms.CheckBox EntireDayCheckBox;
        private System.Windows.Forms.Label TerminalLabel;
        private System.Windows.Forms.ComboBox TerminalComboBox;
        private System.Windows.Forms.ColumnHeader Terminal;

		public SulPosRateRules()
		{
			InitializeComponent();

			// The template column is stretched to the list's width. The rules column gets the
			// list's width minus the Terminal column, so the two columns together fill the view.
			// These values replace the widths set in InitializeComponent.
			PosRateRules.Width = PosRateRulesListView.Width;
            ActiveRules.Width = ActiveRulesListView.Width - Terminal.Width;

			// Takes the size the designer produced as the floor, so the form can grow but never
			// shrink below its initial layout.
			this.MinimumSize = Size; // For Form resizing purpose to manage

			this.FromDateTimePicker.Value = this.ToDateTimePicker.Value = DateTime.Now;

			// Replace values 1 and 2 allow only digits, matching the int.TryParse check in
			// AddRuleButton_Click. Values 3 and 4 also allow ',' and '.' because they are parsed
			// as decimals.
			SulValidateText.initialise(this.ReplaceValue1TextBox, 10, "0-9", true);
			SulValidateText.initialise(this.ReplaceValue2TextBox, 10, "0-9", true);
			SulValidateText.initialise(this.ReplaceValue3TextBox, 10, "0-9,.", true);
			SulValidateText.initialise(this.ReplaceValue4TextBox, 10, "0-9,.", true);

            // Order matters: mProductTypes must be filled before the next line, because
            // isNonAccomadation looks products up against it.
            mProductTypes = SdlCache.ProductTypes.Where(P => P.ProductTypeType == Enums.ProductTypeTypes.Product).ToList();
            mProducts = SdlCache.Products.Where(P => isNonAccomadation(P.ProductTypeID)).ToList();
			
			// The combos must be loaded before doButtonsEnable runs, since that method sets
			// SelectedIndex = 0 on each of them. Index 0 is the "< ALL >" entry every loader
			// inserts first.
			loadComboBoxes();
			// The first call also loads the template list. Later refreshes pass only pActive and
			// leave the templates as they are.
			populateListView(true, true);

			doButtonsEnable();
		}


		#region helper methods


		/// <summary>
		/// Returns true when the product type ID matches any entry in mProductTypes. It is used
		/// only to filter products down to types of the Product kind. For example, a product whose
		/// type is absent from that list is dropped from mProducts.
		/// </summary>
		private bool isNonAccomadation(int pProductTypeID)
		{
            List<SdhProductType> lRows = mProductTypes.Where(P => P.ProductTypeID == pProductTypeID).ToList();

			return lRows != null && lRows.Count > 0;
		}

		/// <summary>
		/// Rebuilds the lists from the database. Each list is built fully in memory, then swapped
		/// in between BeginUpdate and EndUpdate so the control repaints once. A load failure is
		/// logged and leaves that list as it was.
		/// </summary>
		private void populateListView(bool pActive, bool pPosRateRuleList = false)
		{
			List<ListViewItem> lLinesMC = new List<ListViewItem>();

			if (pPosRateRuleList)
			{
				try
				{
                    List<SdlPOSRateRules> lPOSRateRules = SdlDB.DBServer.LoadPOSRateRules();

					if (lPOSRateRules != null && lPOSRateRules.Count > 0)
					{
						for (int i = 0; i < lPOSRateRules.Count; i++)
						{
							// The Tag holds the template's POSRateRuleID. AddRuleButton_Click
							// casts it back to int to link a new rule to its template.
							lLinesMC.Add(new ListViewItem(lPOSRateRules[i].Description) { Tag = lPOSRateRules[i].POSRateRuleID } );
						}
					}

					PosRateRulesListView.BeginUpdate();
					PosRateRulesListView.Items.Clear();
					PosRateRulesListView.Items.AddRange(lLinesMC.ToArray());
					PosRateRulesListView.EndUpdate();
				}
				catch (Exception ex)
				{
					SdlDB.WriteLog(ex, SdlDB.LogType.Error);
				}
			}

			try
			{
                // The flag passed here is the inverse of pActive. The loop below filters on
                // IsActive again, so only rows whose IsActive equals pActive reach the list.
                List<SdlPOSRateRules> lActiveRules = SdlDB.DBServer.LoadAllPOSRateRules(!pActive, string.Empty);

				lLinesMC = new List<ListViewItem>();

				if (lActiveRules != null && lActiveRules.Count > 0)
				{
					string lTermName;
					List<SdhTerminal> lTerminals;

					for (int i = 0; i < lActiveRules.Count; i++)
					{
                        if (!((lActiveRules[i].IsActive && pActive) || (!lActiveRules[i].IsActive && !pActive)))
                            continue;

                        // The Tag holds ActiveRuleID, which removeAllActiveRules reloads from.
                        // Deleted rules are drawn in red and active ones in black.
                        lLinesMC.Add(new ListViewItem(setDescription(lActiveRules[i])) { Tag = lActiveRules[i].ActiveRuleID, ForeColor = pActive ? Color.Black : Color.Red  });

						// A rule with no TerminalNo, or whose number matches no named cached
						// terminal, shows "All" in the Terminal column.
						lTermName = "All";
						
						if (!string.IsNullOrEmpty(lActiveRules[i].TerminalNo))
						{
							// The cached TermNo is trimmed before comparing, but the rule's
							// TerminalNo is compared as stored. AddRuleButton_Click stores it
							// trimmed, so rules saved from this form match.
							lTerminals = SdlCache.Terminals.Where(R => !string.IsNullOrEmpty(R.TermName) && R.TermNo.Trim() == lActiveRules[i].TerminalNo).ToList();

							if (lTerminals != null && lTerminals.Count > 0)
								lTermName = lTerminals[0].TermName;
						}

						// Adds the Terminal column value to the row just appended, which is always
						// the last item in lLinesMC.
						lLinesMC[lLinesMC.Count - 1].SubItems.Add(lTermName);
					}
				}

				this.ActiveRulesListView.BeginUpdate();
				this.ActiveRulesListView.Items.Clear();
				this.ActiveRulesListView.Items.AddRange(lLinesMC.ToArray());
				this.ActiveRulesListView.EndUpdate();
			}
			catch (Exception ex)
			{
				SdlDB.WriteLog(ex, SdlDB.LogType.Error);
			}
		}

		/// <summary>
		/// Produces display text for a rule by filling the placeholders of its description. When
		/// the rule has no description, it uses the text of the single selected template instead.
		/// The result is stored as the rule's Description in AddRuleButton_Click and
		/// removeAllActiveRules.
		/// </summary>
		private string setDescription(SdlPOSRateRules pActiveRule)
		{
			string lDesc = pActiveRule.Description;

            if (string.IsNullOrEmpty(lDesc) && PosRateRulesListView.SelectedItems.Count == 1)
                lDesc = PosRateRulesListView.SelectedItems[0].SubItems[0].Text;

			// (Rate) is filled with the numeric RateID, not the rate's name.
			lDesc = lDesc.Replace("(Rate)", pActiveRule.RateID.ToString());
			lDesc = lDesc.Replace("(Product)", pActiveRule.ProductName);
			lDesc = lDesc.Replace("(Category)", pActiveRule.CategoryName);

			// Replace values
			lDesc = lDesc.Replace("(ReplaceValue1)", pActiveRule.ReplaceValue1);
			lDesc = lDesc.Replace("(ReplaceValue2)", pActiveRule.ReplaceValue2);

			string lCurrencySymbol = !string.IsNullOrEmpty(SdlCache.ActiveVenueCurrencySymbol) ? SdlCache.ActiveVenueCurrencySymbol.Trim() : string.Empty;

			// A (ReplaceValue3) followed by '%' is a percentage, so it gets two decimals and no
			// currency symbol. Any other (ReplaceValue3) gets the venue currency symbol and the
			// default decimal format. For example, 12.5 gives "12.50%" in the first case and
			// "$12.5" in the second if the symbol is "$".
			if (lDesc.Contains("(ReplaceValue3)%"))
				lDesc = lDesc.Replace("(ReplaceValue3)", pActiveRule.ReplaceValue3.ToString("0.00"));
			else if (lDesc.Contains("(ReplaceValue3)"))
				lDesc = lDesc.Replace("(ReplaceValue3)", lCurrencySymbol + pActiveRule.ReplaceValue3.ToString());

			// (ReplaceValue4) always gets the currency symbol and two decimals. For example, 3
			// with symbol "$" becomes "$3.00".
			lDesc = lDesc.Replace("(ReplaceValue4)", lCurrencySymbol + pActiveRule.ReplaceValue4.ToString("0.00"));

			if (!string.IsNullOrEmpty(pActiveRule.ValueFrom) && !string.IsNullOrEmpty(pActiveRule.ValueFrom))
			{
				// Times come as "HH:mm" text, as written by AddRuleButton_Click. When they are
				// missing, the whole phrase "between (From) and (To)" is swapped for "entire day",
				// which only works if the template uses that exact wording.
				lDesc = lDesc.Replace("(From)", pActiveRule.ValueFrom);
				lDesc = lDesc.Replace("(To)", pActiveRule.ValueTo);
			}
			else
				lDesc = lDesc.Replace("between (From) and (To)", "entire day");

			if (!string.IsNullOrEmpty(pActiveRule.WeekDays) && pActiveRule.WeekDays.Length > 0)
			{
				// WeekDays holds seven comma-separated flags, Sunday first, so position i maps to
				// (DayOfWeek)i. For example, "0,1,0,0,0,1,0" becomes "Mon,Fri". Thursday gives
				// "Thu", the first three letters of the enum name.
				string[] lWeekDays = pActiveRule.WeekDays.Split(new char[] { ',' });

				for (int i = 0; i < lWeekDays.Length; i++)
				{
                    if (lWeekDays[i] == "1")
					{
                        lWeekDays[i] = ((DayOfWeek)i).ToString().Substring(0, 3);
					}
                    else
                        lWeekDays[i] = string.Empty;
				}

                // Eleminate empty string from list
                lDesc = lDesc + " applied to " + string.Join(",", lWeekDays.Where(W => !string.IsNullOrEmpty(W)).ToArray());
			}
			
			return lDesc;
		}

        /// <summary>
        /// Clears all inputs and resets every combo to "&lt; ALL &gt;". It then enables each input
        /// only if the selected template's text contains its placeholder, and greys the
        /// replace-value boxes that stay disabled. It runs on startup and on each template
        /// selection change. With no selection, or several selected, everything including Add is
        /// disabled.
        /// </summary>
        private void doButtonsEnable()
        {
			this.ReplaceValue1TextBox.Text = string.Empty;
			this.ReplaceValue2TextBox.Text = string.Empty;
			this.ReplaceValue3TextBox.Text = string.Empty;
			this.ReplaceValue4TextBox.Text = string.Empty;

			this.FromDateTimePicker.Value = this.ToDateTimePicker.Value = DateTime.Now;

			this.EntireDayCheckBox.Checked = false;

			this.RateComboBox.SelectedIndex = 0;
			this.CategoryComboBox.SelectedIndex = 0;
			this.ProductComboBox.SelectedIndex = 0;
			this.TerminalComboBox.SelectedIndex = 0;

			this.doCheckBoxSelect(false);

			if (PosRateRulesListView.SelectedItems.Count == 1)
			{
				this.AddRuleButton.Enabled = true;

				this.ReplaceValue1TextBox.Enabled = PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(ReplaceValue1)");
				this.ReplaceValue2TextBox.Enabled = PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(ReplaceValue2)");
				this.ReplaceValue3TextBox.Enabled = PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(ReplaceValue3)");
				this.ReplaceValue4TextBox.Enabled = PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(ReplaceValue4)");

				this.FromDateTimePicker.Enabled = PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(From)");
				this.ToDateTimePicker.Enabled = PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(To)");
				// The Full day box is offered only when the template has a time range to skip.
				this.EntireDayCheckBox.Enabled = this.FromDateTimePicker.Enabled || this.ToDateTimePicker.Enabled;

				this.MonCheckBox.Enabled = this.TueCheckBox.Enabled =  this.WedCheckBox.Enabled = 
					this.ThurCheckBox.Enabled = this.FriCheckBox.Enabled =  this.SatCheckBox.Enabled = this.SunCheckBox.Enabled = true;

				this.RateComboBox.Enabled = PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(Rate)");
				// The category and product combos stay disabled when a category or product is
				// already held in the fields, even if the template asks for one.
				this.CategoryComboBox.Enabled = PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(Category)") && !(mProductTypeID > 0);
				this.ProductComboBox.Enabled = PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(Product)") && !(mProductID > 0);
				this.TerminalComboBox.Enabled = true;

				this.SelectAllButton.Enabled = this.DeSelectAllButton.Enabled = true;
			}
			else
			{
				this.AddRuleButton.Enabled = false;

				this.ReplaceValue1TextBox.Enabled = false;
				this.ReplaceValue2TextBox.Enabled = false;
				this.ReplaceValue3TextBox.Enabled = false;
				this.ReplaceValue4TextBox.Enabled = false;

				this.FromDateTimePicker.Enabled = false;
				this.ToDateTimePicker.Enabled = false;
				this.EntireDayCheckBox.Enabled = false;

				this.MonCheckBox.Enabled = this.TueCheckBox.Enabled = this.WedCheckBox.Enabled = 
					this.ThurCheckBox.Enabled = this.FriCheckBox.Enabled = this.SatCheckBox.Enabled = this.SunCheckBox.Enabled = false;

				this.RateComboBox.Enabled = false;
				this.CategoryComboBox.Enabled = false;
				this.ProductComboBox.Enabled = false;
				this.TerminalComboBox.Enabled = false;

				this.SelectAllButton.Enabled = this.DeSelectAllButton.Enabled = false;
			}

			this.ReplaceValue1TextBox.BackColor = this.ReplaceValue1TextBox.Enabled ? Color.White : Color.LightGray;
			this.ReplaceValue2TextBox.BackColor = this.ReplaceValue2TextBox.Enabled ? Color.White : Color.LightGray;
			this.ReplaceValue3TextBox.BackColor = this.ReplaceValue3TextBox.Enabled ? Color.White : Color.LightGray;
			this.ReplaceValue4TextBox.BackColor = this.ReplaceValue4TextBox.Enabled ? Color.White : Color.LightGray;
        }

		private void PosRateRulesListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.doButtonsEnable();
		}

		private void SelectAllButton_Click(object sender, EventArgs e)
		{
			this.doCheckBoxSelect(true);
		}

		private void DeSelectAllButton_Click(object sender, EventArgs e)
		{
			this.doCheckBoxSelect(false);
		}

		/// <summary>
		/// Sets all seven weekday boxes at once. Select All and De-Select All use it, and
		/// doButtonsEnable calls it with false to start each selection with no days ticked.
		/// </summary>
		private void doCheckBoxSelect(bool pChecked)
		{
			SunCheckBox.Checked = SatCheckBox.Checked = FriCheckBox.Checked = ThurCheckBox.Checked = WedCheckBox.Checked = TueCheckBox.Checked = MonCheckBox.Checked = pChecked;
		}

		#endregion

		#region load combo boxes

		/// <summary>
		/// Fills the four combos. Rates, products and categories come from the cache, with "&lt;
		/// ALL &gt;" at index 0 and ID -1 in each. The product list depends on mProductTypeID, so
		/// changing the category filter needs loadProductComboBox to run again.
		/// </summary>
		void loadComboBoxes()
		{
			loadRateComboBox();

			loadProductComboBox();

			loadCatogaryComboBox();

			this.loadTerminalComboBox();
		}

		void loadTerminalComboBox()
		{
			try
			{
				int i;
                SdlCache.ComboStruct lListItem;
                lListItem = new SdlCache.ComboStruct();
				
				List<object> lLines = new List<object>();

				lListItem.mID = -1;
				lListItem.mDesc = "< ALL >";
				lLines.Insert(0, lListItem);

				i = 1;

                List<SdhTerminal> lTerminals = SdlCache.Terminals.OrderBy(R => R.TermName).ToList();

                foreach (SdhTerminal lTerminal in lTerminals)
				{
					// Inactive terminals, terminals without a number and the terminal numbers
					// "POSAdmin", "Conf" and "Acc" are left out. The handler for this combo maps
					// the chosen name back to a number through the cache, not through mID.
					if (lTerminal.IsActive && lTerminal.TermNo != null && lTerminal.TermNo.Trim() != "POSAdmin" && lTerminal.TermNo.Trim() != "Conf" && lTerminal.TermNo.Trim() != "Acc")
					{
						lListItem.mID = i;
						lListItem.mDesc = lTerminal.TermName.Trim(); ;
						lLines.Add(lListItem);
					}
				}

				this.TerminalComboBox.BeginUpdate();
				this.TerminalComboBox.Items.Clear();
				this.TerminalComboBox.Items.AddRange(lLines.ToArray());
				this.TerminalComboBox.EndUpdate();

				this.TerminalComboBox.SelectedIndex = 0;

			}
			catch (Exception ex)
			{
				SdlDB.WriteLog(ex, SdlDB.LogType.Error);
			}
		}

		void loadRateComboBox()
		{
			try
			{
				int i;
                SdlCache.ComboStruct lListItem;
                lListItem = new SdlCache.ComboStruct();

				this.RateComboBox.BeginUpdate();
				this.RateComboBox.Items.Clear();

				lListItem.mID = -1;
				lListItem.mDesc = "< ALL >";
				this.RateComboBox.Items.Insert(0, lListItem);

				i = 1;

                List<SdhRateName> lRateNames = SdlCache.RateNames.OrderBy(R => R.Name).ToList();

                foreach(SdhRateName lRateName in lRateNames)
                {
                    // Only active, non-package rates with an ID above 0 are listed, and ID 1 is
                    // also excluded.
                    if (lRateName.IsActive && !lRateName.IsPackage && lRateName.RateNameID > 0 && lRateName.RateNameID != 1)
					{
                        lListItem.mID = lRateName.RateNameID;
                        lListItem.mDesc = lRateName.Name;
						// Inserting at i++ appends in name order after the "< ALL >" entry at
						// index 0.
						this.RateComboBox.Items.Insert(i++, lListItem);
					}
				}

				this.RateComboBox.EndUpdate();

				this.RateComboBox.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				SdlDB.WriteLog(ex, SdlDB.LogType.Error);
			}
		}

		void loadProductComboBox()
		{
			try
			{
				int i;
				SdlCache.ComboStruct lListItem;
                lListItem = new SdlCache.ComboStruct();
				
				this.ProductComboBox.BeginUpdate();
				this.ProductComboBox.Items.Clear();

				lListItem.mID = -1;
				lListItem.mDesc = "< ALL >";
				this.ProductComboBox.Items.Insert(0, lListItem);

				i = 1;

                List<SdhProduct> lProducts = mProducts.OrderBy(P => P.Name).ToList();

                foreach (SdhProduct lProduct in lProducts)
				{
					// Products are listed when they are active and not flagged NeverSold. When a
					// category is set (mProductTypeID > 0), only products of that type are listed.
					if (lProduct.IsActive && (mProductTypeID <= 0 || lProduct.ProductTypeID == mProductTypeID) && !lProduct.NeverSold)
					{
						lListItem.mID = lProduct.ProductID;
						lListItem.mDesc = lProduct.Name;
						this.ProductComboBox.Items.Insert(i++, lListItem);
					}
				}

				this.ProductComboBox.EndUpdate();

				this.ProductComboBox.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				SdlDB.WriteLog(ex, SdlDB.LogType.Error);
			}
		}

		void loadCatogaryComboBox()
		{
			try
			{
				int i;
				SdlCache.ComboStruct lListItem;
                lListItem = new SdlCache.ComboStruct();

				this.CategoryComboBox.BeginUpdate();
				this.CategoryComboBox.Items.Clear();

				lListItem.mID = -1;
				lListItem.mDesc = "< ALL >";
				this.CategoryComboBox.Items.Insert(0, lListItem);

				i = 1;

                mProductTypes = mProductTypes.OrderBy(P => P.Name).ToList();

                foreach(SdhProductType lProductType in mProductTypes)
                {
                    if (lProductType.IsActive)
					{
                        lListItem.mID = lProductType.ProductTypeID;
                        lListItem.mDesc = lProductType.Name;
						this.CategoryComboBox.Items.Insert(i++, lListItem);
					}
				}

				this.CategoryComboBox.EndUpdate();

				this.CategoryComboBox.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				SdlDB.WriteLog(ex, SdlDB.LogType.Error);
			}
		}

		#endregion

		#region component events

		/// <summary>
		/// Switches the lower list between active and deleted rules. In the deleted view Remove
		/// becomes Re-Instate and Remove All is disabled, because removeAllActiveRules reuses this
		/// box's state as the IsActive value to save.
		/// </summary>
		private void ViewDeletedCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (this.ViewDeletedCheckBox.Checked)
			{
				this.RemoveAllButton.Enabled = false;
				this.RemoveButton.Text = "Re-Instate";
			}
			else
			{
				this.RemoveAllButton.Enabled = true;
				this.RemoveButton.Text = "Remove";
			}

			populateListView(!ViewDeletedCheckBox.Checked);
		}

		/// <summary>
		/// Validates the inputs for the selected template, builds a new rule from them and saves it
		/// unless checkRuleExist finds a clash. The checks run as an if/else chain, so only the
		/// first failing input is reported and focused.
		/// </summary>
		private void AddRuleButton_Click(object sender, EventArgs e)
		{
			if (!(PosRateRulesListView.SelectedItems.Count == 1))
				return;

			#region validate

			int lResult = 0;
			decimal lTest = 0;

			// A replace value is required only when its placeholder appears in the template.
			// Values 1 and 2 must parse as a non-zero int, and 3 and 4 as a non-zero decimal. A
			// rejected box is cleared before focus moves to it.
			if (PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(ReplaceValue1)") && (string.IsNullOrEmpty(this.ReplaceValue1TextBox.Text) || !int.TryParse(this.ReplaceValue1TextBox.Text, out lResult) || lResult == 0))
			{
				MessageBox.Show("Please enter a valid replacement value", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.ReplaceValue1TextBox.Text = string.Empty;
				this.ReplaceValue1TextBox.Focus();
			}
			else if (PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(ReplaceValue2)") && (string.IsNullOrEmpty(this.ReplaceValue2TextBox.Text) || !int.TryParse(this.ReplaceValue2TextBox.Text, out lResult) || lResult == 0))
			{
				MessageBox.Show("Please enter a valid replacement value", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.ReplaceValue2TextBox.Text = string.Empty;
				this.ReplaceValue2TextBox.Focus();
			}
			else if (PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(ReplaceValue3)") && (string.IsNullOrEmpty(this.ReplaceValue3TextBox.Text) || !Decimal.TryParse(ReplaceValue3TextBox.Text, out lTest) || lTest == 0))
			{
				MessageBox.Show("Please enter a valid replacement value", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.ReplaceValue3TextBox.Text = string.Empty;
				this.ReplaceValue3TextBox.Focus();
			}
			else if (PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(ReplaceValue4)") && (string.IsNullOrEmpty(this.ReplaceValue4TextBox.Text) || !Decimal.TryParse(ReplaceValue4TextBox.Text, out lTest) || lTest == 0))
			{
				MessageBox.Show("Please enter a valid replacement value", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.ReplaceValue4TextBox.Text = string.Empty;
				this.ReplaceValue4TextBox.Focus();
			}
			else
			{
				if (PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(From)") && PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(To)") && !EntireDayCheckBox.Checked)
				{
					// Both pickers show only HH:mm, and the start must be strictly earlier than
					// the end. For example, 09:00 to 09:00 or 18:00 to 02:00 is refused, so a
					// range cannot cross midnight.
					if (this.FromDateTimePicker.Value >= this.ToDateTimePicker.Value)
					{
						MessageBox.Show("Please select valid time values", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}

				if (!MonCheckBox.Checked && !TueCheckBox.Checked && !WedCheckBox.Checked && !ThurCheckBox.Checked && !FriCheckBox.Checked && !SatCheckBox.Checked && !SunCheckBox.Checked)
					MessageBox.Show("Please select weekdays rule should apply", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Check Values
				else if (PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(Rate)") && !(mRateNameID > 0))
				{
					MessageBox.Show("Please select a Rate", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
					RateComboBox.Focus();
				}
				else if (PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(Category)") && !(mProductTypeID > 0))
				{
					MessageBox.Show("Please select a Category", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
					CategoryComboBox.Focus();
				}
				else if (PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(Product)") && !(mProductID > 0))
				{
					MessageBox.Show("Please select a Product", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
					ProductComboBox.Focus();
				}
				else
				#endregion
				{
					// A rule object is obtained with ID -1 and then filled in. It is linked to the
					// template through the selected item's Tag.
					SdlPOSRateRules lRule = SdlDB.DBServer.LoadPOSRateRule(-1);

					lRule.POSRateRuleID = (int)PosRateRulesListView.SelectedItems[0].Tag;

					#region set values

					if (PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(Product)"))
					{
						lRule.ProductID = this.mProductID;
						lRule.ProductName = SdlCache.GetProductName(lRule.ProductID);
					}

					if (PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(Category)"))
					{
						lRule.ProductTypeID = mProductTypeID;
						lRule.CategoryName = SdlCache.GetProductTypesName(lRule.ProductTypeID);
					}

					if (PosRateRulesListView.SelectedItems[0].SubItems[0].Text.Contains("(Rate)"))
						lRule.RateID = this.mRateNameID;

					// With Full day ticked, ValueFrom and ValueTo stay as loaded. setDescription
					// then writes "entire day", and checkRuleExist skips the time-overlap test for
					// the new rule.
					if (!EntireDayCheckBox.Checked)
					{
						lRule.ValueFrom = this.FromDateTimePicker.Value.ToString("HH:mm");
						lRule.ValueTo = this.ToDateTimePicker.Value.ToString("HH:mm");
					}


					if (!string.IsNullOrEmpty(ReplaceValue1TextBox.Text))
						lRule.ReplaceValue1 = this.ReplaceValue1TextBox.Text;

					if (!string.IsNullOrEmpty(ReplaceValue2TextBox.Text))
						lRule.ReplaceValue2 = this.ReplaceValue2TextBox.Text;

					if (!string.IsNullOrEmpty(ReplaceValue3TextBox.Text))
						lRule.ReplaceValue3 = Convert.ToDecimal(this.ReplaceValue3TextBox.Text);

					if (!string.IsNullOrEmpty(ReplaceValue4TextBox.Text))
						lRule.ReplaceValue4 = Convert.ToDecimal(this.ReplaceValue4TextBox.Text);


					lRule.WeekDays = string.Empty;

					// The "< ALL >" text or an empty number stores null, so the rule applies to
					// every terminal.
					lRule.TerminalNo = !string.IsNullOrEmpty(mTerminalNo) && mTerminalNo.Trim() != "< ALL >" ? mTerminalNo.Trim(): null;

					// The flags are appended Sunday to Saturday, with a comma after each but the
					// last. For example, Mon and Fri ticked give "0,1,0,0,0,1,0". setDescription
					// and the SUBSTRING positions in checkRuleExist both rely on this order.
					if (this.SunCheckBox.Checked)
						lRule.WeekDays = lRule.WeekDays + "1,";
					else
						lRule.WeekDays = lRule.WeekDays + "0,";

					if (this.MonCheckBox.Checked)
						lRule.WeekDays = lRule.WeekDays + "1,";
					else
						lRule.WeekDays = lRule.WeekDays + "0,";

					if (this.TueCheckBox.Checked)
						lRule.WeekDays = lRule.WeekDays + "1,";
					else
						lRule.WeekDays = lRule.WeekDays + "0,";

					if (this.WedCheckBox.Checked)
						lRule.WeekDays = lRule.WeekDays + "1,";
					else
						lRule.WeekDays = lRule.WeekDays + "0,";

					if (this.ThurCheckBox.Checked)
						lRule.WeekDays = lRule.WeekDays + "1,";
					else
						lRule.WeekDays = lRule.WeekDays + "0,";

					if (this.FriCheckBox.Checked)
						lRule.WeekDays = lRule.WeekDays + "1,";
					else
						lRule.WeekDays = lRule.WeekDays + "0,";

					if (this.SatCheckBox.Checked)
						lRule.WeekDays = lRule.WeekDays + "1";
					else
						lRule.WeekDays = lRule.WeekDays + "0";

					// The description is built from the filled rule. If the rule carries no
					// description, setDescription falls back to the selected template's text.
					lRule.Description = this.setDescription(lRule);

					#endregion

					if (!checkRuleExist(lRule))
					{
						// The lower list is refreshed only after a successful save. A refused or
						// failed save leaves the form's inputs as they were.
						if (SdlDB.DBServer.SavePOSRateRule(ref lRule, SdlCache.ActiveUserID))
							populateListView(!ViewDeletedCheckBox.Checked);
					}
				}
			}
		}

		/// <summary>
		/// Returns true, after showing a warning, when an active rule from the same template
		/// already overlaps this one on at least one weekday, in time, and on product, category and
		/// terminal where those are set. An exception is logged and also returns true, so callers
		/// treat a failed check as a clash and do not save.
		/// </summary>
		private bool checkRuleExist(SdlPOSRateRules pRule)
		{
			try
			{
				StringBuilder sql = new StringBuilder();

				sql.Append("WHERE POSRateRuleID=" + pRule.POSRateRuleID.ToString());
				sql.Append(" AND IsActive=" + SdlDB.SQLBoolean(true));

				// When the rule already has an ActiveRuleID, rows whose LinkID equals it are left
				// out of the count.
				if (pRule.ActiveRuleID > 0)
					sql.Append(" AND LinkID <> " + pRule.ActiveRuleID.ToString());

				// Stored rules with no time range always overlap. Otherwise two ranges overlap
				// when each starts before the other ends. Both sides are turned into datetimes on
				// today's date (style 100) so the "HH:mm" text compares as times. For example, a
				// stored 10:00–12:00 and a new 11:00–13:00 clash, while a new 12:00–13:00 does
				// not.
				if (!string.IsNullOrEmpty(pRule.ValueFrom) && !string.IsNullOrEmpty(pRule.ValueTo))
				{
					sql.Append(" AND ((ValueFrom IS NULL) OR (ValueTo IS NULL) OR");
					sql.Append(" ((ValueFrom IS NOT NULL) AND (ValueTo IS NOT NULL)");
					sql.Append(" AND (CONVERT(DATETIME, Convert(varchar(12), GETDATE(),100) + ValueFrom, 100) < CONVERT(DATETIME, Convert(varchar(12), GETDATE(),100)  + " + SdlDB.SQLString(pRule.ValueTo) + ", 100)");
					sql.Append(" AND CONVERT(DATETIME, Convert(varchar(12), GETDATE(),100) + ValueTo, 100) > CONVERT(DATETIME, Convert(varchar(12), GETDATE(),100)  + " + SdlDB.SQLString(pRule.ValueFrom) + ", 100))))");
				}

				string[] lWeekDays = pRule.WeekDays.Split(new char[] { ',' });

				sql.Append(" AND (");

				bool lEmpty = false;
				for (int i = 0; i < lWeekDays.Length; i++)
				{

					if (lWeekDays[i] == "1")
					{
						if (lEmpty)
							sql.Append(" OR ");

						// The weekday string alternates flag and comma, so day i sits at 1-based
						// character 2*i+1. For example, Wednesday (i = 3) is read at position 7. A
						// stored rule clashes if any day ticked here is also ticked there.
						sql.Append("(SUBSTRING(WeekDays," + (i * 2 + 1).ToString() + ",1) = '1')");
						lEmpty = true;
					}
				}

				sql.Append(")");

				if (pRule.ProductID > 0)
					sql.Append(" AND ProductID =" + pRule.ProductID.ToString());

				if (pRule.ProductTypeID > 0)
					sql.Append(" AND ProductTypeID =" + pRule.ProductTypeID.ToString());

                // When this rule names a terminal, stored rules for all terminals or for the same
                // terminal count as clashes. When this rule has no terminal, no terminal condition
                // is added, so rules on any terminal count.
                if (!string.IsNullOrEmpty(pRule.TerminalNo))
                    sql.Append(" AND (TerminalNo IS NULL OR TerminalNo = '' OR TerminalNo = " + SdlDB.SQLString(pRule.TerminalNo.Trim(), true) + ")");

				if (SdlDB.DBServer.CountRows("SxPOSRateRules", sql.ToString()) > 0)
				{
					string lMessage = "Rule has already been applied for period " + pRule.ValueFrom + " to " + pRule.ValueTo;

					if (pRule.ProductID > 0 && pRule.ProductTypeID > 0)
						lMessage = lMessage + " for " + pRule.ProductName + " in " + pRule.CategoryName;

					MessageBox.Show(lMessage + ". The same rule cannot be applied twice with the same replacement values.", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return true;
				}
			}
			catch (Exception ex)
			{
				SdlDB.WriteLog(ex, SdlDB.LogType.Error);
				return true;
			}

			return false;

		}

		/// <summary>
		/// Maps the chosen terminal name back to its TermNo through the cache. "&lt; ALL &gt;" or
		/// an unmatched name yields an empty string, and any exception is ignored, leaving
		/// mTerminalNo unchanged.
		/// </summary>
		private void TerminalComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				ComboBox lTerminalNoComboBox = (ComboBox)sender;

				List<SdhTerminal> lTerminals = SdlCache.Terminals.Where(T => T.TermName == lTerminalNoComboBox.Text).ToList();
                mTerminalNo = lTerminals != null && lTerminals.Count > 0 ? lTerminals[0].TermNo : string.Empty;

				if (mTerminalNo != null)
					mTerminalNo = mTerminalNo.Trim();
			}
			catch { }
		}

		/// <summary>
		/// Passes the selected rows to removeAllActiveRules. The copy into an array keeps the list
		/// of items fixed while rules are saved.
		/// </summary>
		private void RemoveButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (ActiveRulesListView.SelectedItems.Count > 0)
				{
					ListViewItem[] lSelected = new ListViewItem[ActiveRulesListView.SelectedItems.Count];

					ActiveRulesListView.SelectedItems.CopyTo(lSelected, 0);

					if (lSelected != null && lSelected.Length > 0)
						removeAllActiveRules(lSelected);
				}
			}
			catch (Exception ex)
			{
				SdlDB.WriteLog(ex, SdlDB.LogType.Error);
			}
		}

		/// <summary>
		/// Passes every row in the lower list to removeAllActiveRules. This button is disabled in
		/// the deleted view, so it only deactivates.
		/// </summary>
		private void RemoveAllButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (ActiveRulesListView.Items.Count > 0)
				{
					ListViewItem[] lSelected = new ListViewItem[ActiveRulesListView.Items.Count];

					ActiveRulesListView.Items.CopyTo(lSelected, 0);

					if (lSelected != null && lSelected.Length > 0)
						removeAllActiveRules(lSelected);
				}
			}
			catch (Exception ex)
			{
				SdlDB.WriteLog(ex, SdlDB.LogType.Error);
			}
		}

		/// <summary>
		/// Loads each tagged rule and saves it with IsActive set from View Deleted: false
		/// deactivates, true re-instates. A re-instated rule must first pass checkRuleExist, so a
		/// rule that now clashes with an active one is skipped. A save failure shows an error and
		/// stops the loop.
		/// </summary>
		private void removeAllActiveRules(ListViewItem[] pRules)
		{
			try
			{
				bool lError = false;

				for (int i = 0; i < pRules.Length; i++)
				{
					if (pRules[i].Tag != null)
					{
                        SdlPOSRateRules lRule = SdlDB.DBServer.LoadPOSRateRule((int)pRules[i].Tag);

						lRule.IsActive = this.ViewDeletedCheckBox.Checked;
						lRule.Description = setDescription(lRule);
						
						if (!lRule.IsActive || !checkRuleExist(lRule))
						{
							if (!SdlDB.DBServer.SavePOSRateRule(ref lRule, SdlCache.ActiveUserID))
							{
								lError = true;
								MessageBox.Show("Error removing rule", "Semper", MessageBoxButtons.OK, MessageBoxIcon.Error);
								break;
							}
						}
						else
							lError = true;
					}
				}

				// The list reloads only when every rule went through. After any refusal or
				// failure, the rows shown stay as they were, even for rules already saved.
				if (!lError)
					populateListView(!this.ViewDeletedCheckBox.Checked);

			}
			catch (Exception ex)
			{
				SdlDB.WriteLog(ex, SdlDB.LogType.Error);
			}
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Full day disables both pickers. Unticking it enables both again.
		/// </summary>
		private void EntireDayCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			this.FromDateTimePicker.Enabled = this.ToDateTimePicker.Enabled = !EntireDayCheckBox.Checked;
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates, positions and wires every control. The column widths set here are replaced by
		/// the constructor, and the form's MinimumSize is later reset to its actual size.
		/// </summary>
		private void InitializeComponent()
		{
			this.DeSelectAllButton = new System.Windows.Forms.Button();
			this.SelectAllButton = new System.Windows.Forms.Button();
			this.ViewDeletedCheckBox = new System.Windows.Forms.CheckBox();
			this.RemoveAllButton = new System.Windows.Forms.Button();
			this.RemoveButton = new System.Windows.Forms.Button();
			this.AddRuleButton = new System.Windows.Forms.Button();
			this.ActiveRulesListView = new System.Windows.Forms.ListView();
			this.ActiveRules = new System.Windows.Forms.ColumnHeader();
			this.Terminal = new System.Windows.Forms.ColumnHeader();
			this.CancelButton = new System.Windows.Forms.Button();
			this.ToLabel = new System.Windows.Forms.Label();
			this.ToDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.FromLabel = new System.Windows.Forms.Label();
			this.FromDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.ReplaceValue2TextBox = new System.Windows.Forms.TextBox();
			this.ReplaceValue1TextBox = new System.Windows.Forms.TextBox();
			this.ReplaceValue2Label = new System.Windows.Forms.Label();
			this.ReplaceValue1Label = new System.Windows.Forms.Label();
			this.SunCheckBox = new System.Windows.Forms.CheckBox();
			this.SatCheckBox = new System.Windows.Forms.CheckBox();
			this.FriCheckBox = new System.Windows.Forms.CheckBox();
			this.ThurCheckBox = new System.Windows.Forms.CheckBox();
			this.WedCheckBox = new System.Windows.Forms.CheckBox();
			this.TueCheckBox = new System.Windows.Forms.CheckBox();
			this.ValidForLabel = new System.Windows.Forms.Label();
			this.MonCheckBox = new System.Windows.Forms.CheckBox();
			this.PosRateRulesListView = new System.Windows.Forms.ListView();
			this.PosRateRules = new System.Windows.Forms.ColumnHeader();
			this.ReplaceValue4TextBox = new System.Windows.Forms.TextBox();
			this.ReplaceValue3TextBox = new System.Windows.Forms.TextBox();
			this.ReplaceValue4Label = new System.Windows.Forms.Label();
			this.ReplaceValue3Label = new System.Windows.Forms.Label();
			this.RateComboBox = new System.Windows.Forms.ComboBox();
			this.ProductComboBox = new System.Windows.Forms.ComboBox();
			this.CategoryComboBox = new System.Windows.Forms.ComboBox();
			this.RateLabel = new System.Windows.Forms.Label();
			this.ProductLabel = new System.Windows.Forms.Label();
			this.CatogaryLabel = new System.Windows.Forms.Label();
			this.EntireDayCheckBox = new System.Windows.Forms.CheckBox();
			this.TerminalLabel = new System.Windows.Forms.Label();
			this.TerminalComboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// DeSelectAllButton
			// 
			this.DeSelectAllButton.Location = new System.Drawing.Point(696, 315);
			this.DeSelectAllButton.Name = "DeSelectAllButton";
			this.DeSelectAllButton.Size = new System.Drawing.Size(85, 25);
			this.DeSelectAllButton.TabIndex = 13;
			this.DeSelectAllButton.Text = "De-Select All";
			this.DeSelectAllButton.UseVisualStyleBackColor = true;
			this.DeSelectAllButton.Click += new System.EventHandler(this.DeSelectAllButton_Click);
			// 
			// SelectAllButton
			// 
			this.SelectAllButton.Location = new System.Drawing.Point(605, 315);
			this.SelectAllButton.Name = "SelectAllButton";
			this.SelectAllButton.Size = new System.Drawing.Size(85, 25);
			this.SelectAllButton.TabIndex = 12;
			this.SelectAllButton.Text = "Select All";
			this.SelectAllButton.UseVisualStyleBackColor = true;
			this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
			// 
			// ViewDeletedCheckBox
			// 
			this.ViewDeletedCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ViewDeletedCheckBox.AutoSize = true;
			this.ViewDeletedCheckBox.ForeColor = System.Drawing.Color.Red;
			this.ViewDeletedCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ViewDeletedCheckBox.Location = new System.Drawing.Point(194, 705);
			this.ViewDeletedCheckBox.Name = "ViewDeletedCheckBox";
			this.ViewDeletedCheckBox.Size = new System.Drawing.Size(89, 17);
			this.ViewDeletedCheckBox.TabIndex = 26;
			this.ViewDeletedCheckBox.Text = "View Deleted";
			this.ViewDeletedCheckBox.UseVisualStyleBackColor = true;
			this.ViewDeletedCheckBox.CheckedChanged += new System.EventHandler(this.ViewDeletedCheckBox_CheckedChanged);
			// 
			// RemoveAllButton
			// 
			this.RemoveAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.RemoveAllButton.Location = new System.Drawing.Point(103, 700);
			this.RemoveAllButton.Name = "RemoveAllButton";
			this.RemoveAllButton.Size = new System.Drawing.Size(85, 25);
			this.RemoveAllButton.TabIndex = 25;
			this.RemoveAllButton.Text = "Remove All";
			this.RemoveAllButton.UseVisualStyleBackColor = true;
			this.RemoveAllButton.Click += new System.EventHandler(this.RemoveAllButton_Click);
			// 
			// RemoveButton
			// 
			this.RemoveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.RemoveButton.Location = new System.Drawing.Point(12, 700);
			this.RemoveButton.Name = "RemoveButton";
			this.RemoveButton.Size = new System.Drawing.Size(85, 25);
			this.RemoveButton.TabIndex = 24;
			this.RemoveButton.Text = "Remove";
			this.RemoveButton.UseVisualStyleBackColor = true;
			this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
			// 
			// AddRuleButton
			// 
			this.AddRuleButton.Location = new System.Drawing.Point(696, 366);
			this.AddRuleButton.Name = "AddRuleButton";
			this.AddRuleButton.Size = new System.Drawing.Size(85, 25);
			this.AddRuleButton.TabIndex = 22;
			this.AddRuleButton.Text = "Add";
			this.AddRuleButton.UseVisualStyleBackColor = true;
			this.AddRuleButton.Click += new System.EventHandler(this.AddRuleButton_Click);
			// 
			// ActiveRulesListView
			// 
			this.ActiveRulesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ActiveRulesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ActiveRules,
            this.Terminal});
			this.ActiveRulesListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.ActiveRulesListView.FullRowSelect = true;
			this.ActiveRulesListView.HideSelection = false;
			this.ActiveRulesListView.Location = new System.Drawing.Point(12, 397);
			this.ActiveRulesListView.Name = "ActiveRulesListView";
			this.ActiveRulesListView.Size = new System.Drawing.Size(769, 297);
			this.ActiveRulesListView.TabIndex = 23;
			this.ActiveRulesListView.UseCompatibleStateImageBehavior = false;
			this.ActiveRulesListView.View = System.Windows.Forms.View.Details;
			// 
			// ActiveRules
			// 
			this.ActiveRules.Text = "Active Rules";
			this.ActiveRules.Width = ActiveRulesListView.Width;
			// 
			// Terminal
			// 
			this.Terminal.Text = "Terminal";
			// 
			// CancelButton
			// 
			this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelButton.Location = new System.Drawing.Point(696, 700);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new System.Drawing.Size(85, 25);
			this.CancelButton.TabIndex = 27;
			this.CancelButton.Text = "Close";
			this.CancelButton.UseVisualStyleBackColor = true;
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// ToLabel
			// 
			this.ToLabel.AutoSize = true;
			this.ToLabel.Location = new System.Drawing.Point(108, 321);
			this.ToLabel.Name = "ToLabel";
			this.ToLabel.Size = new System.Drawing.Size(29, 13);
			this.ToLabel.TabIndex = 101;
			this.ToLabel.Text = "To : ";
			// 
			// ToDateTimePicker
			// 
			this.ToDateTimePicker.CustomFormat = "HH:mm";
			this.ToDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ToDateTimePicker.Location = new System.Drawing.Point(138, 318);
			this.ToDateTimePicker.Name = "ToDateTimePicker";
			this.ToDateTimePicker.ShowUpDown = true;
			this.ToDateTimePicker.Size = new System.Drawing.Size(55, 20);
			this.ToDateTimePicker.TabIndex = 3;
			// 
			// FromLabel
			// 
			this.FromLabel.AutoSize = true;
			this.FromLabel.Location = new System.Drawing.Point(7, 321);
			this.FromLabel.Name = "FromLabel";
			this.FromLabel.Size = new System.Drawing.Size(39, 13);
			this.FromLabel.TabIndex = 100;
			this.FromLabel.Text = "From : ";
			// 
			// FromDateTimePicker
			// 
			this.FromDateTimePicker.CustomFormat = "HH:mm";
			this.FromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.FromDateTimePicker.Location = new System.Drawing.Point(49, 318);
			this.FromDateTimePicker.Name = "FromDateTimePicker";
			this.FromDateTimePicker.ShowUpDown = true;
			this.FromDateTimePicker.Size = new System.Drawing.Size(55, 20);
			this.FromDateTimePicker.TabIndex = 2;
			// 
			// ReplaceValue2TextBox
			// 
			this.ReplaceValue2TextBox.Location = new System.Drawing.Point(465, 369);
			this.ReplaceValue2TextBox.Name = "ReplaceValue2TextBox";
			this.ReplaceValue2TextBox.Size = new System.Drawing.Size(60, 20);
			this.ReplaceValue2TextBox.TabIndex = 20;
			// 
			// ReplaceValue1TextBox
			// 
			this.ReplaceValue1TextBox.Location = new System.Drawing.Point(465, 343);
			this.ReplaceValue1TextBox.Name = "ReplaceValue1TextBox";
			this.ReplaceValue1TextBox.Size = new System.Drawing.Size(60, 20);
			this.ReplaceValue1TextBox.TabIndex = 16;
			// 
			// ReplaceValue2Label
			// 
			this.ReplaceValue2Label.AutoSize = true;
			this.ReplaceValue2Label.Location = new System.Drawing.Point(366, 372);
			this.ReplaceValue2Label.Name = "ReplaceValue2Label";
			this.ReplaceValue2Label.Size = new System.Drawing.Size(92, 13);
			this.ReplaceValue2Label.TabIndex = 109;
			this.ReplaceValue2Label.Text = "Replace Value 2 :";
			// 
			// ReplaceValue1Label
			// 
			this.ReplaceValue1Label.AutoSize = true;
			this.ReplaceValue1Label.Location = new System.Drawing.Point(367, 346);
			this.ReplaceValue1Label.Name = "ReplaceValue1Label";
			this.ReplaceValue1Label.Size = new System.Drawing.Size(92, 13);
			this.ReplaceValue1Label.TabIndex = 106;
			this.ReplaceValue1Label.Text = "Replace Value 1 :";
			// 
			// SunCheckBox
			// 
			this.SunCheckBox.AutoSize = true;
			this.SunCheckBox.Location = new System.Drawing.Point(566, 320);
			this.SunCheckBox.Name = "SunCheckBox";
			this.SunCheckBox.Size = new System.Drawing.Size(33, 17);
			this.SunCheckBox.TabIndex = 11;
			this.SunCheckBox.Text = "S";
			this.SunCheckBox.UseVisualStyleBackColor = true;
			// 
			// SatCheckBox
			// 
			this.SatCheckBox.AutoSize = true;
			this.SatCheckBox.Location = new System.Drawing.Point(525, 320);
			this.SatCheckBox.Name = "SatCheckBox";
			this.SatCheckBox.Size = new System.Drawing.Size(33, 17);
			this.SatCheckBox.TabIndex = 10;
			this.SatCheckBox.Text = "S";
			this.SatCheckBox.UseVisualStyleBackColor = true;
			// 
			// FriCheckBox
			// 
			this.FriCheckBox.AutoSize = true;
			this.FriCheckBox.Location = new System.Drawing.Point(484, 320);
			this.FriCheckBox.Name = "FriCheckBox";
			this.FriCheckBox.Size = new System.Drawing.Size(32, 17);
			this.FriCheckBox.TabIndex = 9;
			this.FriCheckBox.Text = "F";
			this.FriCheckBox.UseVisualStyleBackColor = true;
			// 
			// ThurCheckBox
			// 
			this.ThurCheckBox.AutoSize = true;
			this.ThurCheckBox.Location = new System.Drawing.Point(443, 320);
			this.ThurCheckBox.Name = "ThurCheckBox";
			this.ThurCheckBox.Size = new System.Drawing.Size(33, 17);
			this.ThurCheckBox.TabIndex = 8;
			this.ThurCheckBox.Text = "T";
			this.ThurCheckBox.UseVisualStyleBackColor = true;
			// 
			// WedCheckBox
			// 
			this.WedCheckBox.AutoSize = true;
			this.WedCheckBox.Location = new System.Drawing.Point(402, 320);
			this.WedCheckBox.Name = "WedCheckBox";
			this.WedCheckBox.Size = new System.Drawing.Size(37, 17);
			this.WedCheckBox.TabIndex = 7;
			this.WedCheckBox.Text = "W";
			this.WedCheckBox.UseVisualStyleBackColor = true;
			// 
			// TueCheckBox
			// 
			this.TueCheckBox.AutoSize = true;
			this.TueCheckBox.Location = new System.Drawing.Point(361, 320);
			this.TueCheckBox.Name = "TueCheckBox";
			this.TueCheckBox.Size = new System.Drawing.Size(33, 17);
			this.TueCheckBox.TabIndex = 6;
			this.TueCheckBox.Text = "T";
			this.TueCheckBox.UseVisualStyleBackColor = true;
			// 
			// ValidForLabel
			// 
			this.ValidForLabel.AutoSize = true;
			this.ValidForLabel.Location = new System.Drawing.Point(263, 321);
			this.ValidForLabel.Name = "ValidForLabel";
			this.ValidForLabel.Size = new System.Drawing.Size(54, 13);
			this.ValidForLabel.TabIndex = 102;
			this.ValidForLabel.Text = "Valid For :";
			// 
			// MonCheckBox
			// 
			this.MonCheckBox.AutoSize = true;
			this.MonCheckBox.Location = new System.Drawing.Point(320, 320);
			this.MonCheckBox.Name = "MonCheckBox";
			this.MonCheckBox.Size = new System.Drawing.Size(35, 17);
			this.MonCheckBox.TabIndex = 5;
			this.MonCheckBox.Text = "M";
			this.MonCheckBox.UseVisualStyleBackColor = true;
			// 
			// PosRateRulesListView
			// 
			this.PosRateRulesListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.PosRateRulesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.PosRateRules});
			this.PosRateRulesListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.PosRateRulesListView.FullRowSelect = true;
			this.PosRateRulesListView.HideSelection = false;
			this.PosRateRulesListView.Location = new System.Drawing.Point(12, 12);
			this.PosRateRulesListView.Name = "PosRateRulesListView";
			this.PosRateRulesListView.Size = new System.Drawing.Size(769, 297);
			this.PosRateRulesListView.TabIndex = 1;
			this.PosRateRulesListView.UseCompatibleStateImageBehavior = false;
			this.PosRateRulesListView.View = System.Windows.Forms.View.Details;
			this.PosRateRulesListView.SelectedIndexChanged += new System.EventHandler(this.PosRateRulesListView_SelectedIndexChanged);
			// 
			// PosRateRules
			// 
			this.PosRateRules.Text = "POS Rate Rules";
			this.PosRateRules.Width = 989;
			// 
			// ReplaceValue4TextBox
			// 
			this.ReplaceValue4TextBox.Location = new System.Drawing.Point(630, 369);
			this.ReplaceValue4TextBox.Name = "ReplaceValue4TextBox";
			this.ReplaceValue4TextBox.Size = new System.Drawing.Size(60, 20);
			this.ReplaceValue4TextBox.TabIndex = 21;
			// 
			// ReplaceValue3TextBox
			// 
			this.ReplaceValue3TextBox.Location = new System.Drawing.Point(630, 343);
			this.ReplaceValue3TextBox.Name = "ReplaceValue3TextBox";
			this.ReplaceValue3TextBox.Size = new System.Drawing.Size(60, 20);
			this.ReplaceValue3TextBox.TabIndex = 17;
			// 
			// ReplaceValue4Label
			// 
			this.ReplaceValue4Label.AutoSize = true;
			this.ReplaceValue4Label.Location = new System.Drawing.Point(531, 372);
			this.ReplaceValue4Label.Name = "ReplaceValue4Label";
			this.ReplaceValue4Label.Size = new System.Drawing.Size(92, 13);
			this.ReplaceValue4Label.TabIndex = 109;
			this.ReplaceValue4Label.Text = "Replace Value 4 :";
			// 
			// ReplaceValue3Label
			// 
			this.ReplaceValue3Label.AutoSize = true;
			this.ReplaceValue3Label.Location = new System.Drawing.Point(532, 346);
			this.ReplaceValue3Label.Name = "ReplaceValue3Label";
			this.ReplaceValue3Label.Size = new System.Drawing.Size(92, 13);
			this.ReplaceValue3Label.TabIndex = 107;
			this.ReplaceValue3Label.Text = "Replace Value 3 :";
			// 
			// RateComboBox
			// 
			this.RateComboBox.FormattingEnabled = true;
			this.RateComboBox.Location = new System.Drawing.Point(67, 369);
			this.RateComboBox.Name = "RateComboBox";
			this.RateComboBox.Size = new System.Drawing.Size(110, 21);
			this.RateComboBox.TabIndex = 18;
			this.RateComboBox.SelectedIndexChanged += new System.EventHandler(this.RateComboBox_SelectedIndexChanged);
			// 
			// ProductComboBox
			// 
			this.ProductComboBox.FormattingEnabled = true;
			this.ProductComboBox.Location = new System.Drawing.Point(250, 369);
			this.ProductComboBox.Name = "ProductComboBox";
			this.ProductComboBox.Size = new System.Drawing.Size(110, 21);
			this.ProductComboBox.TabIndex = 19;
			this.ProductComboBox.SelectedIndexChanged += new System.EventHandler(this.ProductComboBox_SelectedIndexChanged);
			// 
			// CategoryComboBox
			// 
			this.CategoryComboBox.FormattingEnabled = true;
			this.CategoryComboBox.Location = new System.Drawing.Point(250, 343);
			this.CategoryComboBox.Name = "CategoryComboBox";
			this.CategoryComboBox.Size = new System.Drawing.Size(110, 21);
			this.CategoryComboBox.TabIndex = 15;
			this.CategoryComboBox.SelectedIndexChanged += new System.EventHandler(this.CatogaryComboBox_SelectedIndexChanged);
			// 
			// RateLabel
			// 
			this.RateLabel.AutoSize = true;
			this.RateLabel.Location = new System.Drawing.Point(12, 372);
			this.RateLabel.Name = "RateLabel";
			this.RateLabel.Size = new System.Drawing.Size(39, 13);
			this.RateLabel.TabIndex = 108;
			this.RateLabel.Text = "Rate : ";
			// 
			// ProductLabel
			// 
			this.ProductLabel.AutoSize = true;
			this.ProductLabel.Location = new System.Drawing.Point(195, 372);
			this.ProductLabel.Name = "ProductLabel";
			this.ProductLabel.Size = new System.Drawing.Size(53, 13);
			this.ProductLabel.TabIndex = 108;
			this.ProductLabel.Text = "Product : ";
			// 
			// CatogaryLabel
			// 
			this.CatogaryLabel.AutoSize = true;
			this.CatogaryLabel.Location = new System.Drawing.Point(190, 346);
			this.CatogaryLabel.Name = "CatogaryLabel";
			this.CatogaryLabel.Size = new System.Drawing.Size(58, 13);
			this.CatogaryLabel.TabIndex = 105;
			this.CatogaryLabel.Text = "Category : ";
			// 
			// EntireDayCheckBox
			// 
			this.EntireDayCheckBox.AutoSize = true;
			this.EntireDayCheckBox.Location = new System.Drawing.Point(198, 320);
			this.EntireDayCheckBox.Name = "EntireDayCheckBox";
			this.EntireDayCheckBox.Size = new System.Drawing.Size(62, 17);
			this.EntireDayCheckBox.TabIndex = 4;
			this.EntireDayCheckBox.Text = "Full day";
			this.EntireDayCheckBox.UseVisualStyleBackColor = true;
			this.EntireDayCheckBox.CheckedChanged += new System.EventHandler(this.EntireDayCheckBox_CheckedChanged);
			// 
			// TerminalLabel
			// 
			this.TerminalLabel.AutoSize = true;
			this.TerminalLabel.Location = new System.Drawing.Point(9, 346);
			this.TerminalLabel.Name = "TerminalLabel";
			this.TerminalLabel.Size = new System.Drawing.Size(56, 13);
			this.TerminalLabel.TabIndex = 104;
			this.TerminalLabel.Text = "Terminal : ";
			// 
			// TerminalComboBox
			// 
			this.TerminalComboBox.FormattingEnabled = true;
			this.TerminalComboBox.Location = new System.Drawing.Point(67, 343);
			this.TerminalComboBox.Name = "TerminalComboBox";
			this.TerminalComboBox.Size = new System.Drawing.Size(110, 21);
			this.TerminalComboBox.TabIndex = 14;
			this.TerminalComboBox.SelectedIndexChanged += new System.EventHandler(this.TerminalComboBox_SelectedIndexChanged);
			// 
			// SulPosRateRules
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(793, 737);
			this.Controls.Add(this.TerminalLabel);
			this.Controls.Add(this.TerminalComboBox);
			this.Controls.Add(this.EntireDayCheckBox);
			this.Controls.Add(this.CatogaryLabel);
			this.Controls.Add(this.ProductLabel);
			this.Controls.Add(this.RateLabel);
			this.Controls.Add(this.CategoryComboBox);
			this.Controls.Add(this.ProductComboBox);
			this.Controls.Add(this.RateComboBox);
			this.Controls.Add(this.ReplaceValue4TextBox);
			this.Controls.Add(this.ReplaceValue3TextBox);
			this.Controls.Add(this.ReplaceValue4Label);
			this.Controls.Add(this.ReplaceValue3Label);
			this.Controls.Add(this.DeSelectAllButton);
			this.Controls.Add(this.SelectAllButton);
			this.Controls.Add(this.ViewDeletedCheckBox);
			this.Controls.Add(this.RemoveAllButton);
			this.Controls.Add(this.RemoveButton);
			this.Controls.Add(this.AddRuleButton);
			this.Controls.Add(this.ActiveRulesListView);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.ToLabel);
			this.Controls.Add(this.ToDateTimePicker);
			this.Controls.Add(this.FromLabel);
			this.Controls.Add(this.FromDateTimePicker);
			this.Controls.Add(this.ReplaceValue2TextBox);
			this.Controls.Add(this.ReplaceValue1TextBox);
			this.Controls.Add(this.ReplaceValue2Label);
			this.Controls.Add(this.ReplaceValue1Label);
			this.Controls.Add(this.SunCheckBox);
			this.Controls.Add(this.SatCheckBox);
			this.Controls.Add(this.FriCheckBox);
			this.Controls.Add(this.ThurCheckBox);
			this.Controls.Add(this.WedCheckBox);
			this.Controls.Add(this.TueCheckBox);
			this.Controls.Add(this.ValidForLabel);
			this.Controls.Add(this.MonCheckBox);
			this.Controls.Add(this.PosRateRulesListView);
			this.MaximumSize = new System.Drawing.Size(801, 768);
			this.MinimumSize = new System.Drawing.Size(801, 726);
			this.Name = "SulPosRateRules";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "POS Rate Rules";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        #endregion
	}
}
