// Namespaces of the maker's libraries that the contact forms name in their using lines; their classes
// come in with the forms that call them.
namespace SdlBase.SdlPhone
{
}

namespace SdlBase.SemperWCF.Logic
{
}
