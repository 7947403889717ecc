/*
 * Lists contacts in a Windows Forms dialog and merges several selected contacts into one surviving
 * contact chosen through a SelectMainItem dialog. MergeButton_Click drives the merge: mergeInfo
 * first fills the survivor's empty fields from the other selected contacts and saves it. Then, for
 * each other contact, changeID repoints every CONTACTID-style column in the database to the
 * survivor, and deleteID removes that contact's row. The list view is updated and an activity is
 * logged. Any deletion sets mDoUpdate, which makes CloseButton_Click run a metadata update before
 * the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
  /// <summary>
  /// Summary description for SolberexMergeContacts.
  /// </summary>
  public class SolberexMergeContacts : SdlBase.FormTemplate
  {
    /// <summary>
    /// Builds the controls. When the database is active, it loads both contact fields with ID -1
    /// and fills the list.
    /// </summary>
    public SolberexMergeContacts()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // Without an active database the list stays empty and mNewContact and mOldContact stay null.
      if (!SdlDB.Active)
        return;

      // These ID -1 contacts are placeholders only; mergeInfo reloads both fields before any merge
      // reads them.
      mNewContact = SdlDB.DBServer.LoadContact(-1);
      mOldContact = SdlDB.DBServer.LoadContact(-1);
      loadContacts();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexMergeContacts));
      this.ContactListView = new System.Windows.Forms.ListView();
      this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
      this.CloseButton = new System.Windows.Forms.Button();
      this.MergeButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // ContactListView
      // 
      resources.ApplyResources(this.ContactListView, "ContactListView");
      this.ContactListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader11,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
      this.ContactListView.FullRowSelect = true;
      this.ContactListView.GridLines = true;
      this.ContactListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.ContactListView.HideSelection = false;
      this.ContactListView.Name = "ContactListView";
      this.ContactListView.Tag = "";
      this.ContactListView.UseCompatibleStateImageBehavior = false;
      this.ContactListView.View = System.Windows.Forms.View.Details;
      this.ContactListView.Click += new System.EventHandler(this.ContactListView_Click);
      this.ContactListView.DoubleClick += new System.EventHandler(this.ContactListView_DoubleClick);
      // 
      // columnHeader11
      // 
      resources.ApplyResources(this.columnHeader11, "columnHeader11");
      // 
      // columnHeader1
      // 
      resources.ApplyResources(this.columnHeader1, "columnHeader1");
      // 
      // columnHeader2
      // 
      resources.ApplyResources(this.columnHeader2, "columnHeader2");
      // 
      // columnHeader3
      // 
      resources.ApplyResources(this.columnHeader3, "columnHeader3");
      // 
      // columnHeader4
      // 
      resources.ApplyResources(this.columnHeader4, "columnHeader4");
      // 
      // columnHeader5
      // 
      resources.ApplyResources(this.columnHeader5, "columnHeader5");
      // 
      // CloseButton
      // 
      resources.ApplyResources(this.CloseButton, "CloseButton");
      this.CloseButton.Name = "CloseButton";
      this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
      // 
      // MergeButton
      // 
      resources.ApplyResources(this.MergeButton, "MergeButton");
      this.MergeButton.Name = "MergeButton";
      this.MergeButton.Click += new System.EventHandler(this.MergeButton_Click);
      // 
      // SolberexMergeContacts
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.CloseButton);
      this.Controls.Add(this.MergeButton);
      this.Controls.Add(this.ContactListView);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SolberexMergeContacts";
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Switches all three interactive controls together, so no input is accepted while a metadata
    /// update or merge is running.
    /// </summary>
    private void enableControls(bool enabled)
    {
      CloseButton.Enabled = enabled;
      MergeButton.Enabled = enabled;
      ContactListView.Enabled = enabled;
    }

    /// <summary>
    /// If deleteID ran during this session, it loads the database scripts and runs DoMetaUpdate
    /// with them, showing the wait cursor and disabling controls before closing. Otherwise it
    /// closes at once.
    /// </summary>
    private void CloseButton_Click(object sender, System.EventArgs e)
    {
      if (mDoUpdate)
      {
        SdlDBScripts dbs = SdlDB.DBServer.LoadDBScripts();
        enableControls(false);
        Cursor = Cursors.WaitCursor;
        // dbs is passed by ref, so DoMetaUpdate may replace the scripts object it was given.
        SdlDB.DBServer.DoMetaUpdate(ref dbs);

        if (InvokeRequired)
        {
          MethodInvoker _close = delegate
          {
            this.Close();
          };
          this.Invoke(_close);
        }

        enableControls(true);
        Cursor = Cursors.Default;
        Close();
      }
      else
        Close();
    }

    /// <summary>
    /// Rebuilds the list from one query on the shared contacts table. It keeps rows with
    /// ContactTypeID 1, excludes the last name 'Out of Service' and ContactID 1, and orders by last
    /// name, first name and then ID.
    /// </summary>
    private void loadContacts()
    {
      int numbr = 0;
      int currID = -1;
      int lastID = -1;
      string sAddress = "";
      string sSelect = "";
      if (!SdlDB.Active)
        return;

      System.Windows.Forms.Cursor busy = System.Windows.Forms.Cursor.Current;
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

      // GetSharedTableName supplies the physical name of SdContacts; the alias C qualifies every
      // selected column.
      sSelect = "SELECT C.ContactID,C.Firstname,C.Lastname,C.IDNo,C.TelNumberHome," +
          "C.AddressHomeProv,C.AddressHomeCode,C.AddressHomeAddress" +
          " FROM " + SdlCache.GetSharedTableName("SdContacts") +
          " C WHERE ContactTypeID=" + 1.ToString() +
          " AND C.Lastname != 'Out of Service' AND C.ContactID != " + 1.ToString() + " ORDER BY C.Lastname,C.Firstname,C.ContactID";

      try
      {
        DataTable dt = SdlDB.GetDataSetTable(SdlDB.DBServer.GetDataSet1(sSelect));

        ContactListView.BeginUpdate();
        ContactListView.Items.Clear();

        foreach (DataRow row in dt.Rows)
        {
          currID = SdlDB.SQLGetId(row[0]);

          // Only a row whose ID differs from the previous row's becomes an item, so repeated
          // consecutive IDs collapse. For example, IDs 7, 7, 9 give two items, 7 and 9.
          if (lastID != currID)
          {
            lastID = currID;
            // numbr counts the items added so far and is passed as the item's image index.
            ListViewItem lItem = new ListViewItem(currID.ToString(), numbr);
            lItem.SubItems.Add(SdlDB.SQLGetString(row[1]));
            lItem.SubItems.Add(SdlDB.SQLGetString(row[2]));
            lItem.SubItems.Add(SdlDB.SQLGetString(row[3]));
            lItem.SubItems.Add(SdlDB.SQLGetString(row[4]));
            // The address column joins province, code and street with no separator. For example,
            // "GP", "0001" and "1 Main Rd" show as "GP00011 Main Rd".
            sAddress = SdlDB.SQLGetString(row[5]);
            sAddress += SdlDB.SQLGetString(row[6]);
            sAddress += SdlDB.SQLGetString(row[7]);
            lItem.SubItems.Add(sAddress);
            // Tag holds the ID as a boxed int; MergeButton_Click, mergeInfo and the double-click
            // handler cast it back with (int).
            lItem.Tag = currID;
            ContactListView.Items.Add(lItem);
            numbr++;
          }
        }

        ContactListView.EndUpdate();
      }
      catch (System.Exception e)
      {
        // Any failure while querying or filling the list is rethrown as a new exception carrying a
        // localized message, with the original as the inner exception.
        throw new System.Exception(SdlResources.getValue(SdlResources.getValue("strNotGetInfo")), e);
      }
      // Restores the cursor saved before the query.
      System.Windows.Forms.Cursor.Current = busy;
    }

    /// <summary>
    /// Builds one choice per selected item for SelectMainItem. The ID is parsed from the first
    /// column's text and the name is first name plus a space plus last name. The list is empty when
    /// nothing is selected.
    /// </summary>
    public List<SelectMainItem.ComboboxStruct> getContactStruct()
    {
      SelectMainItem.ComboboxStruct mItem;
      List<SelectMainItem.ComboboxStruct> combox = new List<SelectMainItem.ComboboxStruct>();

      foreach (ListViewItem item in ContactListView.SelectedItems)
      {
        // mItem is a value type, so each Add stores a copy and reusing mItem does not change
        // earlier entries.
        mItem.ID = Convert.ToInt32(item.SubItems[0].Text);
        mItem.Name = item.SubItems[1].Text + " " + item.SubItems[2].Text;
        combox.Add(mItem);
      }

      return combox;
    }

    /// <summary>
    /// Merges all selected contacts into the one picked in SelectMainItem. The survivor's record is
    /// completed and saved, every reference to the other contacts is moved to it, and they are
    /// deleted and removed from the list. With one contact selected, only the survivor is saved and
    /// nothing is deleted or logged.
    /// </summary>
    private void MergeButton_Click(object sender, System.EventArgs e)
    {
      int newID = -1;
      int currID = -1;
      ListViewItem newItem = null;
      List<Column> lcol;
      List<mergeInfoContact> mergedInfoContact = new List<mergeInfoContact>();
      mergeInfoContact mergeinfocontact = new mergeInfoContact();
      string sMos = "";
      // The count is taken before items are removed. Exactly two logs the activity inside the
      // loop, and more than two logs it once after the completion message.
      int selCount = ContactListView.SelectedItems.Count;

      if (ContactListView.SelectedItems.Count <= 0)
      {
        MessageBox.Show(this, SdlResources.getValue("strFirstSelConMerge"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      // The dialog is modal. A positive SelectedID picks the survivor. Closing with Cancel returns
      // silently, and any other close without a selection shows the select-first prompt.
      SelectMainItem sc = new SelectMainItem(getContactStruct(), false);
      sc.ShowDialog();
      if (sc.SelectedID > 0)
        newID = sc.SelectedID;
      else
      {
        if (sc.DialogResult != DialogResult.Cancel)
          MessageBox.Show(this, SdlResources.getValue("strFirstSelConMerge"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Information);

        return;
      }

      if (newID <= 0)
      {
        MessageBox.Show(this, SdlResources.getValue("strInvConSel"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      System.Windows.Forms.Cursor busy = System.Windows.Forms.Cursor.Current;
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
      enableControls(false);

      // mergeInfo must run before the loop below, because it loads each other contact from the
      // database and deleteID removes those rows.
      mergeInfo(newID);

      // Finds the survivor's list item so its columns can be refreshed from mNewContact after the
      // merge.
      foreach (ListViewItem item in ContactListView.SelectedItems)
      {
        if ((int)item.Tag == newID)
        {
          newItem = item;
          break;
        }
      }

      ContactListView.BeginUpdate();

      // Each selected contact other than the survivor, with a positive ID, has its references
      // moved and is then deleted.
      foreach (ListViewItem item in ContactListView.SelectedItems)
      {
        currID = (int)item.Tag;

        if (currID > 0)
        {
          if (currID != newID)
          {
            string currContactNameSurname = string.Empty;
            if (selCount == 2)
              currContactNameSurname = SdlDB.DBServer.GetContactNameSurname(currID);
            List<Table> tables = SdlCache.DatabaseTables;

            // Every cached table whose trimmed, upper-cased name does not start with "SV" is
            // scanned. A column named exactly CONTACTID, or containing _CONTACTID, counts as a
            // contact reference.
            foreach (Table t in tables)
            {
              if (t.mName.Trim().ToUpper().Substring(0, 2) != "SV")
              {
                lcol = SdlDB.DBServer.TableColumns(t.mName);

                foreach (Column c in lcol)
                {
                  // get any tables with CONTACTID column
                  if (c.mName == "CONTACTID" || c.mName.IndexOf("_CONTACTID") >= 0)
                  {
                    // In SDCONTACTS the plain CONTACTID column is left alone, so the old row keeps
                    // its ID until deleteID removes it. Only _CONTACTID columns in that table are
                    // repointed.
                    if (t.mName != "SDCONTACTS")
                    {
                      changeID(t.mName, c.mName, newID, currID);
                    }
                    else
                    {
                      if (c.mName.IndexOf("_CONTACTID") >= 0)
                      {
                        changeID(t.mName, c.mName, newID, currID);
                      }
                    }
                  }
                }
              }
            }

            // once all the activities have been merged, remove the contact
            mergeinfocontact = new mergeInfoContact();
            // The name is read before deleteID runs, while the contact's row is still present.
            mergeinfocontact.ContactID = currID;
            mergeinfocontact.ContactName = SdlDB.DBServer.GetContactNameSurname(currID);
            mergedInfoContact.Add(mergeinfocontact);
            deleteID("SDCONTACTS", "CONTACTID", currID);

            int _count = mergedInfoContact.Count;
            mergeInfoContact _last = mergedInfoContact.Last();

            // sMos is rebuilt on every pass, joining all names merged so far with " and ". Struct
            // Equals compares both properties, so only the entry equal to the last one gets no
            // trailing " and ". For example, B and C give "B and C".
            sMos = "";
            foreach (mergeInfoContact m in mergedInfoContact)
            {
              if (m.Equals(_last))
              {
                sMos += m.ContactName;
              }
              else
              {
                sMos = sMos + m.ContactName + " and ";
              }
            }
            // Adds one to count the survivor as well. For example, two selected contacts give one
            // merged entry and the count "2".
            string count = (mergedInfoContact.Count + 1).ToString();

            // With exactly two selected, this runs once and logs, for example, "User merged 2
            // contacts: B and A", where A is the survivor.
            if (selCount == 2)
              SdlDB.DBServer.AddActivity("User merged " + count + " contacts: " + sMos + " and " + SdlDB.DBServer.GetContactNameSurname(newID), (ActivityCategory)ActivityCategory.Contact, newID, SdlCache.ActiveUserID);

            // Removes the merged contact's row from the list so only the survivor remains visible.
            ContactListView.Items.Remove(item);
          }
        }
      }

      // now update the contact we merged and remove from list
      newItem.SubItems[1].Text = mNewContact.Firstname;
      newItem.SubItems[2].Text = mNewContact.Lastname;
      newItem.SubItems[3].Text = mNewContact.IDNo;
      newItem.SubItems[4].Text = mNewContact.TelNumberHome;
      // The address column uses the same concatenation as loadContacts, so the refreshed row
      // matches rows loaded from the query.
      newItem.SubItems[5].Text = mNewContact.AddressHomeProv + mNewContact.AddressHomeCode + mNewContact.AddressHomeAddress;
      // Reselects the survivor and scrolls to it, so the result of the merge is shown.
      newItem.Focused = true;
      newItem.Selected = true;
      newItem.EnsureVisible();

      ContactListView.EndUpdate();
      System.Windows.Forms.Cursor.Current = busy;
      MessageBox.Show(this, SdlResources.getValue("strMergeComp"), "Lordalia", MessageBoxButtons.OK, MessageBoxIcon.Information);

      // With more than two selected, it logs once using the final sMos. For example, survivor A
      // with B and C gives "User merged 3 contacts: B and C and A".
      if (selCount > 2)
        SdlDB.DBServer.AddActivity("User merged " + (mergedInfoContact.Count + 1).ToString() + " contacts: " + sMos + " and " + SdlDB.DBServer.GetContactNameSurname(newID), (ActivityCategory)ActivityCategory.Contact, newID, SdlCache.ActiveUserID);

      enableControls(true);
    }

    /// <summary>
    /// Loads the survivor and walks the other selected contacts in selection order. Each numeric
    /// field that is zero or less, and each string field that is null or only whitespace, is copied
    /// from the current contact. Because later contacts only fill fields still empty, the first one
    /// with a value wins: if the survivor's CountryID is 0, B has 5 and C has 8, the result is 5
    /// when B comes first. It saves the survivor once at the end.
    /// </summary>
    private void mergeInfo(int newID)
    {
      int delContactID = -1;
      mNewContact = SdlDB.DBServer.LoadContact(newID);

      foreach (ListViewItem item in ContactListView.SelectedItems)
      {
        delContactID = (int)item.Tag;

        if (delContactID > 0)
        {
          if (delContactID != newID)
          {
            // mOldContact is overwritten for each contact, so afterwards it holds only the last
            // one loaded.
            mOldContact = SdlDB.DBServer.LoadContact(delContactID);

            if (mNewContact.accountID <= 0)
            {
              mNewContact.accountID = mOldContact.accountID;
            }

            if (mNewContact.CountryID <= 0)
            {
              mNewContact.CountryID = mOldContact.CountryID;
            }

            if (mNewContact.ethnicity <= 0)
            {
              mNewContact.ethnicity = mOldContact.ethnicity;
            }
            if (mNewContact.image <= 0)
            {
              mNewContact.image = mOldContact.image;
            }
            if (mNewContact.language <= 0)
            {
              mNewContact.language = mOldContact.language;
            }
            if (mNewContact.secondLanguage <= 0)
            {
              mNewContact.secondLanguage = mOldContact.secondLanguage;
            }
            if (mNewContact.MarketCategoryID <= 0)
            {
              mNewContact.MarketCategoryID = mOldContact.MarketCategoryID;
            }
            if (mNewContact.religion <= 0)
            {
              mNewContact.religion = mOldContact.religion;
            }
            if (mNewContact.status <= 0)
            {
              mNewContact.status = mOldContact.status;
            }
            if (mNewContact.BankID <= 0)
            {
              mNewContact.BankID = mOldContact.BankID;
            }
            if (mNewContact.CCardID <= 0)
            {
              mNewContact.CCardID = mOldContact.CCardID;
            }

            // A whitespace-only value counts as empty. The copied value may itself be empty, which
            // leaves the field open for the next contact.
            if (mNewContact.CarRegistration1 == null || mNewContact.CarRegistration1.Trim() == "")
            {
              mNewContact.CarRegistration1 = mOldContact.CarRegistration1;
            }

            if (mNewContact.CarRegistration2 == null || mNewContact.CarRegistration2.Trim() == "")
            {
              mNewContact.CarRegistration2 = mOldContact.CarRegistration2;
            }

            if (mNewContact.Comment == null || mNewContact.Comment.Trim() == "")
            {
              mNewContact.Comment = mOldContact.Comment;
            }

            if (mNewContact.CompanyName == null || mNewContact.CompanyName.Trim() == "")
            {
              mNewContact.CompanyName = mOldContact.CompanyName;
            }

            if (mNewContact.Firstname == null || mNewContact.Firstname.Trim() == "")
            {
              mNewContact.Firstname = mOldContact.Firstname;
            }

            if (mNewContact.IDNo == null || mNewContact.IDNo.Trim() == "")
            {
              mNewContact.IDNo = mOldContact.IDNo;
            }

            if (mNewContact.Lastname == null || mNewContact.Lastname.Trim() == "")
            {
              mNewContact.Lastname = mOldContact.Lastname;
            }

            if (mNewContact.Nickname == null || mNewContact.Nickname.Trim() == "")
            {
              mNewContact.Nickname = mOldContact.Nickname;
            }

            if (mNewContact.PassportNo == null || mNewContact.PassportNo.Trim() == "")
            {
              mNewContact.PassportNo = mOldContact.PassportNo;
            }

            if (mNewContact.statusComment == null || mNewContact.statusComment.Trim() == "")
            {
              mNewContact.statusComment = mOldContact.statusComment;
            }

            if (mNewContact.TelNumberCell == null || mNewContact.TelNumberCell.Trim() == "")
            {
              mNewContact.TelNumberCell = mOldContact.TelNumberCell;
            }

            if (mNewContact.FaxNumberHome == null || mNewContact.FaxNumberHome.Trim() == "")
            {
              mNewContact.FaxNumberHome = mOldContact.FaxNumberHome;
            }

            if (mNewContact.TelNumberHome == null || mNewContact.TelNumberHome.Trim() == "")
            {
              mNewContact.TelNumberHome = mOldContact.TelNumberHome;
            }

            if (mNewContact.FaxNumberWork == null || mNewContact.FaxNumberWork.Trim() == "")
            {
              mNewContact.FaxNumberWork = mOldContact.FaxNumberWork;
            }

            if (mNewContact.TelNumberWork == null || mNewContact.TelNumberWork.Trim() == "")
            {
              mNewContact.TelNumberWork = mOldContact.TelNumberWork;
            }

            if (mNewContact.AddressHomeAddress == null || mNewContact.AddressHomeAddress.Trim() == "")
            {
              mNewContact.AddressHomeAddress = mOldContact.AddressHomeAddress;
            }

            if (mNewContact.AddressHomeCity == null || mNewContact.AddressHomeCity.Trim() == "")
            {
              mNewContact.AddressHomeCity = mOldContact.AddressHomeCity;
            }

            if (mNewContact.AddressHomeCntryID <= 0)
            {
              mNewContact.AddressHomeCntryID = mOldContact.AddressHomeCntryID;
            }

            if (mNewContact.AddressHomeCode == null || mNewContact.AddressHomeCode.Trim() == "")
            {
              mNewContact.AddressHomeCode = mOldContact.AddressHomeCode;
            }

            if (mNewContact.AddressHomeProv == null || mNewContact.AddressHomeProv.Trim() == "")
            {
              mNewContact.AddressHomeProv = mOldContact.AddressHomeProv;
            }

            if (mNewContact.AddressPostalAddress == null || mNewContact.AddressPostalAddress.Trim() == "")
            {
              mNewContact.AddressPostalAddress = mOldContact.AddressPostalAddress;
            }

            if (mNewContact.AddressPostalCity == null || mNewContact.AddressPostalCity.Trim() == "")
            {
              mNewContact.AddressPostalCity = mOldContact.AddressPostalCity;
            }

            if (mNewContact.AddressPostalCntryID <= 0)
            {
              mNewContact.AddressPostalCntryID = mOldContact.AddressPostalCntryID;
            }

            if (mNewContact.AddressPostalCode == null || mNewContact.AddressPostalCode.Trim() == "")
            {
              mNewContact.AddressPostalCode = mOldContact.AddressPostalCode;
            }

            if (mNewContact.AddressPostalProv == null || mNewContact.AddressPostalProv.Trim() == "")
            {
              mNewContact.AddressPostalProv = mOldContact.AddressPostalProv;
            }

            if (mNewContact.AddressWorkAddress == null || mNewContact.AddressWorkAddress.Trim() == "")
            {
              mNewContact.AddressWorkAddress = mOldContact.AddressWorkAddress;
            }

            if (mNewContact.AddressWorkCity == null || mNewContact.AddressWorkCity.Trim() == "")
            {
              mNewContact.AddressWorkCity = mOldContact.AddressWorkCity;
            }

            if (mNewContact.AddressWorkCntryID <= 0)
            {
              mNewContact.AddressWorkCntryID = mOldContact.AddressWorkCntryID;
            }

            if (mNewContact.AddressWorkCode == null || mNewContact.AddressWorkCode.Trim() == "")
            {
              mNewContact.AddressWorkCode = mOldContact.AddressWorkCode;
            }

            if (mNewContact.AddressWorkProv == null || mNewContact.AddressWorkProv.Trim() == "")
            {
              mNewContact.AddressWorkProv = mOldContact.AddressWorkProv;
            }

            if (mNewContact.EmailAddress == null || mNewContact.EmailAddress.Trim() == "")
            {
              mNewContact.EmailAddress = mOldContact.EmailAddress;
            }
          }
        }
      }

      // Passed by ref, so SaveContact may replace mNewContact; MergeButton_Click reads it
      // afterwards to refresh the survivor's list row.
      SdlDB.DBServer.SaveContact(ref mNewContact, SdlCache.ActiveUserID);
    }

    /// <summary>
    /// Runs an UPDATE that sets columnName to newID wherever it equals oldID. It returns true when
    /// at least one row changed, and false when none did or the database is inactive. Failures are
    /// rethrown wrapped with the original as the inner exception.
    /// </summary>
    private bool changeID(string tableName, string columnName, int newID, int oldID)
    {
      bool bResult = false;

      if (!SdlDB.Active)
        return bResult;

      try
      {
        string qry = "UPDATE " + tableName +
            " SET " + columnName + "=" + SdlDB.SQLSetIdStr(newID) +
            " WHERE " + columnName + "=" + oldID;
        int count = SdlDB.DBServer.SetDataSet1(qry);
        bResult = count > 0;
      }
      catch (System.Exception e)
      {
        throw new System.Exception("Could not change ID", e);
      }

      return bResult;
    }

    /// <summary>
    /// Deletes rows whose columnName equals delID. It returns true when at least one row went, and
    /// false when none did or the database is inactive. Failures are rethrown wrapped.
    /// </summary>
    private bool deleteID(string tableName, string columnName, int delID)
    {
      bool bResult = false;

      if (!SdlDB.Active)
        return bResult;

      try
      {
        string qry = "DELETE FROM " + tableName +
            " WHERE " + columnName + "=" + delID;
        int count = SdlDB.DBServer.SetDataSet1(qry);
        bResult = count > 0;
        // Set after the query returns, even when it deleted zero rows, so closing the form will
        // run the metadata update.
        mDoUpdate = true;
      }
      catch (System.Exception e)
      {
        throw new System.Exception("Could not delete ID", e);
      }

      return bResult;
    }

    #region mergeinfoContact
    /// <summary>
    /// Holds the ID and name of each contact merged away, for the activity text. As a struct its
    /// Equals compares both property values, which the last-entry test in MergeButton_Click depends
    /// on.
    /// </summary>
    private struct mergeInfoContact
    {
      public string ContactName
      {
        get;
        set;
      }

      public int ContactID
      {
        get;
        set;
      }
    }
    #endregion

    #region Variables
    private System.Windows.Forms.Button CloseButton;
    private System.Windows.Forms.Button MergeButton;
    private System.Windows.Forms.ListView ContactListView;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.ColumnHeader columnHeader4;
    private System.Windows.Forms.ColumnHeader columnHeader5;
    private System.Windows.Forms.ColumnHeader columnHeader11;

    /// <summary>
    /// Set by deleteID and read by CloseButton_Click to decide whether DoMetaUpdate runs before
    /// closing.
    /// </summary>
    private bool mDoUpdate = false;

    /// <summary>
    /// Holds the survivor after mergeInfo; its fields fill the survivor's list row once the merge
    /// loop ends.
    /// </summary>
    private SdlContact mNewContact = null;
    private SdlContact mOldContact = null;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    #endregion

    /// <summary>
    /// Enables merging only while at least one item is selected after a click.
    /// </summary>
    private void ContactListView_Click(object sender, EventArgs e)
    {
      MergeButton.Enabled = ContactListView.SelectedItems.Count > 0;
    }

    /// <summary>
    /// Opens SolberexContact modally for the focused item, the one double-clicked, using the ID
    /// stored in its Tag.
    /// </summary>
    private void ContactListView_DoubleClick(object sender, EventArgs e)
    {
      if (!(ContactListView.SelectedItems.Count > 0))
      {
        return;
      }

      int ID = (int)ContactListView.FocusedItem.Tag;
      SolberexContact suhcontact = new SolberexContact(ID);
      suhcontact.ShowDialog();
    }

    private void dr()
    {
      this.Close();
    }
  }
}
