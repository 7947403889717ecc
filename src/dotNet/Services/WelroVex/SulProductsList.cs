/*
 * Shows the cached active products in a details ListView, one row each with name, category name
 * and price, and puts each product's ID in the row's Tag. doPaintList rebuilds the rows on every
 * call.
 */
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;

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
        // Lists the active products: their name, category and price.
        public void doPaintList()
        {
            BeginUpdate();
            Items.Clear();
            // Columns are created only on the first call, so repainting does not add them again.
            if (Columns.Count == 0)
            {
                View = View.Details;
                FullRowSelect = true;
                Columns.Add("Product", 200);
                Columns.Add("Category", 150);
                Columns.Add("Price", 80, HorizontalAlignment.Right);
            }
            foreach (SdhProduct product in SdlCache.Products)
            {
                if (!product.IsActive)
                    continue;
                ListViewItem item = new ListViewItem(product.Name);
                // The category is looked up from the cache by product ID.
                item.SubItems.Add(SdlCache.GetProductTypeNameFromProductID(product.ProductID));
                item.SubItems.Add(product.Price.ToString("0.00"));
                // Stored so callers can map a selected row back to its product.
                item.Tag = product.ProductID;
                Items.Add(item);
            }
            EndUpdate();
        }
    }
}
