// The maker's dialogs library SdlDlgs: the transfer form names its namespace in its using lines; it
// calls none of its classes.
namespace SdlDlgs
{
}
