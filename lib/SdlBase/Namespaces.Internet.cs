// Namespaces of the maker's libraries that the internet forms name in their using lines (its database
// links and the resources of its images); their classes come in with the forms that call them.
namespace DBConnections
{
}

namespace SDatabaseComm
{
}

namespace SdImages.Properties
{
}
