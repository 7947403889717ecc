// The maker's libraries as the invoice forms name them: the rights of the functions (by their number in
// the catalog SdlAppSecurities), and namespaces that they name in their using lines only (the invoice
// printing of SdlBase, the maker's ZenteRel library).
namespace SdlBase.Enums
{
	public enum FunctionsAccessLevels
	{
		InvoiceCancel = 810,
		InvoiceDateChange = 811,
		InvoiceDisplay = 813,
	}
}

namespace SdlBase
{
	// The numbers of the functions of the catalog (SdlAppSecurities) as the forms name them.
	public enum SpmsUiNumbers
	{
		ConfiguringInvoiceLayout = 305,
	}
}

namespace SdlBase.PrintInvoices
{
}

namespace ZenteRel_Net
{
}
