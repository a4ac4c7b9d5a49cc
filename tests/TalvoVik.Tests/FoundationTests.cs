using System.IO;
using System.Linq;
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

                Assert.True(File.Exists(catalogue.DBInfo.Database));
                Entry root = catalogue.DB.ReadEntryById(0);
                Assert.Equal(Entry.Entries.Catalogue, root.EntryType);
                Assert.Equal("Neu", root.Description);
                Assert.Contains(catalogue.DBInfo.Database.Replace("\\", "\\\\"), File.ReadAllText(Path.Combine(TestEnvironment.AppData, "Catalogues.json")));
            });
        }

        [Fact]
        public void GroupAndPhraseAreReadBackWithTheirText()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Briefe");
                var phrase = TestEnvironment.AddEntry(catalogue, group.Id, Entry.Entries.AutoText, "Gruß", "mfg", "Mit freundlichen Grüßen");

                Entry read = catalogue.DB.ReadEntryById(phrase.Id);
                Assert.Equal(group.Id, read.ParentId);
                Assert.Equal("mfg", read.AutoText);
                Assert.Equal("Mit freundlichen Grüßen", read.Content.GetPlainTextAsString());
                Assert.Equal(new[] { phrase.Id }, catalogue.Cache.GetSubEntryIds(group.Id, EntryCache.FilterType.Unfiltered));
                Assert.Equal("Briefe", catalogue.Cache.ReadEntryById(group.Id).Description);
            });
        }

        [Fact]
        public void AbbreviationMatchesOnlyWhereTheLimiterAllows()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var phrase = new Entry(0) { AutoText = "mfg" };

                Assert.Equal("mfg", EntryAutoTextValidator.GetContainedTextShortcut(catalogue, new[] { phrase }.ToList(), "Gruß mfg ", out string suffix));
                Assert.Equal(" ", suffix);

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
                UserSettings.Instance = new UserSettings();

                App.Instance.LoadSettings();

                Assert.False(UserSettings.Instance.Active);
                Assert.Equal("/tmp/katalog.db", UserSettings.Instance.LastCatalogPath);
                Assert.Equal(321, UserSettings.Instance.EntriesFormInfo.GroupsWidth);
                UserSettings.Instance = new UserSettings();
            });
        }

        [Fact]
        public void BackupsKeepTheMaximumCount()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue("Gesichert");
                ProgramOptions.Instance.Backup.Directory = Path.Combine(TestEnvironment.ConfigHome, "Backups-" + System.Guid.NewGuid().ToString("N"));
                ProgramOptions.Instance.Backup.MaxCount = 2;
                var backupManager = new BackupManager();

                for (int i = 0; i < 3; i++)
                {
                    backupManager.MakeBackup(catalogue);
                    System.Threading.Thread.Sleep(5);
                }

                string[] files = Directory.GetFiles(ProgramOptions.Instance.Backup.Directory);
                Assert.Equal(2, files.Length);
                Assert.All(files, f => Assert.Equal(new FileInfo(catalogue.DBInfo.Database).Length, new FileInfo(f).Length));
                Assert.Equal(files.OrderByDescending(f => f), backupManager.GetBackupFiles(catalogue));
                ProgramOptions.Instance = new ProgramOptions();
            });
        }
    }
}
