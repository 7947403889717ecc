// The maker's ShInterface library. Forms name it in their using lines; its classes
// (Bidfoods, EmailUtils) come in here with the forms that call them.
namespace ShInterface
{
}
