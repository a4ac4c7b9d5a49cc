using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Languages;

namespace TalvoVik.UserControls
{
    /// <summary>
    /// The main window's info pane: the selected catalogue, group or phrase as read-only rows,
    /// labels on the left, values on the right, the phrase's plain text last. The label column
    /// is sized by a splitter the user can drag.
    /// </summary>
    public class EntryInfoView : UserControl, IEntryInfoView
    {
        private const int cRowHeight = 22;

        private readonly Panel pnlLabels = new Panel { Dock = DockStyle.Left };
        private readonly TableLayoutPanel tlpLabels = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };
        private readonly TableLayoutPanel tlpValues = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };
        private readonly Label lblPath = NewLabel();
        private readonly Label lblAutoText = NewLabel();
        private readonly Label lblHotKey = NewLabel();
        private readonly Label lblComment = NewLabel();
        private readonly Label lblActive = NewLabel();
        private readonly Label lblCreated = NewLabel();
        private readonly Label lblModified = NewLabel();
        private readonly TextBox tbContent = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public EntryInfoView()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);

            var captions = new[] { GlobalStrings.Pfad, GlobalStrings.Textkürzel, GlobalStrings.Tastenkürzel, GlobalStrings.Kommentar, "Status", GlobalStrings.Erstellt, GlobalStrings.Geändert, GlobalStrings.Inhalt };
            var values = new Control[] { lblPath, lblAutoText, lblHotKey, lblComment, lblActive, lblCreated, lblModified, tbContent };
            tlpLabels.RowCount = tlpValues.RowCount = captions.Length;
            for (int i = 0; i < captions.Length; i++)
            {
                // Both columns get the same row heights so each label stays beside its value; the
                // text row takes the rest.
                var style = i < captions.Length - 1 ? new RowStyle(SizeType.Absolute, cRowHeight) : new RowStyle(SizeType.Percent, 100);
                tlpLabels.RowStyles.Add(style);
                tlpValues.RowStyles.Add(new RowStyle(style.SizeType, style.Height));
                var caption = NewLabel(captions[i] + ":");
                caption.TextAlign = i < captions.Length - 1 ? ContentAlignment.MiddleLeft : ContentAlignment.TopLeft;
                tlpLabels.Controls.Add(caption, 0, i);
                tlpValues.Controls.Add(values[i], 0, i);
            }

            var pnlValues = new Panel { Dock = DockStyle.Fill };
            pnlLabels.Controls.Add(tlpLabels);
            pnlValues.Controls.Add(tlpValues);
            Controls.Add(pnlValues);
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(pnlLabels);
        }

        private static Label NewLabel(string text = "")
        {
            return new Label { Text = text, Dock = DockStyle.Fill, AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft };
        }

        /// <summary>
        /// The label column's width; the splitter beside it changes it.
        /// </summary>
        public int LeftColumnWidth
        {
            get { return pnlLabels.Width; }
            set { pnlLabels.Width = value; }
        }

        /// <summary>
        /// Shows the entry; a null entry empties the pane.
        /// </summary>
        public void Update(CatalogueInfo catalogueInfo, Entry entry)
        {
            tlpLabels.Visible = tlpValues.Visible = entry != null;
            // GetPath joins the names with "-|-"; the pane shows them joined by " / ".
            lblPath.Text = entry?.GetPath(catalogueInfo.Cache).Replace("-|-", " / ") ?? "";
            lblAutoText.Text = entry?.AutoText ?? "";
            lblHotKey.Text = entry?.GetHotKeyFormatted(Entry.HotKeyInclusion.IncludeNone) ?? "";
            lblComment.Text = entry?.EntryComment ?? "";
            lblActive.Text = entry == null ? "" : entry.Checked ? GlobalStrings.Aktiv : GlobalStrings.Inaktiv;
            lblCreated.Text = entry == null ? "" : $"{entry.DateCreated:g} ({entry.CreatedFrom})";
            lblModified.Text = entry == null ? "" : $"{entry.DateModified:g} ({entry.ModifiedFrom})";
            // A TextBox breaks lines only at Environment.NewLine; phrase texts may hold a bare "\n".
            tbContent.Text = entry?.EntryType == Entry.Entries.AutoText
                ? entry.Content.GetPlainTextAsString().Replace("\r\n", "\n").Replace("\n", System.Environment.NewLine) : "";
        }
    }
}
