// The maker's SdImages library: the icons that product types and products are shown with, and the
// form to choose one (SdlCache.ImageList: the maker's images are not here, they are blank places).
using System.Drawing;
using System.Windows.Forms;
using SdlBase;

namespace SdImages
{
	public class SolberexTreeViewIconsForm : FormTemplate
	{
		private ListView IconsListView;

		public int SelectedIconIndex { get; private set; }

		public SolberexTreeViewIconsForm(int pIconIndex)
		{
			SelectedIconIndex = pIconIndex;
			Text = "Icons";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 220);
			IconsListView = new ListView { Name = "IconsListView", Dock = DockStyle.Fill, View = View.SmallIcon, MultiSelect = false, SmallImageList = SdlCache.ImageList, HideSelection = false };
			for (int i = 0; i < SdlCache.ImageList.Images.Count; i++)
				IconsListView.Items.Add(new ListViewItem((i + 1).ToString(), i) { Selected = i == pIconIndex });
			IconsListView.DoubleClick += (s, e) => Close();
			IconsListView.SelectedIndexChanged += (s, e) =>
			{
				if (IconsListView.SelectedIndices.Count > 0)
					SelectedIconIndex = IconsListView.SelectedIndices[0];
			};
			Controls.Add(IconsListView);
		}
	}
}
