/*
 * Exercises the setup forms for reservation types, reservation reasons, expense types, payment
 * types, cash denominations and levies. Each test opens a form without a number to add a record,
 * checks it through SdlCache or a direct load, then opens the form again with the record's number
 * to edit it and checks the stored change. The first record is numbered 1000; levies are reopened
 * by the ID they were given.
 */
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF.Enums;
using Xunit;

namespace WelroVex.Tests
{
	// The look-up forms: each adds a record, then edits it when opened with its number.
	public class LookupTests : SemperTest
	{
		[Fact]
		public void ReservationTypeIsAddedThenEdited()
		{
			Form form = Semper.Open("SolberexReservationTypes");
			Semper.Type(form, "txtName", "Walk-In");
			Semper.Type(form, "txtDesc", "Guests without booking");
			Semper.Edit<CheckBox>(form, "chbIsComp", c => c.Checked = true);
			Assert.Null(Semper.Click(Semper.OK(form)));
			// Checking disposal means a form that stays open after OK fails here rather than at a
			// later step.
			Assert.True(form.IsDisposed);

			var added = SdlCache.ResTypes.Single();
			Assert.Equal(1000, added.ReservationTypeID);
			Assert.Equal("Guests without booking", added.Description);
			Assert.True(added.IsComplimentary);

			form = Semper.Open("SolberexReservationTypes", 1000);
			Assert.Equal("Walk-In", Semper.Find<TextBox>(form, "txtName").Text);
			// The name stays editable here, unlike the payment type's name.
			Assert.True(Semper.Find<TextBox>(form, "txtName").Enabled);
			Semper.Type(form, "txtName", "Walk In");
			Semper.Click(Semper.OK(form));
			// The text typed into txtName is stored as the type's Code.
			Assert.Equal("Walk In", SdlDB.DBServer.LoadAllResTypes().Single().Code);
		}

		[Fact]
		public void ReservationReasonIsAddedThenEdited()
		{
			Form form = Semper.Open("SolberexReservationReasons");
			Semper.Type(form, "txtDesc", "Conference");
			Semper.Click(Semper.OK(form));
			Assert.Equal("Conference", SdlCache.ReservationReasons.Single().Description);

			form = Semper.Open("SolberexReservationReasons", 1000);
			Assert.Equal("Conference", Semper.Find<TextBox>(form, "txtDesc").Text);
			Semper.Edit<CheckBox>(form, "chbIsActive", c => c.Checked = false);
			Semper.Click(Semper.OK(form));
			Assert.False(SdlDB.DBServer.LoadAllReservationReasons().Single().IsActive);
		}

		[Fact]
		public void ExpenseTypeIsAddedTaxedThenEdited()
		{
			Form form = Semper.Open("SolberexExpenseTypes");
			Semper.Type(form, "NameTextBox", "Laundry");
			Semper.Type(form, "DescTextBox", "Laundry costs");
			Semper.Edit<CheckBox>(form, "TaxCheckBox", c => c.Checked = true);
			Semper.Edit<ComboBox>(form, "TaxComboBox", c => c.SelectedIndex = 0);
			Semper.Click(Semper.OK(form));

			// The new type is picked out by its number, 1000.
			var added = SdlCache.ExpenseTypes.Single(t => t.ExpenseTypeID == 1000);
			Assert.True(added.IsTaxable);
			Assert.Equal(1, added.TaxID);
			// In SQL the pattern concatenates to '%expense type named Laundry', so exactly one
			// activity must end with that text.
			Assert.Equal(1, SdlDB.DBServer.CountRows("SdActivities", "WHERE Description LIKE '%expense type named ' + 'Laundry'"));

			form = Semper.Open("SolberexExpenseTypes", 1000);
			Assert.Equal("Laundry", Semper.Find<TextBox>(form, "NameTextBox").Text);
			Semper.Edit<CheckBox>(form, "TaxCheckBox", c => c.Checked = false);
			Semper.Click(Semper.OK(form));
			added = SdlDB.DBServer.LoadAllExpenseTypes().Single(t => t.ExpenseTypeID == 1000);
			Assert.False(added.IsTaxable);
			// Once tax is unticked, TaxID is stored as -1.
			Assert.Equal(-1, added.TaxID);
		}

		[Fact]
		public void PaymentTypeIsAddedThenEdited()
		{
			Form form = Semper.Open("SolberexPaymentTypes");
			Semper.Type(form, "NameTextBox", "Voucher");
			Semper.Type(form, "DescTextBox", "Gift voucher");
			Semper.Edit<CheckBox>(form, "POSSelectableCheckBox", c => c.Checked = false);
			Semper.Click(Semper.OK(form));
			Assert.False(SdlCache.Payments.Single().PosSelectable);

			// Once made, a payment type keeps its name; what it is shown for may change.
			form = Semper.Open("SolberexPaymentTypes", 1000);
			// The name box is disabled when an existing payment type is edited.
			Assert.False(Semper.Find<TextBox>(form, "NameTextBox").Enabled);
			Semper.Edit<CheckBox>(form, "DispSelectionCheckBox", c => c.Checked = false);
			Semper.Click(Semper.OK(form));
			var edited = SdlDB.DBServer.LoadAllPaymentTypes().Single();
			Assert.Equal("Voucher", edited.Name);
			Assert.False(edited.DispSelection);
		}

		[Fact]
		public void CashDenominationIsAddedThenEdited()
		{
			Form form = Semper.Open("SulCashDenominations");
			// Index 0 is the Coin type, as the assertions after saving and reopening show.
			Semper.Edit<ComboBox>(form, "DenominationTypeCombo", c => c.SelectedIndex = 0);
			Semper.Type(form, "ValueTextBox", "5.00");
			// This form has a SaveCloseButton in place of OK, and it closes the form too.
			Assert.Null(Semper.Click(Semper.Find<Button>(form, "SaveCloseButton")));
			Assert.True(form.IsDisposed);
			var added = SdlDB.DBServer.LoadCashDemonination(1000);
			Assert.Equal((int)CashDenominationType.Coin, added.CashDenominationType);
			Assert.Equal(5m, added.Value);

			form = Semper.Open("SulCashDenominations", 1000);
			Assert.Equal("5.00", Semper.Find<TextBox>(form, "ValueTextBox").Text);
			// Reopened, the saved type shows by name in the combo.
			Assert.Equal("Coin", Semper.Find<ComboBox>(form, "DenominationTypeCombo").Text);
			Semper.Edit<CheckBox>(form, "IsActiveCheckBox", c => c.Checked = false);
			Semper.Click(Semper.Find<Button>(form, "SaveCloseButton"));
			Assert.False(SdlDB.DBServer.LoadCashDemonination(1000).IsActive);
		}

		[Fact]
		public void LevyIsAddedWithItsTaxThenEdited()
		{
			Form form = Semper.Open("SolberexLeviesSetup");
			Semper.Type(form, "NameTextBox", "Tourism");
			Semper.Type(form, "DescTextBox", "Tourism levy");
			Semper.Type(form, "AmountTextBox", "1.50");
			// Ticking the first tax links the levy to tax ID 1.
			Semper.Edit<CheckedListBox>(form, "TaxesListBox", t => t.SetItemChecked(0, true));
			Semper.Click(Semper.OK(form));

			var added = SdlCache.Levies.Single();
			Assert.Equal("Tourism", added.mName);
			Assert.Equal(1.5, added.mAmount);
			// The amount type is Percentage without any choice having been made on the form.
			Assert.Equal(LevyAmountTypes.Percentage, added.mAmountType);
			Assert.Equal(new[] { 1 }, SdlDB.DBServer.GetLevyTaxIDs(added.mLevyID));
			// Adding the levy logs exactly one activity with this description.
			Assert.Equal(1, SdlDB.DBServer.CountRows("SdActivities", "WHERE Description = 'User added a new levy type: Tourism'"));

			form = Semper.Open("SolberexLeviesSetup", added.mLevyID);
			Assert.Equal("1.50", Semper.Find<TextBox>(form, "AmountTextBox").Text);
			Semper.Edit<RadioButton>(form, "FixedRadioButton", r => r.Checked = true);
			Semper.Click(Semper.OK(form));
			Assert.Equal(LevyAmountTypes.FixedAmount, SdlDB.DBServer.LoadAllLevies().Single().mAmountType);
			// Switching to a fixed amount leaves the levy's taxes unchanged.
			Assert.Equal(new[] { 1 }, SdlDB.DBServer.GetLevyTaxIDs(added.mLevyID));
		}
	}
}
