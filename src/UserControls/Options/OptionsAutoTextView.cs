using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Classes._Entry;
using TalvoVik.Languages;
using static TalvoVik.Classes._General.ProgramOptions.AutoTextOptions;

namespace TalvoVik.UserControls.Options
{
    /// <summary>
    /// Defaults for new phrases: the limiters and the fonts of rich text and plain text phrases.
    /// </summary>
    public class OptionsAutoTextView : UserControl, IOptionsAutoTextView
    {
        private readonly AutoTextLimiterView vwLimiters = new AutoTextLimiterView { Dock = DockStyle.Fill };
        private readonly OptionsFontView vwFontRTF = new OptionsFontView { Dock = DockStyle.Fill };
        private readonly OptionsFontView vwFontTXT = new OptionsFontView { Dock = DockStyle.Fill };

        public OptionsAutoTextView()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            // Docked to the top in reverse order, so the limiters come first.
            var panel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            panel.Controls.Add(NewGroup(GlobalStrings.SchriftFürTextphrasen, vwFontTXT, 60));
            panel.Controls.Add(NewGroup(GlobalStrings.SchriftFürFormatiertePhrasenRTF, vwFontRTF, 60));
            panel.Controls.Add(NewGroup(GlobalStrings.Begrenzer, vwLimiters, 120));
            Controls.Add(panel);
        }

        private static GroupBox NewGroup(string text, Control content, int height)
        {
            var group = new GroupBox { Text = text, Dock = DockStyle.Top, Height = height };
            group.Controls.Add(content);
            return group;
        }

        /// <summary>
        /// AutoTextLimiterView edits the object it was given, so the caller passes a copy.
        /// </summary>
        public AutoTextLimiters Limiters
        {
            get => vwLimiters.Limiters;
            set => vwLimiters.Limiters = value;
        }

        public FontSettings FontSettingsRTF
        {
            get => vwFontRTF.FontSettings;
            set => vwFontRTF.FontSettings = value;
        }

        public FontSettings FontSettingsTXT
        {
            get => vwFontTXT.FontSettings;
            set => vwFontTXT.FontSettings = value;
        }
    }
}
