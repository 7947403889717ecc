using System.Linq;
using System.Windows.Forms;
using SdlBase;
using SdlBase.SemperWCF;

namespace WelroVex
{
	// The venue's tree (SdTreeNodes) as the main program edits it with the tree forms: the product types
	// and products picked are added to it as nodes; a branch or package node (its number, -1 for a new
	// one) is saved as its form leaves it.
	public static class SolberexTreeEntries
	{
		private static SdlTreeNode loadNode(int pTreeNodeID)
		{
			return SdlDB.DBServer.LoadTreeNodes(SdlCache.ActiveVenueID).Where(t => t.mTreeNodeID == pTreeNodeID && pTreeNodeID > 0)
				.DefaultIfEmpty(SdlDB.DBServer.LoadTreeNode(SdlCache.ActiveVenueID)).First();
		}

		private static void addNodes(SdlTreeNode[] pNodes)
		{
			for (int i = 0; i < pNodes.Length; i++)
				SdlDB.DBServer.SaveTreeNode(ref pNodes[i]);
		}

		public static Form openBranch(int pTreeNodeID)
		{
			SdlTreeNode node = loadNode(pTreeNodeID);
			SolberexTreeViewPropertiesForm form = new SolberexTreeViewPropertiesForm(new TreeNode(node.mName) { Tag = node }, true);
			form.FormClosed += (s, e) => save(node, form.TreeNodeData);
			return form;
		}

		public static Form openPackage(int pTreeNodeID)
		{
			SdlTreeNode node = loadNode(pTreeNodeID);
			SolberexTreeViewPackagesForm form = new SolberexTreeViewPackagesForm(new TreeNode(node.mName) { Tag = node }, true);
			form.FormClosed += (s, e) => save(node, form.TreeNodeData);
			return form;
		}

		// The node as the form leaves it, where it changed it.
		private static void save(SdlTreeNode pLoaded, SdlTreeNode pNode)
		{
			if (!pNode.Equals(pLoaded))
				SdlDB.DBServer.SaveTreeNode(ref pNode);
		}

		public static Form openProductTypes(bool pOnlyAccommodation)
		{
			SolberexTreeViewProductTypesForm form = new SolberexTreeViewProductTypesForm(pOnlyAccommodation);
			form.FormClosed += (s, e) =>
			{
				if (form.CanAddToTreeView && form.selectedItem() != null)
					addNodes(form.getSelectedProduct());
			};
			return form;
		}

		// The products form hides itself when products are picked: they are added, and it is closed.
		public static Form openProducts()
		{
			SolberexTreeViewProductsForm form = new SolberexTreeViewProductsForm();
			form.VisibleChanged += (s, e) =>
			{
				if (form.Visible || !form.CanAddToTreeView)
					return;
				form.CanAddToTreeView = false;
				addNodes(form.getSelectedProducts());
				form.Close();
			};
			return form;
		}
	}
}
