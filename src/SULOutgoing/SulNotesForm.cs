/*
 * A WinForms dialog lists the notes for the user picked in a combo box, optionally narrowed to one
 * entity, and lets the user add, edit, complete or browse them. Every constructor first reads the
 * combo box's selected user, then calls initialise, which loads notes through
 * DBServer.LoadAllNotes into mNotes and rebuilds the list view. Each list row keeps its NoteID in
 * Tag, and the button handlers use it to find the matching note in mNotes. After an action that
 * can change notes, the list is reloaded, so mNotes and the rows stay in step.
 */
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Logic;
using static SdlBase.SdlDB;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelroVex
{
    public class SulNotesForm : FormTemplate
    {
        /// <summary>
        /// Returns the list from the most recent load; it is null if LoadAllNotes returned null.
        /// </summary>
        public List<SdlNote> Notes
        {
            get { return mNotes; }
        }
        /// <summary>
        /// Entity filter passed to LoadAllNotes and to the new-note dialog; kept so a reload can
        /// reuse it.
        /// </summary>
        private NoteEntity mNoteEntity = NoteEntity.None;
        /// <summary>
        /// Values of zero or below make Add open a plain note dialog and make a reload pass -1.
        /// </summary>
        private int mNoteEntityID = -1;
        private List<SdlNote> mNotes;
        /// <summary>
        /// Set from the combo box's selection and passed on every load.
        /// </summary>
        private int mUserID = -1;
        /// <summary>
        /// Passed through unchanged to every note dialog this form opens.
        /// </summary>
        private bool mFromForm = false;
        /// <summary>
        /// Only the bool constructor sets this; other constructors leave it false for every load.
        /// </summary>
        private bool mDailyReminder = false;

        private IContainer components = null;

        private Button buttonAddNote;
        private ListView listViewNotes;
        private ColumnHeader columnHeaderNoteID;
        private ColumnHeader columnHeaderDescription;
        private ColumnHeader columnHeaderUserName;
        private ColumnHeader columnHeaderEntity;
        private ColumnHeader columnHeaderDueDate;
        private Label label1;
        private Button buttonChangeNote;
        private SulUsersComboBox sulUsersComboBoxUsers;
        private Button buttonComplete;
        private Button buttonClose;
        private CheckBox checkBoxCompleted;
        private ColumnHeader columnHeaderCreatedByName;
        private Button buttonGroups;

        /// <summary>
        /// Loads notes with no entity and passes the reminder flag through to every load.
        /// </summary>
        public SulNotesForm(bool pDailyReminder)
        {
            InitializeComponent();
            mDailyReminder = pDailyReminder;
            sulUsersComboBoxUsers.initialise(SdlCache.ActiveUser.UserID, true);
            sulUsersComboBoxUsers.comboBoxUsers.SelectionChangeCommitted += new EventHandler(comboBoxUsers_SelectionChangeCommitted);

            // This cast relies on the combo box's initialise having selected an item; with no
            // selection, reading userID fails.
            SulUsersComboBox.UserStruct _User = (SulUsersComboBox.UserStruct)sulUsersComboBoxUsers.comboBoxUsers.SelectedItem;
            mUserID = _User.userID;

            initialise(-1, NoteEntity.None);
        }

        public SulNotesForm()
        {
            InitializeComponent();
            sulUsersComboBoxUsers.initialise(SdlCache.ActiveUser.UserID, true);
            sulUsersComboBoxUsers.comboBoxUsers.SelectionChangeCommitted += new EventHandler(comboBoxUsers_SelectionChangeCommitted);

            SulUsersComboBox.UserStruct _User = (SulUsersComboBox.UserStruct)sulUsersComboBoxUsers.comboBoxUsers.SelectedItem;
            mUserID = _User.userID;

            initialise(-1, NoteEntity.None);
        }

        /// <summary>
        /// Opens the list for a single entity, so Add creates notes tied to that entity.
        /// </summary>
        public SulNotesForm(int pNoteEntityID, NoteEntity pNoteEntity, bool pFromForm)
        {
            InitializeComponent();
            mFromForm = pFromForm;

            sulUsersComboBoxUsers.initialise(SdlCache.ActiveUser.UserID, true);
            sulUsersComboBoxUsers.comboBoxUsers.SelectionChangeCommitted += new EventHandler(comboBoxUsers_SelectionChangeCommitted);

            SulUsersComboBox.UserStruct _User = (SulUsersComboBox.UserStruct)sulUsersComboBoxUsers.comboBoxUsers.SelectedItem;
            mUserID = _User.userID;

            initialise(pNoteEntityID, pNoteEntity);
        }

        /// <summary>
        /// Re-initiaises with current entity
        /// </summary>
        private void initialise()
        {
            // Keeps the stored entity ID only when it is positive; for example, a stored 0 is
            // reloaded as -1.
            if (mNoteEntityID > 0)
                initialise(mNoteEntityID, mNoteEntity);
            else
                initialise(-1, mNoteEntity);
        }

        /// <summary>
        /// Initialises the Notes list
        /// </summary>
        /// <param name="pNoteEntityID"></param>
        /// <param name="pNoteEntity"></param>
        private void initialise(int pNoteEntityID, NoteEntity pNoteEntity)
        {
            mNoteEntity = pNoteEntity;
            mNoteEntityID = pNoteEntityID;

            // The Show Completed box decides whether completed notes are loaded.
            if(checkBoxCompleted.Checked)
                mNotes = DBServer.LoadAllNotes(mUserID, true, mDailyReminder, pNoteEntity, pNoteEntityID);
            else
                mNotes = DBServer.LoadAllNotes(mUserID, false, mDailyReminder, pNoteEntity, pNoteEntityID);

            // BeginUpdate and EndUpdate hold back repainting while every row is replaced.
            listViewNotes.BeginUpdate();
            listViewNotes.Items.Clear();

            if (mNotes != null)
            {
                ListViewItem li;
                foreach (SdlNote _Note in mNotes)
                {
                    li = new ListViewItem(_Note.NoteID.ToString());
                    li.SubItems.Add(_Note.Description);
                    // A group name is shown only for a note that has a group and no user. For
                    // example, EmployeeGroupID 4 with UserID 0 shows "Group - " plus the group
                    // name, while a note with UserID 7 shows the person's first and last names.
                    li.SubItems.Add(_Note.EmployeeGroupID > 0 && _Note.UserID <= 0 ? "Group - " + _Note.EmployeeGroupName : _Note.FirstName + " " + _Note.Lastname);
                    li.SubItems.Add(_Note.EntityText);
                    li.SubItems.Add(_Note.DueDate.Date.ToString("dd MMM yyyy"));
                    li.SubItems.Add(SdlCache.GetUserFirstLastName(_Note.UserCreatedID));
                    // Tag holds the boxed NoteID, which the handlers cast back to int to find the
                    // note in mNotes.
                    li.Tag = _Note.NoteID;
                    
                    // A due date of today or earlier is shown in red, unless IsReminded is set.
                    // Completing a note sets that flag, so the red highlight goes away.
                    if (_Note.DueDate.Date <= DateTime.Today.Date && !_Note.IsReminded)
                        li.ForeColor = Color.Red;

                    listViewNotes.Items.Add(li);
                }
            }

            listViewNotes.EndUpdate();

        }

        /// <summary>
        /// Initialise Notes on new active user 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxUsers_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The whole list is reloaded for the newly chosen user, and the current entity filter
            // is kept.
            SulUsersComboBox.UserStruct _User = (SulUsersComboBox.UserStruct)sulUsersComboBoxUsers.comboBoxUsers.SelectedItem;
            mUserID = _User.userID;

            initialise();
        }

        private void buttonAddNote_Click(object sender, EventArgs e)
        {
            SulNoteForm _NoteForm = null;

            if (mNoteEntityID <= 0)
                _NoteForm = new SulNoteForm();
            else
                _NoteForm = new SulNoteForm(mNoteEntityID, mNoteEntity, mFromForm);

            _NoteForm.ShowDialog(this);

            // The list is reloaded whether or not the dialog saved anything.
            initialise();
        }

        /// <summary>
        /// Show the note form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonChangeNote_Click(object sender, EventArgs e)
        {
            // Only the first selected row is edited, even when several rows are selected.
            if(listViewNotes.SelectedItems.Count > 0)
            {
                foreach (SdlNote _Note in mNotes)
                {
                    if(_Note.NoteID == (int)listViewNotes.SelectedItems[0].Tag)
                    {
                        SulNoteForm _NoteForm = new SulNoteForm(_Note.NoteID, mFromForm);
                        _NoteForm.ShowDialog(this);

                        // The rebuilt list has no selection, so the next line disables both
                        // buttons to match.
                        initialise(mNoteEntityID, mNoteEntity);
                        buttonChangeNote.Enabled = buttonComplete.Enabled = false;

                        // The activity is logged only when the dialog reports a save, and this
                        // check runs after the reload.
                        if(_NoteForm.mNoteSaved)
                            DBServer.AddActivity("User edited a note : #" + _Note.NoteID.ToString(), ActivityCategory.General, _Note.ReservationID, SdlCache.ActiveUserID);

                        break;
                    }
                }
            }
            else
            {
                MessageBox.Show(this, SdlResources.getValue("strNoteChange"), "Semper", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }            
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Complete the note = add the date completed to the description and turn off the reminder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonComplete_Click(object sender, EventArgs e)
        {
            if (listViewNotes.SelectedItems.Count > 0)
            {
                // Each selected row is matched to its note in mNotes, and the inner loop stops at
                // the first match.
                for (int i = 0; i < listViewNotes.SelectedItems.Count; i++)
                {
                    foreach (SdlNote _Note in mNotes)
                    {
                        if (_Note.NoteID == (int)listViewNotes.SelectedItems[i].Tag)
                        {
                            // Completion is recorded by adding the current time to the description
                            // and setting IsReminded, which also clears the red highlight.
                            _Note.Description += " - Note completed on " + DateTime.Now.ToString();
                            _Note.IsReminded = true;

                            SdlNote _Save = _Note;
                            // Each note is saved to the server one at a time, before its activity
                            // entry is written.
                            DBServer.SaveNote(ref _Save, SdlCache.ActiveUserID);
                            DBServer.AddActivity("User completed a note : #" + _Save.NoteID.ToString(), ActivityCategory.General, _Note.ReservationID, SdlCache.ActiveUserID);

                            break;
                        }
                    }
                }

                // The list is reloaded once, after all selected notes are saved.
                initialise();
                buttonComplete.Enabled = buttonChangeNote.Enabled = false;
            }           
        }

        /// <summary>
        /// Re-initalise with new selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxCompleted_CheckedChanged(object sender, EventArgs e)
        {
            initialise();

            // Completing is blocked while completed notes are shown, so both buttons are disabled
            // in that view.
            if (checkBoxCompleted.Checked)
            {
                buttonComplete.Enabled = buttonChangeNote.Enabled = false;
            }
            else
            {
                // The buttons are enabled again only if a row is still selected after the reload.
                buttonComplete.Enabled = listViewNotes.SelectedItems.Count > 0;
                buttonChangeNote.Enabled = listViewNotes.SelectedItems.Count > 0;
            }
        }

        private void listViewNotes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewNotes.SelectedItems.Count > 0)
            {
                buttonChangeNote.Enabled = true;

                // Change stays available for completed notes, but Complete does not.
                if(!checkBoxCompleted.Checked)
                    buttonComplete.Enabled = true;
            }
            else
            {
                buttonChangeNote.Enabled = false;
                buttonComplete.Enabled = false;
            }
        }

        private void listViewNotes_DoubleClick(object sender, EventArgs e)
        {
            if (listViewNotes.SelectedItems.Count > 0)
            {
                // A double-click goes through the Change button's handler, so editing follows the
                // same path as a click.
                buttonChangeNote.PerformClick();
            }
        }

        private void buttonPostpone_Click(object sender, EventArgs e)
        {
            if (listViewNotes.SelectedItems.Count > 0)
            {
                for (int i = 0; i < listViewNotes.SelectedItems.Count; i++)
                {
                    foreach (SdlNote _Note in mNotes)
                    {
                        if (_Note.NoteID == (int)listViewNotes.SelectedItems[i].Tag)
                        {
                            _Note.IsReminded = false;

                            SdlNote _Save = _Note;
                            DBServer.SaveNote(ref _Save, SdlCache.ActiveUserID);
                        }
                    }
                }

                initialise();
                buttonComplete.Enabled = buttonChangeNote.Enabled = false;
            }
        }

        private void buttonGroups_Click(object sender, EventArgs e)
        {
            // The groups dialog is modal, and the notes list is not reloaded after it closes.
            SulEmployeeGroups _Groups = new SulEmployeeGroups();
            _Groups.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column order set here must match the order in which initialise adds the subitems to
        /// each row.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonAddNote = new Button();
            this.listViewNotes = new ListView();
            this.columnHeaderNoteID = new ColumnHeader();
            this.columnHeaderDescription = new ColumnHeader();
            this.columnHeaderUserName = new ColumnHeader();
            this.columnHeaderEntity = new ColumnHeader();
            this.columnHeaderDueDate = new ColumnHeader();
            this.columnHeaderCreatedByName = new ColumnHeader();
            this.label1 = new Label();
            this.buttonChangeNote = new Button();
            this.buttonComplete = new Button();
            this.buttonClose = new Button();
            this.checkBoxCompleted = new CheckBox();
            this.sulUsersComboBoxUsers = new SulUsersComboBox();
            this.buttonGroups = new Button();
            this.SuspendLayout();
            // 
            // buttonAddNote
            // 
            this.buttonAddNote.Location = new Point(12, 234);
            this.buttonAddNote.Name = "buttonAddNote";
            this.buttonAddNote.Size = new Size(80, 25);
            this.buttonAddNote.TabIndex = 1;
            this.buttonAddNote.Text = "Add Note";
            this.buttonAddNote.UseVisualStyleBackColor = true;
            this.buttonAddNote.Click += new EventHandler(this.buttonAddNote_Click);
            // 
            // listViewNotes
            // 
            this.listViewNotes.AccessibleRole = AccessibleRole.ScrollBar;
            this.listViewNotes.Columns.AddRange(new ColumnHeader[] {
                this.columnHeaderNoteID,
                this.columnHeaderDescription,
                this.columnHeaderUserName,
                this.columnHeaderEntity,
                this.columnHeaderDueDate,
                this.columnHeaderCreatedByName});
            this.listViewNotes.FullRowSelect = true;
            this.listViewNotes.GridLines = true;
            this.listViewNotes.HideSelection = false;
            this.listViewNotes.Location = new Point(12, 13);
            this.listViewNotes.Name = "listViewNotes";
            this.listViewNotes.Size = new Size(769, 215);
            this.listViewNotes.TabIndex = 0;
            this.listViewNotes.UseCompatibleStateImageBehavior = false;
            this.listViewNotes.View = View.Details;
            this.listViewNotes.SelectedIndexChanged += new EventHandler(this.listViewNotes_SelectedIndexChanged);
            this.listViewNotes.DoubleClick += new EventHandler(this.listViewNotes_DoubleClick);
            // 
            // columnHeaderNoteID
            // 
            this.columnHeaderNoteID.Text = "Note No";
            this.columnHeaderNoteID.Width = 55;
            // 
            // columnHeaderDescription
            // 
            this.columnHeaderDescription.Text = "Description";
            this.columnHeaderDescription.Width = 226;
            // 
            // columnHeaderUserName
            // 
            this.columnHeaderUserName.Text = "Assigned To";
            this.columnHeaderUserName.Width = 100;
            // 
            // columnHeaderEntity
            // 
            this.columnHeaderEntity.Text = "Entity";
            this.columnHeaderEntity.Width = 183;
            // 
            // columnHeaderDueDate
            // 
            this.columnHeaderDueDate.Text = "Due Date";
            this.columnHeaderDueDate.Width = 100;
            // 
            // columnHeaderCreatedByName
            // 
            this.columnHeaderCreatedByName.Text = "Created By";
            this.columnHeaderCreatedByName.Width = 100;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(485, 240);
            this.label1.Name = "label1";
            this.label1.Size = new Size(32, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "User:";
            // 
            // buttonChangeNote
            // 
            this.buttonChangeNote.Enabled = false;
            this.buttonChangeNote.Location = new Point(98, 234);
            this.buttonChangeNote.Name = "buttonChangeNote";
            this.buttonChangeNote.Size = new Size(80, 25);
            this.buttonChangeNote.TabIndex = 2;
            this.buttonChangeNote.Text = "Change Note";
            this.buttonChangeNote.UseVisualStyleBackColor = true;
            this.buttonChangeNote.Click += new EventHandler(this.buttonChangeNote_Click);
            // 
            // buttonComplete
            // 
            this.buttonComplete.Enabled = false;
            this.buttonComplete.Location = new Point(184, 234);
            this.buttonComplete.Name = "buttonComplete";
            this.buttonComplete.Size = new Size(80, 25);
            this.buttonComplete.TabIndex = 3;
            this.buttonComplete.Text = "Complete";
            this.buttonComplete.UseVisualStyleBackColor = true;
            this.buttonComplete.Click += new EventHandler(this.buttonComplete_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Location = new Point(701, 234);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(80, 25);
            this.buttonClose.TabIndex = 6;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // checkBoxCompleted
            // 
            this.checkBoxCompleted.AutoSize = true;
            this.checkBoxCompleted.Location = new Point(373, 239);
            this.checkBoxCompleted.Name = "checkBoxCompleted";
            this.checkBoxCompleted.Size = new Size(106, 17);
            this.checkBoxCompleted.TabIndex = 4;
            this.checkBoxCompleted.Text = "Show Completed";
            this.checkBoxCompleted.UseVisualStyleBackColor = true;
            this.checkBoxCompleted.CheckedChanged += new EventHandler(this.checkBoxCompleted_CheckedChanged);
            // 
            // sulUsersComboBoxUsers
            // 
            this.sulUsersComboBoxUsers.Location = new Point(523, 236);
            this.sulUsersComboBoxUsers.Name = "sulUsersComboBoxUsers";
            this.sulUsersComboBoxUsers.Size = new Size(172, 21);
            this.sulUsersComboBoxUsers.TabIndex = 5;
            // 
            // buttonGroups
            // 
            this.buttonGroups.Location = new Point(270, 234);
            this.buttonGroups.Name = "buttonGroups";
            this.buttonGroups.Size = new Size(80, 25);
            this.buttonGroups.TabIndex = 7;
            this.buttonGroups.Text = "Groups";
            this.buttonGroups.UseVisualStyleBackColor = true;
            this.buttonGroups.Click += new EventHandler(this.buttonGroups_Click);
            // 
            // SulNotesForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(794, 268);
            this.Controls.Add(this.buttonGroups);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonComplete);
            this.Controls.Add(this.checkBoxCompleted);
            this.Controls.Add(this.sulUsersComboBoxUsers);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonChangeNote);
            this.Controls.Add(this.listViewNotes);
            this.Controls.Add(this.buttonAddNote);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(800, 297);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(800, 297);
            this.Name = "SulNotesForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Notes";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
