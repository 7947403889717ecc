/*
 * Shows the current user in a single status bar. Setting UserName or IsSuperUser stores the value
 * and at once rebuilds the bar text through doText, so the text reflects both values whichever was
 * set last.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WelroVex {
	public class SolberexStatusBar : System.Windows.Forms.UserControl {
        private String mUserName;
        private Boolean mIsSuperUser;
        private System.Windows.Forms.StatusBar StatusBar;

        public String UserName {
            set {
                mUserName = value; 
                doText();
            }
            get {
                return mUserName;
            }
        }

        public bool IsSuperUser {
            set {
                mIsSuperUser = value;
                doText();
            }
            get {
                return mIsSuperUser;
            }
        }

		private System.ComponentModel.Container components = null;

		public SolberexStatusBar() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexStatusBar));
            this.StatusBar = new System.Windows.Forms.StatusBar();
            this.SuspendLayout();
            // 
            // StatusBar
            // 
            resources.ApplyResources(this.StatusBar, "StatusBar");
            this.StatusBar.Name = "StatusBar";
            // 
            // SolberexStatusBar
            // 
            this.Controls.Add(this.StatusBar);
            this.Name = "SolberexStatusBar";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

		}
		#endregion

        #region Private Methods
        /// <summary>
        /// Rebuilds the text from scratch on each call, so clearing the flag removes the marker.
        /// For example, UserName "admin" with IsSuperUser true shows "User : admin (SU)", and a
        /// null name shows "User : ".
        /// </summary>
        private void doText() {
            StatusBar.Text = "User : " + mUserName;
            if (mIsSuperUser) StatusBar.Text += " (SU)";
        }
        #endregion
	}
}
