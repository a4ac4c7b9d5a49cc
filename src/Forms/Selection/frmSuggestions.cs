using TalvoVik.Classes._Entry;
using TalvoVik.Classes._General;
using TalvoVik.Languages;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalvoVik.Forms.Selection
{
    public partial class frmSuggestions : Form
    {

        /// <summary>
        /// Set while the row list is rebuilt so CellValueNeeded returns early instead of indexing
        /// into a list that is being replaced.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// Holds the unshifted caret position from the last placement, so the form is only moved
        /// when the caret has actually moved.
        /// </summary>
        private Point _previousCaretPosition;

        private const int colIdIcon = 0;
        private const int colIdName = 1;

        public EventHandler OnEntrySelected { get; set; }
        public EventHandler OnEscapePressed { get; set; }
        public EventHandler OnCloseClicked { get; set; }
        public AutoTextMatchInfo SelectedEntryCatalogueInfo { get; set; }

        private const int WS_EX_TOPMOST = 0x00000008;

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern IntPtr SetForegroundWindow(Int32 hWnd);


        /// <summary>
        /// Row i of the virtual grid always shows _matches[i]; both must keep the same order and
        /// count.
        /// </summary>
        private List<AutoTextMatchInfo> _matches { get; set; }
        public Point CaretPosition { get; set; }

        public frmSuggestions()
        {
            InitializeComponent();
            // Runs after InitializeComponent so every designer-created child gets the Escape
            // handler.
            SetEscapeEventHandler(this);
        }

        public void UpdateMatches(List<AutoTextMatchInfo> matches)
        {
            // Disabling and re-enabling restarts the countdown from zero with the new interval.
            // For example, a setting of 4 seconds gives 4000 ms.
            tmrClose.Enabled = false;
            tmrClose.Interval = ProgramOptions.Instance.Suggestions.AutoCloseAfterXSeconds * 1000;
            tmrClose.Enabled = true;

            _loading = true;
            // Dropping the rows before swapping the list keeps the grid from asking for old row
            // indexes against the new list.
            dgvEntries.RowCount = 0;
            _matches = matches.ToList();
            DisambiguateNames();
            dgvEntries.RowCount = _matches.Count;

            if (!CaretPosition.Equals(_previousCaretPosition))
            {
                // The form is placed 20 px below the caret so it does not cover the text line. The
                // shift is undone afterwards so the stored position compares against the real
                // caret.
                CaretPosition = new Point(CaretPosition.X, CaretPosition.Y + 20);
                ProgramConfiguration.AssignCaretPosition(this, CaretPosition);
                CaretPosition = new Point(CaretPosition.X, CaretPosition.Y - 20);
                _previousCaretPosition = new Point(CaretPosition.X, CaretPosition.Y);
            }

            UpdateKeyDescription();

            _loading = false;
        }

        /// <summary>
        /// Sets display names to match items so that any duplicate names are disambiguated by including
        /// unique parent folders in the name.
        /// </summary>
        private void DisambiguateNames()
        {
            var nameMap = new Dictionary<string, List<AutoTextMatchInfo>>();

            // Populate nameMap with dictionary values.
            foreach (AutoTextMatchInfo match in _matches)
            {
                // Keys are upper-cased, so descriptions that differ only in case count as
                // duplicates.
                var upperName = match.Entry.Description.ToUpper();

                if (!nameMap.ContainsKey(upperName))
                {
                    nameMap.Add(upperName, new List<AutoTextMatchInfo>());
                }

                match.DisplayName = match.Entry.Description;
                nameMap[upperName].Add(match);
            }

            // Now split the EntryPathParts for any entries with the same Description.
            foreach (List<AutoTextMatchInfo> duplicates in nameMap.Values.Where(l => l.Count > 1))
            {
                // Get max number of parts for this group
                var maxParts = duplicates.Max(m => m.EntryPathParts.Count());

                // Create a 2D array with dimensions [duplicates.Count, max parts in duplicates]
                var entryParts = new string[duplicates.Count, maxParts];
                for (var row = 0; row < duplicates.Count; row++)
                {
                    for (var col = 0; col < maxParts; col++)
                    {
                        entryParts[row, col] = "";
                    }

                    var dup = duplicates[row];
                    // Paths are right-aligned with blanks on the left so that last parts line up.
                    // For example, [A,B] and [C] become rows ["A","B"] and ["","C"].
                    var numBlanks = maxParts - dup.EntryPathParts.Count();
                    for (var inx = numBlanks; inx < maxParts; inx++)
                    {
                        entryParts[row, inx] = dup.EntryPathParts[inx - numBlanks];
                    }
                }

                // Clear any common values (don't bother adjusting last cell)
                for (var col = 0; col < maxParts - 1; col++)
                {
                    var colValues = new HashSet<string>();
                    for (var row = 0; row < duplicates.Count; row++)
                    {
                        colValues.Add(entryParts[row, col]);
                    }

                    if (colValues.Count == 1)
                    {
                        for (var row = 0; row < duplicates.Count; row++)
                        {
                            entryParts[row, col] = "";
                        }
                    }
                }

                // Now recreate the DisplayName in each duplicate incorporating the array values.
                for (var row = 0; row < duplicates.Count; row++)
                {
                    var match = duplicates[row];
                    // The name is rebuilt from path parts only. If every duplicate has no parts,
                    // maxParts is 0 and DisplayName stays empty.
                    match.DisplayName = "";
                    for (var col = 0; col < maxParts; col++)
                    {
                        // Blank cells are skipped, so padding and cleared columns add no
                        // separator.
                        if (!string.IsNullOrWhiteSpace(entryParts[row, col]))
                        {
                            match.DisplayName += entryParts[row, col] + (col < maxParts - 1 ? "\\" : "");
                        }
                    }
                }
            }
        }

        private void SetEscapeEventHandler(Control control)
        {
            // Attached recursively to the controls that exist now; controls added later get no
            // Escape handler.
            control.KeyUp += (o, e) => {
                if (e.KeyCode == Keys.Escape)
                {
                    Hide();
                    OnEscapePressed?.Invoke(this, EventArgs.Empty);
                }
            };

            foreach (Control c in control.Controls)
            {
                SetEscapeEventHandler(c);
            }
        }

        /// <summary>
        /// This method fixes the aggravating error where the list form grabs focus
        /// and prevents the text from being sent and pasted
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var p = base.CreateParams;
                // The topmost style is applied at window creation so the popup stays above the
                // target window without taking activation.
                p.ExStyle |= WS_EX_TOPMOST;
                return p;
            }
        }

        private void dgvEntries_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key in the grid stops auto-close, so the popup stays while the user navigates.
            tmrClose.Enabled = false;

            if ((e.KeyCode == Keys.Return || e.KeyCode == Keys.Right))
            {
                // Marked handled so Enter does not also move the grid to the next row.
                e.Handled = true;
                OnNext();
            }
        }

        private void dgvEntries_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows typed characters; the grid is only for choosing.
            e.Handled = true;
        }

        private void dgvEntries_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return || e.KeyCode == Keys.Right))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void OnNext()
        {
            if (dgvEntries.SelectedRows.Count == 0)
            {
                return;
            }

            // CurrentRow.Index maps directly into _matches because the rows are virtual in the
            // same order.
            SelectedEntryCatalogueInfo = _matches[dgvEntries.CurrentRow.Index];

            if (SelectedEntryCatalogueInfo == null)
            {
                return;
            }

            // Hidden and the preserved window re-asserted before listeners run, so output goes to
            // that window rather than the popup.
            Hide();

            ForegroundWindowObserver.Instance.EnsurePreservedWindowIsStillTopMost();
            OnEntrySelected?.Invoke(this, EventArgs.Empty);
        }

        private void dgvEntries_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (_loading)
            {
                return;
            }

            var entry = _matches[e.RowIndex].Entry;

            if (entry == null)
            {
                return;
            }

            switch (e.ColumnIndex)
            {
                case colIdIcon:
                    // Keys must match names registered in imgl16. Unknown content types fall back
                    // to the plain text icon.
                    e.Value = imgl16.Images[GetImageKey(entry)];
                    break;
                case colIdName:
                    e.Value = _matches[e.RowIndex].DisplayName;
                    break;
            }
        }

        private string GetImageKey(Entry entry)
        {
            switch (entry.Content.Type)
            {
                case Classes.Content.Types.Text:
                    return "document_text.png";
                case Classes.Content.Types.RTF:
                    return "document_text_picture.png";
                case Classes.Content.Types.HTML:
                    return "documents-internet.png";
            }

            return "document_text.png";
        }

        private void frmSelectionListSimple_Activated(object sender, EventArgs e)
        {
            tmrClose.Enabled = false;
            lblInfo.BackColor = Color.FromArgb(192, 192, 192);
            // Starts the 200 ms check that auto-picks a single match once the popup has been
            // activated.
            tmrActivated.Enabled = true;
        }

        private void dgvEntries_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            tmrClose.Enabled = false;
            OnNext();
        }

        private void frmSelectionListSimple_Deactivate(object sender, EventArgs e)
        {
            lblInfo.BackColor = Color.FromArgb(240, 240, 240);
            tmrActivated.Enabled = false;
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            Hide();
        }

        private void frmSuggestions_VisibleChanged(object sender, EventArgs e)
        {
            tmrClose.Enabled = false;
            // Disabled first so that becoming visible restarts the countdown; hiding leaves it
            // stopped.
            tmrClose.Enabled = Visible;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            dgvEntries.Focus();
            Hide();
            OnCloseClicked?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateKeyDescription()
        {
            var keyDescription = GlobalStrings.Keine;

            if (ProgramOptions.Instance.Suggestions.GetIsValidSuggestionKey())
            {
                keyDescription = VirtualKeys.GetDescription(ProgramOptions.Instance.Suggestions.ActivationKey);
            }

            lblInfo.Text = string.Format(GlobalStrings.TasteDrueckenUmInDasFenster, "\"" + keyDescription + "\"");

            // Keeps the info panel at least as tall as the close button when the label text is
            // short.
            pnlDescription.MinimumSize = new Size(0, btnClose.Height);
            pnlDescription.AutoSize = true;
        }

        private void tmrActivated_Tick(object sender, EventArgs e)
        {
            // Fires on every tick while active. With exactly one match it is chosen without a
            // keypress.
            if (_matches.Count == 1)
            {
                OnNext();
            }
        }

        private void btnClose_MouseDown(object sender, MouseEventArgs e)
        {
            // Stops the auto-pick before the click completes, so pressing close cannot select the
            // only match.
            tmrActivated.Enabled = false;
        }
    }
}
