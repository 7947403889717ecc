/*
 * Edits the name, description and icon of the SdlTreeNode held in a tree node's Tag, and writes
 * the trimmed values back to it on OK. The caller reads the result through TreeNodeData. When
 * enabled is false, the text fields and OK are disabled, so nothing can be saved, although the
 * icon picker still opens.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SdImages;
using SdlBase;
using SdlBase.SemperWCF;


namespace WelroVex
{
	public class SolberexTreeViewPropertiesForm : FormTemplate
	{
        private SdlTreeNode mTreeNodeData;

        public SdlTreeNode TreeNodeData
        {
            get { return mTreeNodeData; }
        }

        private TextBox NameText;
        private TextBox DescriptionText;
        private Label NameLabl;
        private Label DescriptionLabl;
        private Button IconButton;
        private WelroVex.SulOkCancel SulOkCancel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

		public SolberexTreeViewPropertiesForm(TreeNode pTreeNode, bool enabled)
		{
			InitializeComponent();
			// Column limits come from the cache only when the database is active; otherwise the
			// boxes keep their designer limits.
			if (SdlDB.Active)
            {
                NameText.MaxLength = SdlCache.UIColumnLength("SdTreeNodes", "Name");
                DescriptionText.MaxLength = SdlCache.UIColumnLength("SdTreeNodes", "Description");
            }
            SulOkCancel.mOKFunc += new WelroVex.SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
			SulOkCancel.mCancelFunc += new WelroVex.SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);
			SulOkCancel.Changed = false;

			mTreeNodeData = ((SdlTreeNode)pTreeNode.Tag);

			IconButton.ImageList = SdlCache.ImageList;

			NameText.Text = mTreeNodeData.mName;
			DescriptionText.Text = mTreeNodeData.mDescription;
			IconButton.ImageIndex = mTreeNodeData.mImageIndex;
			// This writes the controls straight back, so the stored name and description are
			// already trimmed as the form opens, before any button is pressed.
			setSelectedBranchDetails();

			if (!enabled)
			{
				NameText.Enabled = false;
			    DescriptionText.Enabled = false;
				SulOkCancel.OKButton.Enabled = false;
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Removing freshly created delegates works because delegate equality compares target
			// and method.
			SulOkCancel.mOKFunc -= new WelroVex.SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
			SulOkCancel.mCancelFunc -= new WelroVex.SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexTreeViewPropertiesForm));
            this.NameText = new System.Windows.Forms.TextBox();
            this.NameLabl = new System.Windows.Forms.Label();
            this.DescriptionLabl = new System.Windows.Forms.Label();
            this.DescriptionText = new System.Windows.Forms.TextBox();
            this.IconButton = new System.Windows.Forms.Button();
            this.SulOkCancel = new WelroVex.SulOkCancel();
            this.SuspendLayout();
            // 
            // NameText
            // 
            resources.ApplyResources(this.NameText, "NameText");
            this.NameText.Name = "NameText";
            // 
            // NameLabl
            // 
            resources.ApplyResources(this.NameLabl, "NameLabl");
            this.NameLabl.Name = "NameLabl";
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
            // 
            // IconButton
            // 
            resources.ApplyResources(this.IconButton, "IconButton");
            this.IconButton.Name = "IconButton";
            this.IconButton.Click += new System.EventHandler(this.IconButton_Click);
            // 
            // SulOkCancel
            // 
            resources.ApplyResources(this.SulOkCancel, "SulOkCancel");
            this.SulOkCancel.Changed = false;
            this.SulOkCancel.Name = "SulOkCancel";
            // 
            // SolberexTreeViewPropertiesForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.IconButton);
            this.Controls.Add(this.DescriptionLabl);
            this.Controls.Add(this.SulOkCancel);
            this.Controls.Add(this.DescriptionText);
            this.Controls.Add(this.NameText);
            this.Controls.Add(this.NameLabl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SolberexTreeViewPropertiesForm";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void OK_Clicked()
		{
			setSelectedBranchDetails();
			Close();
		}

        private void setSelectedBranchDetails()
        {
            mTreeNodeData.mDescription = DescriptionText.Text.Trim();
            mTreeNodeData.mName = NameText.Text.Trim();
            mTreeNodeData.mImageIndex = Convert.ToInt16(IconButton.ImageIndex);
        }

		private void Cancel_Clicked()
		{
			// Puts the controls back to the stored values and drops any icon choice, since only OK
			// writes them to mTreeNodeData.
			NameText.Text = mTreeNodeData.mName;
			DescriptionText.Text = mTreeNodeData.mDescription;
			IconButton.ImageIndex = mTreeNodeData.mImageIndex;
			Close();
		}

        private void IconButton_Click(object sender, EventArgs e)
        {
            // The picker starts from the stored index, not the one shown on the button, so a
            // second pick before OK starts again from the original icon.
            SolberexTreeViewIconsForm frmIcons = new SolberexTreeViewIconsForm(mTreeNodeData.mImageIndex);
            frmIcons.ShowDialog();

            IconButton.ImageIndex = frmIcons.SelectedIconIndex;
        }
    }
}
