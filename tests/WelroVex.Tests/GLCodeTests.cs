/*
 * Fills in general-ledger codes for payment and expense types in the codes grid, then checks both
 * the save and the checks made before it. Each test first adds the payment type Voucher and the
 * expense type Laundry; the grid then lists Voucher, Commission and Laundry in that order. setCode
 * writes a code and a description into a row found by its name. The form is expected to close on
 * save only when every row has a description and no code is shared by a payment and an expense.
 */
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SharedUtils;
using Xunit;

namespace WelroVex.Tests
{
	// General-ledger codes: each payment and expense type gets its account, and the accounting tables are made from them.
	public class GLCodeTests : SemperTest
	{
		private static DataGridView codesOfAPaymentAndAnExpense()
		{
			// The payment-type and expense-type forms are filled in and confirmed, so the GL grid
			// has a row for each.
			Form form = Semper.Open("SolberexPaymentTypes");
			Semper.Type(form, "NameTextBox", "Voucher");
			Semper.Type(form, "DescTextBox", "Gift voucher");
			Semper.Click(Semper.OK(form));
			form = Semper.Open("SolberexExpenseTypes");
			Semper.Type(form, "NameTextBox", "Laundry");
			Semper.Type(form, "DescTextBox", "Laundry costs");
			Semper.Click(Semper.OK(form));

			form = Semper.Open("SolberexGLCodes");
			return Semper.Find<DataGridView>(form, "CodesDataGrid");
		}

		private static void setCode(DataGridView pGrid, string pName, string pCode, string pDescription)
		{
			// Column 0 holds the name, 1 the GL code and 2 its description. Single throws if the
			// name is missing or repeated.
			DataGridViewRow row = pGrid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == pName);
			row.Cells[1].Value = pCode;
			row.Cells[2].Value = pDescription;
		}

		[Fact]
		public void CodesAreSavedAndTheAccountingTablesMade()
		{
			SdlBase.SemperWCF.SdlVenueInfo venue = SdlDB.DBServer.GetActiveVenue();
			// With the venue set to Pastel, the guest account typed below is expected to be stored
			// as PastelGuestControlAccount.
			venue.AccountingSystem = (int)SulAccounting.Accounting.Pastel;
			venue.PostSummary = true;
			SdlDB.DBServer.SaveVenueInfo(ref venue);

			DataGridView grid = codesOfAPaymentAndAnExpense();
			Assert.Equal(new[] { "Voucher", "Commission", "Laundry" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
			setCode(grid, "Voucher", "8400", "Vouchers");
			setCode(grid, "Commission", "5200", "Commissions");
			setCode(grid, "Laundry", "5100", "Laundry");
			Form form = grid.FindForm();
			Semper.Type(form, "GuestAccountTextBox", "9000");
			Semper.Click(Semper.Find<Button>(form, "buttonSaveClose"));
			Assert.True(form.IsDisposed);
			Assert.Equal(new[] { "5100", "5200", "8400" }, SdlDB.DBServer.LoadGLCodes().Select(c => c.GLAccount).OrderBy(c => c));
			Assert.Equal("9000", SdlDB.DBServer.GetActiveVenue().PastelGuestControlAccount);

			form = Semper.Open("SolberexGLCodes");
			grid = Semper.Find<DataGridView>(form, "CodesDataGrid");
			Assert.Equal("8400", grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Voucher").Cells[1].Value);
			// Update Accounting answers with a Semper caption and adds the GL accounts 8400 and
			// 5100 to SdlGLAccounts.
			Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(form, "UpdateAccountingButton")));
			Assert.Equal(2, SdlDB.DBServer.CountRows("SdlGLAccounts", "WHERE GLAccount IN ('8400', '5100')"));
		}

		[Fact]
		public void CodesAreCheckedBeforeTheyAreSaved()
		{
			DataGridView grid = codesOfAPaymentAndAnExpense();
			Form form = grid.FindForm();
			setCode(grid, "Voucher", "8400", "Vouchers");
			setCode(grid, "Commission", "5200", "Commissions");
			// Laundry has no description yet, so the save is refused and the error is set on row
			// 2.
			Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(form, "buttonSaveClose")));
			Assert.Equal("All the products must have a GL Account Description specified.", grid.Rows[2].ErrorText);

			// A payment and an expense may not share an account.
			setCode(grid, "Laundry", "8400", "Vouchers");
			Assert.Equal("Semper", Semper.Click(Semper.Find<Button>(form, "buttonSaveClose")));
			// Voucher and Laundry now share 8400, so the error moves to row 0, the form stays open
			// and no codes are saved.
			Assert.StartsWith("GL Account Codes with the same value must also be part of the same group", grid.Rows[0].ErrorText);
			Assert.False(form.IsDisposed);
			Assert.Empty(SdlDB.DBServer.LoadGLCodes());
		}
	}
}
