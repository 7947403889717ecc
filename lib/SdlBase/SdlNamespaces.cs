// The maker's base library SdlBase: namespaces that forms name in their using lines (the speed
// database and the images of SdlBase); their classes come in here with the forms that call them.
namespace SdlBase.SdlSpeedDB
{
}

namespace SdlBase.SdlImages
{
}
