using TalvoVik.Classes;
using TalvoVik.Classes._General;
using TalvoVik.Classes.Import;
using TalvoVik.Forms._General;
using TalvoVik.Languages;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TalvoVik
{
    public partial class frmEntries : Form
    {
        #region private fields

        private IGroupView _groupView;
        private IEntriesView _entriesView;
        private UserControls.IEntryInfoView _entryInfoView;

        private bool _loading = true;

        #endregion private fields

        #region form controls

        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MINIMIZE = 0xF020;

        #endregion form controls

        #region ctor

        public frmEntries()
        {
            InitializeComponent();
            // The form uses the system message box font instead of the designer font.
            Font = new System.Drawing.Font(System.Drawing.SystemFonts.MessageBoxFont, System.Drawing.FontStyle.Regular);
            // Mono sizes a ToolStripTextBox by its text, so the empty search box would be 0 px
            // wide; a minimum width keeps the designer's 160 px.
            tbSearch.Control.MinimumSize = new System.Drawing.Size(160, 0);
        }

        private void frmEntries_Load(object sender, EventArgs e)
        {
            _groupView = vwGroup;
            _groupView.SelectedChanged += OnSelectedGroupChanged;
            _groupView.FocusChanged += OnGroupFocusChanged;
            _groupView.CSVImportClicked += tmiImportCSV_Click;
            _groupView.ListImportClicked += tmiImportList_Click;

            //Ensure, that for small divider distance the minimal group view is shown
            scVertical.SplitterMoving += (s, ex) =>
            {
                _groupView.ShowButtonText();
            };

            _entriesView = vwEntries;
            // The entries view reads the current group and catalogue from the group view.
            _entriesView.GroupView = _groupView;
            _entriesView.ItemCountChanged += (s, args) =>
            {
                UpdateStatusInfo();
            };
            _entriesView.SelectedChanged += OnSelectedEntryChanged;
            _entriesView.FocusChanged += OnEntryFocusChanged;

            _entryInfoView = vwEntryInfo;
            // The info pane starts empty, with no catalogue and no entry.
            _entryInfoView.Update(null, null);

            App.Instance.IsShowingEntriesForm = true;

            // Shared catalogues are imported before the tree is filled, so the tree shows their
            // current content.
            Catalogues.Instance.CheckImportingSharedCatalogues();

            _groupView.FillGroupsTreeView();

            // The update button stays hidden unless the update manager reports an available
            // update.
            new UpdateManager("").OnUpdateAvailable = (s, ea) =>
            {
                btnUpdate.Visible = true;
            };

            // form dimensions
            UserSettings.Instance.EntriesFormInfo.SetFormDimensionsTo(this, false);
            // entries columns widths
            UserSettings.Instance.EntriesFormInfo.EntriesLvColumnsWidths.SetColumnWidths(vwEntries.lvEntriesColumns);
            // divider distances
            scVertical.SplitterDistance = UserSettings.Instance.EntriesFormInfo.GroupsWidth ?? scVertical.SplitterDistance;
            // Without a stored distance, the designer value is kept.
            scHorizontal.SplitterDistance = UserSettings.Instance.EntriesFormInfo.EntriesHeigth ?? scHorizontal.SplitterDistance;
            // entry info column width
            vwEntryInfo.LeftColumnWidth = UserSettings.Instance.EntriesFormInfo.EntryInfoLeftColumnWidth ?? vwEntryInfo.LeftColumnWidth;
        }

        private void frmEntries_Shown(Object sender, EventArgs e)
        {
            UpdateOrderButtonVisibility();
            Activate();
            _loading = false;
        }

        #endregion ctor

        private void UpdateOrderButtonVisibility()
        {
            // The order button is shown only while the licence is not valid.
            btnOrder.Visible = !App.Instance.LManager.Valid;
        }

        /// <summary>
        /// Update UserSettings entries form info
        /// </summary>
        private void UpdateEntriesFormInfo()
        {
            // Nothing is saved until Shown has cleared _loading, so the designer defaults never
            // overwrite the stored layout. Nothing is saved while minimized either, so the tiny
            // minimized bounds are never stored.
            if (_loading || WindowState == FormWindowState.Minimized) return;

            UserSettings.Instance.EntriesFormInfo.GetFormDimensionsFrom(this);
            UserSettings.Instance.EntriesFormInfo.EntriesLvColumnsWidths.GetColumnWidths(vwEntries.lvEntriesColumns);
            UserSettings.Instance.EntriesFormInfo.GroupsWidth = scVertical.SplitterDistance;
            UserSettings.Instance.EntriesFormInfo.EntriesHeigth = scHorizontal.SplitterDistance;
            UserSettings.Instance.EntriesFormInfo.EntryInfoLeftColumnWidth = vwEntryInfo.LeftColumnWidth;
        }

        private void frmEntries_Resize(object sender, EventArgs e)
        {
            // die ListView hat die dumme Eigenschaft, dass sie sich selbst auflöst, wenn der Hauptdialog minimiert wird. Nach dem Zurücksetzen
            // fehlt die ListView. Aus diesem Grund wird das Programm geschlossen.

            if (WindowState == FormWindowState.Minimized)
            {
                // Minimizing closes this window. The layout has already been stored by WndProc.
                Close();
                // The state is set back to Normal after Close, so the form is not left in the
                // minimized state.
                WindowState = FormWindowState.Normal;
                return;
            }
        }

        private void frmEntries_FormClosing(object sender, FormClosingEventArgs e)
        {
            UpdateEntriesFormInfo();
        }

        private void frmEntries_FormClosed(object sender, FormClosedEventArgs e)
        {
            App.Instance.IsShowingEntriesForm = false;
            App.Instance.SaveSettings();

            // Shared catalogues are exported after the settings are saved, once this window is
            // gone.
            Catalogues.Instance.CheckExportingSharedCatalogues();
        }

        /// <summary>
        /// Fensterinformationen vor dem Minimieren sichern
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            // The layout is saved here, before minimizing, because once the window is minimized
            // UpdateEntriesFormInfo returns early and the Resize handler then closes the form.
            if (m.Msg == WM_SYSCOMMAND)
            {
                // Windows keeps the low four bits of the SC_* value for its own use, so the
                // command is masked with 0xFFF0 before comparing.
                if ((m.WParam.ToInt32() & 0xFFF0) == SC_MINIMIZE)
                    UpdateEntriesFormInfo();
            }

            base.WndProc(ref m);
        }

        #region select and focus changed

        private void OnGroupFocusChanged(object sender, EventArgs e)
        {
            // Focus on the group tree shows the selected group's own entry in the info pane.
            _entryInfoView.Update(_groupView.SelectedCatalogInfo, _groupView.SelectedCatalogInfo?.Cache.ReadEntryById(_groupView.SelectedEntryId));
        }

        private void OnEntryFocusChanged(object sender, EventArgs e)
        {
            // Focus on the entries list shows the selected entry of the same catalogue.
            _entryInfoView.Update(_groupView.SelectedCatalogInfo, _groupView.SelectedCatalogInfo?.Cache.ReadEntryById(_entriesView.SelectedEntryId));
        }

        private void OnSelectedGroupChanged(object sender, EventArgs e)
        {
            // Passing null refills the entries list for the newly selected group.
            _entriesView.FillEntriesListView(null);

            // Deleting is offered only when the catalogue's root is selected. The root has id 0,
            // the same key a new catalogue's root entry has in UnfilteredDict.
            tmiDeleteCatalogue.Enabled = (_groupView.SelectedEntryId == Entry.cCatalogueId);
            _entryInfoView.Update(_groupView.SelectedCatalogInfo, _groupView.SelectedCatalogInfo?.Cache.ReadEntryById(_groupView.SelectedEntryId));
        }

        private void OnSelectedEntryChanged(object sender, EventArgs e)
        {
            _entryInfoView.Update(_groupView.SelectedCatalogInfo, _groupView.SelectedCatalogInfo?.Cache.ReadEntryById(_entriesView.SelectedEntryId));
        }

        #endregion select and focus changed

        #region status info

        private void UpdateStatusInfo()
        {
            // Without a selected catalogue, for example when none is loaded, the status text is
            // cleared.
            if (_groupView.SelectedCatalogInfo == null)
                lblStatusTotal.Text = "";
            else
            {
                var status = _groupView.SelectedCatalogInfo.Cache.GetStatusInfo();
                // The format gets the totals from the cache plus the number of rows currently in
                // the list, e.g. 4 groups, 120 entries, 12 shown.
                lblStatusTotal.Text = string.Format(GlobalStrings.GesamtXGruppenUndYEinträge, status.Item1, status.Item2, _entriesView.ItemCount());
            }
        }

        #endregion status info

        #region menu handling

        private void tmiNewCatalog_Click(Object sender, EventArgs e)
        {
            // The watcher is paused while dialogs are open. The finally block reactivates it even
            // after the early return or an exception.
            AutoTextWatcher.Instance.Deactivate();
            try
            {
                dlgSaveFile.Title = GlobalStrings.PfadZumKatalogFestlegen + " ...";
                dlgSaveFile.Filter = GlobalStrings.Katalogdateien + " (*.db)|*.db";
                if (dlgSaveFile.ShowDialog() == DialogResult.OK)
                {
                    if (!Catalogues.Instance.TryAddLocalCatalogue(dlgSaveFile.FileName, true, false))
                        return;

                    // This relies on TryAddLocalCatalogue appending the new catalogue to the end
                    // of List. Its root entry (key 0) is then opened for editing.
                    Entry entry = Catalogues.Instance.List.Last().Cache.UnfilteredDict[Entry.cCatalogueId];
                    _groupView.FillGroupsTreeView();
                    _groupView.SelectCatalogueTopNode(Catalogues.Instance.List.Last());
                    _groupView.EditEntry(entry, true);
                }
            }
            finally
            {
                AutoTextWatcher.Instance.Activate();
            }
        }

        private void tmiOpenCatalog_Click(Object sender, EventArgs e)
        {
            AutoTextWatcher.Instance.Deactivate();
            try
            {
                dlgOpenFile.Title = GlobalStrings.PfadZumKatalog + " ...";
                dlgOpenFile.Filter = GlobalStrings.Katalogdateien + "(*.db) | *.db";
                dlgOpenFile.InitialDirectory = UserSettings.Instance.LastCatalogPath;
                if (dlgOpenFile.ShowDialog() == DialogResult.OK)
                {
                    if (!Catalogues.Instance.TryAddLocalCatalogue(dlgOpenFile.FileName, false, false))
                        return;

                    _groupView.FillGroupsTreeView();
                    _groupView.SelectCatalogueTopNode(Catalogues.Instance.List.Last());

                    UserSettings.Instance.LastCatalogPath = Path.GetDirectoryName(dlgOpenFile.FileName);
                }
            }
            finally
            {
                AutoTextWatcher.Instance.Activate();
            }
        }

        private void tmiDeleteCatalogue_Click(Object sender, EventArgs e)
        {
            AutoTextWatcher.Instance.Deactivate();
            try
            {
                if (_groupView.SelectedCatalogInfo == null)
                    return;

                if (MessageBox.Show(string.Format(GlobalStrings.AusgewähltenKatalogJetztEntfernen, _groupView.SelectedCatalogInfo.DBInfo.DisplayName), GlobalStrings.Bestätigen, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;

                Catalogues.Instance.DeleteCatalogue(_groupView.SelectedCatalogInfo);
                _groupView.FillGroupsTreeView();
            }
            finally
            {
                AutoTextWatcher.Instance.Activate();
            }
        }

        private void tmiAddRemoteCatalogue_Click(Object sender, EventArgs e)
        {
            AutoTextWatcher.Instance.Deactivate();
            try
            {
                using (FormDbConnection frm = new FormDbConnection())
                {
                    if (frm.ShowDialog() != DialogResult.OK || !Catalogues.Instance.TryAddRemoteCatalogue(frm.DbInfo))
                        return;

                    // As with local catalogues, the added remote catalogue is taken as the last
                    // one in List.
                    Entry entry = Catalogues.Instance.List.Last().Cache.UnfilteredDict[Entry.cCatalogueId];
                    _groupView.FillGroupsTreeView();
                    _groupView.SelectCatalogueTopNode(Catalogues.Instance.List.Last());
                    _groupView.EditEntry(entry, true);
                }
            }
            finally
            {
                AutoTextWatcher.Instance.Activate();
            }
        }

        /// <summary>
        /// Apply filter to display entries whose keyword or value contains the writen phrase at any position
        /// </summary>
        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            // The phrase applies to all catalogues. The entries list is cleared because the tree
            // is rebuilt and the previous selection no longer holds. This runs on every keystroke.
            Catalogues.Instance.SearchPhrase = tbSearch.Text;
            Catalogues.Instance.ApplySearchPhrase();
            _entriesView.ClearList();
            _groupView.FillGroupsTreeView();
        }

        private void tmiOptions_Click(Object sender, EventArgs e)
        {
            using (frmOptions frm = new frmOptions())
            {
                frm.ShowDialog();
            }
        }

        private void miNewGroup_Click(Object sender, EventArgs e)
        {
            _groupView.CreateGroup();
        }

        private void miEditGroup_Click(Object sender, EventArgs e)
        {
            _groupView.EditGroup();
        }

        private void miDeleteGroup_Click(object sender, EventArgs e)
        {
            _groupView.DeleteGroup();
        }

        private void miNewEntry_Click(Object sender, EventArgs e)
        {
            _entriesView.CreateEntry();
        }

        private void miEditEntry_Click(Object sender, EventArgs e)
        {
            _entriesView.EditEntry();
        }

        private void miDeleteEntry_Click(object sender, EventArgs e)
        {
            _entriesView.DeleteEntry();
        }

        private void miCopyToClipboard_Click(object sender, EventArgs e)
        {
            _entriesView.CopyToClipboard();
        }

        private void tmiRestoreDb_Click(Object sender, EventArgs e)
        {
            if (_groupView.SelectedCatalogInfo == null)
                return;

            using (frmRestoreDB frm = new frmRestoreDB { SelectedCatalogueInfo = _groupView.SelectedCatalogInfo })
            {
                frm.ShowDialog();
            }

            // Catalogues are reloaded whatever the dialog result, since a restore may have
            // replaced the database file.
            Catalogues.Instance.Initialize();
            _groupView.FillGroupsTreeView();
        }

        private void btnOrder_Click(Object sender, EventArgs e)
        {
            Process.Start(Urls.Order);
        }

        private void tmiRegister_Click(Object sender, EventArgs e)
        {
            using (frmRegister frm = new frmRegister())
            {
                frm.ShowDialog();
                // A successful registration may make the licence valid, so the order button is
                // checked again.
                UpdateOrderButtonVisibility();
            }
        }

        private void tmiInfo_Click(Object sender, EventArgs e)
        {
            using (frmAbout frm = new frmAbout())
            {
                frm.ShowDialog();
            }
        }

        private void tmiHelp_Click(Object sender, EventArgs e)
        {
            Process.Start(Urls.Help);
        }

        private void tmiNewSharedCatalogue_Click(Object sender, EventArgs e)
        {
            AutoTextWatcher.Instance.Deactivate();
            try
            {
                dlgSaveFile.Title = GlobalStrings.PfadZumGeteiltenKatalogFestlegen + " ...";
                dlgSaveFile.Filter = GlobalStrings.Katalogdateien + " (*.db)|*.db";
                if (dlgSaveFile.ShowDialog() == DialogResult.OK)
                {
                    if (!Catalogues.Instance.TryAddLocalCatalogue(dlgSaveFile.FileName, true, true))
                        return;

                    Entry entry = Catalogues.Instance.List.Last().Cache.UnfilteredDict[Entry.cCatalogueId];
                    _groupView.FillGroupsTreeView();
                    _groupView.SelectCatalogueTopNode(Catalogues.Instance.List.Last());
                    _groupView.EditEntry(entry, true);
                }
            }
            finally
            {
                AutoTextWatcher.Instance.Activate();
            }
        }

        private void tmiOpenSharedCatalogue_Click(Object sender, EventArgs e)
        {
            AutoTextWatcher.Instance.Deactivate();
            try
            {
                dlgOpenFile.Title = GlobalStrings.PfadZumGeteiltenKatalog + " ...";
                dlgOpenFile.Filter = GlobalStrings.Katalogdateien + " (*.db)|*.db";
                if (dlgOpenFile.ShowDialog() == DialogResult.OK)
                {
                    if (!Catalogues.Instance.TryAddLocalCatalogue(dlgOpenFile.FileName, false, true))
                        return;

                    _groupView.FillGroupsTreeView();
                    _groupView.SelectCatalogueTopNode(Catalogues.Instance.List.Last());
                }
            }
            finally
            {
                AutoTextWatcher.Instance.Activate();
            }
        }

        private void tmiExit_Click(Object sender, EventArgs e)
        {
            Program.frmMenusInstance.ExitProgram();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            Process.Start(Urls.Download);
        }

        private void miCreateErrorReport_Click(object sender, EventArgs e)
        {
            ErrorLog.WriteErrorReport(null);
            MessageBox.Show(string.Format(GlobalStrings.FehlerberichtWurdeErzeugt, ErrorLog.GetErrorReportFileName()));
        }

        #endregion menu handling

        #region import

        private void tmiImportCSV_Click(object sender, EventArgs e)
        {
            // Importing needs a target catalogue. The selected group becomes the parent of the
            // imported entries.
            if (_groupView.SelectedCatalogInfo == null)
                return;

            dlgOpenFile.Title = GlobalStrings.CSVDateiWählen + " ...";
            dlgOpenFile.InitialDirectory = UserSettings.Instance.LastCSVImportPath;
            dlgOpenFile.Filter = GlobalStrings.CSVDateien + " (*.csv)|*.csv";
            if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                return;

            UserSettings.Instance.LastCSVImportPath = Path.GetDirectoryName(dlgOpenFile.FileName);

            using (frmCSVImport frm = new frmCSVImport { CatalogueInfo = _groupView.SelectedCatalogInfo, ParentId = _groupView.SelectedEntryId, FileName = dlgOpenFile.FileName })
            {
                frm.ShowDialog();

                // Shared catalogues are exported and the tree is refilled only when the import
                // dialog confirms with OK.
                if (frm.DialogResult == DialogResult.OK)
                {
                    Catalogues.Instance.CheckExportingSharedCatalogues();
                    _groupView.FillGroupsTreeView();
                }
            }
        }

        private void tmiImportList_Click(object sender, EventArgs e)
        {
            if (_groupView.SelectedCatalogInfo == null)
                return;

            dlgOpenFile.Title = GlobalStrings.TextDateiWählen + " ...";
            dlgOpenFile.InitialDirectory = UserSettings.Instance.LastListImportPath;
            // An empty filter lists files of every type.
            dlgOpenFile.Filter = "";
            if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                return;

            UserSettings.Instance.LastListImportPath = Path.GetDirectoryName(dlgOpenFile.FileName);
            // Settings are saved immediately, not only when the form closes.
            App.Instance.SaveSettings();

            ListImporter importer = new ListImporter(_groupView.SelectedCatalogInfo, _groupView.SelectedEntryId);
            importer.Import(dlgOpenFile.FileName, out int cnt);
            // Calling the selection handler refreshes the entries list and the info pane with the
            // imported entries.
            OnSelectedGroupChanged(null, EventArgs.Empty);
            Catalogues.Instance.CheckExportingSharedCatalogues();

            MessageBox.Show(string.Format(GlobalStrings.XEinträgeImportiert, cnt));
        }

        #endregion import

        #region tool menu handling

        private void tbtnShowObjectOverview_Click(object sender, EventArgs e)
        {
            using (frmObjects frm = new frmObjects())
            {
                frm.ShowDialog();
            }
        }

        #endregion tool menu handling

        #region shortcut handling

        private void frmEntries_KeyUp(object sender, KeyEventArgs e)
        {
            // Setting focus on search field
            if (e.KeyCode == Keys.F3)
                tbSearch.Focus();
        }

        private void tbtnCatalog_DropDownOpening(object sender, EventArgs e)
        {
            // This is evaluated on every opening, so a changed option takes effect without
            // restarting. The separator shares the visibility of the server item.
            tmiAddRemoteCatalogue.Visible = tmiLine3.Visible = ProgramOptions.Instance.General.ShowMenuEntryForCatalogServer;
        }

        #endregion shortcut handling
    }
}
