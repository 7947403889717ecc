using System.Drawing;

namespace WelroVex.Properties
{
    /// <summary>
    /// The program's images. The first commit did not hold them: they are blank placeholders of their size.
    /// </summary>
    internal static partial class Resources
    {
        internal static Bitmap attachment_16_x_16
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap attachment___present_16_x_16
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
