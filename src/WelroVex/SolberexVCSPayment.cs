/*
 * Shows a payment page in an embedded browser and reports whether it was approved. The constructor
 * builds a reference and a query string from the reservation, account, contact, amount and email,
 * then navigates to the banking URL from SdlCache. OKButton_Click reads the page title when the
 * user closes the form. Callers then read PaymentAccepted and Reference.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SdlBase;
using SharedUtils;
using SdlBase.SemperWCF;

namespace WelroVex
{
	public class SolberexVCSPayment : FormTemplate
	{
		#region Class Declarations

		private SdlContact mContact;

		private Button OKButton;
		private WebBrowser WebBrowser;

		private System.ComponentModel.Container components = null;

		public bool PaymentAccepted
		{
			get { return mPaymentAccepted; }
		}

		/// <summary>
		/// Set by the constructor. For example, venue 12 with reservation 345 and no account gives
		/// "V12-R345-" followed by the time in yyyy:MM:dd-HH:mm:ss form.
		/// </summary>
		public string Reference { get; set; }

		private bool mPaymentAccepted = false;
		private bool mRedirected = false;

		#endregion
		#region Initialisation

		public SolberexVCSPayment(int pResID, int pAccID, int pContactID, string pDesc, decimal pAmount, string pEmail)
		{
			InitializeComponent();

			string uri = SdlBase.SdlCache.GetBankingGETUrl();

			Reference = "V" + SdlBase.SdlCache.ActiveVenueID;

			if (pResID > 0)
			{
				Reference += "-R" + pResID;
			}

			if (pAccID > 0)
			{
				Reference += "-A" + pAccID;
			}

			Reference += "-" + DateTime.Now.ToString("yyyy:MM:dd-HH:mm:ss");

			// The amount uses the invariant culture, so its decimal separator is a dot. The
			// description and email are escaped, with null treated as empty. cntid is sent as -1
			// whenever an account ID is given.
			uri += "?venueid=" + SdlBase.SdlCache.ActiveVenueID + "&amount=" + pAmount.ToString(System.Globalization.CultureInfo.InvariantCulture) + "&description=" + Uri.EscapeDataString(pDesc ?? "") +
						"&resid=" + pResID + "&cntid=" + (pAccID > 0 ? -1 : pContactID) + "&accid=" + pAccID +
						"&reference=" + Reference + "&email=" + Uri.EscapeDataString(pEmail ?? "") + "&download=true";
			
			WebBrowser.Navigate(uri);

			OKButton.Enabled = true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
		#region Component Declarations

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolberexVCSPayment));
			this.OKButton = new System.Windows.Forms.Button();
			this.WebBrowser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// OKButton
			// 
			resources.ApplyResources(this.OKButton, "OKButton");
			this.OKButton.Name = "OKButton";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// WebBrowser
			// 
			resources.ApplyResources(this.WebBrowser, "WebBrowser");
			this.WebBrowser.Name = "WebBrowser";
			// 
			// SolberexVCSPayment
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.White;
			this.ControlBox = false;
			this.Controls.Add(this.WebBrowser);
			this.Controls.Add(this.OKButton);
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SolberexVCSPayment";
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
		#region Runtime Events
		
		private void OKButton_Click(object sender, EventArgs e)
		{
			// The payment counts as accepted only if the upper-cased title contains APPROVED. Any
			// other page closes the form with PaymentAccepted false.
			if (WebBrowser.DocumentTitle.ToUpper().Contains("APPROVED"))
				mPaymentAccepted = true;

			Close();
		}

		#endregion
	}
}
