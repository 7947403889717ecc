using System.Windows.Forms;

namespace WelroVex
{
    public class SulProductsList : System.Windows.Forms.ListView
    {
        #region Constructor
        public SulProductsList()
        {
        }
        #endregion
        #region Protected Override Methods
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion
        public void doPaintList()
        {
        }
    }
}
