/*
 * Sets rules on the automatic-correspondence form and checks what is saved. A rule is stored only
 * when OK accepts the whole form; a refused OK leaves the form open and writes nothing.
 */
using System.Linq;
using System.Windows.Forms;
using SdlBase;
using Xunit;

namespace WelroVex.Tests
{
	// The rules of the correspondence that is sent by itself.
	public class CorrespondenceTests : SemperTest
	{
		[Fact]
		public void RuleIsSetWithItsMessageThenSeenAgain()
		{
			Form form = Semper.Open("SolberexAutomateCorrespondence");
			Semper.Edit<CheckBox>(form, "checkBoxRule2", c => c.Checked = true);
			Semper.Edit<CheckBox>(form, "checkBoxSMS2", c => c.Checked = true);
			Semper.Type(form, "textBoxValue2", "3");
			// Semper.Click runs the handler on the SMS message dialog that the button opens, so
			// the message is typed and confirmed there.
			Semper.Click(Semper.Find<Button>(form, "buttonMessage2"), "SolberexSMSMessage", f =>
			{
				Semper.Type(f, "MessageTextBox", "We look forward to your stay");
				Semper.OK(f).PerformClick();
			});
			// SMS needs the SMS web service: the form says so and allows it for the venue.
			Assert.Equal("SMS Status", Semper.Click(Semper.OK(form)));
			Assert.True(form.IsDisposed);
			Assert.True(SdlDB.DBServer.GetActiveVenue().AllowSMSWebservice);

			// The entry at index 1 is expected to hold the rule set above, with its value of 3 and
			// its SMS text.
			var rule = SdlDB.DBServer.LoadAutomateEntries()[1];
			Assert.True(rule.Active && rule.SendSMS);
			Assert.Equal(3, rule.RuleValue);
			Assert.Equal("We look forward to your stay", rule.SMSText);

			form = Semper.Open("SolberexAutomateCorrespondence");
			Assert.True(Semper.Find<CheckBox>(form, "checkBoxSMS2").Checked);
			Assert.Equal("3", Semper.Find<TextBox>(form, "textBoxValue2").Text);
		}

		[Fact]
		public void ActiveRuleNeedsItsMessageAndValue()
		{
			Form form = Semper.Open("SolberexAutomateCorrespondence");
			Semper.Edit<CheckBox>(form, "checkBoxRule3", c => c.Checked = true);
			Semper.Edit<CheckBox>(form, "checkBoxSMS3", c => c.Checked = true);
			string caption = null;
			// While gives the message dialog that OK opens an empty handler, so no message is
			// typed. OK is then refused with the caption Lordalia.
			Semper.While("SolberexSMSMessage", f => { }, () => caption = Semper.Click(Semper.OK(form)));
			Assert.Equal("Lordalia", caption);

			Semper.Edit<CheckBox>(form, "checkBoxSMS3", c => c.Checked = false);
			// With SMS turned off but the value cleared, the rule is still refused, so no entry is
			// saved.
			Semper.Type(form, "textBoxValue3", "");
			Assert.Equal("Lordalia", Semper.Click(Semper.OK(form)));
			Assert.False(form.IsDisposed);
			Assert.Empty(SdlDB.DBServer.LoadAutomateEntries());
		}
	}
}
