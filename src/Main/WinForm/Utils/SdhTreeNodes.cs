/*
 * Fills a WinForms TreeView with a picker built from the cached catalogue: category nodes at the
 * root, subcategory and product nodes beneath them, then package rate names at the root. Each
 * node's Tag holds a NodeInfo that records what the node stands for. LoadNew must run first,
 * because the strip methods and displayAdditionalInfo only rework nodes already in the tree. The
 * strip methods remove branches by accommodation, package or emptiness rules, and
 * displayAdditionalInfo rewrites node text with descriptions. Stock balances read through mayShow
 * decide whether minibar products appear and how they are coloured.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;

using SdlBase.SemperWCF;
using SdlBase.SemperWCF.Structs;

namespace WelroVex
{
    public class SdhTreeNodes
    {
        private TreeView treeView = null;
        /// <summary>
        /// Starts as the venue default rate name and is updated by displayAdditionalInfo to the
        /// rate last shown.
        /// </summary>
        private int mRatePricesForRateNameID = -1;

        /// <summary>
        /// Binds to an existing TreeView and gives it the cached image list, so every ImageIndex
        /// set on a node later refers into SdlCache.ImageList.
        /// </summary>
        public SdhTreeNodes(TreeView pTreeView)
        {
            treeView = pTreeView;
            mRatePricesForRateNameID = SdlBase.SdlCache.ActiveVenueDefaultRateNameID;
            treeView.ImageList = SdlBase.SdlCache.ImageList;
        }

        /// <summary>
        /// Rebuilds the whole tree for the given room product. A pRoomID of 0 or less means no
        /// room, which hides every minibar category. BeginUpdate and EndUpdate bracket the work so
        /// the control repaints once at the end.
        /// </summary>
        public void LoadNew(int pRoomID)
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();

            NodeInfo nInfo;
            if (SdlBase.SdlCache.ProductTypes.Count > 0)
            {
                // The stock permission decides below whether ordinary categories need a storage
                // area on this terminal, and whether mayShow checks balances at all.
                bool StockEnabled = SdlBase.SdlDB.DBServer.MayExecuteApp((int)SdlBase.SemperWCF.permission.p_canDoStockMgt);
                SdhTerminal term = SdlBase.SdlDB.DBServer.LoadTerminal(SdlBase.SdlCache.ActiveTerminal.POSTerminalID);

                // The room product supplies the minibar category and storage area. It is only
                // dereferenced for minibar categories, which the room check just below keeps out
                // when there is no room.
                SdhProduct lProduct = SdlBase.SdlCache.GetProduct(pRoomID);

                foreach (SdhProductType PT in SdlBase.SdlCache.ProductTypes)
                {
                    // A category is skipped when it is inactive, a concession, a minibar with no
                    // room, or a minibar other than the one assigned to the room.
                    if (!PT.IsActive) continue;
                    if (PT.ProductTypeID == (int)SemperProductTypes.Concession) continue;
                    if (pRoomID <= 0 && PT.IsMiniBar) continue;
                    if (PT.IsMiniBar && !(lProduct.MiniBarCategoryID == PT.ProductTypeID)) continue;

                    int leaveStorageAreaID = -1;

                    // Ordinary categories (not minibar, concession or spa) never show conference
                    // or accommodation types. With stock management on, they also need a storage
                    // area mapped for this terminal.
                    if (!PT.IsMiniBar && PT.ProductTypeID != (int)SemperProductTypes.Concession &&
                        PT.ProductTypeID != (int)SemperProductTypes.Spa)
                    {
                        if (PT.IsConference || PT.IsAccommodation)
                            continue;

                        if (StockEnabled)
                        {
                            if (term.CategoryStoragePrinterList == null || !(term.CategoryStoragePrinterList.Count > 0))
                                continue;

                            // If several mappings match, the last one wins: entries with storage
                            // areas 3 then 7 for this category leave 7.
                            var lCatPrints = term.CategoryStoragePrinterList.Where(p => p.CategoryID == PT.ProductTypeID);
                            foreach (CategoryStoragePrinter lCatPrint in lCatPrints)
                                leaveStorageAreaID = lCatPrint.StorageAreaID;

                            // With no mapping to a positive storage area, the terminal cannot sell
                            // from this category, so it is left out.
                            if (!(leaveStorageAreaID > 0))
                                continue;
                        }
                    }

                    // Category nodes carry only ProductTypeID and StorageAreaID. ProductID and
                    // SubCategoryID stay 0, which is how the strip methods tell them apart from
                    // product nodes.
                    nInfo = new NodeInfo();
                    nInfo.ProductTypeID = PT.ProductTypeID;
                    nInfo.Name = PT.Name;
                    nInfo.ImageIndex = PT.ImageIndex;
                    nInfo.StorageAreaID = leaveStorageAreaID;

                    TreeNode CTN = addNode(null, nInfo);

                    #region Subcategories
                    // Active subcategories of this type become child nodes. Products are attached
                    // to them by subcategory id alone, without checking the product's own
                    // category.
                    if (SdlBase.SdlCache.SubCategories.Count > 0)
                    {
                        foreach (SubCategory SC in SdlBase.SdlCache.SubCategories)
                        {
                            if (!SC.IsActive)
                                continue;
                            if (SC.ProductTypeID == nInfo.ProductTypeID)
                            {
                                // Post subcategories
                                //
                                NodeInfo SCnInfo = new NodeInfo();
                                // The category node never sets ProductID, so this copies 0.
                                SCnInfo.ProductID = nInfo.ProductID;
                                SCnInfo.SubCategoryID = SC.SubCategoryID;
                                SCnInfo.ProductTypeID = nInfo.ProductTypeID;
                                SCnInfo.StorageAreaID = nInfo.StorageAreaID;
                                SCnInfo.Name = SC.Name;
                                SCnInfo.ImageIndex = 371; // image for subcategory closed
                                TreeNode SCNode = addNode(CTN, SCnInfo);

                                // Post items in subcegories
                                //
                                if (SdlBase.SdlCache.Products.Count > 0)
                                {
                                    foreach (SdhProduct Prod in SdlBase.SdlCache.Products)
                                    {
                                        if (!Prod.IsActive) continue;

                                        // Small-unit products are listed only when they are linked
                                        // to a master product.
                                        if (Prod.IsSmallProduct && !(Prod.MasterProductID > 0))     // if small product
                                            continue;                                               // not allowed
                                        // True when the product has a positive subcategory id in
                                        // at least one of its five slots. Products with none are
                                        // handled by the one-level pass below.
                                        if (!(Prod.SubCategoryID <= 0 && Prod.SubCategoryID2 <= 0 && Prod.SubCategoryID3 <= 0 && 
                                              Prod.SubCategoryID4 <= 0) || Prod.SubCategoryID5 > 0)
                                        {
                                            if ((Prod.SubCategoryID == SCnInfo.SubCategoryID ||
                                                 Prod.SubCategoryID2 == SCnInfo.SubCategoryID ||
                                                 Prod.SubCategoryID3 == SCnInfo.SubCategoryID ||
                                                 Prod.SubCategoryID4 == SCnInfo.SubCategoryID) || Prod.SubCategoryID5 == SCnInfo.SubCategoryID)
                                            {
                                                decimal storageAreaAvail = 0;

                                                // For minibar categories the room's storage area
                                                // takes precedence over the product's own. mayShow
                                                // may hide the product, and it reports the available
                                                // quantity used for colouring.
                                                if (PT.IsMiniBar)
                                                    if (!mayShow(Prod, lProduct.MiniBarStorageAreaID > 0 ? lProduct.MiniBarStorageAreaID : Prod.MiniBarStorageAreaID, out storageAreaAvail, StockEnabled))
                                                        continue;

                                                NodeInfo itemInfo = new NodeInfo();
                                                itemInfo.ProductID = Prod.ProductID;
                                                itemInfo.SubCategoryID = SCnInfo.SubCategoryID;
                                                itemInfo.ProductTypeID = SCnInfo.ProductTypeID;
                                                itemInfo.IsMiniBarProduct = PT.IsMiniBar;
                                                // Minibar items book against a storage area, while
                                                // others inherit the category's terminal storage
                                                // area. The nested checks below replace it with the
                                                // room's minibar area when the room has one for this
                                                // category.
                                                itemInfo.StorageAreaID = PT.IsMiniBar ? Prod.MiniBarStorageAreaID : SCnInfo.StorageAreaID;
                                                if (pRoomID > 0)
                                                    if (lProduct != null)
                                                        if (lProduct.MiniBarCategoryID > 0)
                                                            if (PT.ProductTypeID == lProduct.MiniBarCategoryID)
                                                                if (lProduct.MiniBarStorageAreaID > 0)
                                                                    itemInfo.StorageAreaID = lProduct.MiniBarStorageAreaID;
                                                itemInfo.IsStockItem = false;
                                                itemInfo.ReOrderLevel = Prod.ReOrderLevel;
                                                itemInfo.Name = Prod.Name + " - " + Prod.Description;
                                                itemInfo.ImageIndex = Prod.ImageIndex;

                                                // Colour marks minibar stock: red when there is not
                                                // enough to sell, orange when stock is at or below
                                                // the reorder level. For example, a stock item with
                                                // 3 available, sales quantity 1 and reorder level 5
                                                // is orange; with 0.5 available it is red.
                                                if (PT.IsMiniBar)
                                                {
                                                    // Recipes get a marker on a second line, and they
                                                    // turn red only when mayShow left the available
                                                    // quantity at 0 or below.
                                                    if (Prod.IsRecipe)
                                                    {
                                                        itemInfo.Name += "\n(R)";
                                                        if (storageAreaAvail <= 0)
                                                        {
                                                            itemInfo.ForeColor = Color.White;
                                                            itemInfo.BackColor = Color.Red;
                                                        }
                                                    }
                                                    else if (Prod.IsSmallProduct && storageAreaAvail < Prod.SalesQuantity)
                                                    {
                                                        itemInfo.ForeColor = Color.White;
                                                        itemInfo.BackColor = Color.Red;
                                                    }
                                                    else if (Prod.IsStockItem)
                                                    {
                                                        itemInfo.IsStockItem = true;
                                                        if (storageAreaAvail < Prod.SalesQuantity)
                                                        {
                                                            itemInfo.ForeColor = Color.White;
                                                            itemInfo.BackColor = Color.Red;
                                                        }
                                                        else if (storageAreaAvail <= Prod.ReOrderLevel)
                                                        {
                                                            itemInfo.ForeColor = Color.Black;
                                                            itemInfo.BackColor = Color.Orange;
                                                        }
                                                    }
                                                }

                                                addNode(SCNode, itemInfo);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    #region Post Products for 1 deep category structure

                    // Second pass: products that belong to this category directly, through their
                    // main category or any extra category slot, and that are not already listed
                    // under one of its subcategories.
                    if (SdlBase.SdlCache.Products.Count > 0)
                    {
                        foreach (SdhProduct Prod in SdlBase.SdlCache.Products)
                        {
                            if (!Prod.IsActive) continue;
                            if (Prod.IsSmallProduct && !(Prod.MasterProductID > 0))     // if small product
                                continue;                                               // not allowed

                            // A spa category lists only the spa appointment product.
                            if (PT.ProductTypeID == (int)SemperProductTypes.Spa)
                                if (Prod.ProductID != (int)SemperProducts.SpaAppointment)
                                    continue;

                            if (Prod.ProductTypeID != nInfo.ProductTypeID &&
                                Prod.CategoryID2 != nInfo.ProductTypeID &&
                                Prod.CategoryID3 != nInfo.ProductTypeID &&
                                Prod.CategoryID4 != nInfo.ProductTypeID &&
                                Prod.CategoryID5 != nInfo.ProductTypeID)
                                continue;

                            // A product with subcategories is skipped here if any of them belongs
                            // to this category, since the subcategory pass already placed it.
                            // Subcategories of other categories do not stop it from being listed
                            // directly.
                            if (!(Prod.SubCategoryID <= 0 && Prod.SubCategoryID2 <= 0 && Prod.SubCategoryID3 <= 0 &&
                                 Prod.SubCategoryID4 <= 0) || Prod.SubCategoryID5 > 0)
                            {
                                SubCategory lSubCat;

                                if (Prod.SubCategoryID > 0)
                                {
                                    lSubCat = SdlBase.SdlCache.GetSubCategory(Prod.SubCategoryID);
                                    if (lSubCat.ProductTypeID == nInfo.ProductTypeID)
                                        continue;
                                }

                                if (Prod.SubCategoryID2 > 0)
                                {
                                    lSubCat = SdlBase.SdlCache.GetSubCategory(Prod.SubCategoryID2);
                                    if (lSubCat.ProductTypeID == nInfo.ProductTypeID)
                                        continue;
                                }

                                if (Prod.SubCategoryID3 > 0)
                                {
                                    lSubCat = SdlBase.SdlCache.GetSubCategory(Prod.SubCategoryID3);
                                    if (lSubCat.ProductTypeID == nInfo.ProductTypeID)
                                        continue;
                                }

                                if (Prod.SubCategoryID4 > 0)
                                {
                                    lSubCat = SdlBase.SdlCache.GetSubCategory(Prod.SubCategoryID4);
                                    if (lSubCat.ProductTypeID == nInfo.ProductTypeID)
                                        continue;
                                }

                                if (Prod.SubCategoryID5 > 0)
                                {
                                    lSubCat = SdlBase.SdlCache.GetSubCategory(Prod.SubCategoryID5);
                                    if (lSubCat.ProductTypeID == nInfo.ProductTypeID)
                                        continue;
                                }
                            }

                            // The node is built as in the subcategory pass, except that the colour
                            // checks test stock items before small products, and the node hangs
                            // directly under the category.
                            decimal storageAreaAvail = 0;

                            if (PT.IsMiniBar)
                                if (!mayShow(Prod, lProduct.MiniBarStorageAreaID > 0 ? lProduct.MiniBarStorageAreaID : Prod.MiniBarStorageAreaID, out storageAreaAvail, StockEnabled))
                                    continue;


                            NodeInfo itemInfo = new NodeInfo();
                            itemInfo.ProductID = Prod.ProductID;
                            // A category node never sets SubCategoryID, so direct items carry
                            // subcategory 0.
                            itemInfo.SubCategoryID = nInfo.SubCategoryID;
                            itemInfo.ProductTypeID = nInfo.ProductTypeID;
                            itemInfo.IsMiniBarProduct = PT.IsMiniBar;
                            itemInfo.StorageAreaID = PT.IsMiniBar ? Prod.MiniBarStorageAreaID : nInfo.StorageAreaID;
                            if (pRoomID > 0)
                                if (lProduct != null)
                                    if (lProduct.MiniBarCategoryID > 0)
                                        if (PT.ProductTypeID == lProduct.MiniBarCategoryID)
                                            if (lProduct.MiniBarStorageAreaID > 0)
                                                itemInfo.StorageAreaID = lProduct.MiniBarStorageAreaID;
                            itemInfo.IsStockItem = false;
                            itemInfo.ReOrderLevel = Prod.ReOrderLevel;
                            itemInfo.Name = Prod.Name + " - " + Prod.Description;
                            itemInfo.ImageIndex = Prod.ImageIndex;

                            if (PT.IsMiniBar)
                            {
                                if (Prod.IsRecipe)
                                {
                                    itemInfo.Name += "\n(R)";
                                    if (storageAreaAvail <= 0)
                                    {
                                        itemInfo.ForeColor = Color.White;
                                        itemInfo.BackColor = Color.Red;
                                    }
                                }
                                else if (Prod.IsStockItem)
                                {
                                    itemInfo.IsStockItem = true;
                                    if (storageAreaAvail < Prod.SalesQuantity)
                                    {
                                        itemInfo.ForeColor = Color.White;
                                        itemInfo.BackColor = Color.Red;
                                    }
                                    else if (storageAreaAvail <= Prod.ReOrderLevel)
                                    {
                                        itemInfo.ForeColor = Color.Black;
                                        itemInfo.BackColor = Color.Orange;
                                    }
                                }
                                else if (Prod.IsSmallProduct && storageAreaAvail < Prod.SalesQuantity)
                                {
                                    itemInfo.ForeColor = Color.White;
                                    itemInfo.BackColor = Color.Red;
                                }
                            }

                            addNode(CTN, itemInfo);
                        }
                    }
                    #endregion
                }
            }
            #region Post Room packages
            // Packages go at the root after all categories. Only active month-rate packages are
            // listed, and rate name 1 is excluded.
            if (SdlBase.SdlCache.RateNames != null)
            {
                if (SdlBase.SdlCache.RateNames.Count > 0)
                {
                    foreach (SdhRateName RN in SdlBase.SdlCache.RateNames)
                    {
                        if (RN.RateNameID == 1)              // Web rate, which is the retail rate(% percentage of retail)
                            continue;
                        if (!RN.IsMonthRate || !RN.IsPackage || !RN.IsActive)
                            continue;

                        nInfo = new NodeInfo();
                        nInfo.Name = RN.Name.Trim();
                        nInfo.PackageRateNameID = RN.RateNameID;
                        nInfo.ImageIndex = 158;
                        addNode(null, nInfo);
                    }
                }
            }
            #endregion

            // Collapsing everything and then opening only the first root node gives a fixed
            // starting view. EndUpdate must follow so the control redraws.
            treeView.CollapseAll();
            if (treeView.Nodes.Count > 0)
                treeView.Nodes[0].Expand();
            treeView.EndUpdate();

            treeView.Focus();
        }

        /// <summary>
        /// Decides whether a minibar product may be listed, and outputs the quantity used to judge
        /// its colour; pAvail stays 0 whenever no balance was read. Without stock management or a
        /// positive storage area, every product is shown.
        /// </summary>
        private static bool mayShow(SdhProduct pProduct, int pStorageAreaID, out decimal pAvail, bool pStockEnabled)
        {
            pAvail = 0;
            if (!pStockEnabled)
                return true;

            if (!(pStorageAreaID > 0))
                return true;

            // Products that are never sold, or that are sold only in smaller units, are hidden.
            if (pProduct.NeverSold)
                return false;

            if (pProduct.OnlySoldSmallerUnits)
                return false;

            // Recipes are always shown; the loop only sets pAvail. A small-unit ingredient reads
            // its master's total balance, not the storage area's balance, and a shortfall against
            // its sales quantity forces 0. The loop stops at the first zero; otherwise pAvail ends
            // as the last ingredient's balance. For example, balances 4 then 2 give 2, and an
            // empty ingredient list leaves 0, which the caller paints red.
            if (pProduct.IsRecipe)
            {
                List<int> recipeProducts = SdlBase.SdlDB.DBServer.GetRecipeProducts(pProduct.ProductID, DateTime.Now);
                SdhProduct recipeProd;
                for (int i = 0; i < recipeProducts.Count; i++)
                {
                    recipeProd = SdlBase.SdlCache.GetProduct(recipeProducts[i]);
                    if (recipeProd.IsSmallProduct)
                    {
                        pAvail = SdlBase.SdlDB.DBServer.GetProductBalance(recipeProd.MasterProductID);
                        if (pAvail < recipeProd.SalesQuantity)
                        {
                            pAvail = 0;
                            return true;
                        }
                    }
                    else
                        pAvail = SdlBase.SdlDB.DBServer.GetProductBalance(recipeProducts[i]);
                    if (pAvail == 0)
                        return true;
                }
                return true;
            }

            // A product with a master is hidden unless it is that master's designated small-units
            // product.
            if (pProduct.MasterProductID > 0 && !(SdlBase.SdlCache.GetProduct(pProduct.MasterProductID).SmallUnitsProductID == pProduct.ProductID))
                return false;

            // Stock items read their own balance in the storage area, and small products read
            // their master's balance there. Other products leave pAvail at 0, and the caller does
            // not colour them.
            if (pProduct.IsStockItem)
                pAvail = SdlBase.SdlDB.DBServer.GetProductBalanceInStorageArea(pProduct.ProductID, pStorageAreaID);
            else if (pProduct.IsSmallProduct && pProduct.MasterProductID > 0)
                pAvail = SdlBase.SdlDB.DBServer.GetProductBalanceInStorageArea(pProduct.MasterProductID, pStorageAreaID);

            return true;
        }

        /// <summary>
        /// Creates a node from a NodeInfo and attaches it under pNode, or at the root when pNode is
        /// null. It returns the node so callers can add children. Because NodeInfo is a struct, Tag
        /// keeps a boxed copy taken before the image substitutions below, so those substitutions
        /// change the node's images but not the ImageIndex stored in Tag.
        /// </summary>
        private TreeNode addNode(TreeNode pNode, NodeInfo pNewNode)
        {
            TreeNode tn;

            tn = new TreeNode(pNewNode.Name);
            tn.Tag = pNewNode;      // used when performing actions on node
            if (pNewNode.ImageIndex == 0)
                pNewNode.ImageIndex = 994;  // set empty image
            if (pNewNode.ImageIndex == 2)
                pNewNode.ImageIndex = 394;      // set product for subcategory items image - was 2, now item image
            tn.ImageIndex = tn.SelectedImageIndex = pNewNode.ImageIndex;

            // Color defaults to Empty, so only nodes that LoadNew gave a warning colour get custom
            // colours.
            if (!pNewNode.BackColor.IsEmpty)
            {
                tn.ForeColor = pNewNode.ForeColor;
                tn.BackColor = pNewNode.BackColor;
            }

            if (pNode == null)
                treeView.Nodes.Add(tn);
            else
                pNode.Nodes.Add(tn);

            return tn;
        }

        /// <summary>
        /// Payload stored in each node's Tag. The positive id tells the node's kind:
        /// PackageRateNameID for packages, ProductID for products, otherwise ProductTypeID for
        /// categories, plus SubCategoryID for subcategories.
        /// </summary>
        public struct NodeInfo
        {
            public int ProductID;
            public int StorageAreaID;
            public int ProductTypeID;
            public int PackageRateNameID;
            public int SubCategoryID;

            public string Name;

            public Color ForeColor;
            public Color BackColor;

            public bool IsStockItem;
            public int ReOrderLevel;

            public int ImageIndex;
            public bool IsMiniBarProduct;
        }

        /// <summary>
        /// Removes branches by the accommodation rule with nothing exempt, then drops nodes left
        /// without any id. Decrementing i after a removal makes the loop revisit the same index,
        /// which now holds the next root. The flag is overwritten on each root, so it reports only
        /// the last root visited by the first loop.
        /// </summary>
        public bool stripFromTree(bool stripAccommodation)
        {
            bool strip = false;
            if (treeView.Nodes.Count > 0)
            {
                for (int i = 0; i < treeView.Nodes.Count; i++)
                {
                    strip = stripAccomFromTree(treeView.Nodes[i], stripAccommodation, -1, -1);
                    if (strip)
                        i--;
                }
            }
            for (int i = 0; i < treeView.Nodes.Count; i++)
            {
                if (stripEmptyBranches(treeView.Nodes[i]))
                    i--;
            }
            return strip;
        }

        /// <summary>
        /// Works like the one-argument form, but keeps productID and its category in the tree; the
        /// category is looked up only when productID is positive.
        /// </summary>
        public bool stripFromTree(bool stripAccommodation, int productID)
        {
            bool strip = false;
            if (treeView.Nodes.Count > 0)
            {
                int leaveProductTypeID = -1;
                if (productID > 0)
                    leaveProductTypeID = SdlBase.SdlCache.GetProductTypeID(productID);

                for (int i = 0; i < treeView.Nodes.Count; i++)
                {
                    strip = stripAccomFromTree(treeView.Nodes[i], stripAccommodation, leaveProductTypeID, productID);
                    if (strip)
                        i--;
                }
                for (int i = 0; i < treeView.Nodes.Count; i++)
                {
                    if (stripEmptyBranches(treeView.Nodes[i]))
                        i--;
                }
            }
            return strip;
        }

        /// <summary>
        /// Removes every package node, then nodes left without ids. Like stripFromTree, it returns
        /// the result for the last root visited.
        /// </summary>
        public bool stripPackagesFromTree()
        {
            bool strip = false;
            if (treeView.Nodes.Count > 0)
            {
                for (int i = 0; i < treeView.Nodes.Count; i++)
                {
                    strip = stripPackages(treeView.Nodes[i]);
                    if (strip)
                        i--;
                }
            }
            for (int i = 0; i < treeView.Nodes.Count; i++)
            {
                if (stripEmptyBranches(treeView.Nodes[i]))
                    i--;
            }
            return strip;
        }

        /// <summary>
        /// Removes fromNode when it has no package, product or category id and no children;
        /// otherwise it recurses into the children. Category and subcategory nodes keep their
        /// ProductTypeID, so they stay even after all their items have been stripped.
        /// </summary>
        private bool stripEmptyBranches(TreeNode fromNode)
        {
            bool strip = false;
            NodeInfo nInfo = (NodeInfo)fromNode.Tag;
            if (nInfo.PackageRateNameID <= 0 && nInfo.ProductID <= 0 && nInfo.ProductTypeID <= 0 && !(fromNode.Nodes.Count > 0))
            {
                fromNode.Remove();
                strip = true;
            }
            else
            {
                // After a removal the scan starts again from the first child, since the collection
                // being enumerated has just changed.
                bool restart = true;
                while (restart)
                {
                    restart = false;
                    foreach (TreeNode cNode in fromNode.Nodes)
                        if (stripEmptyBranches(cNode))
                        {
                            strip = true;
                            restart = true;
                            break;
                        }
                }
            }
            return strip;
        }

        /// <summary>
        /// Decides whether one node goes. With stripAccom true, accommodation and conference
        /// products and categories go. With stripAccom false, everything that is not accommodation
        /// goes, so only accommodation stays. The leave product and leave category are exempt.
        /// </summary>
        private bool mustStrip(TreeNode nde, bool stripAccom, int leaveProductTypeID, int leaveProductID)
        {
            bool strip = false;
            int i;
            List<int> ProductIDs;

            NodeInfo nInfo = (NodeInfo)nde.Tag;

            if (nInfo.ProductID > 0)
            {
                SdhProductType PT = SdlBase.SdlCache.GetProductType2(nInfo.ProductID);
                if (PT != null)
                {
                    if (PT.IsAccommodation & stripAccom)
                        strip = true;
                    else if (PT.IsConference & stripAccom)
                        strip = true;
                    else if (!PT.IsAccommodation && !stripAccom)
                        strip = true;
                }
                // The exemption is applied after the type test, so it overrides it.
                if (leaveProductID > 0)                                 // if product to leave specified
                    if (nInfo.ProductID == leaveProductID)
                        strip = false;                                  // don't strip

            }
            else if (nInfo.ProductTypeID > 0)
            {
                // Subcategory nodes also land here, and they are judged by their category's type.
                SdhProductType PT = SdlBase.SdlCache.GetProductType(nInfo.ProductTypeID);
                if (PT != null)
                {
                    if (PT.IsAccommodation & stripAccom)
                        strip = true;
                    else if (PT.IsConference & stripAccom)
                        strip = true;
                    else if (!PT.IsAccommodation && !stripAccom)
                        strip = true;
                }
                if (leaveProductTypeID > 0)                                 // if product to leave specified
                    if (PT.ProductTypeID == leaveProductTypeID)
                        strip = false;                                      // don't strip
            }
            else if (nInfo.PackageRateNameID > 0)
            {
                // this is a package, if the products of the package are accommodation remove it if reqd
                foreach (SdhRateName RT in SdlBase.SdlCache.RateNames)
                {
                    if (RT.RateNameID == nInfo.PackageRateNameID)
                    {
                        // A package is judged by the accommodation products it holds today. A null
                        // list counts as no accommodation, so the package is removed only when
                        // stripAccom is false. With a leave product, the package stays only if it
                        // contains that product: leave product 42 with list [40, 42] keeps it,
                        // while [40] removes it whatever stripAccom is.
                        ProductIDs = SdlBase.SdlDB.DBServer.GetAccommodationProducts(RT.RateNameID, DateTime.Now, DateTime.Now);
                        if (ProductIDs == null)
                        {
                            if (!stripAccom)
                                strip = true;
                        }
                        else
                        {
                            if (!(leaveProductID > 0))      // no specific product  to stay in
                            {
                                if (stripAccom)
                                    strip = true;
                            }
                            else
                            {
                                for (i = 0; i < ProductIDs.Count; i++)
                                    if (ProductIDs[i] == leaveProductID)
                                        return false;   // don't strip this!
                                strip = true;
                            }
                        }
                        break;
                    }
                }
            }
            return strip;
        }

        /// <summary>
        /// Removes fromNode and its subtree when it is a category, subcategory, product or package
        /// node that mustStrip rejects; otherwise it checks the children recursively. Product nodes
        /// also carry ProductTypeID, so they count as candidates through the first test.
        /// </summary>
        private bool stripAccomFromTree(TreeNode fromNode, bool stripAccom, int leaveProductTypeID, int leaveProductID)
        {
            bool strip = false;
            bool candidateForStripping;

            NodeInfo nInfo = (NodeInfo)fromNode.Tag;
            candidateForStripping = nInfo.ProductTypeID > 0 ? true : false;
            if (!candidateForStripping)                                    // check if the product or package is accommodation
            {
                if (!(nInfo.ProductID > 0))
                    candidateForStripping = false;
                if (nInfo.PackageRateNameID > 0)
                    candidateForStripping = true;
            }

            if ((candidateForStripping && mustStrip(fromNode, stripAccom, leaveProductTypeID, leaveProductID)))
            {
                fromNode.Remove();
                strip = true;
            }
            else
            {
                bool restart = true;
                while (restart)
                {
                    restart = false;
                    foreach (TreeNode cNode in fromNode.Nodes)
                        if (stripAccomFromTree(cNode, stripAccom, leaveProductTypeID, leaveProductID))
                        {
                            strip = true;
                            restart = true;
                            break;
                        }
                }
            }
            return strip;
        }

        /// <summary>
        /// Removes every package node in the subtree, and a removed node's children go with it.
        /// Other nodes are searched recursively, with the same restart after each removal.
        /// </summary>
        private bool stripPackages(TreeNode fromNode)
        {
            bool strip = false;
            if (((NodeInfo)fromNode.Tag).PackageRateNameID > 0)
            {
                fromNode.Remove();
                strip = true;
            }
            else
            {
                bool restart = true;
                while (restart)
                {
                    restart = false;
                    foreach (TreeNode cNode in fromNode.Nodes)
                        if (stripPackages(cNode))
                        {
                            strip = true;
                            restart = true;
                            break;
                        }
                }
            }
            return strip;
        }

        /// <summary>
        /// Appends the rate name and date to the first root node's text, then rewrites the text of
        /// every node beneath it with product or package descriptions. It needs a venue default
        /// rate. A rateNameID of 0 or less falls back to that default, and an unknown rate name
        /// stops without any change. Each call appends again, so the heading grows on repeated
        /// calls.
        /// </summary>
        public void displayAdditionalInfo(int rateNameID, DateTime rateDate, bool doSimple)
        {
            string pName = "";

            if (!(SdlBase.SdlCache.ActiveVenueDefaultRateNameID > 0))
            {
                MessageBox.Show(SdlBase.SdlResources.getValue("strNoDefRate"),
                    "Semper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!(rateNameID > 0))
                rateNameID = SdlBase.SdlCache.ActiveVenueDefaultRateNameID;

            if (SdlBase.SdlCache.RateNames != null)
            {
                for (int i = 0; i < SdlBase.SdlCache.RateNames.Count; i++)
                {
                    if (SdlBase.SdlCache.RateNames[i].RateNameID == rateNameID)
                    {
                        pName = SdlBase.SdlCache.RateNames[i].Name;
                        break;
                    }
                }
            }

            if (!(pName.Length > 0))
                return;

            if (!(mRatePricesForRateNameID == rateNameID))
            {
                mRatePricesForRateNameID = rateNameID;
            }

            if (!(treeView.Nodes.Count > 0))
                return;

            // Only the first root gets the heading, and only its descendants are annotated; other
            // root nodes keep their text. For example, Bar becomes Bar using Rate 'Standard' on,
            // followed by the long date.
            treeView.Nodes[0].Text = treeView.Nodes[0].Text + " using Rate '" + pName + "' on " + rateDate.Date.ToLongDateString();

            addAddAdditionalInfo(treeView.Nodes[0], rateDate, doSimple);
        }

        /// <summary>
        /// Finds the product by linear search. With doSimple, the text is replaced by the
        /// description plus a space; otherwise the description goes in brackets after the trimmed
        /// text, so Cola with description Can becomes Cola (Can). An unknown id returns the text
        /// unchanged.
        /// </summary>
        private string getProductString(int productID, string pText, DateTime rateDate, bool doSimple)
        {
            string text = pText;

            foreach (SdhProduct PR in SdlBase.SdlCache.Products)
            {
                if (PR.ProductID == productID)
                {
                    if (doSimple)
                        text = PR.Description + " ";
                    else
                        text = pText.Trim() + " (" + PR.Description + ") ";
                    break;
                }
            }
            return text;
        }

        /// <summary>
        /// Applies the same rules as getProductString to package rate names.
        /// </summary>
        private string getPackageString(int packageRateNameID, string pText, DateTime rateDate, bool doSimple)
        {
            string text = pText;

            for (int i = 0; i < SdlBase.SdlCache.RateNames.Count; i++)
            {
                if (SdlBase.SdlCache.RateNames[i].RateNameID == packageRateNameID)
                {
                    if (doSimple)
                        text = SdlBase.SdlCache.RateNames[i].Description + " ";
                    else
                        text = pText.Trim() + " (" + SdlBase.SdlCache.RateNames[i].Description + ") ";
                    break;
                }
            }
            return text;
        }

        /// <summary>
        /// Walks the subtree depth first. A node with a ProductID is treated as a product even if
        /// it also has a package id, and RateNames is checked for null before packages are looked
        /// up.
        /// </summary>
        private void addAddAdditionalInfo(TreeNode fromNode, DateTime rateDate, bool doSimple)
        {
            NodeInfo nInfo;

            foreach (TreeNode cNode in fromNode.Nodes)
            {
                nInfo = (NodeInfo)cNode.Tag;
                if (nInfo.ProductID > 0)
                {
                    cNode.Text = getProductString(nInfo.ProductID, cNode.Text, rateDate, doSimple);
                }
                else if (nInfo.PackageRateNameID > 0 && SdlBase.SdlCache.RateNames != null)
                {
                    cNode.Text = getPackageString(nInfo.PackageRateNameID, cNode.Text, rateDate, doSimple);
                }
                if (cNode.Nodes.Count > 0)
                    addAddAdditionalInfo(cNode, rateDate, doSimple);
            }
        }
    }
}
