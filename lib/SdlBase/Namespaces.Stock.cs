// Namespaces of the maker's libraries that the stock and purchasing forms name in their using lines
// (the server's interfaces, the base library's settings, the e-mail utilities, the report renderer's
// older name); their classes come in with the forms that call them.
namespace SdlBase.SemperWCF.Interfaces
{
}

namespace SdlBase.Properties
{
}

namespace ShInterface.EmailUtils
{
}

namespace SulReports
{
}
