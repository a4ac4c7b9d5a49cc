/*
 * Asks for the connection to a Firebird catalogue and returns it in DbInfo. The fields are laid
 * out in a two-column table, one row per field. OK stays disabled until both a server and a
 * database path are filled in. Pressing OK builds a new DataBaseInfo from the trimmed entries,
 * names it, and closes the dialog with DialogResult.OK.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Languages;

namespace TalvoVik.Forms._General
{
    /// <summary>
    /// Asks for the connection to a catalogue on a Firebird server. OK gives DbInfo with
    /// ServerType Default; whether the server answers is tested by the caller.
    /// </summary>
    public class FormDbConnection : Form, IFormDbConnection
    {
        private readonly TextBox tbDataSource = new TextBox { Text = "localhost", Dock = DockStyle.Fill };
        /// <summary>
        /// Limits the port to the valid TCP range, 1 to 65535. The default, 3050, is Firebird's
        /// usual port.
        /// </summary>
        private readonly NumericUpDown udPort = new NumericUpDown { Minimum = 1, Maximum = 65535, Value = 3050, Dock = DockStyle.Fill };
        private readonly TextBox tbDatabase = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox tbUserID = new TextBox { Text = "sysdba", Dock = DockStyle.Fill };
        private readonly TextBox tbPassword = new TextBox { UseSystemPasswordChar = true, Dock = DockStyle.Fill };
        private readonly TextBox tbDisplayName = new TextBox { Dock = DockStyle.Fill };
        /// <summary>
        /// OK starts disabled, because the database field starts empty. Only UpdateOKButton enables
        /// it.
        /// </summary>
        private readonly Button btnOK = new Button { Text = "OK", AutoSize = true, Enabled = false };
        private readonly Button btnCancel = new Button { Text = GlobalStrings.Abbrechen, AutoSize = true, DialogResult = DialogResult.Cancel };

        public DataBaseInfo DbInfo { get; set; }

        public FormDbConnection()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            Text = GlobalStrings.KatalogAufEinemServer;
            ClientSize = new Size(520, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            var fields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(fields, "Server", tbDataSource);
            AddRow(fields, "Port", udPort);
            AddRow(fields, GlobalStrings.DatenbankPfadOderAlias, tbDatabase);
            AddRow(fields, GlobalStrings.Benutzer, tbUserID);
            AddRow(fields, GlobalStrings.Passwort, tbPassword);
            AddRow(fields, GlobalStrings.Anzeigename, tbDisplayName);

            // In a right-to-left flow the first control added sits at the right edge, so Cancel
            // ends up to the right of OK.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            // The fill panel is added before the bottom bar. Docking then places the button bar
            // first, and the field table fills the space above it.
            Controls.Add(fields);
            Controls.Add(buttons);

            // A server and a database are needed before OK can be pressed.
            tbDataSource.TextChanged += (s, e) => UpdateOKButton();
            tbDatabase.TextChanged += (s, e) => UpdateOKButton();
            btnOK.Click += btnOK_Click;
        }

        private static void AddRow(TableLayoutPanel fields, string caption, Control field)
        {
            // RowCount serves as the index of the next free row and grows with each call. Server
            // lands in row 0, Port in row 1, and so on down to the display name in row 5.
            fields.Controls.Add(new Label { Text = caption + ":", AutoSize = true, Anchor = AnchorStyles.Left }, 0, fields.RowCount);
            fields.Controls.Add(field, 1, fields.RowCount);
            fields.RowCount++;
        }

        private void UpdateOKButton()
        {
            // A field holding only spaces counts as empty.
            btnOK.Enabled = !string.IsNullOrWhiteSpace(tbDataSource.Text) && !string.IsNullOrWhiteSpace(tbDatabase.Text);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Server and database are trimmed, but user and password are taken exactly as typed.
            // The port comes as a decimal and is cast to int within its 1 to 65535 range.
            DbInfo = new DataBaseInfo
            {
                DataSource = tbDataSource.Text.Trim(),
                Port = (int)udPort.Value,
                Database = tbDatabase.Text.Trim(),
                UserID = tbUserID.Text,
                Password = tbPassword.Text,
                ServerType = FbServerType.Default
            };
            // Without a display name the catalogue is named after its database, as local ones are.
            DbInfo.DisplayName = string.IsNullOrWhiteSpace(tbDisplayName.Text) ? DbInfo.GetDataBaseName() : tbDisplayName.Text.Trim();
            // Setting DialogResult closes the dialog when it is shown modally.
            DialogResult = DialogResult.OK;
        }
    }
}
