/*
 * One dialog adds or renames a profile class or instance. The type argument picks the title, the
 * label and which OK handler is attached to the SulOkCancel control. Each OK handler reloads the
 * existing names from SdlDB.DBServer, rejects a name already in use, rejects an empty name, then
 * writes the change and closes with DialogResult.OK. Cancel closes without writing. SulProfileEdit
 * opens the dialog modally and reloads its lists afterwards, whatever the result.
 */
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using SdlBase;
using static SdlBase.SemperWCF.SdlProfiles;

namespace WelroVex
{
    public class SulProfilesName : FormTemplate
    {
        private SulOkCancel SulOkCancel;
        /// <summary>
        /// The designer caps input at 100 characters; the OK handlers check only for duplicates and
        /// for an empty name.
        /// </summary>
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label label;
        /// <summary>
        /// Set for types 1, 2 and 3 and left at 0 for type 0. It names the class whose classes or
        /// instances are checked and changed.
        /// </summary>
        private int mClassID;
        /// <summary>
        /// Set only for type 3, where it lets the duplicate check skip the instance being renamed.
        /// </summary>
        private int mInstanceID;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Attaches no OK or Cancel handler and sets no IDs.
        /// </summary>
        public SulProfilesName()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Constructor for this form.
        /// </summary>
        /// <param name="type">0= add class, 1= add instance, 2= edit class, 3= edit instance</param>
        /// <param name="extra">ClassID for types 1 and 2, InstanceID for type 3</param>
        /// <param name="extra2">ClassID for type 3</param>
        /// <param name="name">current name for types 2 and 3</param>
        public SulProfilesName(int type, int extra, int extra2, string name)
        {
            InitializeComponent();

            // Type 0 keeps the designer's title and label for adding a class. Only types 0 to 3
            // attach an OK handler; Cancel is attached for every type.
            if(type == 0)
            {
                SulOkCancel.mOKFunc +=new SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
            }

            if(type == 1)
            {
                mClassID = extra;
                this.Text = "Add new Instance";
                label.Text = "Instance Name:";
                SulOkCancel.mOKFunc +=new SulOkCancel.SulOkCancelClickFunc(OK_Clicked_Instance);
            }
            if(type == 2)
            {
                nameTextBox.Text = name;
                mClassID = extra;
                this.Text = "Rename Class";
                label.Text = "Class Name:";
                SulOkCancel.mOKFunc +=new SulOkCancel.SulOkCancelClickFunc(OK_Clicked_Class_Rename);
            }
            if(type == 3)
            {
                nameTextBox.Text = name;
                mInstanceID = extra;
                mClassID = extra2;
                this.Text = "Rename Instance";
                label.Text = "Instance Name:";
                SulOkCancel.mOKFunc +=new SulOkCancel.SulOkCancelClickFunc(OK_Clicked_Instance_Rename);
            }

            SulOkCancel.mCancelFunc +=new SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);
            SulOkCancel.Changed = false;
        }

        /// <summary>
        /// Always returns true, so every OK handler goes on to its duplicate and empty checks.
        /// </summary>
        private bool inputOK()
        {
            return true;
        }

        #region OK_CANCEL_FUNCS
        private void OK_Clicked()
        {
            if(!inputOK())  return;

            List<profileClass> classes = new List<profileClass>();

            SdlBase.SdlDB.DBServer.LoadProfileClasses(ref classes);

            // Compares with ordinal, case-sensitive ==, so a name that differs only in case
            // passes. This check runs before the empty check, so an empty name that matches a
            // stored empty name is reported as a duplicate.
            foreach(profileClass pc in classes)
            {
                if(pc.mName == nameTextBox.Text)
                {
                    MessageBox.Show(this, SdlResources.getValue("strClassNameExist"), SdlResources.getValue("strHClassExist"), MessageBoxButtons.OK);
                    return;
                }
            }

            if(nameTextBox.Text == "")
            {
                MessageBox.Show(this, SdlResources.getValue("strErrEmpString"), SdlResources.getValue("strNameInvalid"), MessageBoxButtons.OK);
                return;
            }
            else
            {
                SdlDB.DBServer.InsertClass(nameTextBox.Text);
            }
            // DialogResult is set only after a write succeeds; every rejected name returns and
            // leaves the dialog open for another try.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OK_Clicked_Instance()
        {
            if(!inputOK())  return;

            List<profileInstance> pis = new List<profileInstance>();

            // Only names in the same class count as duplicates, so one instance name may appear
            // under several classes.
            SdlBase.SdlDB.DBServer.LoadInstances(mClassID, ref pis);

            foreach(profileInstance pi in pis)
            {
                if(pi.mName == nameTextBox.Text)
                {
                    MessageBox.Show(this, SdlResources.getValue("strInstExist"), SdlResources.getValue("strHInstExist"), MessageBoxButtons.OK);
                    return;
                }
            }

            if(nameTextBox.Text == "")
            {
                MessageBox.Show(this, SdlResources.getValue("strErrEmpString"), SdlResources.getValue("strNameInvalid"), MessageBoxButtons.OK);
                return;
            }
            else
            {
                SdlDB.DBServer.InsertInstance(nameTextBox.Text, mClassID);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OK_Clicked_Class_Rename()
        {
            if(!inputOK())  return;

            List<profileClass> classes = new List<profileClass>();

            SdlBase.SdlDB.DBServer.LoadProfileClasses(ref classes);

            foreach(profileClass pc in classes)
            {
                // The mID test exempts the class being renamed, so confirming an unchanged name
                // passes and writes the same name again.
                if(pc.mName == nameTextBox.Text && pc.mID != mClassID)
                {
                    MessageBox.Show(this, SdlResources.getValue("strClassNameExist"), SdlResources.getValue("strHClassExist"), MessageBoxButtons.OK);
                    return;
                }
            }

            if(nameTextBox.Text == "")
            {
                MessageBox.Show(this, SdlResources.getValue("strErrEmpString"), SdlResources.getValue("strNameInvalid"), MessageBoxButtons.OK);
                return;
            }
            else
            {
                SdlDB.DBServer.Class_Rename(mClassID, nameTextBox.Text);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OK_Clicked_Instance_Rename()
        {
            if(!inputOK())  return;

            List<profileInstance> pis = new List<profileInstance>();

            SdlBase.SdlDB.DBServer.LoadInstances(mClassID, ref pis);

            foreach(profileInstance pi in pis)
            {
                // The mInstanceID test exempts the instance being renamed, so keeping its current
                // name is allowed.
                if(pi.mName == nameTextBox.Text && pi.mID != mInstanceID)
                {
                    MessageBox.Show(this, SdlResources.getValue("strInstExist"), SdlResources.getValue("strHInstExist"), MessageBoxButtons.OK);
                    return;
                }
            }

            if(nameTextBox.Text == "")
            {
                MessageBox.Show(this, SdlResources.getValue("strErrEmpString"), SdlResources.getValue("strNameInvalid"), MessageBoxButtons.OK);
                return;
            }
            else
            {
                SdlDB.DBServer.Instance_Rename(mInstanceID, nameTextBox.Text);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes without setting DialogResult and without writing anything.
        /// </summary>
        private void Cancel_Clicked()
        {
            Close();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SulOkCancel = new SulOkCancel();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // SulOkCancel
            // 
            this.SulOkCancel.Changed = false;
            this.SulOkCancel.Location = new System.Drawing.Point(140, 35);
            this.SulOkCancel.Name = "SulOkCancel";
            this.SulOkCancel.Size = new System.Drawing.Size(170, 25);
            this.SulOkCancel.TabIndex = 1;
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(100, 5);
            this.nameTextBox.MaxLength = 100;
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(210, 20);
            this.nameTextBox.TabIndex = 0;
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(5, 5);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(90, 25);
            this.label.TabIndex = 3;
            this.label.Text = "Class Name:";
            this.label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SulProfilesName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(314, 67);
            this.Controls.Add(this.SulOkCancel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(320, 95);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 95);
            this.Name = "SulProfilesName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add New Class";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
