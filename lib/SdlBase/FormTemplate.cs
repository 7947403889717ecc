// The maker's base library SdlBase: the form that nearly every Semper form derives from.
using System.Windows.Forms;

namespace SdlBase
{
	public class FormTemplate : Form
	{
	}
}
