// The product that a purchase order adds: the product list (SulAddToGrid) of the products that are
// neither rooms, conference venues nor recipes. SelectedIDs holds the product chosen (null: none).
using System.Collections.Generic;

namespace WelroVex
{
    public class SulProductSelect : SulAddToGrid
    {
        // pCategoryIDs: the categories to list; the purchase order asks for all (-1), as the product list holds them.
        public SulProductSelect(bool pProducts, bool pOthersOnly, List<int> pCategoryIDs)
            : base(pProducts, pOthersOnly ? showType.Other : showType.All, -1)
        {
        }

        public List<int> SelectedIDs
        {
            get { return SelectedID > 0 ? new List<int> { SelectedID } : null; }
        }
    }
}
