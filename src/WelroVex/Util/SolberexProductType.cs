/*
 * Wraps a SulProducType editor and an OK/Cancel bar in a fixed dialog for editing a category, room
 * or product type. Each constructor picks which record and which ProductTypeTypes kind the editor
 * loads, and sets a matching title. OK closes only when the editor's Save succeeds; the dialog
 * reloads SdlCache.ProductTypes from the server after a successful save and also on Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Enums;

namespace WelroVex
{
    public class SolberexProductType : SdlBase.FormTemplate
    {
        private SulOkCancel SulOkCancel;
        private SulProducType SulProducType;
    	
        /// <summary>
        /// Name chosen in the editor, for the caller to read once the dialog closes.
        /// </summary>
        public string SelectedText
        { 
        	get { return SulProducType.SelectedName; } 
        }

        /// <summary>
        /// Set only by the three-argument constructor; the other paths leave it false.
        /// </summary>
        private bool mEnforceStorageArea = false;
        private System.ComponentModel.Container components = null;
        
        public SolberexProductType()
        {
            InitializeComponent();

            // Passes -1 for both IDs with the CAT kind, and leaves the designer's title in place.
            initialise(-1,-1, false, ProductTypeTypes.CAT);
        }
        
        public SolberexProductType(int pID, int pTypeID)
        {
            InitializeComponent();

            // Under the SPMC application the editor works on rooms, otherwise on products; the
            // title is "Room Type Properties" in both cases.
            initialise(pID, pTypeID, false, SdlDB.CurrentApp == AppID.SPMC ? ProductTypeTypes.ROOM : ProductTypeTypes.PRODUCT);
            this.Text = "Room Type Properties";
            
        }
        
        public SolberexProductType(int pID, int pTypeID, bool pEnforceStorageArea)
        {
            InitializeComponent();

 			initialise(pID, pTypeID, pEnforceStorageArea, ProductTypeTypes.CAT);
            this.Text = "Category Properties";
		}
		
        private void initialise(int pID, int pTypeID, bool pEnforceStorageArea, ProductTypeTypes prodType)
        {
            // An inactive database leaves the buttons unwired and the editor uninitialised.
            if (!SdlDB.Active) return;

            SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
            SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);
            SulOkCancel.Changed = false;
            // Enter and Escape press the OK and Cancel buttons.
            AcceptButton = SulOkCancel.OKButton;
            CancelButton = SulOkCancel.CancelButton;

            mEnforceStorageArea = pEnforceStorageArea;
            
            SulProducType.initialise(pID, pTypeID, prodType);
        }
        
        /// <summary>
        /// Hands an existing SdhProductType object to the editor instead of IDs.
        /// </summary>
        public SolberexProductType(SdhProductType pType)
        {
            InitializeComponent();

            if (!SdlDB.Active) return;
            SulOkCancel.mOKFunc += new SulOkCancel.SulOkCancelClickFunc(OK_Clicked);
            SulOkCancel.mCancelFunc += new SulOkCancel.SulOkCancelClickFunc(Cancel_Clicked);
            SulOkCancel.Changed = false;
            AcceptButton = SulOkCancel.OKButton;
            CancelButton = SulOkCancel.CancelButton;

            SulProducType.initialise(pType);
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexProductType));
            this.SulProducType = new SulProducType();
            this.SulOkCancel = new SulOkCancel();
            this.SuspendLayout();
            // 
            // SulProducType
            // 
            resources.ApplyResources(this.SulProducType, "SulProducType");
            this.SulProducType.Name = "SulProducType";
            // 
            // SulOkCancel
            // 
            this.SulOkCancel.Changed = false;
            resources.ApplyResources(this.SulOkCancel, "SulOkCancel");
            this.SulOkCancel.Name = "SulOkCancel";
            // 
            // SolberexProductType
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.SulProducType);
            this.Controls.Add(this.SulOkCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolberexProductType";
            this.ResumeLayout(false);

        }
		#endregion
         
        private void OK_Clicked()
        {
            // A failed Save keeps the dialog open and skips the cache reload, so the user can
            // correct the input.
            if (SulProducType.Save())
            {
                SdlCache.ProductTypes = SdlDB.DBServer.LoadAllProductTypes1();
                Close();
            }
        }

        private void Cancel_Clicked()
        {
            // The cache is reloaded on Cancel as well, then the editor control is closed before
            // the form.
            SdlCache.ProductTypes = SdlDB.DBServer.LoadAllProductTypes1();

            SulProducType.Close();
            Close();
        }
    }
}
