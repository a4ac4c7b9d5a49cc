using TalvoVik.Classes._General;
using TalvoVik.Languages;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalvoVik
{
    public partial class GroupView : UserControl, IGroupView
    {
        public event EventHandler SelectedChanged;
        public event EventHandler FocusChanged;
        public event EventHandler CSVImportClicked;
        public event EventHandler ListImportClicked;
        public event EventHandler VerticalSplitterMoved;

        public CatalogueInfo SelectedCatalogInfo { get; private set; } = null;

        public int SelectedEntryId { get; private set; }

        private DateTime _lastMouseDown = DateTime.Now;
        private bool _loading = false;
        private bool _doubleClicked = false;
        private bool _preventExpand = false;
        private bool _manuallyExpanded = false;

        public GroupView()
        {
            InitializeComponent();
        }

        private void GroupView_Load(object sender, EventArgs e)
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            lblCaption.Font = new Font(Font.FontFamily, 9, FontStyle.Bold);
            // Right-clicking also selects the node, so the context menu acts on the clicked node.
            tvGroups.NodeMouseClick += (s, args) => tvGroups.SelectedNode = args.Node;
            if (tvGroups.CheckBoxes) UpdateImageList();
            VerticalSplitterMoved += (o, ev) =>
            {
                // Stops a pending switch to icons only, then shows the text again.
                tmrControlStyle.Enabled = false;
                tsMain.Items.Cast<ToolStripItem>()
                .ToList().ForEach(i => i.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText);
            };
        }

        protected virtual void OnSelectedChanged()
        {
            // With no selection, SelectedCatalogInfo stays null and SelectedEntryId stays -1.
            SelectedCatalogInfo = null;
            SelectedEntryId = -1;
            tbtnDeleteGroup.Enabled = false;
            var selNode = tvGroups.SelectedNode;
            if (selNode != null)
            {
                SelectedCatalogInfo = Catalogues.Instance.GetCatalogueInfoByName(selNode.Tag as string);
                // Catalogue nodes are named "0", group nodes carry their entry id.
                SelectedEntryId = Convert.ToInt32(selNode.Name);
                // Catalogue roots cannot be deleted or duplicated from here.
                tbtnDeleteGroup.Enabled = selNode.Level > 0;
            }
            tbtnDuplicate.Enabled = miDelete.Enabled = miDuplicate.Enabled = tbtnDeleteGroup.Enabled;
            SelectedChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool EnableDeleteButton() => miDelete.Enabled;

        public void CreateGroup()
        {
            // Without a catalogue (the last one removed) there is nothing to add to.
            if (SelectedCatalogInfo == null) return;
            // With no selection or a non-numeric name, the new group is created at top level
            // (parent 0).
            var nodeId = 0;
            if (tvGroups.SelectedNode != null)
                int.TryParse(tvGroups.SelectedNode.Name, out nodeId);
            var entry = new Entry(nodeId, Entry.Entries.Group);
            entry = SelectedCatalogInfo.DB.CreateEntry(entry, false);
            EditEntry(entry, true);
        }

        public void EditGroup()
        {
            if (tvGroups.SelectedNode == null) return;
            var entry = SelectedCatalogInfo.Cache.ReadEntryById(tvGroups.SelectedNode.Name);
            if (entry != null) EditEntry(entry, false);
        }

        private void DuplicateGroup()
        {
            if (tvGroups.SelectedNode == null) return;
            try
            {
                Cursor = Cursors.WaitCursor;
                // Duplicate is enabled only for Level > 0 (see OnSelectedChanged), so the selected
                // node always has a parent here.
                if (!int.TryParse(tvGroups.SelectedNode.Name, out int entryId) ||
                    !int.TryParse(tvGroups.SelectedNode.Parent.Name, out int parentId)) return;
                var ci = SelectedCatalogInfo;
                var serializedCopy = ci.DB.ReadEntryById(entryId, null).Serialize();
                // The names of the copied group's siblings feed GetNameOfDuplicate so the copy's
                // description differs from them.
                var siblingNames = ci.Cache.GetSubEntryNames(parentId, Entry.Entries.Group);
                var newEntry = Entry.Deserialize(serializedCopy);
                // Creating the row only reserves a new id. The serialized copy is then written
                // over that row by UpdateEntry.
                // A failed insert has been reported and gives null; nothing is copied then.
                var created = ci.DB.CreateEntry(new Entry(SelectedEntryId, Entry.Entries.Group), false);
                if (created == null) return;
                newEntry.Id = created.Id;
                newEntry.Description = Entry.GetNameOfDuplicate(siblingNames, newEntry.Description);
                ci.DB.UpdateEntry(newEntry, SavePointManager.Instance.GetCurrentTransaction());
                SavePointManager.Instance.CommitTransaction();
                var parentIdMap = new System.Collections.Generic.Dictionary<int, int> { { entryId, newEntry.Id } };
                // Each copied row looks up its new parent in parentIdMap, so
                // GetSubEntryIdsAllLevels must return a parent before its children; otherwise the
                // lookup throws KeyNotFoundException and the copy stops half-built, with earlier
                // rows already committed.
                foreach (var oldId in ci.Cache.GetSubEntryIdsAllLevels(entryId, EntryCache.FilterType.Unfiltered))
                {
                    var oldEntry = ci.DB.ReadEntryById(oldId, null);
                    newEntry = Entry.Deserialize(oldEntry.Serialize());
                    created = ci.DB.CreateEntry(new Entry(oldEntry.ParentId, oldEntry.EntryType), false);
                    if (created == null) break;
                    newEntry.Id = created.Id;
                    newEntry.ParentId = parentIdMap[newEntry.ParentId];
                    newEntry.Content = oldEntry.Content;
                    parentIdMap.Add(oldEntry.Id, newEntry.Id);
                    ci.DB.UpdateEntry(newEntry, SavePointManager.Instance.GetCurrentTransaction());
                    SavePointManager.Instance.CommitTransaction();
                }
                FillGroupsTreeView();
                Catalogues.Instance.CheckExportingSharedCatalogues();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        public void DeleteGroup()
        {
            if (tvGroups.SelectedNode == null) return;
            if (MessageBox.Show(GlobalStrings.MarkiertenEintragWirklichLöschen, GlobalStrings.Bestätigung,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes) return;
            var ci = SelectedCatalogInfo;
            // Only embedded (local) catalogues are backed up before the delete.
            if (ci.DBInfo.ServerType == FirebirdSql.Data.FirebirdClient.FbServerType.Embedded)
                new BackupManager().MakeBackup(SelectedCatalogInfo);
            if (int.TryParse(tvGroups.SelectedNode.Name, out int entryId))
            {
                // The neighbour to reselect is taken before the delete, because the refill
                // rebuilds every node. The order is next sibling, then previous sibling, then
                // parent. Delete is enabled only for Level > 0, so a parent always exists.
                var node = tvGroups.SelectedNode.NextNode;
                if (node == null)
                    node = tvGroups.SelectedNode.PrevNode ?? tvGroups.SelectedNode.Parent;
                ci.DB.DeleteEntryById(entryId);
                if (int.TryParse(node.Name, out int neighbourId))
                    SelectedEntryId = neighbourId;
                Catalogues.Instance.CheckExportingSharedCatalogues();
                FillGroupsTreeView();
            }
        }

        public void SelectCatalogueTopNode(CatalogueInfo catalogueInfo)
        {
            // First throws if no root node belongs to catalogueInfo.
            tvGroups.SelectedNode = tvGroups.Nodes.Find("0", false)
                .Where(n => Catalogues.Instance.GetCatalogueInfoByName(n.Tag as string) == catalogueInfo)
                .First();
        }

        public void FillGroupsTreeView()
        {
            // Setting SelectedNode during the refill raises AfterSelect; _loading stops
            // UpdateCatalogueIcon from writing check states to the database meanwhile.
            _loading = true;
            tvGroups.Nodes.Clear();
            tvGroups.BeginUpdate();
            foreach (var catalogueInfo in Catalogues.Instance.List)
            {
                try
                {
                    bool dbAvailable = catalogueInfo.GetIsDatabaseAvailable(ErrorDisplayType.DoNotShowErrorMessage);
                    var entryCache = catalogueInfo.Cache;
                    // The root entry 0 is read only when the database is available. Otherwise the
                    // node shows the display name and stays unchecked.
                    var text = dbAvailable ? entryCache.UnfilteredDict[Entry.cCatalogueId].GetDescriptionWithHotKey() : catalogueInfo.DBInfo.DisplayName;
                    var catalogueNode = new TreeNode(text)
                    {
                        Name = Catalogue.DefaultIdAsString,
                        Tag = catalogueInfo.DBInfo.Database,
                        Checked = dbAvailable && entryCache.UnfilteredDict[Entry.cCatalogueId].Checked
                    };
                    UpdateCatalogueNodeImage(catalogueNode);
                    tvGroups.Nodes.Add(catalogueNode);
                    FillSubGroups(catalogueNode, entryCache, 0, "0", SelectedEntryId.ToString());
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    MessageBox.Show(GlobalStrings.FehlerBeimLesenDerKataloggruppen + ": " + ex.Message);
                }
            }
            tvGroups.EndUpdate();
            _manuallyExpanded = true;
            if (tvGroups.GetNodeCount(false) > 0)
            {
                // Node names are entry ids and repeat across catalogues, so the matches are
                // narrowed to the selected catalogue. The union with TopNode is a fallback: when
                // nothing matches, First returns the top node.
                tvGroups.SelectedNode = tvGroups.Nodes.Find(SelectedEntryId.ToString(), true)
                    .Where(n => Catalogues.Instance.GetCatalogueInfoByName(n.Tag as string) == SelectedCatalogInfo)
                    .Union(new[] { tvGroups.TopNode })
                    .First();
                tvGroups.SelectedNode.Expand();
                OnSelectedChanged();
            }
            _loading = false;
        }

        private void FillSubGroups(TreeNode catalogueNode, EntryCache entryCache, int parentId, string parentNodeName, string selNodeName)
        {
            var subEntryIds = entryCache.GetSubEntryIds(parentId, EntryCache.FilterType.Filtered,
                EntryCache.SubEntryOrdering.Unordered);
            foreach (var subEntryId in subEntryIds)
            {
                // Only groups become nodes. Entries of other types, and anything below them, are
                // not descended into.
                if (entryCache.UnfilteredDict[subEntryId].EntryType == Entry.Entries.Group)
                {
                    var node = new TreeNode(entryCache.UnfilteredDict[subEntryId].GetDescriptionWithHotKey())
                    {
                        Name = subEntryId.ToString(),
                        Tag = catalogueNode.Tag,
                        ImageIndex = entryCache.UnfilteredDict[subEntryId].Checked ? 0 : 4
                    };
                    node.SelectedImageIndex = node.ImageIndex;
                    node.Checked = entryCache.UnfilteredDict[subEntryId].Checked;
                    // Ids are unique within one catalogue, so Find inside catalogueNode locates
                    // the parent. For parentNodeName "0" nothing matches, because the catalogue
                    // node is not among its own descendants, and the union falls back to the
                    // catalogue node.
                    var parentNode = catalogueNode.Nodes.Find(parentNodeName, true).Union(new[] { catalogueNode }).First();
                    parentNode.Nodes.Add(node);
                    FillSubGroups(catalogueNode, entryCache, subEntryId, subEntryId.ToString(), selNodeName);
                }
            }
        }

        private void UpdateCatalogueNodeImage(TreeNode catalogueNode)
        {
            var ci = Catalogues.Instance.GetCatalogueInfoByName(catalogueNode.Tag as string);
            try
            {
                bool dbAvailable = ci.GetIsDatabaseAvailable(ErrorDisplayType.DoNotShowErrorMessage);
                bool isActiv = dbAvailable && catalogueNode.Checked;
                int img;
                // Icon keys from imgl16: Default server type uses 7 or 10, shared catalogues 6 or
                // 9, other local ones 5 or 8. The second value of each pair is used when the node
                // is unchecked or the database is unavailable.
                if (ci.DBInfo.ServerType == FirebirdSql.Data.FirebirdClient.FbServerType.Default)
                    img = isActiv ? 7 : 10;
                else
                    if (ci.DBInfo.Shared)
                        img = isActiv ? 6 : 9;
                else
                        img = isActiv ? 5 : 8;
                catalogueNode.ImageIndex = catalogueNode.SelectedImageIndex = img;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        private void UpdateImageList()
        {
            // Each 16x16 icon is redrawn 6 px from the left on a 22x16 canvas (6 + 16 = 22). Keys
            // and order are kept, so existing ImageIndex values still point at the same pictures.
            var offset = new Point(6, 0);
            var imageSize = new Size(22, 16);
            var imgl = new ImageList
            {
                ColorDepth = ColorDepth.Depth32Bit,
                ImageSize = imageSize
            };
            foreach (var key in tvGroups.ImageList.Images.Keys)
            {
                var bmp = new Bitmap(imageSize.Width, imageSize.Height);
                var g = Graphics.FromImage(bmp);
                g.DrawImage(tvGroups.ImageList.Images[key], offset);
                g.Dispose();
                imgl.Images.Add(key, bmp);
            }
            tvGroups.ImageList = imgl;
        }

        public void EditEntry(Entry entry, bool isNewEntry)
        {
            if (entry == null) return;
            var ci = SelectedCatalogInfo;
            if (entry.EntryType == Entry.Entries.Catalogue)
            {
                using (var frm = new frmAutoTextGroupEditor())
                {
                    frm.IsNewEntry = isNewEntry;
                    frm.SetDbInfo(ci.DBInfo.Database, entry.Id);
                    frm.ShowDialog();
                    // Cancelling a new catalogue removes it again.
                    if (isNewEntry && frm.DialogResult == DialogResult.Cancel)
                        Catalogues.Instance.DeleteCatalogue(ci);
                }
            }
            else if (entry.EntryType == Entry.Entries.Group)
            {
                using (var frm = new frmAutoTextGroupEditor())
                {
                    // A transaction is opened here only for existing entries. For a new entry, the
                    // rollback or commit below applies to whatever transaction is current.
                    if (!isNewEntry)
                        SavePointManager.Instance.CreateTransaction(ci);
                    frm.IsNewEntry = isNewEntry;
                    frm.SetDbInfo(ci.DBInfo.Database, entry.Id);
                    frm.ShowDialog();
                    if (frm.DialogResult == DialogResult.Cancel)
                        SavePointManager.Instance.RollbackTransaction();
                    else
                    {
                        // The backup of an embedded catalogue is taken before the commit.
                        if (ci.DBInfo.ServerType == FirebirdSql.Data.FirebirdClient.FbServerType.Embedded)
                            new BackupManager().MakeBackup(ci);
                        SavePointManager.Instance.CommitTransaction();
                        SelectedEntryId = entry.Id;
                    }
                }
                // Reloads the cache so that the refill below shows the edited group.
                ci.Cache.UpdateDict(null);
            }
            FillGroupsTreeView();
            Catalogues.Instance.CheckExportingSharedCatalogues();
        }

        private void tvGroups_AfterSelect(object sender, TreeViewEventArgs e)
        {
            OnSelectedChanged();
            UpdateCatalogueIcon();
        }

        private void tvGroups_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // A click within the system double-click time, or a double-click that opens the
            // editor, would also toggle the node; both are cancelled here. _manuallyExpanded lets
            // the programmatic Expand after a refill through. All three flags are cleared, so each
            // one covers a single expand or collapse.
            e.Cancel = !_manuallyExpanded && (_preventExpand || _doubleClicked);
            _preventExpand = false;
            _doubleClicked = false;
            _manuallyExpanded = false;
        }

        private void tvGroups_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Same rule as BeforeCollapse: a fast second click or a double-click does not expand
            // the node, unless the refill has just set _manuallyExpanded.
            e.Cancel = !_manuallyExpanded && (_preventExpand || _doubleClicked);
            _preventExpand = false;
            _doubleClicked = false;
            _manuallyExpanded = false;
        }

        private void tvGroups_MouseDown(object sender, MouseEventArgs e)
        {
            // Milliseconds since the previous press. For example, presses 300 ms apart with a 500
            // ms system setting set _preventExpand.
            int sinceLastMouseDown = (int)DateTime.Now.Subtract(_lastMouseDown).TotalMilliseconds;
            _preventExpand = sinceLastMouseDown < SystemInformation.DoubleClickTime;
            _lastMouseDown = DateTime.Now;
        }

        private void tbtnNewGroup_Click(object sender, EventArgs e) => CreateGroup();

        private void tbtnEditGroup_Click(object sender, EventArgs e) => EditGroup();

        private void tbtnDuplicate_Click(object sender, EventArgs e) => DuplicateGroup();

        private void tbtnDeleteGroup_Click(object sender, EventArgs e) => DeleteGroup();

        private void tvGroups_KeyUp(object sender, KeyEventArgs e) => FocusChanged?.Invoke(this, EventArgs.Empty);

        private void tvGroups_AfterCheck(object sender, TreeViewEventArgs e)
        {
        }

        private void tvGroups_ItemDrag(object sender, ItemDragEventArgs e)
        {
            var item = e.Item as TreeNode;
            // Catalogue roots cannot be dragged.
            if (item.Name != "0")   //Not for Catalogues
                DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void tvGroups_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private TreeNode GetRootNode(TreeNode node)
        {
            while (node != null && node.Parent != null)
                node = node.Parent;
            return node;
        }

        private static bool IsNodeOrDescendant(TreeNode node, TreeNode ancestor)
        {
            for (; node != null; node = node.Parent)
                if (node == ancestor) return true;
            return false;
        }

        private void tvGroups_DragDrop(object sender, DragEventArgs e)
        {
            var point = (sender as TreeView).PointToClient(new Point(e.X, e.Y));
            var dropNode = (sender as TreeView).GetNodeAt(point);
            if (dropNode == null) return;
            if (e.Data.GetDataPresent(typeof(TreeNode))) //Move TreeNodes
            {
                var dragNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;
                // The move is allowed only within the same catalogue and not onto the dragged node
                // itself or one of its descendants.
                if (GetRootNode(dropNode) == GetRootNode(dragNode) && !IsNodeOrDescendant(dropNode, dragNode))
                {
                    var ci = Catalogues.Instance.GetCatalogueInfoByName(dragNode.Tag as string);
                    var entry = ci.DB.ReadEntryById(dragNode.Name);
                    // Dropping onto a catalogue node sets ParentId 0, making the group top-level.
                    entry.ParentId = int.Parse(dropNode.Name);
                    ci.DB.UpdateEntry(entry, null);
                    ci.Cache.UpdateDict(null);
                    FillGroupsTreeView();
                }
            }
            else if (e.Data.GetDataPresent(typeof(ListViewItem)))
            {//Move Entries
                // List items are moved only into the catalogue of the currently selected node.
                if (GetRootNode(dropNode) == GetRootNode(tvGroups.SelectedNode))
                {
                    var item = e.Data.GetData(typeof(ListViewItem)) as ListViewItem;
                    var entry = SelectedCatalogInfo.DB.ReadEntryById(item.Name);
                    entry.ParentId = int.Parse(dropNode.Name);
                    SelectedCatalogInfo.DB.UpdateEntry(entry, null);
                    SelectedCatalogInfo.Cache.UpdateDict(null);
                    FillGroupsTreeView();
                }
            }
        }

        private void tvGroups_DragOver(object sender, DragEventArgs e)
        {
            bool allowed = false;
            var point = (sender as TreeView).PointToClient(new Point(e.X, e.Y));
            var dropNode = (sender as TreeView).GetNodeAt(point);
            if (e.Data.GetDataPresent(typeof(TreeNode))) //Move TreeNodes
            {
                var dragNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;
                // Over empty space GetRootNode(null) returns null, which never equals the dragged
                // node's root, so the drop is refused.
                allowed = GetRootNode(dropNode) == GetRootNode(dragNode) && !IsNodeOrDescendant(dropNode, dragNode);
            }
            else if (e.Data.GetDataPresent(typeof(ListViewItem))) //Move Entries
                allowed = GetRootNode(dropNode) == GetRootNode(tvGroups.SelectedNode) && tvGroups.SelectedNode != dropNode;
            e.Effect = allowed ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void tvGroups_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            UpdateCatalogueIcon();
            FocusChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateCatalogueIcon()
        {
            var node = tvGroups.SelectedNode;
            // The check state is written to the database only when it differs from the stored
            // value. The catalogue icon is refreshed after that.
            if (!_loading && node != null
                && SelectedCatalogInfo.GetIsDatabaseAvailable(ErrorDisplayType.DoNotShowErrorMessage))
            {
                var entry = SelectedCatalogInfo.DB.ReadEntryById(node.Name);
                if (entry.Checked != node.Checked)
                {
                    entry.Checked = node.Checked;
                    SelectedCatalogInfo.DB.UpdateEntry(entry, null);
                }
                if (node.Name == Catalogue.DefaultIdAsString)   //Update Catalogue Icon
                    UpdateCatalogueNodeImage(node);
            }
        }

        private void tvGroups_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var entry = SelectedCatalogInfo.Cache.ReadEntryById(tvGroups.SelectedNode.Name);
            if (entry != null)
            {
                // Marks the double-click so the expand or collapse it triggers is cancelled.
                _doubleClicked = true;
                EditEntry(entry, false);
            }
        }

        private void miImportFromCSVFile_Click(object sender, EventArgs e)
        {
            CSVImportClicked?.Invoke(this, EventArgs.Empty);
        }

        private void miImportList_Click(object sender, EventArgs e)
        {
            ListImportClicked?.Invoke(this, EventArgs.Empty);
        }

        private void tmiImport_ButtonClick(object sender, EventArgs e)
        {
            tmiImport.ShowDropDown();
        }

        private void tsMain_SizeChanged(object sender, EventArgs e)
        {
            // Debounce: the style is re-evaluated one interval (1000 ms) after the last resize.
            tmrControlStyle.Enabled = true;
        }

        private void tmrControlStyle_Tick(object sender, EventArgs e)
        {
            tmrControlStyle.Enabled = false;
            // Falls back to icons only while some items overflow.
            if (tsMain.OverflowButton.Visible)
                tsMain.Items.Cast<ToolStripItem>()
                    .ToList().ForEach(i =>                        
                        i.DisplayStyle = ToolStripItemDisplayStyle.Image);
        }

        public void ShowButtonText()
        {
            tmrControlStyle.Enabled = false;
            tsMain.Items.Cast<ToolStripItem>()
                .ToList().ForEach(i => i.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText);
        }
    }
}
