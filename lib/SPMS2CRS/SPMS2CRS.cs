// The maker's SPMS2CRS library (the link to the CRS). Forms name it in their using lines; its
// classes come in here with the forms that call them.
namespace SPMS2CRS
{
}
