/*
 * Builds a two-row grid, each row a caption label beside a stretching text box, one for the
 * licensee's name and one for the key. The registration dialog reads both values, trimmed, through
 * IRegisterKeyPage.
 */
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Languages;

namespace TalvoVik.UserControls
{
    /// <summary>
    /// Second page of the registration dialog: the licensee's name and the licence key.
    /// </summary>
    public class RegisterKeyPageView : UserControl, IRegisterKeyPage
    {
        private readonly TextBox tbName = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox tbKey = new TextBox { Dock = DockStyle.Fill };

        public RegisterKeyPageView()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            // The first column sizes itself to the longer caption and the second takes all
            // remaining width, so both text boxes line up and stretch with the page.
            var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.Controls.Add(new Label { Text = GlobalStrings.Name + ":", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            table.Controls.Add(tbName, 1, 0);
            table.Controls.Add(new Label { Text = GlobalStrings.Lizenzschlüssel + ":", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            table.Controls.Add(tbKey, 1, 1);
            Controls.Add(table);
        }

        /// <summary>
        /// Leading and trailing spaces, as a pasted key often has, are removed; a box holding only
        /// spaces yields an empty string.
        /// </summary>
        public string GetName() => tbName.Text.Trim();

        public string GetKey() => tbKey.Text.Trim();
    }
}
