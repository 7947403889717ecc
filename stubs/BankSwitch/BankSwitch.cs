// Stand-in for the bank switch: the card terminal and the bank that the Semper server takes card payments
// through. No terminal is attached: the first step answers that none answers, and the payment is declined.
// Only a test may attach one (BankSwitchTerminal.Attached), and it approves only where that test says so.
using SdlBase.SemperWCF.Structs;

namespace SdlBase.SemperWCF
{
	public class BankSwitchTerminal
	{
		// The terminal attached; none unless a test attaches one.
		public static BankSwitchTerminal Attached;

		public bool Approves { get; set; }
	}

	public partial class SemperServer
	{
		private static ReturnMessage switchStep(bool pSuccessful, string pMessage)
		{
			return new ReturnMessage { mSuccessfull = pSuccessful, mMessage = pMessage + "\r\n" };
		}

		public SdhBankSwitch LoadBankSwitch()
		{
			return new SdhBankSwitch();
		}

		public ReturnMessage InitialiseBankSwitch(ref SdhBankSwitch pSwitch)
		{
			pSwitch.SuccessfulTran = false;
			return BankSwitchTerminal.Attached == null ? switchStep(false, "No card terminal answers: the payment is declined.") : switchStep(true, "Card terminal ready.");
		}

		public ReturnMessage LoadMerchantDetails(ref SdhBankSwitch pSwitch)
		{
			return switchStep(true, "Merchant details loaded.");
		}

		public ReturnMessage ConnectToMerchant(ref SdhBankSwitch pSwitch)
		{
			return switchStep(true, "Connected to the bank.");
		}

		public ReturnMessage SendTransaction(ref SdhBankSwitch pSwitch, int pTransactionType, decimal pAmount)
		{
			pSwitch.TransactionType = pTransactionType;
			pSwitch.Amount = pAmount;
			return switchStep(true, "Card payment of " + pAmount.ToString("0.00") + " sent.");
		}

		public ReturnMessage SendManualTransaction(ref SdhBankSwitch pSwitch, int pTransactionType, decimal pAmount, string pPanNum, string pExpDate, string pCVV)
		{
			return SendTransaction(ref pSwitch, pTransactionType, pAmount);
		}

		public ReturnMessage TransactionResponse(ref SdhBankSwitch pSwitch)
		{
			pSwitch.SuccessfulTran = BankSwitchTerminal.Attached != null && BankSwitchTerminal.Attached.Approves;
			return switchStep(pSwitch.SuccessfulTran, pSwitch.SuccessfulTran ? "Approved." : "Declined.");
		}

		public ReturnMessage SendConfirmation(ref SdhBankSwitch pSwitch)
		{
			return switchStep(true, "Confirmation sent.");
		}

		public ReturnMessage ConfirmationResponse(ref SdhBankSwitch pSwitch)
		{
			return switchStep(true, "Confirmed.");
		}

		public ReturnMessage SignOff(ref SdhBankSwitch pSwitch, bool pBank)
		{
			return switchStep(true, pBank ? "Signed off the bank." : "Signed off the terminal.");
		}

		public ReturnMessage Disconnect(ref SdhBankSwitch pSwitch)
		{
			return switchStep(true, "Disconnected.");
		}
	}
}
