// Data types of the Semper server (SdlBase.SemperWCF): the look-ups that the venue settings choose
// their defaults from (countries, titles); the contact forms choose from the same lists.
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace SdlBase.SemperWCF
{
	public class SdlCountry
	{
		[Column("CountryID")]
		public int ID { get; set; } = -1;
		public string Name { get; set; } = "";
	}

	// An item of a look-up list (a title, ...).
	public class SdlLookupElement
	{
		[Column("LookupID")]
		public int ID { get; set; } = -1;
		public string name { get; set; } = "";
		public bool IsActive { get; set; } = true;
	}

	public class SdlLookup
	{
		public List<SdlLookupElement> list { get; set; } = new List<SdlLookupElement>();
	}
}
