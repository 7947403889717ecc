using System;
using System.Windows.Forms;
using SdlBase.SemperWCF.Structs;

namespace WelroVex
{
	// The logic part of SolberexInvoiceOptions (its designer file is SolberexInvoiceOptions.Designer.cs): run, the
	// invoice is to go to the one chosen (InvoiceTo) at the address typed (Address), in the layout chosen (DialogResult OK); closed, to none.
	public partial class SolberexInvoiceOptions
	{
		// The one chosen to invoice (none: neither a reservation nor an account), and whether the lines are summarised.
		public toStruct InvoiceTo { get { return ToComboBox.SelectedIndex != -1 ? (toStruct)ToComboBox.SelectedItem : initToStruct(); } }
		public bool Summarised { get { return SummerizeRadioButton.Checked; } }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			RunButton.Click += new EventHandler(RunButton_Click);
			CloseButton.Click += new EventHandler(CloseButton_Click);
		}

		private void RunButton_Click(object sender, EventArgs e)
		{
			mAddress = AddressTextBox.Text.Trim();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
