using System.Windows.Forms;
using System.Reflection;

[assembly: AssemblyTitle("WelroVex")]
[assembly: AssemblyDescription("Dessert Universal Main - Utilities")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Contoso Software")]
[assembly: AssemblyProduct("Contoso Planner")]
[assembly: AssemblyCopyright("Copyright © Contoso Software 2009 ~ 2019")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly:AssemblyVersion("5.0.7741.26567")]
[assembly:AssemblyFileVersion("5.0.7741.26567")]
