/*
 * Checks that look-up forms refuse incomplete or invalid input. assertRefused counts a table's
 * rows, clicks, expects a given caption back, and then requires the form still open and the count
 * unchanged. Key filtering and a repeated cash denomination are checked the same way.
 */
using System.Windows.Forms;
using SdlBase;
using Xunit;

namespace WelroVex.Tests
{
	// What the look-up forms refuse: the form says why, stays open and saves nothing.
	public class RefusalTests : SemperTest
	{
		private static void assertRefused(Form pForm, Button pButton, string pCaption, string pTable)
		{
			// The count is taken before the click so any row the click adds would show as a
			// difference; the form is closed at the end because a refused form stays open.
			int rows = SdlDB.DBServer.CountRows(pTable, "");
			Assert.Equal(pCaption, Semper.Click(pButton));
			Assert.False(pForm.IsDisposed);
			Assert.Equal(rows, SdlDB.DBServer.CountRows(pTable, ""));
			pForm.Close();
		}

		/// <summary>
		/// Every case leaves all fields empty and expects the caption named with it.
		/// </summary>
		[Theory]
		[InlineData("SolberexReservationTypes", "Reservation Types", "SdlReservationTypes")]
		[InlineData("SolberexReservationReasons", "Reservation Reasons", "SdlReservationReasons")]
		[InlineData("SolberexExpenseTypes", "Expense Types", "SdlExpenseTypes")]
		[InlineData("SolberexPaymentTypes", "Payment Types", "SdlPaymentTypes")]
		[InlineData("SolberexLeviesSetup", "Levies", "SdlLevies")]
		public void EmptyNameIsRefused(string pEntry, string pCaption, string pTable)
		{
			Form form = Semper.Open(pEntry);
			assertRefused(form, Semper.OK(form), pCaption, pTable);
		}

		[Fact]
		public void DescriptionMayNotBeEmpty()
		{
			Form form = Semper.Open("SolberexReservationTypes");
			Semper.Type(form, "txtName", "Walk-In");
			assertRefused(form, Semper.OK(form), "Reservation Types", "SdlReservationTypes");
		}

		[Fact]
		public void TaxedExpenseNeedsItsTaxType()
		{
			Form form = Semper.Open("SolberexExpenseTypes");
			Semper.Type(form, "NameTextBox", "Laundry");
			Semper.Type(form, "DescTextBox", "Laundry costs");
			Semper.Edit<CheckBox>(form, "TaxCheckBox", c => c.Checked = true);
			assertRefused(form, Semper.OK(form), "Expense Types", "SdlExpenseTypes");
		}

		[Fact]
		public void LevyNeedsAnAmount()
		{
			Form form = Semper.Open("SolberexLeviesSetup");
			Semper.Type(form, "NameTextBox", "Tourism");
			Semper.Type(form, "DescTextBox", "Tourism levy");
			assertRefused(form, Semper.OK(form), "Levies", "SdlLevies");
		}

		[Fact]
		public void TextBoxesTakeOnlyTheirCharacters()
		{
			Form form = Semper.Open("SolberexLeviesSetup");
			// The amount takes digits and a point but not letters; a comma passes in the
			// description but not in the name.
			Assert.False(Semper.Press(form, "AmountTextBox", 'a'));
			Assert.True(Semper.Press(form, "AmountTextBox", '7'));
			Assert.True(Semper.Press(form, "AmountTextBox", '.'));
			Assert.True(Semper.Press(form, "DescTextBox", ','));
			Assert.False(Semper.Press(form, "NameTextBox", ','));
			Assert.Equal(50, Semper.Find<TextBox>(form, "DescTextBox").MaxLength);
		}

		[Fact]
		public void CashDenominationNeedsAValueAndMayNotStandTwice()
		{
			Form form = Semper.Open("SulCashDenominations");
			// Saving with no value is expected to be refused with an empty caption.
			assertRefused(form, Semper.Find<Button>(form, "SaveCloseButton"), "", "SdlCashDenominations");

			for (int i = 0; i < 2; i++)
			{
				form = Semper.Open("SulCashDenominations");
				Semper.Type(form, "ValueTextBox", "10.00");
				Semper.Click(Semper.Find<Button>(form, "SaveCloseButton"));
			}
			// The second save of 10.00 leaves its form open, and only one row with value 10
			// exists.
			Assert.False(form.IsDisposed);
			Assert.Equal(1, SdlDB.DBServer.CountRows("SdlCashDenominations", "WHERE Value = 10"));
		}
	}
}
