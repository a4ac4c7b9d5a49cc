using FirebirdSql.Data.FirebirdClient;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TalvoVik.Classes._General;
using TalvoVik.Languages;

namespace TalvoVik
{
    /// <summary>
    /// Lists the backups BackupManager made of one catalogue, newest first, and copies the chosen
    /// one back over the catalogue's .db file. The caller reloads the catalogues afterwards.
    /// </summary>
    public class frmRestoreDB : Form
    {
        private readonly ListBox lbBackups = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly Button btnOK = new Button { Text = "OK", AutoSize = true, Enabled = false };
        private readonly Button btnCancel = new Button { Text = GlobalStrings.Abbrechen, AutoSize = true, DialogResult = DialogResult.Cancel };
        private CatalogueInfo _catalogueInfo;
        private string[] _backupFiles = new string[0];

        public frmRestoreDB()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            Text = GlobalStrings.KatalogAusEinerSicherungWiederherstellen;
            ClientSize = new Size(460, 300);
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(lbBackups);
            Controls.Add(buttons);

            lbBackups.SelectedIndexChanged += (s, e) => btnOK.Enabled = lbBackups.SelectedIndex >= 0;
            lbBackups.DoubleClick += (s, e) => btnOK.PerformClick();
            btnOK.Click += btnOK_Click;
        }

        public CatalogueInfo SelectedCatalogueInfo
        {
            set
            {
                _catalogueInfo = value;
                _backupFiles = new BackupManager().GetBackupFiles(value);
                lbBackups.Items.Clear();
                foreach (var file in _backupFiles)
                {
                    lbBackups.Items.Add(Path.GetFileName(file));
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Pooled connections still hold the catalogue's file open.
                FbConnection.ClearAllPools();
                File.Copy(_backupFiles[lbBackups.SelectedIndex], _catalogueInfo.DBInfo.Database, true);
                // The copy keeps the backup's old time; a shared catalogue's master would then
                // count as newer and be imported over the restored file.
                File.SetLastWriteTime(_catalogueInfo.DBInfo.Database, DateTime.Now);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                MessageBox.Show(GlobalStrings.Fehler + ": " + ex.Message);
            }
        }
    }
}
