using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalvoVik.Classes;

namespace TalvoVik.Forms.Input
{
    /// <summary>
    /// Edits a group object: the group of the catalogue whose phrases are offered when the phrase
    /// is sent. Stored as one ObjectItem holding AutoTextGroupData.
    /// </summary>
    internal class frmInputAutoTextGroup : frmInputBase
    {
        private readonly TreeView tvGroups = new TreeView { Dock = DockStyle.Fill, HideSelection = false };

        private ObjectItem _item;
        private AutoTextGroupData _data;

        public frmInputAutoTextGroup() : base(DataTypes.AutoTextGroup, new Size(420, 420))
        {
            vwDescription.ShowWindowTitleTextBox = false;
            pnlData.Controls.Add(tvGroups);
            pnlData.Controls.Add(new Label { Text = Languages.GlobalStrings.Gruppe + ":", AutoSize = true, Dock = DockStyle.Top });
        }

        protected override void LoadData()
        {
            _item = new TItemDbAccess<ObjectItem>(CatalogueInfo).ReadItem(NameId, Transaction) ?? new ObjectItem { NameId = NameId };
            _data = _item.IData as AutoTextGroupData ?? new AutoTextGroupData();

            EntryCache cache = CatalogueInfo.Cache;
            var root = new TreeNode(cache.UnfilteredDict[Entry.cCatalogueId].Description) { Name = Entry.cCatalogueId.ToString() };
            tvGroups.Nodes.Add(root);
            AddSubGroups(root, cache);
            tvGroups.ExpandAll();
            tvGroups.SelectedNode = tvGroups.Nodes.Find(_data.GroupId.ToString(), true).FirstOrDefault() ?? root;
        }

        private void AddSubGroups(TreeNode parent, EntryCache cache)
        {
            foreach (int id in cache.GetSubEntryIds(int.Parse(parent.Name), EntryCache.FilterType.Unfiltered))
            {
                if (cache.UnfilteredDict[id].EntryType != Entry.Entries.Group)
                    continue;
                var node = new TreeNode(cache.UnfilteredDict[id].Description) { Name = id.ToString() };
                parent.Nodes.Add(node);
                AddSubGroups(node, cache);
            }
        }

        protected override bool SaveData()
        {
            _data.GroupId = int.Parse(tvGroups.SelectedNode.Name);
            _item.IData = _data;
            new TItemDbAccess<ObjectItem>(CatalogueInfo).SaveItem(_item);
            return true;
        }
    }
}
