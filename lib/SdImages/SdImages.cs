// The maker's SdImages library of built-in images. Forms name it in their using lines; its classes
// come in here with the forms that call them (missing images are blank placeholders).
namespace SdImages
{
}
