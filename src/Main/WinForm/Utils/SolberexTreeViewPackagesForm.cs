/*
 * Dialog for picking a month package and an icon for a tree node. It edits the SdlTreeNode taken
 * from the node's Tag and exposes it through TreeNodeData. The rate-name list's change handler and
 * the icon button write into the working data, while Cancel puts back the value held when the
 * dialog opened.
 */
using System;
using System.Windows.Forms;

using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
    public class SolberexTreeViewPackagesForm : SdlBase.FormTemplate
    {
        SulOkCancel SulOkCancel;
        /// <summary>
        /// Working data edited by the controls. mHoldTreeNodeData keeps the value from the node's
        /// Tag, for Cancel and for detecting a changed package.
        /// </summary>
        private SdlBase.SemperWCF.SdlTreeNode mTreeNodeData;
        private SdlBase.SemperWCF.SdlTreeNode mHoldTreeNodeData;
        private System.Windows.Forms.Button IconButton;
        private System.Windows.Forms.Label DescriptionLabl;
        private System.Windows.Forms.TextBox DescriptionText;
        private System.Windows.Forms.TextBox NameText;
        private System.Windows.Forms.Label NameLabl;
        private System.Windows.Forms.Label PackageLabel;
        private SulRateNames SulRateNames;

        public SdlBase.SemperWCF.SdlTreeNode TreeNodeData
        {
            get
            {
                return mTreeNodeData;
            }
        }

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// With no active database, the dialog stays empty and no handlers are wired. Passing
        /// enabled as false disables OK and package selection, leaving only Cancel.
        /// </summary>
        public SolberexTreeViewPackagesForm( TreeNode pTreeNode,      
                                        bool enabled)
        {
            InitializeComponent();

            if (!SdlDB.Active)
                return;

            mHoldTreeNodeData = mTreeNodeData = (SdlTreeNode)pTreeNode.Tag;

            IconButton.ImageList = SdlCache.ImageList;
            IconButton.ImageIndex = mTreeNodeData.mImageIndex;

            SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
            SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);
            SulOkCancel.Changed = false;

            SulRateNames.LoadAllPackages(false);        // only month
            SulRateNames.mChangeFunc += new SulRateNames.SulRateNamesSelectionChangedFunc(SulRateNames_ChangeFunc);

            setSelectedPackageDetails();

            if (!enabled)
            {
                SulOkCancel.OKButton.Enabled = false;
                SulRateNames.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexTreeViewPackagesForm));
            this.SulOkCancel = new SulOkCancel();
            this.IconButton = new System.Windows.Forms.Button();
            this.DescriptionLabl = new System.Windows.Forms.Label();
            this.DescriptionText = new System.Windows.Forms.TextBox();
            this.NameText = new System.Windows.Forms.TextBox();
            this.NameLabl = new System.Windows.Forms.Label();
            this.PackageLabel = new System.Windows.Forms.Label();
            this.SulRateNames = new SulRateNames();
            this.SuspendLayout();
            // 
            // SulOkCancel
            // 
            resources.ApplyResources(this.SulOkCancel, "SulOkCancel");
            this.SulOkCancel.Changed = false;
            this.SulOkCancel.Name = "SulOkCancel";
            // 
            // IconButton
            // 
            resources.ApplyResources(this.IconButton, "IconButton");
            this.IconButton.Name = "IconButton";
            this.IconButton.Click += new System.EventHandler(this.IconButton_Click);
            // 
            // DescriptionLabl
            // 
            resources.ApplyResources(this.DescriptionLabl, "DescriptionLabl");
            this.DescriptionLabl.Name = "DescriptionLabl";
            // 
            // DescriptionText
            // 
            resources.ApplyResources(this.DescriptionText, "DescriptionText");
            this.DescriptionText.Name = "DescriptionText";
            this.DescriptionText.ReadOnly = true;
            // 
            // NameText
            // 
            resources.ApplyResources(this.NameText, "NameText");
            this.NameText.Name = "NameText";
            this.NameText.ReadOnly = true;
            // 
            // NameLabl
            // 
            resources.ApplyResources(this.NameLabl, "NameLabl");
            this.NameLabl.Name = "NameLabl";
            // 
            // PackageLabel
            // 
            resources.ApplyResources(this.PackageLabel, "PackageLabel");
            this.PackageLabel.Name = "PackageLabel";
            // 
            // SulRateNames
            // 
            resources.ApplyResources(this.SulRateNames, "SulRateNames");
            this.SulRateNames.Name = "SulRateNames";
            this.SulRateNames.RateNameEnabled = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.PackageLabel);
            this.Controls.Add(this.SulOkCancel);
            this.Controls.Add(this.SulRateNames);
            this.Controls.Add(this.DescriptionLabl);
            this.Controls.Add(this.DescriptionText);
            this.Controls.Add(this.NameText);
            this.Controls.Add(this.NameLabl);
            this.Controls.Add(this.IconButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SolberexTreeViewPackagesForm";
            this.Load += new System.EventHandler(this.SolberexTreeViewPackagesForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void OK_Clicked()
        {
            Close();
        }

        private void Cancel_Clicked()
        {
            // Restores the data held when the dialog opened before closing, so TreeNodeData
            // reports that value.
            mTreeNodeData = mHoldTreeNodeData;
            Close();
        }

        /// <summary>
        /// Clears both fields first, so an unknown package id leaves them blank and leaves the
        /// data's name and description unchanged.
        /// </summary>
        private void setRateNameDescrip()
        {
            NameText.Text = DescriptionText.Text = "";

            foreach (SdhRateName RN in SdlCache.RateNames)
            {
                if (RN.RateNameID == mTreeNodeData.mPackageRateNameID)
                {
                    NameText.Text = mTreeNodeData.mName = RN.Name;
                    DescriptionText.Text = mTreeNodeData.mDescription = RN.Description;
                    break;
                }
            }
        }

        private void setSelectedPackageDetails()
        {
            SulRateNames.SetActiveRateNameID(mTreeNodeData.mPackageRateNameID);

            // The button's image came from this data in the constructor, so this writes it back,
            // converted to Int16.
            mTreeNodeData.mImageIndex = Convert.ToInt16(IconButton.ImageIndex);

            setRateNameDescrip();
        }

        private void SulRateNames_ChangeFunc()
        {
            // Choosing a package other than the original resets the icon to 0. Choosing the
            // original again keeps whatever icon is current.
            mTreeNodeData.mPackageRateNameID = SulRateNames.getActiveRateNameID();
            if (!(mTreeNodeData.mPackageRateNameID == mHoldTreeNodeData.mPackageRateNameID))
                IconButton.ImageIndex =  mTreeNodeData.mImageIndex = 0;   // new package
            setRateNameDescrip();
        }

        private void IconButton_Click(object sender, EventArgs e)
        {
            SdImages.SolberexTreeViewIconsForm VF = new SdImages.SolberexTreeViewIconsForm((int)mTreeNodeData.mImageIndex);
            ((System.Windows.Forms.Form)VF).ShowDialog();
            // Whatever index the icon chooser returns is stored, narrowed to short.
            IconButton.ImageIndex = VF.SelectedIconIndex;
            mTreeNodeData.mImageIndex = (short)IconButton.ImageIndex;
        }

        private void SolberexTreeViewPackagesForm_Load(object sender, EventArgs e)
        {

        }
    }
}
