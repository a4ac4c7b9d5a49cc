namespace TalvoVik.Forms.Selection
{
    using TalvoVik.Classes;
    using TalvoVik.Classes._General;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using static TalvoVik.Languages.GlobalStrings;

    public partial class frmSelectionListEntries : Form
    {
        /// <summary>
        /// Captured at construction, before any typing here. The Deactivate handler restores this
        /// value.
        /// </summary>
        private string _previousSearchTerm = Catalogues.Instance.SearchPhrase;
        private List<int> _groupIds;
        private bool _loading = false;

        public CatalogueInfo CatalogueInfo { get; set; }
        public int ParentId { get; set; }
        public int SelectedEntryId { get; set; }
        public EventHandler OnEntrySelected { get; set; }
        public Point CaretPosition { get; set; }
        public bool IsSending { get; set; }
        public bool IgnoreOriginalPrefix { get; set; }

        /// <summary>
        /// Returns a handle to the foreground window (the window with which the user is currently working).
        /// The system assigns a slightly higher priority to the thread that creates the foreground window than it does to other threads.
        /// </summary>
        /// <returns>The return value is a handle to the foreground window.</returns>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Brings the thread that created the specified window into the foreground and activates the window.
        /// Keyboard input is directed to the window, And the user can Then interact With the window.
        /// </summary>
        /// <param name="hWnd">Handle to the window that should be activated and brought to the foreground.</param>
        /// <returns>
        /// If the window was brought to the foreground, the return value is nonzero.
        /// If the window was not brought to the foreground, the return value is zero.
        /// </returns>
        [System.Runtime.InteropServices.DllImportAttribute("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern IntPtr SetForegroundWindow(int hWnd);

        public frmSelectionListEntries()
        {
            InitializeComponent();
        }

        // -------- -------- -------- -------- -------- -------- -------- --------

        #region OnLoad Events

        private void frmSelectionListGroups_Load(object sender, EventArgs e)
        {
            ProgramConfiguration.AssignCaretPosition(this, CaretPosition);
            UserSettings.Instance.FormSelectionListEntries.SetFormDimensionsTo(this, false);

            Activate();
            LoadSubEntries();
            SetEscapeEventHandler(this);
        }

        private void frmSelectionListEntries_Shown(object sender, EventArgs e)
        {
            // Shown without a dialog, the list takes the keyboard itself.
            SetForegroundWindow(Handle.ToInt32());
            dgvGroups.Focus();
        }

        private void frmSelectionListEntries_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the size and position on every close, including closes caused by Escape, loss
            // of focus or a send.
            UserSettings.Instance.FormSelectionListEntries.GetFormDimensionsFrom(this);
            App.Instance.SaveSettings();
        }

        /// <summary>
        /// Hooks every control present at this point, so Escape closes the form and F3 focuses the
        /// search box wherever focus is. Controls added later are not covered.
        /// </summary>
        private void SetEscapeEventHandler(Control control)
        {
            control.KeyUp += new KeyEventHandler(delegate (Object o, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
                if (e.KeyCode == Keys.F3)
                {
                    tbSearch.Focus();
                }
            });
            foreach (Control subControl in control.Controls)
            {
                SetEscapeEventHandler(subControl);
            }
        }

        private void LoadSubEntries()
        {
            // Changing RowCount makes the grid ask for cell values. The flag makes those requests
            // return empty until the list is rebuilt.
            _loading = true;
            if (GetIsFilterActive())
            {
                // With a search active, the list covers matches on all levels below ParentId, not
                // only direct children.
                _groupIds = CatalogueInfo.Cache.GetSubEntryIdsAllLevelsForSelectionMenu(ParentId, EntryCache.FilterType.Filtered);
            }
            else
            {
                _groupIds = CatalogueInfo.Cache.GetSubEntryIds(ParentId, EntryCache.FilterType.Unfiltered, EntryCache.SubEntryOrdering.Unordered);
            }
            dgvGroups.ClearSelection();
            // Setting RowCount to 0 first makes the virtual grid drop every cached row even when
            // the new count equals the old one.
            dgvGroups.RowCount = 0;
            dgvGroups.RowCount = _groupIds.Count;
            lblEntryCount.Text = $"{Einträge}: {dgvGroups.RowCount}";

            UpdateGroupName();
            _loading = false;
            dgvGroups.AutoResizeColumns();
        }

        private void UpdateGroupName()
        {
            lblCurrentGroup.Text = "";

            if (GetIsFilterActive())
            {
                lblCurrentGroup.Text = Suchergebnisse + ":";
                return;
            }

            // ParentId 0 is the root. The root shows only its own description, while deeper groups
            // are prefixed with the catalogue display name.
            var entry = CatalogueInfo.Cache.UnfilteredDict[ParentId];
            if (entry != null)
            {
                if (ParentId == Entry.cCatalogueId)
                {
                    lblCurrentGroup.Text = AktuelleGruppe + ": " + entry.Description;
                }
                else
                {
                    lblCurrentGroup.Text = AktuelleGruppe + ": " + CatalogueInfo.DBInfo.DisplayName + "\\" + entry.Description;
                }
            }
        }

        private bool GetIsFilterActive()
        {
            return !string.IsNullOrEmpty(tbSearch.Text);
        }

        #endregion OnLoad Events

        // -------- -------- -------- -------- -------- -------- -------- --------

        #region DataGridView

        private const int colIdIcon = 0;
        private const int colIdGroupName = 1;
        private const int colIdTextShortcut = 2;
        private const int colIdKeyboardShortcut = 3;

        private void dgvGroups_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (_loading)
            {
                return;
            }
            var entry = CatalogueInfo.Cache.UnfilteredDict[_groupIds[e.RowIndex]];
            if (entry == null)
            {
                return;
            }

            switch (e.ColumnIndex)
            {
                case colIdIcon:
                    e.Value = imgl16.Images[GetImageKey(entry)];
                    break;
                case colIdGroupName:
                    e.Value = entry.Description;
                    break;
                case colIdTextShortcut:
                    e.Value = entry.AutoText;
                    break;
                case colIdKeyboardShortcut:
                    e.Value = entry.GetHotKeyFormattedForSelectionMenu(Entry.HotKeyInclusion.ExcludeNone);
                    break;
            }
        }

        private void dgvGroups_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // A header cell asks with row index -1 and gets no tooltip.
            var entry = e.RowIndex < 0 ? null : CatalogueInfo.Cache.UnfilteredDict[_groupIds[e.RowIndex]];
            if (entry == null)
            {
                return;
            }

            // if the text is long, cut it and append ...
            var tooltiptext = entry.Content.GetPlainTextAsString();
            // Long tooltips are cut to 512 characters plus "...". For example, 600 characters
            // become 515.
            var maxCharacters = 512;
            if (tooltiptext.Length > maxCharacters)
            {
                tooltiptext = tooltiptext.Substring(0, maxCharacters) + "...";
            }
            e.ToolTipText = tooltiptext;
        }

        /// <summary>
        /// Returned keys must match names set on imgl16 in the designer. Every non-AutoText entry
        /// gets "folder.png", and unknown content types fall back to the plain text icon.
        /// </summary>
        private string GetImageKey(Entry entry)
        {
            if (entry.EntryType != Entry.Entries.AutoText)
            {
                return "folder.png";
            }
            switch (entry.Content.Type)
            {
                case Content.Types.Text:
                    return "document_text.png";
                case Content.Types.RTF:
                    return "document_text_picture.png";
                case Content.Types.HTML:
                    return "documents-internet.png";
                default:
                    return "document_text.png";
            }
        }

        #endregion DataGridView

        // -------- -------- -------- -------- -------- -------- -------- --------

        #region Actions

        private void OnNext()
        {
            // CurrentRow is only read when a row is selected.
            if (dgvGroups.SelectedRows.Count == 0)
            {
                return;
            }
            var entry = CatalogueInfo.Cache.UnfilteredDict[_groupIds[dgvGroups.CurrentRow.Index]];
            if (entry == null)
            {
                return;
            }

            if (entry.EntryType != Entry.Entries.AutoText)
            {
                // entry is a group, entered only when it has entries:
                if (CatalogueInfo.Cache.GetSubEntryIds(entry.Id, EntryCache.FilterType.Unfiltered, EntryCache.SubEntryOrdering.Unordered).Any())
                {
                    ParentId = entry.Id;
                    LoadSubEntries();
                }
                return;
            }
            else
            {
                // entry is an autotext:
                tmrHandle.Enabled = false;
                IsSending = true;
                // When pinned, the form is hidden and loses TopMost instead of closing. This lets
                // the previous window receive the text, after which the form is shown again below.
                if(cbtnPin.Checked)
                {
                    TopMost = false;
                    Visible = false;
                } else
                {
                    Close();
                }
                // Runs after this form has stepped aside and before the selection is raised, so
                // the preserved window is in front when the text arrives.
                ForegroundWindowObserver.Instance.EnsurePreservedWindowIsStillTopMost();
                SelectedEntryId = entry.Id;
                OnEntrySelected?.Invoke(this, EventArgs.Empty);
                if (cbtnPin.Checked)
                {
                    Visible = true;
                    TopMost = true;
                    tmrHandle.Enabled = true;
                }
                IgnoreOriginalPrefix = true;
            }
        }

        private void OnPrev()
        {
            var entry = GetEntryByParentId();
            // Nothing happens at the root (Id 0) or when there is no entry to step back from.
            if (entry == null || entry.Id == Entry.cCatalogueId)
            {
                return; // 0 is root
            }

            ParentId = entry.ParentId;

            // Clearing the search text raises TextChanged, which already reloads the list. The
            // direct reload is needed only when no search was active.
            if (GetIsFilterActive())
            {
                tbSearch.Text = "";
            }
            else
            {
                LoadSubEntries();
            }
            dgvGroups.ClearSelection();

            // Reselects the group just left, so the user stays on it after moving up.
            if (_groupIds.IndexOf(entry.Id) >= 0)
            {
                dgvGroups.CurrentCell = dgvGroups[0, _groupIds.IndexOf(entry.Id)];
                dgvGroups.CurrentRow.Selected = true;
            }
        }

        private Entry GetEntryByParentId()
        {
            // With a search active, "back" starts from the selected result and moves to its
            // parent. It returns null when there are no results.
            if (GetIsFilterActive())
            {
                if (_groupIds.Any())
                {
                    return CatalogueInfo.Cache.UnfilteredDict[_groupIds[dgvGroups.CurrentRow.Index]];
                }
                return null;
            }
            else
            {
                return CatalogueInfo.Cache.UnfilteredDict[ParentId];
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            OnNext();
        }

        private void dgvGroups_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            OnNext();
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            OnPrev();
        }

        private void dgvGroups_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return ||
                e.KeyCode == Keys.Right)
            {
                e.Handled = true;
                OnNext();
            }
            else if (e.KeyCode == Keys.F3)
            {
                e.Handled = true;
                tbSearch.Focus();
            }
            // Left is not marked handled, so the grid's own key handling still runs.
            if (e.KeyCode == Keys.Left)
            {
                OnPrev();
            }
        }

        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            Catalogues.Instance.SearchPhrase = tbSearch.Text;
            Catalogues.Instance.ApplySearchPhrase();
            LoadSubEntries();
        }

        #endregion Actions

        private void frmSelectionListGroups_Deactivate(object sender, EventArgs e)
        {
            // The search box writes into the shared Catalogues search phrase, so losing focus
            // restores the phrase captured when this form was built. Otherwise the filter typed
            // here would stay applied elsewhere.
            if (Catalogues.Instance.SearchPhrase != _previousSearchTerm)
            {
                Catalogues.Instance.SearchPhrase = _previousSearchTerm;
                Catalogues.Instance.ApplySearchPhrase();
            }

            if (ProgramOptions.Instance.General.CloseOutputFormsOnLostFocus)
            {
                Close();
            }
        }

        private void tmrHandle_Tick(object sender, EventArgs e)
        {
            // While pinned and idle, this follows the window the user switches to, so the next
            // snippet goes there and not to the original window.
            if (cbtnPin.Checked && !IsSending)
            {
                IntPtr activeWindow = GetForegroundWindow();
                // The value compared here is a window handle, checked against this form's own
                // handle.
                var windowHandle = activeWindow.ToInt32();
                if (windowHandle != this.Handle.ToInt32())
                {
                    // Windows whose title starts with "frmSelectionList" are skipped, so a picker
                    // form never becomes the target.
                    if (!ForegroundWindowObserver.GetActiveWindowTitle().StartsWith("frmSelectionList"))
                    {
                        if (ForegroundWindowObserver.Instance.GetActiveWindowHandleChanged())
                        {
                            ForegroundWindowObserver.Instance.UpdateActiveWindowHandle();
                            ForegroundWindowObserver.Instance.PreservedWindowHandle = windowHandle;
                            ForegroundWindowObserver.Instance.PreservedExecutablePath = ForegroundWindowObserver.Instance.GetActiveExecutablePath();
                        }
                    }
                }
            }
        }
    }
}
