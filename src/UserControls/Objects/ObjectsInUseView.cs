using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Classes._General;
using TalvoVik.Forms;
using TalvoVik.Forms.Input;
using TalvoVik.Languages;
using TalvoVik.Properties;

namespace TalvoVik.UserControls.Objects
{
  public partial class ObjectsInUseView : UserControl
  {
    private CatalogueInfo _catalogueInfo;

    public string FilterText
    {
      set
      {
        _filterText = value;
        // Every change of the filter rebuilds both lists and selects a type again.
        FillLvTypes();
      }
    }

    private string _filterText = "";

    /// <summary>
    /// Raised with the sum of the per-type counts after every fill or relabel.
    /// </summary>
    public EventHandler<int> OnTotalCountChanged { get; set; }

    private bool MatchesFilter(string name)
    {
      // Matching is case-insensitive, and an empty filter matches every name.
      return string.IsNullOrEmpty(_filterText) || name.ToUpper().Contains(_filterText.ToUpper());
    }

    public int SplitterDistance
    {
      get
      {
        return pnlMain.SplitterDistance;
      }

      set
      {
        pnlMain.SplitterDistance = value;
      }
    }

    public ObjectsInUseView()
    {
      InitializeComponent();
    }

    public void Update(CatalogueInfo catalogueInfo)
    {
      _catalogueInfo = catalogueInfo;
      FillLvTypes();
    }

    private void RefreshListViews(string selectedMarker, string selectedText)
    {
      int oldSelectedIndex = lvTypes.SelectedIndices[0];
      FillLvTypes();
      // Reselecting by the old index relies on GetDataTypes returning the types in the same order.
      lvTypes.Items[oldSelectedIndex].Selected = true;

      // The first row of the group headed by the given marker whose text ends with the given text
      // is selected.
      ListViewItem itemToSelect = lvUsage.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Group?.Header == selectedMarker && i.Text.EndsWith(selectedText));
      if (itemToSelect != null)
      {
        lvUsage.EnsureVisible(itemToSelect.Index);
        itemToSelect.Selected = true;
      }
    }

    private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
    {
      lvTypes.Columns[0].Width = pnlMain.Panel1.Width - 25;
      lvUsage.Columns[0].Width = pnlMain.Panel2.Width - 25;
    }

    private void FillLvTypes()
    {
      int totalCount = 0;
      lvUsage.Items.Clear();
      lvTypes.Items.Clear();
      foreach (DataTypes dataType in Data.GetDataTypes())
      {
        int countOfObjects = GetMatchingObjectsCount(dataType);
        lvTypes.Items.Add(new ListViewItem()
        {
          Text = Data.GetDescription(dataType) + string.Format(" ({0})", countOfObjects),
          Tag = dataType
        });
        totalCount += countOfObjects;
      }

      foreach (ListViewItem item in lvTypes.Items)
      {
        // The label of a type with objects never ends in "(0)". For example, a count of 10 gives
        // "(10)".
        if (!item.Text.EndsWith("(0)"))
        {
          // Selecting raises SelectedIndexChanged, which refills lvUsage for this type.
          item.Selected = true;
          break;
        }
      }

      if (lvTypes.SelectedItems.Count == 0)
      {
        // When every count is zero the first type is selected. This needs GetDataTypes to return
        // at least one type.
        lvTypes.Items[0].Selected = true;
      }

      OnTotalCountChanged?.Invoke(this, totalCount);
    }

    /// <summary>
    /// Relabels the items in place without clearing them, so the current selections in both lists
    /// stay as they are.
    /// </summary>
    private void UpdateLvTypes()
    {
      int totalCount = 0;
      foreach (ListViewItem item in lvTypes.Items)
      {
        DataTypes dataType = (DataTypes)item.Tag;
        int countOfObjects = GetMatchingObjectsCount(dataType);

        item.Text = Data.GetDescription(dataType) + string.Format(" ({0})", countOfObjects);
        totalCount += countOfObjects;
      }

      OnTotalCountChanged?.Invoke(this, totalCount);
    }

    private void lvTypes_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (lvTypes.SelectedItems.Count > 0)
      {
        object tag = lvTypes.SelectedItems[0].Tag;
        if (tag is DataTypes)
        {
          DataTypes selectedDataType = (DataTypes)tag;

          lvUsage.Items.Clear();
          lvUsage.Groups.Clear();
          // finally always pairs EndUpdate with BeginUpdate, even when the lookup throws.
          lvUsage.BeginUpdate();
          try
          {
            //Alle Makervarianten des gewählten Typs durchsuchen
            ObjectManager om = new ObjectManager(_catalogueInfo);
            ObjectNameManager onm = new ObjectNameManager(_catalogueInfo);
            // Holds the marker strings of all objects of the selected type, read in the current
            // transaction.
            HashSet<string> allMarkersOfType = new HashSet<string>
            (
              om.GetObjectsOfDataType(Data.GetDbCompatibleDataTypeName(selectedDataType), SavePointManager.Instance.GetCurrentTransaction())
                .Select(o => TextMarkManager.GetMarkerInfoAsString(o.Item1, o.Item2))
            );

            void Add(string marker, string lvItemText, object groupTag, object lvItemTag, int imageIndex)
            {
              //ListViewGroup
              List<ListViewGroup> groups = lvUsage.Groups.Cast<ListViewGroup>().ToList();
              // Groups are keyed by header text, which is the marker string. Only the first Add
              // for a marker sets the group Tag, and EditObject later reads that Tag as the
              // content type.
              if (!groups.Any(g => g.Header == marker))
              {
                ListViewGroup newGroup = new ListViewGroup
                {
                  Header = marker,
                  Tag = groupTag
                };
                lvUsage.Groups.Add(newGroup);
                groups = new List<ListViewGroup> { newGroup };
              }

              ListViewGroup groupFound = groups.First(g => g.Header == marker);

              //ListViewItem
              var newItem = lvUsage.Items.Add(lvItemText);
              newItem.Tag = lvItemTag;
              newItem.Group = groupFound;
              newItem.ImageIndex = imageIndex;
            }

            // Alle Einträge durchsuchen und passende auflisten
            List<Entry> allEntries = GetFilteredEntries(_catalogueInfo.Cache, selectedDataType).OrderBy(en => en.Description).ToList();
            HashSet<TextMarkManager.MarkerInfo> markerInfosAlreadyInList = new HashSet<TextMarkManager.MarkerInfo>();
            foreach (Entry entry in allEntries)
            {
              // Top-Level Marker
              foreach (string marker in entry.ContainedMarkersTopLevel)
              {
                if (allMarkersOfType.Contains(marker) &&
                  MatchesFilter(TextMarkManager.GetObjectNameFromMarker(marker)))
                {
                  // Text maps to 0, RTF to 1 and any other content type to 2. Index 3 is kept for
                  // sub-level rows.
                  int imageIndex = entry.Content.Type == Content.Types.Text ? 0 : entry.Content
                                     .Type == Content.Types.RTF
                                     ? 1
                                     : 2;
                  Add(marker, GlobalStrings.EingebettetIn + ": " + entry.Description, entry.Content.Type, entry.Id,
                    imageIndex);
                }
              }
            }

            foreach (Entry entry in allEntries)
            {
              // Sub-Level Marker
              foreach (TextMarkManager.MarkerInfo markerInfo in entry.ContainedMarkersSubLevels.Where(m =>
                m.DataType == selectedDataType && !markerInfosAlreadyInList.Contains(m) &&
                MatchesFilter(m.ObjectName)))
              {
                int parentId = onm.GetParentId(markerInfo.ObjectNameId, null);
                string parentName = onm.GetNameById(parentId, null);
                string parentText = TextMarkManager.GetMarkerInfoAsString(parentId, parentName);

                string markerInfoString = TextMarkManager.GetMarkerInfoAsString(markerInfo);
                // The Tag is the parent marker string, not a snippet id. UpdateControlStatus shows
                // the parent button because of this, and the group takes the content type of the
                // first snippet that creates it.
                Add(markerInfoString, GlobalStrings.EingebettetIn + ": " + parentText, entry.Content.Type, parentText, 3);

                // A sub-level marker shared by several snippets is listed once, under the first
                // snippet in description order.
                markerInfosAlreadyInList.Add(markerInfo);
              }
            }
          }
          finally
          {
            lvUsage.EndUpdate();
          }
        }
      }

      UpdateControlStatus();
    }

    private int GetMatchingObjectsCount(DataTypes dataType)
    {
      //Alle Makervarianten des gewählten Typs durchsuchen
      HashSet<string> matchingMarkers = new HashSet<string>();
      ObjectManager om = new ObjectManager(_catalogueInfo);
      List<(int, string)> objectsOfType = om.GetObjectsOfDataType(Data.GetDbCompatibleDataTypeName(dataType), SavePointManager.Instance.GetCurrentTransaction());
      HashSet<string> allMarkersOfType = new HashSet<string>(objectsOfType.Select(o => TextMarkManager.GetMarkerInfoAsString(o.Item1, o.Item2)));

      //In Bausteinen suchen -> Top-Level
      List<Entry> entries = GetFilteredEntries(_catalogueInfo.Cache, dataType);
      foreach (Entry entry in entries)
      {
        entry.ContainedMarkersTopLevel.Where(m => allMarkersOfType.Contains(m) && MatchesFilter(TextMarkManager.GetObjectNameFromMarker(m))).ToList().ForEach(m =>
        {
          matchingMarkers.Add(m);
        });

        //Sub-Level
        foreach (var m in entry.ContainedMarkersSubLevels.Where(m => m.DataType == dataType && MatchesFilter(m.ObjectName)))
        {
          matchingMarkers.Add(TextMarkManager.GetMarkerInfoAsString(m));
        }
      }

      // Each distinct marker string counts once, however many snippets embed it.
      return matchingMarkers.Count();
    }

    private List<Entry> GetFilteredEntries(EntryCache cache, DataTypes dataType)
    {
      List<Entry> entries = new List<Entry>();

      List<int> entryIdsAllLevels = cache.GetSubEntryIdsAllLevels(Entry.cCatalogueId, EntryCache.FilterType.Unfiltered);

      // Only AutoText entries are scanned, from all levels below root id 0.
      foreach (Entry entry in entryIdsAllLevels.Select(i => _catalogueInfo.Cache.ReadEntryById(i)).Where(en => en.EntryType == Entry.Entries.AutoText).ToList())
      {
        bool add = false;

        // Gibt es einen passenden Top-Level Marker?
        bool hasMatchingTopLevelMarker = entry.ContainedMarkersTopLevel.Any(m => MatchesFilter(TextMarkManager.GetObjectNameFromMarker(m)));
        if (hasMatchingTopLevelMarker)
        {
          add = true;
        }
        else
        {
          // Gibt es einen passenden Sub-Level Marker?
          bool hasMatchingSubLevelMarker = entry.ContainedMarkersSubLevels.Any(m => m.DataType == dataType && MatchesFilter(m.ObjectName));
          if (hasMatchingSubLevelMarker)
          {
            add = true;
          }
        }

        if (add)
        {
          entries.Add(entry);
        }
      }

      return entries.Distinct().ToList();
    }

    private void lvUsage_DoubleClick(object sender, EventArgs e)
    {
      if (lvUsage.SelectedItems.Count != 1)
        return;

      // Image indexes 0 to 2 mark rows whose Tag is a snippet id. Index 3 marks sub-level rows
      // whose Tag is the parent marker string. This check decides between the snippet editor and
      // the parent-object editor.
      if (lvUsage.SelectedItems[0].ImageIndex < 3)
        EditSelectedEntry();
      else
        tbtnEditParentObject_Click(null, EventArgs.Empty);
    }

    private void lvUsage_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode != Keys.Return)
        return;

      if (lvUsage.SelectedItems.Count != 1)
        return;

      if (lvUsage.SelectedItems[0].ImageIndex < 3)
        EditSelectedEntry();
      else
        tbtnEditParentObject_Click(null, EventArgs.Empty);
    }

    private void EditSelectedEntry()
    {
      if (lvUsage.SelectedItems.Count != 1)
        return;

      ListViewItem item = lvUsage.SelectedItems[0];
      // Sub-level rows of the group carry a parent marker instead of a snippet id and are left out.
      var all = item.Group.Items.Cast<ListViewItem>().Where(i => i.Tag is int).ToList();
      Entry entry = _catalogueInfo.Cache.ReadEntryById((int)item.Tag);
      // The editor gets every snippet id of the group, so it may change any of them. That is why
      // all snippet rows of the group are relabelled below.
      List<int> entryIds = all.Select(i => (int)i.Tag).ToList();

      // A cancelled dialog rolls back. On OK an embedded server is backed up first, and then the
      // transaction is committed.
      SavePointManager.Instance.CreateTransaction(_catalogueInfo);
      using (frmAutoTextEntryEditor f = new frmAutoTextEntryEditor() { IsNewEntry = false, AvailableEntryIds = entryIds })
      {
        f.SetDbInfo(_catalogueInfo.DBInfo.Database, entry.Id);
        if (f.ShowDialog() == DialogResult.Cancel)
        {
          SavePointManager.Instance.RollbackTransaction();
        }
        else
        {
          if (_catalogueInfo.DBInfo.ServerType == FirebirdSql.Data.FirebirdClient.FbServerType.Embedded)
          {
            new BackupManager().MakeBackup(_catalogueInfo);
          }
          SavePointManager.Instance.CommitTransaction();
        }

        // The cache is reread after both commit and rollback, so the descriptions match the
        // database.
        _catalogueInfo.Cache.UpdateDict();

        all.ForEach(i =>
        {
          i.Text = _catalogueInfo.Cache.ReadEntryById((int)i.Tag).Description;
        });

        Catalogues.Instance.CheckExportingSharedCatalogues();
        RefreshListViews(item.Group.Header, item.Text);
      }
    }

    private void tbtnEditObject_Click(object sender, EventArgs e)
    {
      ListViewItem item = lvUsage.SelectedItems[0];

      int objectNameId = TextMarkManager.GetObjectIdFromMarker(item.Group.Header);
      string newMarker = EditObject(objectNameId);

      // An empty marker means the object no longer exists under that name id, or the dialog was
      // not confirmed.
      if (string.IsNullOrEmpty(newMarker))
        return;

      lvUsage.SelectedItems[0].Group.Header = newMarker;
      RefreshListViews(newMarker, item.Text);
    }

    private void tbtnEditParentObject_Click(object sender, EventArgs e)
    {
      ListViewItem item = lvUsage.SelectedItems[0];

      //Parent holen
      int objectNameId = TextMarkManager.GetObjectIdFromMarker((string)item.Tag);
      string newMarker = EditObject(objectNameId);

      if (string.IsNullOrEmpty(newMarker))
        return;

      // The parent row text is the prefix plus the parent marker, so the renamed parent row is
      // found again.
      RefreshListViews(item.Group.Header, GlobalStrings.EingebettetIn + ": " + newMarker);
    }

    private string EditObject(int objectNameId)
    {
      string newMarker = "";

      string currentMarker = lvUsage.SelectedItems[0].Group.Header;
      Content.Types contentType = (Content.Types)lvUsage.SelectedItems[0].Group.Tag;

      ObjectManager om = new ObjectManager(_catalogueInfo);
      DataTypes dataType = om.GetDataType(objectNameId);
      if (dataType == DataTypes.ComboBox)
      {
        using (frmInputCombobox f = new frmInputCombobox())
        {
          newMarker = UpdateObject(f, objectNameId, contentType);
        }
      }
      else if (dataType == DataTypes.AutoTextGroup)
      {
        using (frmInputAutoTextGroup f = new frmInputAutoTextGroup())
        {
          newMarker = UpdateObject(f, objectNameId, contentType);
        }
      }
      else if (dataType == DataTypes.TextBox)
      {
        using (frmInputTextbox f = new frmInputTextbox())
        {
          newMarker = UpdateObject(f, objectNameId, contentType);
        }
      }
      else if (dataType == DataTypes.Date)
      {
        using (frmInputDate f = new frmInputDate())
        {
          newMarker = UpdateObject(f, objectNameId, contentType);
        }
      }
      else if (dataType == DataTypes.Keys)
      {
        using (frmInputKeys f = new frmInputKeys())
        {
          newMarker = UpdateObject(f, objectNameId, contentType);
        }
      }
      _catalogueInfo.Cache.UpdateDict();
      return newMarker;
    }

    private void tbtnEditEntry_Click(object sender, EventArgs e)
    {
      EditSelectedEntry();
    }

    private void tbtnDeleteEntry_Click(object sender, EventArgs e)
    {
      // Only an embedded server gets a backup, and it is made before the delete.
      if (_catalogueInfo.DBInfo.ServerType == FirebirdSql.Data.FirebirdClient.FbServerType.Embedded)
      {
        new BackupManager().MakeBackup(_catalogueInfo);
      }

      ListViewItem item = lvUsage.SelectedItems[0];
      int entryId = (int)item.Tag;
      _catalogueInfo.DB.DeleteEntryById(entryId);

      ListViewGroup parent = item.Group;
      // The position is taken before removal. After removal it selects the same position, or the
      // previous one if the last row went. For example, deleting index 2 of 3 selects index 1, and
      // an emptied group leaves nothing selected.
      int indexInParent = parent.Items.IndexOf(item);

      lvUsage.Items.Remove(item);

      if (parent.Items.Count > 0)
      {
        if (indexInParent >= parent.Items.Count)
        {
          indexInParent--;
        }
        parent.Items[indexInParent].Selected = true;
      }

      UpdateLvTypes();
      UpdateControlStatus();

      Catalogues.Instance.CheckExportingSharedCatalogues();
    }

    private void lvUsage_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateControlStatus();
    }

    private void UpdateControlStatus()
    {
      // A selected row outside a group leaves the buttons as they are; no selection disables them.
      if (lvUsage.SelectedItems.Count > 0 && lvUsage.SelectedItems[0].Group == null)
        return;

      tbtnEditObject.Enabled = tbtnEditEntry.Enabled = tbtnDeleteEntry.Enabled = lvUsage.SelectedItems.Count == 1;
      // The parent button appears only for sub-level rows. The snippet buttons are hidden in its
      // place.
      tbtnEditParentObject.Visible = lvUsage.SelectedItems.Count == 1 && lvUsage.SelectedItems[0].Tag is string;
      tbtnEditEntry.Visible = tbtnDeleteEntry.Visible = !tbtnEditParentObject.Visible;

      if (tbtnEditObject.Enabled)
      {
        tbtnEditObject.Text = string.Format(GlobalStrings.ObjektXBearbeiten, "\"" + TextMarkManager.GetObjectNameFromMarker(lvUsage.SelectedItems[0].Group.Header) + "\"") + "...";
      }
      else
      {
        tbtnEditObject.Text = GlobalStrings.ObjektBearbeiten + "...";
      }
      if (tbtnEditParentObject.Visible)
      {
        tbtnEditParentObject.Text = string.Format(GlobalStrings.ObjektXBearbeiten, "\"" + TextMarkManager.GetObjectNameFromMarker((string)lvUsage.SelectedItems[0].Tag) + "\"") + "...";
      }
    }

    /// <summary>
    /// Aktualisiert das Objekt.
    /// </summary>
    /// <returns>NewMarker - Nur wenn das Objekt unter geändertem Namen exisitiert. Andernfalls leer.</returns>
    private string UpdateObject(IObjectInput frm, int objectNameId, Content.Types contentType)
    {
      string retMarker = "";

      frm.CatalogueInfo = _catalogueInfo;
      frm.ParentId = -1;
      frm.NameId = objectNameId;
      frm.ContentType = contentType;

      SavePointManager.Instance.CreateTransaction(_catalogueInfo);
      // Work done in the dialog goes into this transaction. Anything but OK rolls it all back.
      SavePointManager.Instance.CreateSavePoint();
      frm.ShowDialog();
      if (frm.DialogResult == DialogResult.OK)
      {
        ObjectNameManager onm = new ObjectNameManager(_catalogueInfo);
        string objectName = onm.GetNameById(objectNameId, SavePointManager.Instance.GetCurrentTransaction());

        ObjectManager om = new ObjectManager(_catalogueInfo);
        // A marker is returned only while objects with this name id still exist.
        if (om.GetObjectsWithNameIdExists(objectNameId))
        {
          retMarker = TextMarkManager.GetMarkerInfoAsString(objectNameId, objectName);
        }

        if (_catalogueInfo.DBInfo.ServerType == FirebirdSql.Data.FirebirdClient.FbServerType.Embedded)
        {
          new BackupManager().MakeBackup(_catalogueInfo);
        }
        SavePointManager.Instance.CommitTransaction();
        Catalogues.Instance.CheckExportingSharedCatalogues();
      }
      else
      {
        SavePointManager.Instance.RollbackTransaction();
      }

      return retMarker;
    }
  }
}
