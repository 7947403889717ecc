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
			{ "strChangeProdType", "Change Product Type" },
			{ "strConnectInt", "Please connect to the internet first !" },
			{ "strContinue", "Do you want to continue ?" },
			{ "strDeacProd", "Please make its products inactive first." },
			{ "strErrDeacProdType", "This product type has active products. " },
			{ "strErrDescSpecify", "Please specify a description !" },
			{ "strErrInvCharDesc", "The description holds invalid characters !" },
			{ "strErrInvCharEmpty", "The name may not be empty or hold only spaces !" },
			{ "strErrNameSpecify", "Please specify a name !" },
			{ "strErrProdChange", "Internet rates exist for this room type: moving the room changes what is online." },
			{ "strFirstSelDestProd", "Please select the product to merge into first !" },
			{ "strFirstSelProdMerge", "Please select the products to merge first !" },
			{ "strHProd", "{0} - {1}" },
			{ "strInvCharName", "The name holds invalid characters !" },
			{ "strInvalidDestProd", "The product to merge into is not valid !" },
			{ "strMergeComp", "The products have been merged." },
			{ "strNameSpec", "Please specify a name !" },
			{ "strNotDeac", "This room has reservations or is on a recipe: it cannot be made inactive." },
			{ "strOKContinue", "Press OK to continue." },
			{ "strOnAccomType", "the same accommodation type." },
			{ "strProdSameAccom", "The products to merge must all be of" },
			{ "strProdTypeExists", "A product type with this name already exists !" },
			{ "strResult", "Result" },
			{ "strSettSetup", "Changing what the product type holds changes how its products are set up." },
			{ "strEnterAmtFree", "Please enter an amount of 0.00 or more !" },
			{ "strErrHighlightCat", "Please select the category of the new product first !" },
			{ "strHEnterPrice", "Enter Price" },
			{ "strNoDefRate", "The venue has no default rate !" },
			// D. Contacts, accounts, notes and profiles
			// E. Reservations
			// F. Invoices, payments and transactions
			// G. Stock, purchasing and recipes
			// H. Internet, channels and guest online
			// I. Venue settings
			{ "strUpdateSucc", "The update was successful." },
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
