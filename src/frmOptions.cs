/*
 * Builds the options dialog from six option pages stacked in one panel, plus a list of group names
 * whose selection brings the matching page to the front. The constructor creates and fills the
 * pages from ProgramOptions.Instance through LoadPages, binds the list, and wires OK. btnOK_Click
 * copies every page value back onto that same instance field by field, saves once through
 * App.Instance.SaveOptions, and tells the user when the language changed. Cancel has no handler,
 * so closing that way drops every edit made on the pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Classes._Entry;
using TalvoVik.Classes._General;
using TalvoVik.Languages;
using TalvoVik.UserControls.Options;

namespace TalvoVik
{
    /// <summary>
    /// Options dialog: the option groups on the left, the chosen group's page beside them. The
    /// pages are loaded with copies of ProgramOptions.Instance; only OK writes them back and saves.
    /// </summary>
    public class frmOptions : Form
    {
        private readonly OptionsGeneralView vwGeneral = new OptionsGeneralView { Dock = DockStyle.Fill };
        private readonly OptionsAutoTextView vwAutoText = new OptionsAutoTextView { Dock = DockStyle.Fill };
        private readonly OptionsSuggestionsView vwSuggestions = new OptionsSuggestionsView { Dock = DockStyle.Fill };
        private readonly OptionsSendView vwSend = new OptionsSendView { Dock = DockStyle.Fill };
        private readonly OptionsQualificationView vwQualification = new OptionsQualificationView { Dock = DockStyle.Fill };
        private readonly OptionsBackupView vwBackup = new OptionsBackupView { Dock = DockStyle.Fill };
        /// <summary>
        /// When IntegralHeight is off, the docked list fills its full height instead of shrinking
        /// to whole rows.
        /// </summary>
        private readonly ListBox lbGroups = new ListBox { Dock = DockStyle.Left, Width = 210, IntegralHeight = false };
        private readonly Panel pnlPage = new Panel { Dock = DockStyle.Fill, Padding = new Padding(10) };
        /// <summary>
        /// Both buttons set the dialog result themselves. Only OK also has a handler, and that
        /// handler does the write-back.
        /// </summary>
        private readonly Button btnOK = new Button { Text = "OK", AutoSize = true, DialogResult = DialogResult.OK };
        private readonly Button btnCancel = new Button { Text = GlobalStrings.Abbrechen, AutoSize = true, DialogResult = DialogResult.Cancel };
        /// <summary>
        /// Maps each group's localised description to its page. It is filled once in the
        /// constructor and looked up on every selection change.
        /// </summary>
        private readonly Dictionary<string, Control> _pages;

        public frmOptions()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            Text = GlobalStrings.Optionen;
            ClientSize = new Size(760, 480);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            // WinForms docks the last added control first. So the buttons take the bottom strip,
            // the list takes the left side of what remains, and the panel fills the rest.
            Controls.Add(pnlPage);
            Controls.Add(lbGroups);
            Controls.Add(buttons);

            // OptionGroupItem.Value is the localised text, so the pages are keyed by it.
            _pages = new Dictionary<string, Control>
            {
                { ProgramOptions.OptionGroupItem.GetDescription(ProgramOptions.OptionGroups.General), vwGeneral },
                { ProgramOptions.OptionGroupItem.GetDescription(ProgramOptions.OptionGroups.AutoText), vwAutoText },
                { ProgramOptions.OptionGroupItem.GetDescription(ProgramOptions.OptionGroups.Suggestions), vwSuggestions },
                { ProgramOptions.OptionGroupItem.GetDescription(ProgramOptions.OptionGroups.Send), vwSend },
                { ProgramOptions.OptionGroupItem.GetDescription(ProgramOptions.OptionGroups.Qualification), vwQualification },
                { ProgramOptions.OptionGroupItem.GetDescription(ProgramOptions.OptionGroups.Backup), vwBackup },
            };
            // Every page sits in the panel from the start; choosing a group only brings its page
            // to the front.
            pnlPage.Controls.AddRange(new List<Control>(_pages.Values).ToArray());

            // The pages already hold the current values before any of them is shown.
            LoadPages();

            // The list starts on its first group, General.
            lbGroups.DisplayMember = ProgramOptions.OptionGroupItem.DisplayMember;
            lbGroups.ValueMember = ProgramOptions.OptionGroupItem.ValueMember;
            // GetValues must yield exactly the descriptions used as keys in _pages, because the
            // selection handler looks them up with the indexer.
            lbGroups.DataSource = ProgramOptions.OptionGroupItem.GetValues();
            // The handler is attached after DataSource is set, so the selection made by binding
            // does not reach it. That is why vwGeneral is brought to the front by hand on the next
            // line.
            lbGroups.SelectedIndexChanged += (sender, e) => _pages[(string)lbGroups.SelectedValue].BringToFront();
            vwGeneral.BringToFront();

            btnOK.Click += btnOK_Click;
        }

        /// <summary>
        /// Every value handed to a page is a copy or a value type, so editing a page leaves
        /// ProgramOptions.Instance as it is until OK.
        /// </summary>
        private void LoadPages()
        {
            ProgramOptions options = ProgramOptions.Instance;

            vwGeneral.Language = options.General.Language;
            vwGeneral.StartWithWindows = options.General.StartWithWindows;
            vwGeneral.StartPaused = options.General.StartPaused;
            vwGeneral.ShowEntryEditorAtStart = options.General.ShowEntryEditorAtStart;
            vwGeneral.CloseOutputFormsOnLostFocus = options.General.CloseOutputFormsOnLostFocus;
            vwGeneral.ShowMenuEntryForCatalogServer = options.General.ShowMenuEntryForCatalogServer;

            // The page receives a list built by GetShallowCopyOfGlobalAutoTextLimiters rather than
            // the global list object.
            vwAutoText.Limiters = AutoTextLimiters.GetShallowCopyOfGlobalAutoTextLimiters();
            vwAutoText.FontSettingsRTF = options.AutoText.FontSettingsRTF;
            vwAutoText.FontSettingsTXT = options.AutoText.FontSettingsTXT;

            vwSuggestions.MinNumberOfCharacters = options.Suggestions.MinNumberOfCharacters;
            vwSuggestions.AutoCloseAfterXSeconds = options.Suggestions.AutoCloseAfterXSeconds;
            vwSuggestions.ActivationKey = options.Suggestions.ActivationKey;

            vwSend.SendMethod = options.Send.SendMethod;

            vwQualification.QualificationItems = options.QualificationItems;

            vwBackup.Directory = options.Backup.Directory;
            vwBackup.MaxCount = options.Backup.MaxCount;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ProgramOptions options = ProgramOptions.Instance;
            // The old language is compared before the assignment below overwrites it. Comparing
            // afterwards would always give false.
            bool languageChanged = options.General.Language != vwGeneral.Language;

            options.General.Language = vwGeneral.Language;
            options.General.StartWithWindows = vwGeneral.StartWithWindows;
            options.General.StartPaused = vwGeneral.StartPaused;
            options.General.ShowEntryEditorAtStart = vwGeneral.ShowEntryEditorAtStart;
            options.General.CloseOutputFormsOnLostFocus = vwGeneral.CloseOutputFormsOnLostFocus;
            options.General.ShowMenuEntryForCatalogServer = vwGeneral.ShowMenuEntryForCatalogServer;

            // The page's list replaces the stored list as a whole; nothing is merged.
            options.AutoText.Limiters = vwAutoText.Limiters;
            options.AutoText.FontSettingsRTF = vwAutoText.FontSettingsRTF;
            options.AutoText.FontSettingsTXT = vwAutoText.FontSettingsTXT;

            options.Suggestions.MinNumberOfCharacters = vwSuggestions.MinNumberOfCharacters;
            options.Suggestions.AutoCloseAfterXSeconds = vwSuggestions.AutoCloseAfterXSeconds;
            options.Suggestions.ActivationKey = vwSuggestions.ActivationKey;

            options.Send.SendMethod = vwSend.SendMethod;

            options.QualificationItems = vwQualification.QualificationItems;

            options.Backup.Directory = vwBackup.Directory;
            options.Backup.MaxCount = vwBackup.MaxCount;

            // This saves once, after every field is set, so the file holds the whole dialog. It
            // also saves when nothing was changed.
            App.Instance.SaveOptions();

            // The culture is read only at start (ProgramOptions.GetCulture).
            if (languageChanged)
            {
                // The new language is already saved at this point, so the message only informs the
                // user and nothing is undone.
                MessageBox.Show(GlobalStrings.DieÄnderungDerSpracheErfordertEinenNeustartDesProgramms);
            }
        }
    }
}
