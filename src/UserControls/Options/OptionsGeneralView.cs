/*
 * Options page for the program language and five general on/off settings. The controls are stacked
 * in one scrolling column. The language list is data-bound, and the language is read and written
 * through its value member. Each other property maps straight onto one check box.
 */
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Classes._General;
using TalvoVik.Languages;

namespace TalvoVik.UserControls.Options
{
    /// <summary>
    /// Options page for the language and the start and window behaviour.
    /// </summary>
    public class OptionsGeneralView : UserControl, IOptionsGeneralView
    {
        private readonly ComboBox cbLanguage = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly CheckBox chkStartWithWindows = new CheckBox { Text = GlobalStrings.MitWindowsStarten, AutoSize = true };
        private readonly CheckBox chkStartPaused = new CheckBox { Text = GlobalStrings.PausiertStarten, AutoSize = true };
        private readonly CheckBox chkShowEntryEditorAtStart = new CheckBox { Text = GlobalStrings.HauptfensterBeimStartÖffnen, AutoSize = true };
        private readonly CheckBox chkCloseOutputFormsOnLostFocus = new CheckBox { Text = GlobalStrings.EingabefensterSchließenWennSieDenFokusVerlieren, AutoSize = true };
        private readonly CheckBox chkShowMenuEntryForCatalogServer = new CheckBox { Text = GlobalStrings.MenüeintragFürDenKatalogserverAnzeigen, AutoSize = true };

        public OptionsGeneralView()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            // One top-down column that never wraps, with a scroll bar when the page is too short
            // to show every control.
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            panel.Controls.Add(new Label { Text = GlobalStrings.Sprache, AutoSize = true });
            panel.Controls.AddRange(new Control[] { cbLanguage, chkStartWithWindows, chkStartPaused, chkShowEntryEditorAtStart,
                                                    chkCloseOutputFormsOnLostFocus, chkShowMenuEntryForCatalogServer });
            Controls.Add(panel);

            // The display and value members are set before the data source, so the list shows
            // names from its first binding. SelectedValue then refers to the language value.
            cbLanguage.DisplayMember = ProgramOptions.GeneralOptions.LanguageItem.DisplayMember;
            cbLanguage.ValueMember = ProgramOptions.GeneralOptions.LanguageItem.ValueMember;
            cbLanguage.DataSource = ProgramOptions.GeneralOptions.LanguageItem.GetValues();
        }

        public ProgramOptions.GeneralOptions.Languages Language
        {
            // SelectedValue is unboxed directly, so the value member must be of the Languages enum
            // type.
            get => (ProgramOptions.GeneralOptions.Languages)cbLanguage.SelectedValue;
            set => cbLanguage.SelectedValue = value;
        }

        /// <summary>
        /// These properties keep no state of their own. Reading them returns whatever the check
        /// boxes show at that moment.
        /// </summary>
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
