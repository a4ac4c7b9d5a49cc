using TalvoVik.Classes;
using TalvoVik.Classes._General;
using TalvoVik.Classes.AutoText;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace TalvoVik
{
    /// <summary>
    /// View, show the Entries (From SelectedGroup)
    /// </summary>
    public partial class EntriesView : UserControl, IEntriesView
    {

        #region Properties

        public event EventHandler SelectedChanged;

        public event EventHandler FocusChanged;

        public event EventHandler ItemCountChanged;

        private bool DisallowCheckedStatusChange;

        private bool _loading;

        public int SelectedEntryId { get; private set; }

        public ListView.ColumnHeaderCollection lvEntriesColumns
        {
            get { return lvEntries.Columns; }
        }

        public IGroupView GroupView { get; set; }

        #endregion

        #region Construktor, Dispose, Load
        public EntriesView()
        {
            InitializeComponent();

            UpdateControls();

            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            lblCaption.Font = new Font(Font.FontFamily, 9.0f, FontStyle.Bold);
        }
        #endregion

        #region Helper

        public void ClearList()
        {
            _loading = true;
            lvEntries.Items.Clear();
            _loading = false;
        }

        protected virtual void OnItemCountChanged()
        {
            ItemCountChanged?.Invoke(this, EventArgs.Empty);
        }

        public int ItemCount()
        {
            return lvEntries.Items.Count;
        }


        public void FillEntriesListView(List<string> selectedNames = null)
        {
            // Suppresses the check handlers while items are added with their stored Checked state,
            // so filling the list never writes back to the database.
            _loading = true;

            lvEntries.Items.Clear();
            CatalogueInfo catalogInfo = GroupView.SelectedCatalogInfo;
            EntryCache cache = catalogInfo.Cache;

            lvEntries.BeginUpdate();
            // Only AutoText children are listed. Other entry types in the same group are skipped
            // below.
            List<int> subEntryIds = catalogInfo.Cache.GetSubEntryIds(GroupView.SelectedEntryId, EntryCache.FilterType.Filtered, EntryCache.SubEntryOrdering.Unordered);
            foreach (int subEntryId in subEntryIds)
            {
                if (cache.UnfilteredDict[subEntryId].EntryType != Entry.Entries.AutoText)
                    continue;

                Entry subEntry = cache.UnfilteredDict[subEntryId];
                ListViewItem item = new ListViewItem(subEntry.Description)
                {
                    Checked = subEntry.Checked,
                    Name = subEntry.Id.ToString()
                };
                item.SubItems.Add(subEntry.AutoText);
                item.SubItems.Add(subEntry.GetHotKeyFormatted(Entry.HotKeyInclusion.ExcludeNone));
                item.SubItems.Add(subEntry.Content.Type.ToString());
                item.SubItems.Add(subEntry.EntryComment);

                // These image indexes follow the key order in imgl16 (0, 1, 2). Any other content
                // type gets no icon.
                switch (subEntry.Content.Type)
                {
                    case Classes.Content.Types.Text:
                        item.ImageIndex = 0;
                        break;

                    case Classes.Content.Types.RTF:
                        item.ImageIndex = 1;
                        break;

                    case Classes.Content.Types.HTML:
                        item.ImageIndex = 2;
                        break;
                }
                lvEntries.Items.Add(item);
            }
            lvEntries.EndUpdate();


            // Item names hold entry ids as strings, so the caller passes ids to restore the
            // selection.
            if (selectedNames != null && selectedNames.Count > 0)
            {
                foreach (ListViewItem lvi in lvEntries.Items)
                {
                    if (selectedNames.Contains(lvi.Name))
                        lvi.Selected = true;
                    else
                        lvi.Selected = false;
                }
            }

            // If none of the requested ids survived, the first row is selected so the edit buttons
            // stay usable.
            if (lvEntries.Items.Count > 0 && lvEntries.SelectedItems.Count == 0)
            {
                lvEntries.Items[0].Selected = true;
            }

            // SelectedChanged is raised here explicitly because _loading is still set. It fires
            // even if the selected id did not change.
            OnItemCountChanged();
            OnSelectedChanged();
            _loading = false;
        }

        private void EditEntry(Entry entry, bool isNewEntry)
        {
            if (entry == null)
                return;

            // Save the currently selected
            CatalogueInfo catalogueInfo = GroupView.SelectedCatalogInfo;
            // This remembers the selection so it can be restored if the dialog is cancelled.
            List<string> selectedIds = lvEntries.Items
                .Cast<ListViewItem>()
                .Where(item => item.Selected)
                .Select(item => item.Name)
                .ToList();

            // All entries are editable, in addtion create requires
            // an available id
            List<int> availableEntryIds = new List<int> { entry.Id };
            if (!isNewEntry)
            {
                // For an existing entry, the editor can step through all AutoText siblings sorted
                // by description.
                availableEntryIds = catalogueInfo.Cache.GetSubEntryIds(entry.ParentId, EntryCache.FilterType.Filtered, EntryCache.SubEntryOrdering.Unordered)
                    .Where(x => catalogueInfo.Cache.UnfilteredDict[x].EntryType == Entry.Entries.AutoText)
                    .ToList()
                    .OrderBy(x => catalogueInfo.Cache.UnfilteredDict[x].Description)
                    .ToList();

                    
                // The savepoint is opened before the dialog so that Cancel can roll back every
                // change made in it.
                SavePointManager.Instance.CreateTransaction(catalogueInfo);
            }

            using (frmAutoTextEntryEditor frmEdit = new frmAutoTextEntryEditor())
            {
                frmEdit.IsNewEntry = isNewEntry;
                frmEdit.AvailableEntryIds = availableEntryIds;

                frmEdit.SetDbInfo(catalogueInfo.DBInfo.Database, entry.Id);
                if (frmEdit.ShowDialog() == DialogResult.Cancel)
                {
                    // Rollback the TR
                    SavePointManager.Instance.RollbackTransaction();
                }
                else
                {
                    // Embedded databases are backed up after OK and before the commit.
                    if (GroupView.SelectedCatalogInfo.DBInfo.ServerType == FbServerType.Embedded)
                        new TalvoVik.Classes._General.BackupManager().MakeBackup(GroupView.SelectedCatalogInfo);

                    // After OK, the edited entry becomes the selection. After Cancel, the earlier
                    // selection is kept.
                    selectedIds = new List<string> { entry.Id.ToString() };
                    SavePointManager.Instance.CommitTransaction();
                }

                // The list is rebuilt from the cache, so the cache must be refreshed first.
                catalogueInfo.Cache.UpdateDict(null);
                FillEntriesListView(selectedIds);
                Catalogues.Instance.CheckExportingSharedCatalogues();
            }
        }

        protected virtual void OnSelectedChanged()
        {
            UpdateControls();

            // -1 means nothing is selected. MultiSelect is off, so SelectedItems[0] is the only
            // selection.
            SelectedEntryId = -1;
            if (lvEntries.SelectedItems.Count > 0)
                SelectedEntryId = Convert.ToInt32(lvEntries.SelectedItems[0].Name);

            if (SelectedChanged != null)
                SelectedChanged(this, EventArgs.Empty);
        }

        private void lvEntries_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSelectedChanged();
        }

        private void UpdateControls()
        {
            // New stays enabled at all times. Every other action needs a selected row.
            tbtnDeleteEntry.Enabled = miDelete.Enabled =
            miDuplicate.Enabled = tbtnDuplicate.Enabled =
            miCopyToClipboard.Enabled = tbtnCopyToClipboard.Enabled =
            miEdit.Enabled = tbtnEditEntry.Enabled = lvEntries.SelectedItems.Count > 0;
        }

        private Entry GetSelectedEntry()
        {
            Entry entry = null;
            if (lvEntries.SelectedItems.Count > 0)
                entry = GroupView.SelectedCatalogInfo.Cache.ReadEntryById(lvEntries.SelectedItems[0].Name);
            return entry;
        }

        private void lvEntries_MouseDown(object sender, MouseEventArgs e)
        {
            // While the second press of a double-click is down, ItemCheck keeps the current value,
            // so a double-click does not toggle the checkbox. A click on the box and the keyboard
            // still toggle it.
            DisallowCheckedStatusChange = e.Clicks > 1;
        }

        private void lvEntries_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The flag is cleared before the modal editor opens, because MouseUp may not reach the
            // list.
            DisallowCheckedStatusChange = false;
            EditEntry(GetSelectedEntry(), false);
        }

        private void lvEntries_MouseUp(object sender, MouseEventArgs e)
        {
            DisallowCheckedStatusChange = false;
        }

        private void lvEntries_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // During a refill the check state comes from the data and must not be overridden.
            if (_loading)
                return;

            if (DisallowCheckedStatusChange)
                e.NewValue = e.CurrentValue;
        }

        #endregion

        #region Public Methods

        public void CreateEntry()
        {
            // Without a catalogue (the last one removed) there is nothing to add to.
            if (GroupView.SelectedCatalogInfo == null)
                return;

            if (GroupView.SelectedCatalogInfo.DBInfo.ServerType == FbServerType.Embedded)
                new TalvoVik.Classes._General.BackupManager().MakeBackup(GroupView.SelectedCatalogInfo);

            // Falls Demoversion und mehr als AnzahlEntriesDemoversion, keinen Entry hinzufügen können
            CatalogueInfo catInfo = GroupView.SelectedCatalogInfo;
            // The trial limit counts AutoText entries across the whole catalogue, not just this
            // group. With 5 or more, nothing can be added.
            if (!App.Instance.LManager.Valid)
            {
                if (catInfo.Cache.UnfilteredDict.Count(e => e.Value.EntryType == Entry.Entries.AutoText) >= 5)
                {
                    MessageBox.Show(Languages.GlobalStrings.InDerDemoVersionKönnen, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            Entry entry = new Entry(GroupView.SelectedEntryId, Entry.Entries.AutoText);
            // The row is created before the dialog so the editor has a real id to load.
            entry = catInfo.DB.CreateEntry(entry, false);
            EditEntry(entry, true);
        }

        public void EditEntry()
        {
            EditEntry(GetSelectedEntry(), false);
        }

        public void DuplicateEntry()
        {
            if (GroupView.SelectedCatalogInfo.DBInfo.ServerType == FbServerType.Embedded)
                new TalvoVik.Classes._General.BackupManager().MakeBackup(GroupView.SelectedCatalogInfo);

            // Falls Demoversion und mehr als AnzahlEntriesDemoversion, keinen Entry duplizieren können
            CatalogueInfo catInfo = GroupView.SelectedCatalogInfo;
            if (!App.Instance.LManager.Valid)
            {
                // Duplicating is subject to the same trial limit as creating.
                if (catInfo.Cache.UnfilteredDict.Count(e => e.Value.EntryType == Entry.Entries.AutoText) >= 5)
                {
                    MessageBox.Show(Languages.GlobalStrings.InDerDemoVersionKönnen, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            Entry oldEntry = GetSelectedEntry();
            int entryId = oldEntry.Id;
            // The source is read from the database rather than the cache, so the copy reflects the
            // stored state.
            Entry fromEntry = catInfo.DB.ReadEntryById(entryId, null);
            string ser = fromEntry.Serialize();

            var subEntryNames = catInfo.Cache.GetSubEntryNames(GroupView.SelectedEntryId, Entry.Entries.AutoText);

            // A serialize/deserialize round trip gives a separate Entry object. Only the id,
            // content and description are replaced afterwards.
            Entry toEntry = Entry.Deserialize(ser);
            // A failed insert has been reported and gives null; nothing is copied then.
            var created = catInfo.DB.CreateEntry(new Entry(GroupView.SelectedEntryId, Entry.Entries.AutoText), false);
            if (created == null)
                return;
            toEntry.Id = created.Id;
            toEntry.Content = fromEntry.Content;
            // The description is made unique against the names of the sibling AutoText entries.
            toEntry.Description = Entry.GetNameOfDuplicate(subEntryNames, toEntry.Description);
            catInfo.DB.UpdateEntry(toEntry, SavePointManager.Instance.GetCurrentTransaction());
            SavePointManager.Instance.CommitTransaction();

            catInfo.Cache.UpdateDict(null);
            FillEntriesListView(new List<string> { toEntry.Id.ToString() });
            Catalogues.Instance.CheckExportingSharedCatalogues();
        }

        public void DeleteEntry()
        {
            // Only Yes continues. No, Cancel and closing the box all abort.
            if (MessageBox.Show(Languages.GlobalStrings.MarkiertenEintragWirklichLöschen, Languages.GlobalStrings.Bestätigung, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            if (GroupView.SelectedCatalogInfo.DBInfo.ServerType == FbServerType.Embedded)
                new TalvoVik.Classes._General.BackupManager().MakeBackup(GroupView.SelectedCatalogInfo);

            int entryId;
            if (int.TryParse(lvEntries.SelectedItems[0].Name, out entryId))
            {
                // count is the index of the last row before the delete.
                int count = lvEntries.Items.Count - 1;
                int i = lvEntries.SelectedItems[0].Index;
                
                GroupView.SelectedCatalogInfo.DB.DeleteEntryById(entryId);
                // The neighbour to select is the next row, or the previous one if the last row was
                // deleted. With 3 rows and row 2 deleted: count = 2, i = 1. With one row: i = -1,
                // so the list is refilled with no selection.
                i = (i >= count) ? (i - 1) : (i + 1);
                // The list has not been refilled yet, so index i still refers to the old rows.
                if (i >= 0 && i <= count && int.TryParse(lvEntries.Items[i].Name, out entryId))
                {
                    FillEntriesListView(new List<string> { entryId.ToString() });
                }
                else
                {
                    FillEntriesListView(new List<string>());
                }
            }
            Catalogues.Instance.CheckExportingSharedCatalogues();

        }

        public void CopyToClipboard()
        {
            // The entry is read by SelectedEntryId, which OnSelectedChanged keeps in sync with the
            // list.
            Entry selectedEntry = GroupView.SelectedCatalogInfo.DB.ReadEntryById(SelectedEntryId, null);
            ObjectManager objectManager = new ObjectManager(GroupView.SelectedCatalogInfo, 7, 0);
            Classes.Content cont = objectManager.GetUserSelection(selectedEntry.Content, null, null);

            selectedEntry.SendOptions.GetSendMethod(selectedEntry.Content.Type);

            // Only the content returned by GetUserSelection is placed on the clipboard.
            AutoTextClipboardHelper.SetClipboard(cont);
        }

        #endregion

        #region Events

        private void tbtnNewEntry_Click(object sender, EventArgs e)
        {
            CreateEntry();
        }

        private void tbtnEditEntry_Click(object sender, EventArgs e)
        {
            EditEntry();
        }

        private void tbtnDuplicate_Click(object sender, EventArgs e)
        {
            DuplicateEntry();
        }

        private void tbtnCopyToClipboard_Click(object sender, EventArgs e)
        {
            CopyToClipboard();
        }

        private void tbtnDeleteEntry_Click(object sender, EventArgs e)
        {
            DeleteEntry();
        }

        private void lvEntries_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (_loading)
                return;

            // A write happens only when the checkbox differs from the cached state. During a
            // double-click the check is put back: Mono toggles it then and ignores the NewValue
            // that ItemCheck sets.
            Entry entry = GroupView.SelectedCatalogInfo.Cache.ReadEntryById(e.Item.Name);
            if (DisallowCheckedStatusChange)
            {
                e.Item.Checked = entry.Checked;
            }
            else if (e.Item.Checked != entry.Checked)
            {
                // The entry is reread from the database so that only Checked changes on the stored
                // row. It is written without a transaction.
                entry = GroupView.SelectedCatalogInfo.DB.ReadEntryById(e.Item.Name);
                entry.Checked = e.Item.Checked;
                GroupView.SelectedCatalogInfo.DB.UpdateEntry(entry, null);
            }
        }

        private void lvEntries_Click(object sender, EventArgs e)
        {
            FocusChanged?.Invoke(this, EventArgs.Empty);
        }

        private void lvEntries_KeyUp(object sender, KeyEventArgs e)
        {
            FocusChanged?.Invoke(this, EventArgs.Empty);
        }

        private void lvEntries_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The ListViewItem itself is the drag data, offered as a move.
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        #endregion
    }
}
