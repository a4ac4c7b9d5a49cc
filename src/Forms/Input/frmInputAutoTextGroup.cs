using System.Drawing;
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
        private readonly SimpleGroupView vwGroups = new SimpleGroupView { Dock = DockStyle.Fill };

        private ObjectItem _item;
        private AutoTextGroupData _data;

        public frmInputAutoTextGroup() : base(DataTypes.AutoTextGroup, new Size(420, 420))
        {
            vwDescription.ShowWindowTitleTextBox = false;
            pnlData.Controls.Add(vwGroups);
        }

        protected override void LoadData()
        {
            _item = new TItemDbAccess<ObjectItem>(CatalogueInfo).ReadItem(NameId, Transaction) ?? new ObjectItem { NameId = NameId };
            _data = _item.IData as AutoTextGroupData ?? new AutoTextGroupData();

            vwGroups.FillGroupsTreeView(CatalogueInfo);
            // The root stays selected when the stored group is gone.
            if (CatalogueInfo.Cache.UnfilteredDict.TryGetValue(_data.GroupId, out Entry group) && group.EntryType == Entry.Entries.Group)
            {
                vwGroups.SelectNode(_data.GroupId);
            }
        }

        protected override bool SaveData()
        {
            _data.GroupId = vwGroups.SelectedNodeId;
            _item.IData = _data;
            new TItemDbAccess<ObjectItem>(CatalogueInfo).SaveItem(_item);
            return true;
        }
    }
}
