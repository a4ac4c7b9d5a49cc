using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Classes._General;

namespace TalvoVik.UserControls.Options
{
    /// <summary>
    /// Options page for the language and the start and window behaviour.
    /// </summary>
    public class OptionsGeneralView : UserControl, IOptionsGeneralView
    {
        private readonly ComboBox cbLanguage = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly CheckBox chkStartWithWindows = new CheckBox { Text = "Mit Windows starten", AutoSize = true };
        private readonly CheckBox chkStartPaused = new CheckBox { Text = "Pausiert starten", AutoSize = true };
        private readonly CheckBox chkShowEntryEditorAtStart = new CheckBox { Text = "Hauptfenster beim Start öffnen", AutoSize = true };
        private readonly CheckBox chkCloseOutputFormsOnLostFocus = new CheckBox { Text = "Eingabefenster schließen, wenn sie den Fokus verlieren", AutoSize = true };
        private readonly CheckBox chkShowMenuEntryForCatalogServer = new CheckBox { Text = "Menüeintrag für den Katalogserver anzeigen", AutoSize = true };

        public OptionsGeneralView()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            panel.Controls.Add(new Label { Text = "Sprache", AutoSize = true });
            panel.Controls.AddRange(new Control[] { cbLanguage, chkStartWithWindows, chkStartPaused, chkShowEntryEditorAtStart,
                                                    chkCloseOutputFormsOnLostFocus, chkShowMenuEntryForCatalogServer });
            Controls.Add(panel);

            cbLanguage.DisplayMember = ProgramOptions.GeneralOptions.LanguageItem.DisplayMember;
            cbLanguage.ValueMember = ProgramOptions.GeneralOptions.LanguageItem.ValueMember;
            cbLanguage.DataSource = ProgramOptions.GeneralOptions.LanguageItem.GetValues();
        }

        public ProgramOptions.GeneralOptions.Languages Language
        {
            get => (ProgramOptions.GeneralOptions.Languages)cbLanguage.SelectedValue;
            set => cbLanguage.SelectedValue = value;
        }

        public bool StartWithWindows
        {
            get => chkStartWithWindows.Checked;
            set => chkStartWithWindows.Checked = value;
        }

        public bool StartPaused
        {
            get => chkStartPaused.Checked;
            set => chkStartPaused.Checked = value;
        }

        public bool ShowEntryEditorAtStart
        {
            get => chkShowEntryEditorAtStart.Checked;
            set => chkShowEntryEditorAtStart.Checked = value;
        }

        public bool CloseOutputFormsOnLostFocus
        {
            get => chkCloseOutputFormsOnLostFocus.Checked;
            set => chkCloseOutputFormsOnLostFocus.Checked = value;
        }

        public bool ShowMenuEntryForCatalogServer
        {
            get => chkShowMenuEntryForCatalogServer.Checked;
            set => chkShowMenuEntryForCatalogServer.Checked = value;
        }
    }
}
