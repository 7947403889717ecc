// The maker's SharedUtils library. Forms name it in their using lines; its classes come in here
// with the forms that call them.
namespace SharedUtils
{
}
