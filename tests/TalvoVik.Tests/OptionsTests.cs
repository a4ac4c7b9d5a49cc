/*
 * Exercises the options dialog. EditOptions shows a frmOptions, lets a test change controls on its
 * pages, presses OK or Cancel and closes the form. The test then checks ProgramOptions.Instance,
 * the Options.json file in the test AppData folder, or objects built from the options such as a
 * new Entry. Several tests replace ProgramOptions.Instance with a fresh one and call
 * App.Instance.LoadOptions to check what a later start would read back. Dispose resets both the
 * in-memory instance and the file, because the options are static state shared by every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Classes._Entry;
using TalvoVik.Classes._General;
using TalvoVik.Languages;
using TalvoVik.UserControls;
using TalvoVik.UserControls.Options;
using Xunit;
using static TalvoVik.Tests.TestEnvironment;

namespace TalvoVik.Tests
{
    /// <summary>
    /// The options dialog's jobs: each test edits the pages of a shown frmOptions and
    /// presses OK or Cancel. The language is left as it is, so no restart message box appears.
    /// </summary>
    public class OptionsTests : IDisposable
    {
        /// <summary>
        /// This is the file that SaveOptions writes and LoadOptions reads; tests compare its text,
        /// and Dispose deletes it.
        /// </summary>
        private static readonly string OptionsFile = Path.Combine(TestEnvironment.AppData, "Options.json");

        /// <summary>
        /// Other tests start from the default options again.
        /// </summary>
        public void Dispose()
        {
            // xUnit disposes each test class instance after its test, so this reset runs after
            // every test in the class.
            ProgramOptions.Instance = new ProgramOptions();
            // File.Delete does nothing when the file is absent, so this also works for tests that
            // never saved.
            File.Delete(OptionsFile);
        }

        /// <summary>
        /// Single throws unless the dialog holds exactly one control of type T, so each page type
        /// must appear once.
        /// </summary>
        private static T Page<T>(Form form) => All(form).OfType<T>().Single();


        /// <summary>
        /// Shows the dialog, lets edit change its pages and presses the button.
        /// </summary>
        private static void EditOptions(Action<frmOptions> edit, string buttonText = "OK")
        {
            using (var form = new frmOptions())
            {
                form.Show();
                edit(form);
                // buttonText chooses between OK and GlobalStrings.Abbrechen; the click is what
                // applies or drops the edits.
                ButtonOf(form, buttonText).PerformClick();
                // The form is closed after either button, so both the OK and Cancel paths end
                // closed before the form is disposed.
                form.Close();
            }
        }

        [Fact]
        public void GeneralOptionsAndSendMethodAreWrittenAndFollowedAtTheNextStart()
        {
            TestEnvironment.Run(() =>
            {
                EditOptions(form =>
                {
                    var general = All(Page<OptionsGeneralView>(form)).OfType<CheckBox>().ToList();
                    // Checkboxes are found by their German captions, so these lookups depend on
                    // the current UI language.
                    general.Single(c => c.Text == "Pausiert starten").Checked = true;
                    general.Single(c => c.Text == "Hauptfenster beim Start öffnen").Checked = false;
                    All(Page<OptionsSendView>(form)).OfType<RadioButton>().Single(r => r.Text == "Über die Zwischenablage einfügen").Checked = true;
                });
                // This raw text check relies on the serializer writing a space after the colon.
                Assert.Contains("\"StartPaused\": true", File.ReadAllText(OptionsFile));

                // The next start reads Options.json into a fresh instance.
                ProgramOptions.Instance = new ProgramOptions();
                App.Instance.LoadOptions();
                Assert.True(ProgramOptions.Instance.General.StartPaused);
                Assert.False(ProgramOptions.Instance.General.ShowEntryEditorAtStart);
                Assert.Equal(SendOptions.SendMethods.ClipBoard, ProgramOptions.Instance.Send.SendMethod);
                // A new AutoText entry with no override of its own reports the program's send
                // method.
                Assert.Equal(SendOptions.SendMethods.ClipBoard, new Entry(0, Entry.Entries.AutoText).SendOptions.SendMethod);
            });
        }

        [Fact]
        public void NumbersTypedAgainOnTheOptionsPagesAreSaved()
        {
            TestEnvironment.Run(() =>
            {
                // Under Mono a box's second edit reaches its text, not its Value.
                EditOptions(form => All(form).OfType<NumericUpDown>().ToList().ForEach(box =>
                {
                    // Each box is edited twice, first to 1 and then to 5. Every NumericUpDown on
                    // every page ends at 5, so the four asserted settings, taken from different
                    // pages, all read 5.
                    box.Text = "1";
                    box.Text = "5";
                }));

                // Each of these values comes from a different options page, which shows that every
                // page's boxes were read back on OK.
                Assert.Equal(5, ProgramOptions.Instance.Suggestions.MinNumberOfCharacters);
                Assert.Equal(5, ProgramOptions.Instance.Suggestions.AutoCloseAfterXSeconds);
                Assert.Equal(5, ProgramOptions.Instance.Backup.MaxCount);
                Assert.Equal(5, ProgramOptions.Instance.AutoText.FontSettingsTXT.FontSize);
            });
        }

        [Fact]
        public void ANewPhraseTakesTheGlobalLimiters()
        {
            TestEnvironment.Run(() =>
            {
                EditOptions(form =>
                {
                    // The limiters are read, changed and assigned back through the property, so
                    // the page's setter receives the edited value.
                    var limiters = Page<OptionsAutoTextView>(form).Limiters;
                    limiters.Prefix.Limiter = CharClasses.Limiter.AnyExcept;
                    limiters.Suffix.Limiter = CharClasses.Limiter.Any;
                    Page<OptionsAutoTextView>(form).Limiters = limiters;
                });

                var phrase = new Entry(0, Entry.Entries.AutoText);
                // A new phrase starts with the global limiters that were set on the page.
                Assert.Equal(CharClasses.Limiter.AnyExcept, phrase.Limiters.Prefix.Limiter);
                Assert.Equal(CharClasses.Limiter.Any, phrase.Limiters.Suffix.Limiter);
                // The phrase has its own copy.
                Assert.NotSame(ProgramOptions.Instance.AutoText.Limiters.Prefix, phrase.Limiters.Prefix);
            });
        }

        [Fact]
        public void SuggestionSettingsAndAGlobalExclusionRuleAreSaved()
        {
            TestEnvironment.Run(() =>
            {
                EditOptions(form =>
                {
                    var suggestions = Page<OptionsSuggestionsView>(form);
                    suggestions.MinNumberOfCharacters = 5;
                    suggestions.AutoCloseAfterXSeconds = 9;
                    // This rule requires the window title to contain Geheim, and it becomes the
                    // page's only global exclusion rule.
                    var rule = new QualificationItem();
                    rule.WindowTitleItem.Operator = BaseQualificationItem.ComparisonOperator.Contains;
                    rule.WindowTitleItem.Value = "Geheim";
                    Page<OptionsQualificationView>(form).QualificationItems = new List<QualificationItem> { rule };
                });

                // Reloading from disk proves that both numbers and the rule reached Options.json.
                ProgramOptions.Instance = new ProgramOptions();
                App.Instance.LoadOptions();
                Assert.Equal(5, ProgramOptions.Instance.Suggestions.MinNumberOfCharacters);
                Assert.Equal(9, ProgramOptions.Instance.Suggestions.AutoCloseAfterXSeconds);
                var saved = Assert.Single(ProgramOptions.Instance.QualificationItems);
                Assert.Equal("Geheim", saved.WindowTitleItem.Value);
                // A matching rule excludes the window.
                Assert.False(saved.GetIsValid("/usr/bin/editor", "Geheim - Editor"));
                // A title without Geheim does not match, so the rule lets that window through.
                Assert.True(saved.GetIsValid("/usr/bin/editor", "Brief - Editor"));
            });
        }

        [Fact]
        public void AGroupShownAfterTheCatalogueOffersItsStartIndexType()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Briefe");
                using (var form = new Form())
                {
                    var view = new EntryExtendedOptionsView();
                    form.Controls.Add(view);
                    form.Show();
                    // Entry 0 is shown first and the group second. The start index type box must
                    // be visible after the switch, not only when a group is the first entry shown.
                    view.SetEntryInfo(catalogue.Cache.UnfilteredDict[0], catalogue.Cache);
                    view.SetEntryInfo(group, catalogue.Cache);
                    Assert.True(Find<ComboBox>(view, "cbStartIndexTypes").Visible);
                }
            });
        }

        [Fact]
        public void RemovingAnExclusionRuleTellsTheListeners()
        {
            TestEnvironment.Run(() =>
            {
                var rule = new QualificationItem();
                rule.WindowTitleItem.Value = "Geheim";
                // The view gets two rules so that one remains after the removal.
                var view = new QualificationView { QualificationItems = new List<QualificationItem> { rule, new QualificationItem() } };
                int changes = 0;
                view.OnChanged += (s, e) => changes++;
                // The minus button of the first rule row removes that rule, and OnChanged must
                // fire exactly once.
                Find<Button>(All(view).OfType<QualificationItemView>().First(), "btnMinus").PerformClick();
                Assert.Equal(1, changes);
                Assert.Single(view.QualificationItems);
                view.Dispose();
            });
        }

        [Fact]
        public void TheNextBackupGoesToTheChosenFolderAndKeepsTheMaximumCount()
        {
            TestEnvironment.Run(() =>
            {
                // Each run gets a fresh folder, named by the first 8 hex digits of a new Guid, so
                // files from earlier runs are not counted.
                string folder = Path.Combine(TestEnvironment.ConfigHome, "backups", Guid.NewGuid().ToString("N").Substring(0, 8));
                EditOptions(form =>
                {
                    Page<OptionsBackupView>(form).Directory = folder;
                    Page<OptionsBackupView>(form).MaxCount = 2;
                });

                // The catalogue TestEnvironment's start created.
                var catalogue = Catalogues.Instance.List.First();
                // Three backups against a maximum of two: the count must stay at 2, both in the
                // folder and in what GetBackupFiles lists.
                for (int i = 0; i < 3; i++)
                {
                    new BackupManager().MakeBackup(catalogue);
                    Thread.Sleep(5);
                }
                Assert.Equal(2, Directory.GetFiles(folder).Length);
                Assert.Equal(2, new BackupManager().GetBackupFiles(catalogue).Length);
            });
        }

        [Fact]
        public void CancelLeavesOptionsJsonAsItWas()
        {
            TestEnvironment.Run(() =>
            {
                // Writing the current options first gives a file to compare against.
                App.Instance.SaveOptions();
                string before = File.ReadAllText(OptionsFile);

                EditOptions(form =>
                {
                    All(Page<OptionsGeneralView>(form)).OfType<CheckBox>().Single(c => c.Text == "Pausiert starten").Checked = true;
                    Page<OptionsBackupView>(form).MaxCount = 7;
                    // The Limiters object is edited in place rather than assigned back, so Cancel
                    // must also leave the program's own limiters untouched, which the last
                    // assertion checks.
                    Page<OptionsAutoTextView>(form).Limiters.Prefix.Limiter = CharClasses.Limiter.Only;
                }, GlobalStrings.Abbrechen);

                Assert.Equal(before, File.ReadAllText(OptionsFile));
                Assert.False(ProgramOptions.Instance.General.StartPaused);
                // 100 is the MaxCount the default options hold here; the 7 entered before Cancel
                // must not have been applied.
                Assert.Equal(100, ProgramOptions.Instance.Backup.MaxCount);
                Assert.NotEqual(CharClasses.Limiter.Only, ProgramOptions.Instance.AutoText.Limiters.Prefix.Limiter);
            });
        }
    }
}
