using TalvoVik.Classes;
using TalvoVik.Classes._General;
using TalvoVik.Languages;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TalvoVik.UserControls.Objects
{
    public partial class ObjectsNotInUseView : UserControl
    {
        public string FilterText
        {
            set
            {
                _filterText = value;
                // Setting the filter rebuilds both lists and reselects a type.
                FillLvTypes();
            }
        }

        public EventHandler<int> OnTotalCountChanged { get; set; }

        public int SplitterDistance 
        { 
            get { return pnlMain.SplitterDistance; }
            set { pnlMain.SplitterDistance = value; }
        }

        private CatalogueInfo _catalogueInfo;
        private string _filterText = "";

        public ObjectsNotInUseView()
        {
            InitializeComponent();
        }

        public void Update(CatalogueInfo catalogueInfo)
        {
            _catalogueInfo = catalogueInfo;
            FillLvTypes();
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The 25 pixels leave room beside the single column so it fits within the panel.
            lvTypes.Columns[0].Width = pnlMain.Panel1.Width - 25;
            lvUsage.Columns[0].Width = pnlMain.Panel2.Width - 25;
        }

        private void FillLvTypes()
        {
            int totalCount = 0;
            lvUsage.Items.Clear();
            lvTypes.Items.Clear();
            foreach (Classes.DataTypes dt in Data.GetDataTypes())
            {
                int count = GetMatchingObjectsCount(dt);
                lvTypes.Items.Add(new ListViewItem { Text = $"{Data.GetDescription(dt)}" + $" ({count})", Tag = dt });
                totalCount += count;
            }
            foreach (ListViewItem item in lvTypes.Items)
            {
                // Selects the first type whose count is not zero, judged by the "(0)" text suffix.
                // This assumes no description itself ends that way.
                if (!item.Text.EndsWith("(0)"))
                {
                    item.Selected = true;
                    break;
                }
            }
            if (lvTypes.SelectedItems.Count == 0)
            {
                // If every count is zero, the first type is selected. This needs at least one data
                // type.
                lvTypes.Items[0].Selected = true;
            }
            // The total is the sum of the filtered per-type counts.
            OnTotalCountChanged?.Invoke(this, totalCount);
        }

        private bool MatchesFilter(string name)
        {
            // An empty filter matches everything. Otherwise it is a case-insensitive substring
            // match on the object name.
            return string.IsNullOrEmpty(_filterText) || name.ToUpper().Contains(_filterText.ToUpper());
        }

        /// <summary>
        /// Unlike FillLvTypes, this keeps the rows and selection and only rewrites the counts and
        /// total.
        /// </summary>
        public void UpdateLvTypes()
        {
            int totalCount = 0;
            foreach (ListViewItem item in lvTypes.Items)
            {
                var dt = (Classes.DataTypes)item.Tag;
                int count = GetMatchingObjectsCount(dt);
                item.Text = $"{Data.GetDescription(dt)}" + $" ({count})";
                totalCount += count;
            }
            OnTotalCountChanged?.Invoke(this, totalCount);
        }

        private void lvTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvTypes.SelectedItems.Count == 0 || !(lvTypes.SelectedItems[0].Tag is Classes.DataTypes))
                return;

            var dataType = (Classes.DataTypes)lvTypes.SelectedItems[0].Tag;
            lvUsage.Items.Clear();
            lvUsage.BeginUpdate();
            try
            {
                var om = new ObjectManager(_catalogueInfo);
                var objectInfos = om.GetObjectsOfDataType(Data.GetDbCompatibleDataTypeName(dataType), SavePointManager.Instance.GetCurrentTransaction());
                var allMarkersOfType = new HashSet<string>(objectInfos.Select(o => TextMarkManager.GetMarkerInfoAsString(o.Item1, o.Item2)));
                var entries = GetAutoTextEntries(_catalogueInfo.Cache, dataType).OrderBy(en => en.Description).ToList();
                entries.ForEach(en =>
                {
                    // A marker counts as used once any AutoText entry holds it. Top-level markers
                    // are already strings; sub-level ones are converted first. Removing an absent
                    // key does nothing.
                    en.ContainedMarkersTopLevel.ForEach((m) => allMarkersOfType.Remove(m));
                    en.ContainedMarkersSubLevels.ForEach((m) => allMarkersOfType.Remove(TextMarkManager.GetMarkerInfoAsString(m)));
                });
                var unusedMarkers = (from m in allMarkersOfType where MatchesFilter(TextMarkManager.GetObjectNameFromMarker(m)) select m).ToList();

                foreach (var markerText in unusedMarkers)
                {
                    lvUsage.Items.Add(new ListViewItem(markerText) { Tag = markerText, ImageIndex = 3 });
                }
            }
            finally
            {
                lvUsage.EndUpdate();
            }

            UpdateControlStatus();
        }

        private int GetMatchingObjectsCount(Classes.DataTypes dataType)
        {
            var om = new ObjectManager(_catalogueInfo);
            var objectInfos = om.GetObjectsOfDataType(Data.GetDbCompatibleDataTypeName(dataType), SavePointManager.Instance.GetCurrentTransaction());
            var allMarkersOfType = new HashSet<string>(objectInfos.Select(o => TextMarkManager.GetMarkerInfoAsString(o.Item1, o.Item2)));
            var entries = GetAutoTextEntries(_catalogueInfo.Cache, dataType).ToList();
            entries.ForEach(en =>
                {
                    en.ContainedMarkersTopLevel.ForEach((m) => allMarkersOfType.Remove(m));
                    en.ContainedMarkersSubLevels.ForEach((m) => allMarkersOfType.Remove(TextMarkManager.GetMarkerInfoAsString(m)));
                });
            // This must match the rows built in lvTypes_SelectedIndexChanged, or a type's count
            // will differ from its list.
            return (from m in allMarkersOfType where MatchesFilter(TextMarkManager.GetObjectNameFromMarker(m)) select m).Count();
        }

        private List<Entry> GetAutoTextEntries(EntryCache cache, Classes.DataTypes dataType)
        {
            // Walks every level below root 0, unfiltered, and keeps only AutoText entries.
            return (from subEntryId in cache.GetSubEntryIdsAllLevels(Entry.cCatalogueId, EntryCache.FilterType.Unfiltered)
                        select _catalogueInfo.Cache.ReadEntryById(subEntryId)
                    into node
                        where node.EntryType == Entry.Entries.AutoText
                        select node).ToList();
        }

        private void tbtnDeleteObject_Click(object sender, EventArgs e)
        {
            // Only embedded databases are backed up, and before the transaction opens.
            if (_catalogueInfo.DBInfo.ServerType == FbServerType.Embedded)
            {
                new BackupManager().MakeBackup(_catalogueInfo);
            }
            // The button is enabled only with exactly one selected row (see UpdateControlStatus),
            // so index 0 exists.
            var selectedItem = lvUsage.SelectedItems[0];
            SavePointManager.Instance.CreateTransaction(_catalogueInfo);
            try
            {
                int id = TextMarkManager.GetObjectIdFromMarker((string)selectedItem.Tag);
                if (!new ObjectManager(_catalogueInfo).DeleteObjectsById(id))
                {
                    // The database refused the delete and DeleteObjectsById has shown why: the
                    // object is still stored, so its row stays.
                    SavePointManager.Instance.RollbackTransaction();
                    return;
                }
                SavePointManager.Instance.CommitTransaction();
            }
            catch (Exception ex)
            {
                SavePointManager.Instance.RollbackTransaction();
                // The object is still stored, so its row stays and the failure is shown.
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                MessageBox.Show(this, ex.Message, GlobalStrings.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The index is taken before removal. If the last row was deleted, step back one: with
            // 3 rows, deleting index 2 leaves 2, so 2 becomes 1.
            int selection = lvUsage.Items.IndexOf(selectedItem);
            lvUsage.Items.Remove(selectedItem);
            if (lvUsage.Items.Count > 0)
            {
                if (selection >= lvUsage.Items.Count)
                {
                    selection--;
                }
                lvUsage.Items[selection].Selected = true;
            }
            UpdateLvTypes();
            UpdateControlStatus();
            Catalogues.Instance.CheckExportingSharedCatalogues();
        }

        private void UpdateControlStatus()
        {
            tbtnDeleteObject.Enabled = lvUsage.SelectedItems.Count == 1;
        }

        private void lvUsage_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlStatus();
        }
    }
}
