/*
 * Options page for the backup folder and the maximum number of backups. The folder can be typed or
 * picked with a folder browser. Both values are plain properties that read and write the controls
 * directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Forms;
using TalvoVik.Languages;

namespace TalvoVik.UserControls.Options
{
    /// <summary>
    /// The folder backups go to and how many of them are kept.
    /// </summary>
    public class OptionsBackupView : UserControl, IOptionsBackupView
    {
        private readonly TextBox tbDirectory = new TextBox { Dock = DockStyle.Fill };
        private readonly Button btnSelectDirectory = new Button { Text = "...", AutoSize = true };
        /// <summary>
        /// The maximum is limited to 1 to 10000. Setting MaxCount outside that range makes
        /// NumericUpDown throw ArgumentOutOfRangeException.
        /// </summary>
        private readonly NumericUpDown nudMaxCount = new NumericUpDown { Minimum = 1, Maximum = 10000, Width = 80 };

        public OptionsBackupView()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            // The path box takes the width between its caption and the browse button. The count
            // box sits in the same middle column.
            var table = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 3, AutoSize = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.Controls.Add(new Label { Text = GlobalStrings.Ordner, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            table.Controls.Add(tbDirectory, 1, 0);
            table.Controls.Add(btnSelectDirectory, 2, 0);
            table.Controls.Add(new Label { Text = GlobalStrings.HöchstzahlDerSicherungen, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            table.Controls.Add(nudMaxCount, 1, 1);
            Controls.Add(table);

            btnSelectDirectory.Click += btnSelectDirectory_Click;
        }

        public string Directory
        {
            get => tbDirectory.Text;
            set => tbDirectory.Text = value;
        }

        public int MaxCount
        {
            get => ProgramConfiguration.GetNumber(nudMaxCount);
            set => nudMaxCount.Value = value;
        }

        private void btnSelectDirectory_Click(object sender, EventArgs e)
        {
            // The browser opens at the typed folder. Cancelling leaves the text unchanged, and the
            // dialog is disposed either way.
            using (var fbd = new FolderBrowserDialog { SelectedPath = tbDirectory.Text })
            {
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    tbDirectory.Text = fbd.SelectedPath;
                }
            }
        }
    }
}
