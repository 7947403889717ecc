/*
 * Shows a fixed, always-on-top dialog where the user picks one main account or contact from a
 * supplied list, and exposes the chosen ID through SelectedID after it closes. The constructor
 * fills the drop-down and preselects its first entry. Save reads the selected entry's ID and
 * closes with OK only when that ID is above zero. Close resets the ID to -1 and returns Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WelroVex
{
    public partial class SelectMainItem : SdlBase.FormTemplate
    {
        #region Public Properties

        /// <summary>
        /// Stays -1 until Save succeeds and goes back to -1 on Close, so callers should check the
        /// dialog result or test for a positive value.
        /// </summary>
        public int SelectedID
        {
            get
            {
                return mSelectedID;
            }
        }

        #endregion Public Properties

        #region Private Vars

        /// <summary>
        /// Item type held by the combo, which shows its ToString text: ID 12 with Name "North"
        /// displays as "12 - North".
        /// </summary>
        public struct ComboboxStruct
        {
            public string Name;
            public int ID;

            public override string ToString()
            {
                return ID.ToString() + " - " + Name;
            }
        }

        private int mSelectedID = -1;

        #endregion Private Vars

        public SelectMainItem(List<ComboboxStruct> items, Boolean pIsAccounts)
        {
            InitializeComponent();
            Text = pIsAccounts ? "Select Main Account" : "Select Main Contact";
            loadComboBox(itemCombobox, items);
        }

        /// <summary>
        /// Rebuilds the list inside BeginUpdate/EndUpdate so it repaints once. A null list leaves
        /// the combo empty with nothing selected.
        /// </summary>
        private void loadComboBox(ComboBox pComboBox, List<ComboboxStruct> pItems)
        {
            pComboBox.BeginUpdate();
            pComboBox.Items.Clear();

            if (pItems != null)
            {
                ComboboxStruct item;

                foreach (ComboboxStruct item2 in pItems)
                {
                    item.ID = item2.ID;
                    item.Name = item2.Name;
                    pComboBox.Items.Add(item);
                }
            }
            pComboBox.EndUpdate();

            // Preselecting the first entry lets Save work without the user opening the list.
            if (pComboBox.Items.Count > 0)
                pComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns -1 when nothing is selected, which Save treats as no choice.
        /// </summary>
        private int getSelectedID(ComboBox pComboBox)
        {
            if (pComboBox.SelectedItem == null)
                return -1;

            return ((ComboboxStruct)pComboBox.SelectedItem).ID;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            mSelectedID = -1;
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            mSelectedID = getSelectedID(itemCombobox);

            // An ID of zero or below keeps the dialog open with no message, so the user must
            // choose again or press Close.
            if (mSelectedID > 0)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }
    }
}
