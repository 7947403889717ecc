// The maker's base library SdlBase: the user-interface strings of the Semper programs, by key.
using System.Collections.Generic;

namespace SdlBase
{
	public static class SdlResources
	{
		private static readonly Dictionary<string, string> mStrings = new Dictionary<string, string>
		{
			{ "strMayNotEmpty", "The name may not be empty." },
			{ "strDescNotEmpty", "The description may not be empty." },
			{ "strAddNameLevy", "Please add a Name for the Levy..." },
			{ "strResTypes", "Reservation Types" },
			{ "strResReasons", "Reservation Reasons" },
			{ "strHExpType", "Expense Types" },
			{ "strPayType", "Payment Types" },
			{ "strLevy", "Levies" },
			{ "strNoDesc", "Please enter a description !" },
			{ "strInCorrQuantity", "Please enter a correct quantity !" },
			{ "strSpecifyName", "Please specify a name !" },
			{ "strHConfType", "Conference Types" },
			{ "strErrPassword", "The password is incorrect !" },
			{ "strErrLastName", "Please enter the last name of the user !" },
			{ "strLoginName", "Please enter a user name !" },
			{ "strLoginPassword", "Please enter a password !" },
			{ "strConfirmPassword", "Please confirm the password !" },
			{ "strPasswordsDontMatch", "The passwords do not match !" },
			{ "strUserExists", "A user with this user name already exists !" },
			{ "strWarning", "Warning !" },
			{ "strSmsMsg", "SMS messages are sent through the SMS web service: it is now allowed for the venue." },
			{ "strNoAction", "No further action is needed." },
			{ "strSmsStatus", "SMS Status" },
			{ "strRevAcc", "Please enter the reverse account of each code that generates a reversal !" },
			// C. Products, types and rates
			// D. Contacts, accounts, notes and profiles
			// E. Reservations
			// F. Invoices, payments and transactions
			// G. Stock, purchasing and recipes
			// H. Internet, channels and guest online
			// I. Venue settings
			{ "strUpdateSucc", "The update was successful." },
			{ "strResult", "Result" },
			{ "strNotifySemp", "Please notify Semper that SMS messages are no longer to be sent for the venue." },
			{ "strLiableAmt", "The venue remains liable for the SMS messages sent until then." },
		};

		public static string getValue(string pKey)
		{
			string value;
			return mStrings.TryGetValue(pKey, out value) ? value : pKey;
		}
	}
}
