using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using TalvoVik.Classes;
using TalvoVik.Classes._Entry;
using TalvoVik.Classes._General;
using TalvoVik.UserControls;

namespace TalvoVik
{
    public partial class frmAutoTextGroupEditor : Form
    {
        private CatalogueInfo _catalogueInfo;
        private int _entryId = -1;
        private DialogResult _dlgResult = DialogResult.Cancel;
        private List<int> _lstEntryIds;
        private int _lstEntriesIndex;

        private IEntryAutoTextView _iEntryAutoTextView;
        private IQualificationView _iQualificationView;
        private IEntryExtendedOptionsView _iEntryExtendedOptionsView;

        public bool IsNewEntry { get; set; }

        public frmAutoTextGroupEditor()
        {
            InitializeComponent();

            Font = new System.Drawing.Font(System.Drawing.SystemFonts.MessageBoxFont, System.Drawing.FontStyle.Regular);

            _iEntryAutoTextView = entryAutoTextView1;            
            _iQualificationView = qualificationView1;
            _iEntryExtendedOptionsView = entryExtendedOptionsView;
        }
        
        public void SetDbInfo(string selectedCatalogueName, int selectedEntryId)
        {
            _catalogueInfo = Catalogues.Instance.GetCatalogueInfoByName(selectedCatalogueName);
            _entryId = selectedEntryId;            
        }

        private void frmAutoTextGroupEditor_Shown(object sender, EventArgs e)
        {            
            entryAutoTextView1.Initialize();
            BuildIndexList();            
            // BuildIndexList must run first because it sets the list and index read here.
            SelectedEntryChanged(SavePointManager.Instance.GetCurrentTransaction());

            if (IsNewEntry)
            {
                entryAutoTextView1.FocusTbName();
            }
        }

        private void frmAutoTextGroupEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing with X (Cancel, or None under Mono) after Apply reports OK, as Cancel does.
            if (DialogResult != DialogResult.OK) DialogResult = _dlgResult;
        }
      
        private void BuildIndexList()
        {           
            var entry = _catalogueInfo.DB.ReadEntryById(_entryId, SavePointManager.Instance.GetCurrentTransaction());

            if (entry.EntryType == Entry.Entries.Catalogue)
            {                
                // A catalogue root is navigated alone, so Prev and Next stay disabled.
                _lstEntryIds = new List<int> { 0 };
            }
            else
            {                
                // The siblings are the filtered sub-entries of the same parent, limited to groups
                // and sorted by description. The edited entry must appear in this list for the
                // index lookup below to find it.
                _lstEntryIds = _catalogueInfo.Cache.GetSubEntryIds(entry.ParentId, EntryCache.FilterType.Filtered, EntryCache.SubEntryOrdering.Unordered)
                    .Where(x => _catalogueInfo.Cache.UnfilteredDict[x].EntryType == Entry.Entries.Group)
                    .ToList().OrderBy(x => _catalogueInfo.Cache.UnfilteredDict[x].Description).ToList();
            }
            _lstEntriesIndex = _lstEntryIds.IndexOf(entry.Id);
        }

        private void SelectedEntryChanged(FbTransaction transaction)
        {
            // The index must be within the list. Prev and Next are enabled only when a step stays
            // inside it.
            _entryId = _lstEntryIds[_lstEntriesIndex];

            ReadData(_catalogueInfo.DB.ReadEntryById(_entryId, transaction));
            UpdateNavigationButtonStatus(); 
        }

        private void UpdateNavigationButtonStatus()
        {
            // A new entry cannot be navigated until it has been applied.
            btnNext.Enabled = !IsNewEntry && _lstEntriesIndex < _lstEntryIds.Count() - 1;
            btnPrev.Enabled = !IsNewEntry && _lstEntriesIndex > 0;
        }

        private void ReadData(Entry entry)
        {
            // On a null entry the controls keep showing the previous values.
            if (entry == null) return;

            _iEntryAutoTextView.Description = entry.Description;
            _iEntryAutoTextView.EntryComment = entry.EntryComment;
            _iEntryAutoTextView.AutoText = entry.AutoText;
            // The view gets a new AutoTextLimiters instance, but the Prefix and Suffix objects are
            // still shared with the entry.
            _iEntryAutoTextView.Limiters = new Classes._Entry.AutoTextLimiters
            {
                Prefix = entry.Limiters.Prefix,
                Suffix = entry.Limiters.Suffix,
                DeleteSuffix = entry.Limiters.DeleteSuffix
            };
            _iEntryAutoTextView.CaseSensitive = entry.CaseSensitive;
            _iEntryAutoTextView.HotKeyModifiers = entry.HotKeyModifiers;
            _iEntryAutoTextView.HotKeyValue = entry.HotKeyValue;
            _iQualificationView.QualificationItems = entry.QualificationItems;

            _iEntryExtendedOptionsView.SetEntryInfo(entry, _catalogueInfo.Cache);
            _iEntryExtendedOptionsView.UsagePermission = entry.ExtendedOptions.UsagePermission;
            _iEntryExtendedOptionsView.MatchType = entry.ExtendedOptions.MatchType;
            _iEntryExtendedOptionsView.StartIndexType = entry.ExtendedOptions.StartIndexType;
            _iEntryExtendedOptionsView.MatchStartIndex = entry.ExtendedOptions.MatchStartIndex;
        }

        private bool WriteData()
        {
            // The entry is re-read so that fields this dialog does not edit keep their stored
            // values.
            var entry = _catalogueInfo.DB.ReadEntryById(_entryId, SavePointManager.Instance.GetCurrentTransaction());

            // Renaming is only considered for an embedded server, the root entry (Id 0) and a
            // changed description. The check runs before anything is written, so a refused name
            // leaves the database untouched.
            bool canRename = _catalogueInfo.DBInfo.ServerType == FbServerType.Embedded && entry.Id == Entry.cCatalogueId && entry.Description != _iEntryAutoTextView.Description;
            if (canRename)
            {
                if (!_catalogueInfo.CanRenameDataBase(_iEntryAutoTextView.Description))
                {
                    // Returning false keeps the dialog open, since OK and Apply both stop here.
                    return false;
                }
            }

            entry.Description = _iEntryAutoTextView.Description;
            entry.EntryComment = _iEntryAutoTextView.EntryComment;
            entry.HotKeyModifiers = _iEntryAutoTextView.HotKeyModifiers;
            entry.HotKeyValue = _iEntryAutoTextView.HotKeyValue;
            entry.AutoText = _iEntryAutoTextView.AutoText;
            entry.Limiters = _iEntryAutoTextView.Limiters;
            entry.CaseSensitive = _iEntryAutoTextView.CaseSensitive;
            entry.QualificationItems = _iQualificationView.QualificationItems;

            entry.ExtendedOptions.UsagePermission = _iEntryExtendedOptionsView.UsagePermission;
            entry.ExtendedOptions.MatchType = _iEntryExtendedOptionsView.MatchType;
            entry.ExtendedOptions.StartIndexType = _iEntryExtendedOptionsView.StartIndexType;
            entry.ExtendedOptions.MatchStartIndex = _iEntryExtendedOptionsView.MatchStartIndex;

            // A failed update keeps the dialog open, as a refused name does.
            if (!_catalogueInfo.DB.UpdateEntry(entry, SavePointManager.Instance.GetCurrentTransaction()))
                return false;

            if (entry.Id == Entry.cCatalogueId)
            {
                // The root's description is mirrored into the catalogue display name. The
                // catalogue list is saved only when that name actually changes.
                if (entry.Description != _catalogueInfo.DBInfo.DisplayName)
                {
                    _catalogueInfo.DBInfo.DisplayName = entry.Description;
                    Catalogues.Instance.Save();
                }
            }

            if (canRename)
            {
                // The rename runs only after the entry and display name are saved. Its result
                // decides whether OK closes the dialog.
                return _catalogueInfo.RenameDataBase(_iEntryAutoTextView.Description);
            }
            else
            {
                return true;
            }
        }      

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!WriteData()) return;
            
            DialogResult = DialogResult.OK;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            if (!WriteData()) return;

            // The list is rebuilt because a changed description can move the entry's sorted
            // position.
            BuildIndexList();
            IsNewEntry = false;
            UpdateNavigationButtonStatus();

            // Remembers that data was saved, so a later Cancel still reports OK to the caller.
            _dlgResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {            
            DialogResult = _dlgResult;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            _lstEntriesIndex++;
            SelectedEntryChanged(SavePointManager.Instance.GetCurrentTransaction());
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            _lstEntriesIndex--;
            SelectedEntryChanged(SavePointManager.Instance.GetCurrentTransaction());
        }

    }
}
