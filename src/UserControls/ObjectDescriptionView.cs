/*
 * Edits a placeholder's name and, when enabled, its window title, for the input dialogs that host
 * it. The host sets OriginalObjectName and the current values, and later reads them back.
 * GetHasObjectNameChanged compares the trimmed name with the original. Hiding the window title row
 * hides both its caption and its box.
 */
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Languages;

namespace TalvoVik.UserControls
{
    /// <summary>
    /// Name of a placeholder object and, where its output window shows one, the caption of that
    /// window. The hosting dialog stores both; this view only edits them.
    /// </summary>
    public class ObjectDescriptionView : UserControl, IObjectDescriptionView
    {
        private readonly TextBox tbName = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox tbWindowTitle = new TextBox { Dock = DockStyle.Fill };
        private readonly Label lblWindowTitle = new Label { Text = GlobalStrings.Fenstertitel + ":", AutoSize = true, Anchor = AnchorStyles.Left };
        /// <summary>
        /// The setting keeps its own field because Control.Visible reads false while the view
        /// itself is not shown. Reading Visible back would lose the setting.
        /// </summary>
        private bool _showWindowTitleTextBox = true;

        public ObjectDescriptionView()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            AutoSize = true;
            var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.Controls.Add(new Label { Text = GlobalStrings.Name + ":", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            table.Controls.Add(tbName, 1, 0);
            table.Controls.Add(lblWindowTitle, 0, 1);
            table.Controls.Add(tbWindowTitle, 1, 1);
            Controls.Add(table);
        }

        public string OriginalObjectName { get; set; }

        public string ObjectName
        {
            // Surrounding spaces are dropped when reading the name but kept in the box.
            // WindowTitle is returned untrimmed.
            get => tbName.Text.Trim();
            set => tbName.Text = value;
        }

        public string WindowTitle
        {
            get => tbWindowTitle.Text;
            set => tbWindowTitle.Text = value;
        }

        public bool ShowWindowTitleTextBox
        {
            get => _showWindowTitleTextBox;
            // A single assignment updates the field and both controls of the row at once.
            set => _showWindowTitleTextBox = lblWindowTitle.Visible = tbWindowTitle.Visible = value;
        }

        /// <summary>
        /// This compares the trimmed name. With an original of "Datum", typing "Datum " counts as
        /// unchanged. With a null original, every name counts as changed, even an empty one.
        /// </summary>
        public bool GetHasObjectNameChanged() => ObjectName != OriginalObjectName;
    }
}
