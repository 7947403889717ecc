// Part of the Semper server stand-in: the set-up records (terminals with their categories, storage
// areas, selling options, conference set-ups and types, attractions).
using System.Collections.Generic;
using System.Linq;
using SdlBase.SemperWCF.Enums;

namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		public List<SdhTerminal> LoadAllTerminals()
		{
			List<SdhTerminal> terminals = select<SdhTerminal>("SdPosTerminals", "");
			foreach (SdhTerminal terminal in terminals)
				terminal.CategoryStoragePrinterList = select<CategoryStoragePrinter>("SxTerminalCategories", "WHERE PosTerminalID = " + terminal.PosTerminalID);
			return terminals;
		}

		// Saves the terminal and the categories it sells: the list replaces those it had.
		public bool SaveTerminal(ref SdhTerminal pTerminal, int pUserID)
		{
			store("SdPosTerminals", "PosTerminalID", ref pTerminal);
			SetDataSet1("DELETE FROM SxTerminalCategories WHERE PosTerminalID = " + pTerminal.PosTerminalID);
			foreach (CategoryStoragePrinter category in pTerminal.CategoryStoragePrinterList)
			{
				category.PosTerminalID = pTerminal.PosTerminalID;
				insert("SxTerminalCategories", category);
			}
			return AddActivity("User saved the terminal " + pTerminal.TermName, ActivityCategory.Setup, pTerminal.PosTerminalID, pUserID);
		}

		public List<StorageArea> LoadAllStorageAreas()
		{
			return select<StorageArea>("SdlStorageAreas", "");
		}

		public List<SellingOptions> LoadAllSellingOptions()
		{
			return select<SellingOptions>("SdlPOSComments", "");
		}

		public bool SaveSellingOption(ref SellingOptions pSellingOption)
		{
			return store("SdlPOSComments", "POSCommentID", ref pSellingOption);
		}

		// The set-up of that number, or a new one where there is none.
		public SdhConferenceSetup LoadConferenceSetup(int pSetupID)
		{
			return select<SdhConferenceSetup>("SdlConferenceSetups", "WHERE ConferenceSetupID = " + pSetupID).FirstOrDefault() ?? new SdhConferenceSetup();
		}

		public bool SaveConferenceSetup(ref SdhConferenceSetup pSetup, int pUserID)
		{
			return store("SdlConferenceSetups", "ConferenceSetupID", ref pSetup);
		}

		public SdlConferenceType LoadConferenceType()
		{
			return new SdlConferenceType();
		}

		public SdlConferenceTypes LoadConferenceTypes()
		{
			return new SdlConferenceTypes { ConferenceTypes = select<SdlConferenceType>("SdlConferenceTypes", "") };
		}

		public bool SaveConferenceType(ref SdlConferenceType pType)
		{
			return store("SdlConferenceTypes", "ConferenceTypeID", ref pType);
		}

		public List<SdlAttractions> LoadAttractions(int pVenueID)
		{
			return select<SdlAttractions>("SdlAttractions", "WHERE VenueID = " + pVenueID);
		}

		public bool SaveAttraction(ref SdlAttractions pAttraction)
		{
			return store("SdlAttractions", "AttractionID", ref pAttraction);
		}

		public List<AutomateEntry> LoadAutomateEntries()
		{
			return select<AutomateEntry>("SdlAutomateEntries", "ORDER BY RuleNo");
		}

		// The rules, in their order, replace those that were kept.
		public bool SaveAutomateEntries(List<AutomateEntry> pEntries)
		{
			SetDataSet1("DELETE FROM SdlAutomateEntries");
			for (int i = 0; i < pEntries.Count; i++)
			{
				pEntries[i].RuleNo = i + 1;
				insert("SdlAutomateEntries", pEntries[i]);
			}
			return true;
		}
	}
}
