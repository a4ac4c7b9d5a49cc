/*
 * Builds the common frame of the forms that ask for a value while a phrase is sent. A derived form
 * passes in its title, border, size and value control. The frame lays these out in three rows:
 * caption, value and buttons. It also wires Enter and Escape to OK and Cancel. Once shown, the
 * form takes the focus. When the general option says so, it closes as soon as it loses focus.
 */
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Classes._General;
using TalvoVik.Languages;

namespace TalvoVik.Forms
{
    /// <summary>
    /// Frame shared by the placeholder forms asked while a phrase is sent: the object's label on
    /// top, the value control, OK and Cancel; placed at the caret, closing on lost focus when the
    /// options say so.
    /// </summary>
    public abstract class frmOutputBase : Form
    {
        /// <summary>
        /// Protected so that derived forms can set the caption text and reach the OK button.
        /// </summary>
        protected readonly Label lblCaption = new Label { Dock = DockStyle.Fill, AutoSize = true, Padding = new Padding(4), BackColor = Color.FromArgb(224, 224, 224), ForeColor = Color.DimGray };
        protected readonly Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };

        public CatalogueInfo CatalogueInfo { get; set; }
        public int NameId { get; set; }
        public Point CaretPosition { get; set; }
        public string ObjectName { get; set; }

        /// <summary>
        /// The value control is placed in the middle row and receives the focus once the form is
        /// shown.
        /// </summary>
        protected frmOutputBase(string text, FormBorderStyle borderStyle, Size size, Control value)
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            Text = text;
            FormBorderStyle = borderStyle;
            ShowInTaskbar = false;
            TopMost = true;
            Size = size;

            // Cancel is only needed for its DialogResult and as CancelButton, so it stays a local
            // variable.
            var btnCancel = new Button { Text = GlobalStrings.Abbrechen, DialogResult = DialogResult.Cancel, AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });

            // The caption and button rows size to their content, and the value row takes all the
            // height that is left.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 3 };
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(lblCaption, 0, 0);
            table.Controls.Add(value, 0, 1);
            table.Controls.Add(buttons, 0, 2);
            Controls.Add(table);

            AcceptButton = btnOk;
            CancelButton = btnCancel;
            // The form is TopMost and has no taskbar entry. Activate pulls it to the foreground
            // before the focus is put on the value control.
            Shown += (o, e) =>
            {
                Activate();
                value.Focus();
            };
            Deactivate += (o, e) =>
            {
                // The option is read at every deactivation, so a change in the options takes
                // effect on forms that are already open. A modal form closed this way reports
                // Cancel.
                if (ProgramOptions.Instance.General.CloseOutputFormsOnLostFocus)
                {
                    Close();
                }
            };
        }
    }
}
