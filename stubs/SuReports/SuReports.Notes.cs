// Stand-in for the maker's report renderer SuReports: the notes form names its namespace in its using
// lines; its classes come in with the forms that call them.
namespace SuReports
{
}
