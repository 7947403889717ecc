// Stand-in for the maker's report renderer SuReports (SulReports). Forms name its namespaces in
// their using lines; its classes come in here with the forms that call them.
namespace SuReports.Report
{
}

namespace SuReports.System.Drawing
{
}
