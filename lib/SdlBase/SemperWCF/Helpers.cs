// Helper classes of the Semper server (SdlBase.SemperWCF.Helpers). Forms name the namespace in
// their using lines; its classes come in here with the forms that call them.
namespace SdlBase.SemperWCF.Helpers
{
}
