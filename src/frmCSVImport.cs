/*
 * Builds a CSV import dialog in code: a row with the delimiter and heading options, a preview list
 * beside one column-choice box per target field, and an Import button with a result label. Loading
 * the form guesses the delimiter from the first line, and that triggers the first LoadPreview.
 * Every later change of delimiter or heading option rereads the preview rows with CsvHelper,
 * rebuilds the column headings and refills every choice box. Import turns the choices into
 * CSVSettings and hands them to CsvImporter. CatalogueInfo, ParentId and FileName must be set
 * before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CsvHelper;
using CsvHelper.Configuration;
using TalvoVik.Classes._General;
using TalvoVik.Classes.Import;
using TalvoVik.Languages;

namespace TalvoVik
{
    /// <summary>
    /// Shows the first rows of a CSV file, lets the user choose the delimiter, the heading row and
    /// which column feeds each field and group level, then imports the file under ParentId and
    /// shows the count. Closes with OK only after an import.
    /// </summary>
    public class frmCSVImport : Form
    {
        private const int cPreviewRows = 20;

        private readonly ComboBox cbDelimiter = new ComboBox { Name = "cbDelimiter", Width = 120 };
        private readonly CheckBox chkFirstRowCaptions = new CheckBox { Name = "chkFirstRowCaptions", Text = GlobalStrings.ErsteZeileEnthältÜberschriften, AutoSize = true, Checked = true };
        private readonly ListView lvPreview = new ListView { Name = "lvPreview", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
        private readonly Button btnImport = new Button { Name = "btnImport", Text = GlobalStrings.Importieren, AutoSize = true };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = GlobalStrings.Abbrechen, AutoSize = true, DialogResult = DialogResult.Cancel };
        private readonly Label lblResult = new Label { Name = "lblResult", AutoSize = true, Anchor = AnchorStyles.Left };
        /// <summary>
        /// Set by a successful import; from then on every way of closing reports OK.
        /// </summary>
        private bool _imported;
        // One combo box per target field; its index 0 is "none", index n is CSV column n - 1.
        private readonly List<Tuple<ColumnItem.Columns, ComboBox>> _mappings = new List<Tuple<ColumnItem.Columns, ComboBox>>();

        public CatalogueInfo CatalogueInfo { get; set; }

        public int ParentId { get; set; }

        public string FileName { get; set; }

        public frmCSVImport()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(900, 560);
            CancelButton = btnCancel;

            var options = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            options.Controls.AddRange(new Control[] { new Label { Text = GlobalStrings.Trennzeichen, AutoSize = true, Anchor = AnchorStyles.Left }, cbDelimiter, chkFirstRowCaptions });
            // The localised tab name is listed in place of a tab character, and GetDelimiter maps
            // it back; the box also accepts typed text.
            cbDelimiter.Items.AddRange(new object[] { ";", ",", GlobalStrings.Tabulator, "|" });

            var columns = new TableLayoutPanel { AutoSize = true, ColumnCount = 2 };
            // Name must be added first, because UpdateImportButton and the handler in the
            // constructor both check _mappings[0].
            AddMapping(columns, GlobalStrings.Name, ColumnItem.Columns.Name);
            AddMapping(columns, GlobalStrings.Kommentar, ColumnItem.Columns.Comment);
            AddMapping(columns, GlobalStrings.Textkürzel, ColumnItem.Columns.TextShortCut);
            AddMapping(columns, GlobalStrings.Inhalt, ColumnItem.Columns.Content);
            // Adds one box per group level up to CsvImporter.cMaxGroups, in level order, and
            // btnImport_Click keeps that order.
            for (int i = 1; i <= CsvImporter.cMaxGroups; i++)
            {
                AddMapping(columns, $"{GlobalStrings.Gruppe} ({GlobalStrings.Ebene} {i})", ColumnItem.Columns.Group);
            }

            var content = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            content.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            content.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            content.Controls.AddRange(new Control[] { lvPreview, columns });

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnImport, lblResult });

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, Padding = new Padding(8) };
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.Controls.AddRange(new Control[] { options, content, buttons });
            Controls.Add(layout);

            Load += frmCSVImport_Load;
            // Both options rebuild the preview; only the name box affects the Import button, so
            // the other boxes need no handler.
            cbDelimiter.TextChanged += (s, e) => LoadPreview();
            chkFirstRowCaptions.CheckedChanged += (s, e) => LoadPreview();
            _mappings[0].Item2.SelectedIndexChanged += (s, e) => UpdateImportButton();
            btnImport.Click += btnImport_Click;
        }

        private void AddMapping(TableLayoutPanel panel, string caption, ColumnItem.Columns column)
        {
            // The running count makes the name and the grid row unique, since all the group boxes
            // share one column value.
            var comboBox = new ComboBox { Name = "cb" + column + _mappings.Count, DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
            panel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, _mappings.Count);
            panel.Controls.Add(comboBox, 1, _mappings.Count);
            _mappings.Add(Tuple.Create(column, comboBox));
        }

        private void frmCSVImport_Load(object sender, EventArgs e)
        {
            Text = "CSV-Import: " + Path.GetFileName(FileName);
            // The delimiter that occurs most often in the first line is taken first; ';' wins a tie.
            string firstLine = File.ReadLines(FileName, Encoding.Default).FirstOrDefault() ?? "";
            // OrderByDescending is a stable sort, so on equal counts the earlier character in the
            // array wins. A file with no lines gives an empty first line, every count 0, and so
            // ';'. Example: a,b;c,d picks ',' with a count of 2.
            char delimiter = new[] { ';', ',', '\t', '|' }.OrderByDescending(c => firstLine.Count(ch => ch == c)).First();
            // Setting the text raises TextChanged, which builds the first preview and fills the
            // choice boxes.
            cbDelimiter.Text = delimiter == '\t' ? GlobalStrings.Tabulator : delimiter.ToString();
        }

        private char? GetDelimiter()
        {
            // An empty box gives no delimiter, which disables Import; otherwise the first
            // character is used, so typing #x gives '#'.
            if (cbDelimiter.Text.Length == 0) return null;
            return cbDelimiter.Text == GlobalStrings.Tabulator ? '\t' : cbDelimiter.Text[0];
        }

        /// <summary>
        /// Reads the heading row (if any) and up to cPreviewRows rows the way CsvImporter reads them.
        /// </summary>
        private List<string[]> ReadRows(char delimiter)
        {
            var rows = new List<string[]>();
            try
            {
                // FileShare.ReadWrite lets the file be read while another program still has it
                // open for writing; the encoding matches the first-line check in the Load handler.
                using (var reader = new StreamReader(File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), Encoding.Default))
                {
                    var parser = new CsvParser(reader, new Configuration { Delimiter = delimiter.ToString() });
                    string[] row;
                    // Rows are added while no more than cPreviewRows are held, so at most 21 rows
                    // are read: the heading plus 20 data rows, or 21 data rows without headings.
                    // The rest of the file is not parsed.
                    while (rows.Count <= cPreviewRows && (row = parser.Read()) != null)
                    {
                        rows.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                // The rows read so far are still shown.
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
            return rows;
        }

        private void LoadPreview()
        {
            var delimiter = GetDelimiter();
            if (delimiter.HasValue)
            {
                var rows = ReadRows(delimiter.Value);
                // Rows can differ in length, so the longest row sets the column count; e.g. rows
                // of 3 and 5 fields give 5 columns, and the shorter row leaves its last cells
                // empty.
                int columnCount = rows.Count == 0 ? 0 : rows.Max(r => r.Length);
                bool captions = chkFirstRowCaptions.Checked && rows.Count > 0;
                // A heading row labels only the columns it reaches: a 3-field heading over 5
                // columns names only columns 1 to 3.
                var headings = Enumerable.Range(0, columnCount)
                    .Select(i => $"{GlobalStrings.Spalte} {i + 1}" + (captions && i < rows[0].Length ? ": " + rows[0][i] : ""))
                    .ToArray();

                lvPreview.BeginUpdate();
                lvPreview.Items.Clear();
                lvPreview.Columns.Clear();
                foreach (var heading in headings)
                {
                    lvPreview.Columns.Add(heading, 140);
                }
                foreach (var row in rows.Skip(captions ? 1 : 0))
                {
                    lvPreview.Items.Add(new ListViewItem(row));
                }
                lvPreview.EndUpdate();

                foreach (var mapping in _mappings)
                {
                    // Keeps the chosen column where it still exists; the name defaults to the first column.
                    int selected = mapping.Item2.SelectedIndex;
                    if (selected < 0 && mapping.Item1 == ColumnItem.Columns.Name) selected = 1;
                    mapping.Item2.Items.Clear();
                    mapping.Item2.Items.Add(GlobalStrings.Keine);
                    mapping.Item2.Items.AddRange(headings);
                    // Clamping keeps the index valid. A box set to column 5 falls back to the last
                    // column, index 3, when only 3 columns remain. With no columns at all, every
                    // box, the name box included, shows none.
                    mapping.Item2.SelectedIndex = Math.Max(0, Math.Min(selected, headings.Length));
                }
            }
            // Runs on every path, including when no delimiter is set and the preview is left as it
            // was.
            UpdateImportButton();
        }

        private void UpdateImportButton()
        {
            // Rows without a name are skipped by the importer, so the name column must be chosen.
            btnImport.Enabled = GetDelimiter().HasValue && _mappings[0].Item2.SelectedIndex > 0;
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // Box index n maps to CSV column n - 1, e.g. the first column entry gives Index 0.
            // GetDelimiter has a value here because Import is enabled only while a delimiter is
            // set.
            var settings = new CSVSettings
            {
                FileName = FileName,
                Delimiter = GetDelimiter().Value,
                FirstRowContainsCaptions = chkFirstRowCaptions.Checked,
                // Unmapped fields get Index -1; the importer drops them. Group levels keep their order.
                ColumnItems = _mappings.Select(m => new ColumnItem { Column = m.Item1, Index = m.Item2.SelectedIndex - 1 }).ToList()
            };
            if (new CsvImporter(CatalogueInfo, ParentId).Import(settings))
            {
                _imported = true;
                btnCancel.Text = GlobalStrings.Schließen;
            }
            // The count is shown whether or not Import returned true.
            lblResult.Text = string.Format(GlobalStrings.XEinträgeImportiert, settings.TotalImported);
        }

        /// <summary>
        /// After an import every way of closing reports OK, so the caller refreshes the tree.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Without this, Close would report Cancel, the DialogResult set on that button.
            if (_imported) DialogResult = DialogResult.OK;
            base.OnFormClosing(e);
        }
    }
}
