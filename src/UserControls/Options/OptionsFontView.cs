using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalvoVik.Forms;
using static TalvoVik.Classes._General.ProgramOptions.AutoTextOptions;

namespace TalvoVik.UserControls.Options
{
    /// <summary>
    /// Font name and size for new phrases of one editor kind.
    /// </summary>
    public class OptionsFontView : UserControl, IOptionsFontView
    {
        private readonly ComboBox cbFontName = new ComboBox { Width = 220 };
        private readonly NumericUpDown nudFontSize = new NumericUpDown { Minimum = 1, Maximum = 200, Width = 60 };

        public OptionsFontView()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            AutoSize = true;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, WrapContents = false };
            panel.Controls.AddRange(new Control[] { cbFontName, nudFontSize });
            Controls.Add(panel);
            cbFontName.Items.AddRange(FontFamily.Families.Select(family => family.Name).ToArray());
        }

        /// <summary>
        /// The getter returns a new object, so the settings it was loaded from stay untouched.
        /// </summary>
        public FontSettings FontSettings
        {
            get => new FontSettings { FontName = cbFontName.Text, FontSize = ProgramConfiguration.GetNumber(nudFontSize) };
            set
            {
                cbFontName.Text = value.FontName;
                nudFontSize.Value = value.FontSize;
            }
        }
    }
}
