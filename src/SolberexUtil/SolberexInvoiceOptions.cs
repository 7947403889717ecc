using System;
using System.Windows.Forms;

namespace WelroVex
{
	// The logic part of SolberexInvoiceOptions (its designer file is SolberexInvoiceOptions.Designer.cs): run, the
	// invoice is to go to the one chosen at the address typed (Address, DialogResult OK); closed, to none.
	public partial class SolberexInvoiceOptions
	{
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
