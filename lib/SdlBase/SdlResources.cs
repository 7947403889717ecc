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
			// C. Products, types and rates
			// D. Contacts, accounts, notes and profiles
			{ "strAccBlackListed", "This account is black listed !" },
			{ "strAccNoUsed", "The account number is already used by another account. Use it anyway ?" },
			{ "strAccounts", "Accounts" },
			{ "strBlackList", "Black List" },
			{ "strClassNameExist", "A class with this name already exists !" },
			{ "strCleanComp", "The contacts were cleaned." },
			{ "strConfRem", "Confirm Remove" },
			{ "strConfUpload", "Confirm Upload" },
			{ "strConnectInt", "Please connect to the internet first !" },
			{ "strContactsClean", "Please select the contacts to clean !" },
			{ "strCouldntSave", "The contact could not be saved !" },
			{ "strCouldntUpload", "The contact could not be uploaded !" },
			{ "strDelClass", "Delete the selected class ?" },
			{ "strDelComplete", "The contacts were deleted." },
			{ "strDupFileName", "Duplicate File Name" },
			{ "strEnterComm", "Please enter the commission !" },
			{ "strEnterName", "Please enter a name !" },
			{ "strErr", "Error" },
			{ "strErrComServer", "Could not communicate with the server !" },
			{ "strErrDelClass", "Class Not Deleted" },
			{ "strErrDelInst", "Please delete the instances of the class first !" },
			{ "strErrEmpString", "The name may not be empty !" },
			{ "strErrNoResults", "No contacts were found." },
			{ "strErrSelectAcc", "Please select an account !" },
			{ "strFileNameExists", "A file with this name is already attached !" },
			{ "strFirstSelAccMerge", "Please select the accounts to merge first !" },
			{ "strFirstSelConMerge", "Please select the contacts to merge first !" },
			{ "strGuestBlack", "This guest is black listed !" },
			{ "strHClassExist", "Class Exists" },
			{ "strHDelClass", "Delete Class" },
			{ "strHInstExist", "Instance Exists" },
			{ "strInfoLoadPortal", "The guest's details will be loaded onto the CRS portal as an undesirable guest. Continue ?" },
			{ "strInstExist", "An instance with this name already exists !" },
			{ "strInvConSel", "The contact selected is not valid !" },
			{ "strInvalidAccSel", "The account selected is not valid !" },
			{ "strInvalidCharField", "The field holds characters that are not allowed !" },
			{ "strMergeComp", "The merge is complete." },
			{ "strNameInvalid", "Invalid Name" },
			{ "strNoIntCon", "No Internet Connection" },
			{ "strNoItemSel", "Please select an item !" },
			{ "strNoOffCatSel", "No Offence Category Selected" },
			{ "strNotGetInfo", "Could not get the information !" },
			{ "strNotUploadInfo", "The undesirable guest's details could not be uploaded !" },
			{ "strNoteChange", "Please select the note to change !" },
			{ "strOffenceCat", "Please select the category of the offence !" },
			{ "strRefRem", "All references to this instance will be removed. Continue ?" },
			{ "strRegisterSRS", "Please register the venue with the CRS first !" },
			{ "strRemFile", "Remove the selected file ?" },
			{ "strRemSelRate", "Remove the selected rate ?" },
			{ "strResult", "Result" },
			{ "strSaveContact", "Please save the contact first !" },
			{ "strSavedSucc", "The note was saved." },
			{ "strNotSaved", "The note was not saved !" },
			{ "strSelComm", "Please enter the commission !" },
			{ "strSelContDel", "Please select the contacts to delete !" },
			{ "strSelectRate", "Please select a rate !" },
			{ "strSpecifyCrit", "Please specify the search criteria !" },
			{ "strUndesInfoSucc", "The undesirable guest's details were uploaded." },
			{ "strUndesNotFound", "The undesirable guest's details were not found !" },
			{ "strWarning", "Warning" },
			{ "strWishToCont", "Do you wish to continue ?" },
			// E. Reservations
			// F. Invoices, payments and transactions
			// G. Stock, purchasing and recipes
			// H. Internet, channels and guest online
			// I. Venue settings
		};

		public static string getValue(string pKey)
		{
			string value;
			return mStrings.TryGetValue(pKey, out value) ? value : pKey;
		}
	}
}
