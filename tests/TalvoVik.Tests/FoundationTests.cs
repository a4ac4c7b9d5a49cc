/*
 * Checks the basics end to end inside TestEnvironment.Run. The tests cover creating a catalogue
 * file and its root entry, reading groups and phrases back through the database and the cache,
 * search filtering, transaction connections, abbreviation matching under a limiter, and saving and
 * loading settings, options and backups. Tests that change shared state, such as the search text,
 * UserSettings.Instance or ProgramOptions.Instance, put it back at the end so later tests start
 * from defaults.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Classes._Entry;
using TalvoVik.Classes._General;
using Xunit;

namespace TalvoVik.Tests
{
    public class FoundationTests
    {
        [Fact]
        public void NewCatalogueHasSchemaRootEntryAndIsListed()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue("Neu");

                // The database file exists, and the entry with id 0 is the Catalogue root carrying
                // the name given at creation.
                Assert.True(File.Exists(catalogue.DBInfo.Database));
                Entry root = catalogue.DB.ReadEntryById(0);
                Assert.Equal(Entry.Entries.Catalogue, root.EntryType);
                Assert.Equal("Neu", root.Description);
                // Catalogues.json stores paths as JSON strings, where each backslash is written as
                // two, so the path is escaped the same way before searching. A path without
                // backslashes passes through Replace unchanged.
                Assert.Contains(catalogue.DBInfo.Database.Replace("\\", "\\\\"), File.ReadAllText(Path.Combine(TestEnvironment.AppData, "Catalogues.json")));
            });
        }

        [Fact]
        public void GroupAndPhraseAreReadBackWithTheirText()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                // Parent id 0 puts the group at the top level and the phrase under it. The asserts
                // below show the phrase's extra arguments becoming its abbreviation and its
                // plain-text content.
                var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Briefe");
                var phrase = TestEnvironment.AddEntry(catalogue, group.Id, Entry.Entries.AutoText, "Gruß", "mfg", "Mit freundlichen Grüßen");

                Entry read = catalogue.DB.ReadEntryById(phrase.Id);
                Assert.Equal(group.Id, read.ParentId);
                Assert.Equal("mfg", read.AutoText);
                Assert.Equal("Mit freundlichen Grüßen", read.Content.GetPlainTextAsString());
                // In unfiltered mode, the cache lists exactly one child of the group: the phrase.
                Assert.Equal(new[] { phrase.Id }, catalogue.Cache.GetSubEntryIds(group.Id, EntryCache.FilterType.Unfiltered));
                Assert.Equal("Briefe", catalogue.Cache.ReadEntryById(group.Id).Description);
            });
        }

        [Fact]
        public void SearchKeepsMatchingPhrasesBelowAGroupThatDoesNotMatch()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Briefe");
                var phrase = TestEnvironment.AddEntry(catalogue, group.Id, Entry.Entries.AutoText, "Gruß", "mfg", "Mit freundlichen Grüßen");
                try
                {
                    MainWindowTests.Search("freundlich");
                    // The group's name does not contain the search text, but its phrase's content
                    // does, so the filtered list from id 0 keeps both, with the group before its
                    // phrase.
                    Assert.Equal(new[] { group.Id, phrase.Id }, catalogue.Cache.GetSubEntryIdsAllLevels(0, EntryCache.FilterType.Filtered));
                }
                finally
                {
                    // The search is reset in finally so the filter cannot leak into later tests,
                    // even when the assertion fails.
                    MainWindowTests.Search("");
                }
            });
        }

        [Fact]
        public void PhraseWithInputFieldsThatReferToEachOtherLoadsAndIsSearched()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                // Both names and their content items are written in one transaction, which is
                // committed before the phrase is added.
                SavePointManager.Instance.CreateTransaction(catalogue);
                var names = new ObjectNameManager(catalogue);
                names.AddName(-1, "A", out int a);
                names.AddName(-1, "B", out int b);
                // Each name's content holds a marker for the other name, so A refers to B and B
                // refers to A. Loading and searching the phrase have to get through this cycle.
                foreach (var (nameId, other) in new[] { (a, TextMarkManager.GetMarkerInfoAsString(b, "B")), (b, TextMarkManager.GetMarkerInfoAsString(a, "A")) })
                {
                    var text = Content.CreateFromPlainText(other);
                    new TItemDbAccess<ContentItem>(catalogue).CreateItem(new ContentItem { NameId = nameId, IData = new TextBoxData(), Text = text.Text, PlainText = text.PlainText });
                }
                SavePointManager.Instance.CommitTransaction();

                var phrase = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.AutoText, "Kreis", "kr", TextMarkManager.GetMarkerInfoAsString(a, "A"));
                // The phrase's text names only A, yet ContainedMarkersSubLevels yields both A and
                // B, each once. The ids are sorted so the comparison does not depend on their
                // order.
                Assert.Equal(new[] { a, b }, catalogue.DB.ReadEntryById(phrase.Id).ContainedMarkersSubLevels.Select(m => m.ObjectNameId).OrderBy(i => i));
                try
                {
                    MainWindowTests.Search("nirgends");
                    // A search that matches nothing drops the phrase from the filtered cache, so
                    // reading it back through the cache gives null.
                    Assert.Null(catalogue.Cache.ReadEntryById(phrase.Id));
                }
                finally
                {
                    MainWindowTests.Search("");
                }
            });
        }

        [Fact]
        public void CommitAndRollbackCloseTheTransactionsConnection()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                // The same check runs once for commit and once for rollback. Each run opens a
                // fresh transaction and captures its connection before ending it.
                foreach (Action end in new Action[] { SavePointManager.Instance.CommitTransaction, SavePointManager.Instance.RollbackTransaction })
                {
                    var connection = SavePointManager.Instance.CreateTransaction(catalogue).Connection;
                    end();
                    Assert.Equal(ConnectionState.Closed, connection.State);
                }
            });
        }

        [Fact]
        public void AbbreviationMatchesOnlyWhereTheLimiterAllows()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var phrase = new Entry(0) { AutoText = "mfg" };

                // With no limiter set, the abbreviation at the end of the text matches and the
                // trailing space comes back as the suffix.
                Assert.Equal("mfg", EntryAutoTextValidator.GetContainedTextShortcut(catalogue, new[] { phrase }.ToList(), "Gruß mfg ", out string suffix));
                Assert.Equal(" ", suffix);

                // With the prefix set to AnyExcept Letter, anything but a letter may come before
                // the abbreviation. So "xmfg " finds nothing, while "1mfg " matches.
                phrase.Limiters.Prefix.Limiter = CharClasses.Limiter.AnyExcept;
                phrase.Limiters.Prefix.Types = CharClasses.Types.Letter;
                Assert.Null(EntryAutoTextValidator.GetContainedTextShortcut(catalogue, new[] { phrase }.ToList(), "xmfg ", out suffix));
                Assert.Equal("mfg", EntryAutoTextValidator.GetContainedTextShortcut(catalogue, new[] { phrase }.ToList(), "1mfg ", out suffix));
            });
        }

        [Fact]
        public void SettingsSurviveSaveAndLoad()
        {
            TestEnvironment.Run(() =>
            {
                UserSettings.Instance.Active = false;
                UserSettings.Instance.LastCatalogPath = "/tmp/katalog.db";
                UserSettings.Instance.EntriesFormInfo.GroupsWidth = 321;
                App.Instance.SaveSettings();
                // A fresh instance is put in place before loading, which proves the three values
                // come from the file and not from memory.
                UserSettings.Instance = new UserSettings();

                App.Instance.LoadSettings();

                Assert.False(UserSettings.Instance.Active);
                Assert.Equal("/tmp/katalog.db", UserSettings.Instance.LastCatalogPath);
                Assert.Equal(321, UserSettings.Instance.EntriesFormInfo.GroupsWidth);
                // Defaults are restored so the changed values do not carry over into other tests.
                UserSettings.Instance = new UserSettings();
            });
        }

        [Fact]
        public void AFailedSerialisationKeepsTheSavedSettingsAndOptions()
        {
            TestEnvironment.Run(() =>
            {
                UserSettings.Instance.LastCatalogPath = "/tmp/katalog.db";
                App.Instance.SaveSettings();
                ProgramOptions.Instance.Backup.MaxCount = 7;
                App.Instance.SaveOptions();
                // Without an instance, serialising throws.
                UserSettings.Instance = null;
                ProgramOptions.Instance = null;
                try
                {
                    // Both saves fail, and each is expected to show a message box, which is
                    // answered with OK. The files written just before must still be there
                    // afterwards.
                    ObjectDialogTests.AnswerMessageBoxes(DialogResult.OK, () => { App.Instance.SaveSettings(); App.Instance.SaveOptions(); });
                }
                finally
                {
                    // The instances are restored in finally, so a failure cannot leave them null
                    // for other tests.
                    UserSettings.Instance = new UserSettings();
                    ProgramOptions.Instance = new ProgramOptions();
                }

                // Loading after the failed saves must still give the values saved before,
                // including MaxCount 7.
                App.Instance.LoadSettings();
                App.Instance.LoadOptions();

                Assert.Equal("/tmp/katalog.db", UserSettings.Instance.LastCatalogPath);
                Assert.Equal(7, ProgramOptions.Instance.Backup.MaxCount);
                UserSettings.Instance = new UserSettings();
                ProgramOptions.Instance = new ProgramOptions();
                // Saving the defaults again leaves no MaxCount of 7 on disk for later tests.
                App.Instance.SaveOptions();
            });
        }

        [Fact]
        public void BackupsKeepTheMaximumCount()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue("Gesichert");
                // A new directory per run, named by a GUID, so files from earlier runs cannot
                // change the count.
                ProgramOptions.Instance.Backup.Directory = Path.Combine(TestEnvironment.ConfigHome, "Backups-" + System.Guid.NewGuid().ToString("N"));
                ProgramOptions.Instance.Backup.MaxCount = 2;
                var backupManager = new BackupManager();

                // Three backups with MaxCount 2 must leave exactly two files, each a full copy the
                // size of the catalogue file.
                for (int i = 0; i < 3; i++)
                {
                    backupManager.MakeBackup(catalogue);
                    // A 5 ms pause separates the backups in time.
                    System.Threading.Thread.Sleep(5);
                }

                string[] files = Directory.GetFiles(ProgramOptions.Instance.Backup.Directory);
                Assert.Equal(2, files.Length);
                Assert.All(files, f => Assert.Equal(new FileInfo(catalogue.DBInfo.Database).Length, new FileInfo(f).Length));
                // GetBackupFiles returns the kept files sorted by name in descending order.
                Assert.Equal(files.OrderByDescending(f => f), backupManager.GetBackupFiles(catalogue));
                ProgramOptions.Instance = new ProgramOptions();
            });
        }
    }
}
