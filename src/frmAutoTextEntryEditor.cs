/*
 * Edits one stored phrase in a tabbed dialog and can step to neighbouring phrases. The caller sets
 * the catalogue and phrase with SetDbInfo and fills AvailableEntryIds. The Shown handler then
 * finds the phrase in that list, and ReadData copies the stored entry into the general, content,
 * suggestion, send-option and exclusion views. WriteData re-reads the entry, overlays the view
 * values and updates it through the current transaction of SavePointManager. OK closes after a
 * successful write, Apply writes and stays open, and _dlgResult carries an earlier Apply into the
 * result that Cancel or closing reports.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using TalvoVik.Classes;
using TalvoVik.Classes._General;
using TalvoVik.Languages;
using TalvoVik.UserControls;

namespace TalvoVik
{
    /// <summary>
    /// Edits a phrase: name, abbreviation, hotkey and limiters, its text, suggestion, send and
    /// exclusion options. Everything is written through the transaction the caller opened, so the
    /// caller commits after OK and rolls back after Cancel.
    /// </summary>
    public class frmAutoTextEntryEditor : Form
    {
        /// <summary>
        /// Looked up by name in SetDbInfo; its DB reads and updates entries, and its Cache feeds
        /// the suggestion view.
        /// </summary>
        private CatalogueInfo _catalogueInfo;
        /// <summary>
        /// Stays -1 until SetDbInfo sets it; after that it follows the list position on each Prev
        /// or Next.
        /// </summary>
        private int _entryId = -1;
        /// <summary>
        /// Starts as Cancel and becomes OK after a successful Apply; Cancel and closing the window
        /// both report this value.
        /// </summary>
        private DialogResult _dlgResult = DialogResult.Cancel;
        /// <summary>
        /// The position of the shown phrase in AvailableEntryIds; the navigation buttons keep it
        /// inside the list.
        /// </summary>
        private int _lstEntriesIndex;
        /// <summary>
        /// The phrase as last read; the suggestion preview walks its parents.
        /// </summary>
        private Entry _entry;
        /// <summary>
        /// True while ReadData fills the views, so change events raised by that filling do not
        /// rebuild the preview.
        /// </summary>
        private bool _loading;

        private readonly EntryAutoTextView entryAutoTextView1 = new EntryAutoTextView { Name = "entryAutoTextView1", Dock = DockStyle.Fill };
        private readonly EditorView vwEditor = new EditorView { Name = "vwEditor", Dock = DockStyle.Fill };
        private readonly EntryExtendedOptionsView entryExtendedOptionsView = new EntryExtendedOptionsView { Name = "entryExtendedOptionsView", Dock = DockStyle.Fill };
        private readonly EntrySendOptionsView entrySendOptionsView = new EntrySendOptionsView { Name = "entrySendOptionsView", Dock = DockStyle.Fill };
        private readonly QualificationView qualificationView1 = new QualificationView { Name = "qualificationView1", Dock = DockStyle.Fill };
        private readonly TabControl tcMain = new TabControl { Name = "tcMain", Dock = DockStyle.Fill };
        private readonly TabPage tpgExtendedOptions = new TabPage(GlobalStrings.Vorschläge);
        private readonly Button btnPrev = new Button { Name = "btnPrev", Text = "< " + GlobalStrings.Zurück, AutoSize = true };
        private readonly Button btnNext = new Button { Name = "btnNext", Text = GlobalStrings.Weiter + " >", AutoSize = true };
        private readonly Button btnOk = new Button { Name = "btnOk", Text = "OK", AutoSize = true };
        private readonly Button btnApply = new Button { Name = "btnApply", Text = GlobalStrings.Übernehmen, AutoSize = true };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = GlobalStrings.Abbrechen, AutoSize = true };

        /// <summary>
        /// ReadData and WriteData go through these interfaces, while layout and calls that the
        /// interfaces lack use the concrete controls.
        /// </summary>
        private readonly IEntryAutoTextView _iEntryAutoTextView;
        private readonly IQualificationView _iQualificationView;
        private readonly IEntryExtendedOptionsView _iEntryExtendedOptionsView;
        private readonly IEntrySendOptionsView _iEntrySendOptionsView;

        public bool IsNewEntry { get; set; }

        /// <summary>
        /// The phrases Prev and Next step through, in that order; it holds the edited phrase.
        /// </summary>
        public List<int> AvailableEntryIds { get; set; }

        public frmAutoTextEntryEditor()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            Text = GlobalStrings.PhraseBearbeiten;
            ClientSize = new Size(760, 560);
            MinimumSize = new Size(600, 450);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            // Escape triggers btnCancel, and its click handler sets the result, because the button
            // itself carries no DialogResult.
            CancelButton = btnCancel;

            _iEntryAutoTextView = entryAutoTextView1;
            _iQualificationView = qualificationView1;
            _iEntryExtendedOptionsView = entryExtendedOptionsView;
            _iEntrySendOptionsView = entrySendOptionsView;

            AddPage(GlobalStrings.Allgemein, entryAutoTextView1);
            AddPage(GlobalStrings.Inhalt, vwEditor);
            tpgExtendedOptions.Controls.Add(entryExtendedOptionsView);
            // The suggestion page is kept in a field so the tab-change handler can recognise it.
            tcMain.TabPages.Add(tpgExtendedOptions);
            AddPage(GlobalStrings.Sendeoptionen, entrySendOptionsView);
            AddPage(GlobalStrings.Ausschluss, qualificationView1);

            var navigation = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            navigation.Controls.AddRange(new Control[] { btnPrev, btnNext });
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            // With right-to-left flow, the first control added sits rightmost, so the row reads
            // OK, Apply, Cancel from the left.
            buttons.Controls.AddRange(new Control[] { btnCancel, btnApply, btnOk });

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2, Padding = new Padding(6) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(tcMain, 0, 0);
            table.SetColumnSpan(tcMain, 2);
            table.Controls.Add(navigation, 0, 1);
            table.Controls.Add(buttons, 1, 1);
            Controls.Add(table);

            // Objects placed directly in a phrase have no containing object.
            vwEditor.SetParentId(-1);

            btnPrev.Click += btnPrev_Click;
            btnNext.Click += btnNext_Click;
            btnOk.Click += btnOk_Click;
            btnApply.Click += btnApply_Click;
            btnCancel.Click += btnCancel_Click;
            // Each change in the suggestion options rebuilds the preview from the current editor
            // text and name.
            entryExtendedOptionsView.OnChanged = (s, e) => UpdateSuggestionInvocationPreview();
            tcMain.SelectedIndexChanged += (s, e) =>
            {
                // The preview takes unsaved text and name, so it is rebuilt when its page opens.
                if (tcMain.SelectedTab == tpgExtendedOptions)
                    UpdateSuggestionInvocationPreview();
            };
            Shown += frmAutoTextEntryEditor_Shown;
            FormClosing += frmAutoTextEntryEditor_FormClosing;
        }

        private void AddPage(string text, Control view)
        {
            var page = new TabPage(text);
            page.Controls.Add(view);
            tcMain.TabPages.Add(page);
        }

        public void SetDbInfo(string database, int entryId)
        {
            _catalogueInfo = Catalogues.Instance.GetCatalogueInfoByName(database);
            _entryId = entryId;
        }

        private void frmAutoTextEntryEditor_Shown(object sender, EventArgs e)
        {
            // These calls run on Shown rather than in the constructor, so SetDbInfo and
            // AvailableEntryIds, which are set after construction, are already in place. If
            // _entryId is not in the list, IndexOf gives -1 and the list access in
            // SelectedEntryChanged throws.
            entryAutoTextView1.Initialize();
            vwEditor.SetCatalogueInfo(_catalogueInfo);
            _lstEntriesIndex = AvailableEntryIds.IndexOf(_entryId);
            SelectedEntryChanged(SavePointManager.Instance.GetCurrentTransaction());

            if (IsNewEntry)
            {
                entryAutoTextView1.FocusTbName();
            }
        }

        private void frmAutoTextEntryEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the window any other way than OK reports what Apply saved, like Cancel.
            if (DialogResult != DialogResult.OK)
            {
                DialogResult = _dlgResult;
            }
        }

        private void SelectedEntryChanged(FbTransaction transaction)
        {
            // The entry is read inside the current transaction, so phrases changed by Apply show
            // their written state. Edits in the views that were not applied are dropped when
            // another phrase loads.
            _entryId = AvailableEntryIds[_lstEntriesIndex];

            ReadData(_catalogueInfo.DB.ReadEntryById(_entryId, transaction));
            UpdateNavigationButtonStatus();
        }

        private void UpdateNavigationButtonStatus()
        {
            // A new phrase cannot be navigated until it has been applied.
            btnNext.Enabled = !IsNewEntry && _lstEntriesIndex < AvailableEntryIds.Count - 1;
            btnPrev.Enabled = !IsNewEntry && _lstEntriesIndex > 0;
        }

        private void ReadData(Entry entry)
        {
            // On a null entry the controls keep showing the previous values.
            if (entry == null) return;

            _loading = true;
            _entry = entry;
            _iEntryAutoTextView.Description = entry.Description;
            _iEntryAutoTextView.EntryComment = entry.EntryComment;
            _iEntryAutoTextView.AutoText = entry.AutoText;
            // The view gets a new limiter object built from the stored fields, not the entry's own
            // instance.
            _iEntryAutoTextView.Limiters = new Classes._Entry.AutoTextLimiters
            {
                Prefix = entry.Limiters.Prefix,
                Suffix = entry.Limiters.Suffix,
                DeleteSuffix = entry.Limiters.DeleteSuffix
            };
            _iEntryAutoTextView.CaseSensitive = entry.CaseSensitive;
            _iEntryAutoTextView.HotKeyModifiers = entry.HotKeyModifiers;
            _iEntryAutoTextView.HotKeyValue = entry.HotKeyValue;

            vwEditor.SetContent(entry.Content);

            _iEntrySendOptionsView.OverrideProgramOptions = entry.SendOptions.OverrideProgramOptions;
            _iEntrySendOptionsView.SendMethod = entry.SendOptions.SendMethod;
            _iQualificationView.QualificationItems = entry.QualificationItems;

            // SetEntryInfo refills the lists, so the stored values are set after it.
            _iEntryExtendedOptionsView.SetEntryInfo(entry, _catalogueInfo.Cache);
            _iEntryExtendedOptionsView.UsagePermission = entry.ExtendedOptions.UsagePermission;
            _iEntryExtendedOptionsView.MatchType = entry.ExtendedOptions.MatchType;
            _iEntryExtendedOptionsView.StartIndexType = entry.ExtendedOptions.StartIndexType;
            _iEntryExtendedOptionsView.MatchStartIndex = entry.ExtendedOptions.MatchStartIndex;
            _loading = false;

            // The preview is built once here, after _loading is cleared, from the fully filled
            // views.
            UpdateSuggestionInvocationPreview();
        }

        /// <summary>
        /// Skipped while ReadData fills the views, when the option lists can be without a selection.
        /// </summary>
        private void UpdateSuggestionInvocationPreview()
        {
            if (_loading || _entry == null) return;

            // The preview uses the editor's current plain text and the unsaved name, so it shows
            // edits before they are applied.
            _iEntryExtendedOptionsView.UpdateSuggestionInvocationPreview(_entry, _catalogueInfo.Cache, vwEditor.GetContent().GetPlainTextAsString(), _iEntryAutoTextView.Description);
        }

        private bool WriteData()
        {
            var transaction = SavePointManager.Instance.GetCurrentTransaction();
            // The entry is re-read so that fields this dialog does not edit keep their stored
            // values.
            var entry = _catalogueInfo.DB.ReadEntryById(_entryId, transaction);

            // Text holding input fields or choice lists made for another content type is refused,
            // and the dialog stays open.
            Content content = vwEditor.GetContent();
            if (!Content.GetIsCompatible(content, _catalogueInfo))
            {
                return false;
            }

            entry.Description = _iEntryAutoTextView.Description;
            entry.EntryComment = _iEntryAutoTextView.EntryComment;
            entry.AutoText = _iEntryAutoTextView.AutoText;
            entry.Limiters = _iEntryAutoTextView.Limiters;
            entry.CaseSensitive = _iEntryAutoTextView.CaseSensitive;
            entry.HotKeyModifiers = _iEntryAutoTextView.HotKeyModifiers;
            entry.HotKeyValue = _iEntryAutoTextView.HotKeyValue;
            entry.Content = content;

            entry.SendOptions.OverrideProgramOptions = _iEntrySendOptionsView.OverrideProgramOptions;
            entry.SendOptions.SendMethod = _iEntrySendOptionsView.SendMethod;
            entry.QualificationItems = _iQualificationView.QualificationItems;

            entry.ExtendedOptions.UsagePermission = _iEntryExtendedOptionsView.UsagePermission;
            entry.ExtendedOptions.MatchType = _iEntryExtendedOptionsView.MatchType;
            entry.ExtendedOptions.StartIndexType = _iEntryExtendedOptionsView.StartIndexType;
            entry.ExtendedOptions.MatchStartIndex = _iEntryExtendedOptionsView.MatchStartIndex;

            // A failed update keeps the dialog open, as a refused content does.
            if (!_catalogueInfo.DB.UpdateEntry(entry, transaction))
                return false;
            // _entry moves to the written entry only after the update succeeds, so the preview
            // keeps walking the stored version.
            _entry = entry;
            return true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A failed write leaves DialogResult unset, so the dialog stays open; setting it to OK
            // closes the modal form.
            if (!WriteData()) return;

            DialogResult = DialogResult.OK;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            if (!WriteData()) return;

            // After a successful write the phrase is no longer treated as new, so Prev and Next
            // follow the list position.
            IsNewEntry = false;
            UpdateNavigationButtonStatus();

            // Remembers that data was saved, so a later Cancel still reports OK to the caller.
            _dlgResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting any DialogResult closes the modal form; the value is OK when an earlier
            // Apply succeeded and Cancel otherwise.
            DialogResult = _dlgResult;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // No bounds check is needed here: the button is enabled only while a later phrase
            // exists, and Prev likewise only while an earlier one exists.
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
