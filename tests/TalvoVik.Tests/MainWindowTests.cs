using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalvoVik.Classes._General;
using TalvoVik.Forms._General;
using TalvoVik.Languages;
using TalvoVik.UserControls;
using Xunit;

namespace TalvoVik.Tests
{
    /// <summary>
    /// The main window's jobs (issue 6) through the program's own classes, and the slips mended on
    /// their paths.
    /// </summary>
    public class MainWindowTests
    {
        public MainWindowTests()
        {
            TestEnvironment.Init();
        }

        private static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        private static Button OKButton(Form form) => All(form).OfType<Button>().Single(b => b.Text == "OK");

        private static string NewFileName(string name) => Path.Combine(TestEnvironment.ConfigHome, "files", Guid.NewGuid().ToString("N").Substring(0, 8), name + ".db");

        private static void Search(string phrase)
        {
            Catalogues.Instance.SearchPhrase = phrase;
            Catalogues.Instance.ApplySearchPhrase();
        }

        [Fact]
        public void BrowseShowsTheEntryInTheInfoPaneAndCountsInTheStatusBar()
        {
            var catalogue = TestEnvironment.NewCatalogue("Info");
            var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Briefe");
            var phrase = TestEnvironment.AddEntry(catalogue, group.Id, Entry.Entries.AutoText, "Gruß", "mfg", "Mit freundlichen Grüßen");

            using (var view = new EntryInfoView { LeftColumnWidth = 180 })
            {
                view.Update(catalogue, catalogue.Cache.ReadEntryById(phrase.Id));
                var texts = All(view).Select(c => c.Text).ToList();
                Assert.Contains("Info-|-Briefe-|-Gruß", texts);
                Assert.Contains("mfg", texts);
                Assert.Contains("Mit freundlichen Grüßen", texts);
                Assert.Contains(GlobalStrings.Aktiv, texts);
                Assert.Equal(180, view.LeftColumnWidth);

                view.Update(null, null);
                Assert.DoesNotContain("mfg", All(view).Select(c => c.Text));
            }
            Assert.Equal(Tuple.Create("1", "1"), catalogue.Cache.GetStatusInfo());
        }

        [Fact]
        public void SearchHidesPhrasesThatDoNotMatch()
        {
            var catalogue = TestEnvironment.NewCatalogue();
            var hit = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.AutoText, "Gruß", "mfg", "Mit freundlichen Grüßen");
            var miss = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.AutoText, "Adresse", "adr", "Hauptstraße 1");
            try
            {
                Search("freundlichen");
                Assert.NotNull(catalogue.Cache.ReadEntryById(hit.Id));
                Assert.Null(catalogue.Cache.ReadEntryById(miss.Id));
            }
            finally
            {
                Search("");
            }
        }

        [Fact]
        public void AnExistingCatalogueFileOpensAgainAfterItWasRemoved()
        {
            var catalogue = TestEnvironment.NewCatalogue("Vorhanden");
            var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Briefe");

            Catalogues.Instance.DeleteCatalogue(catalogue);
            Assert.DoesNotContain(catalogue, Catalogues.Instance.List);
            Assert.True(File.Exists(catalogue.DBInfo.Database));

            Assert.True(Catalogues.Instance.TryAddLocalCatalogue(catalogue.DBInfo.Database, false, false));
            Assert.Equal("Briefe", Catalogues.Instance.List.Last().Cache.ReadEntryById(group.Id).Description);
        }

        [Fact]
        public void SharedCatalogueRunsOnALocalCopyThatIsExportedAndImported()
        {
            string sharedFile = NewFileName("Geteilt-" + Guid.NewGuid().ToString("N"));
            Assert.True(Catalogues.Instance.TryAddLocalCatalogue(sharedFile, true, true));
            var catalogue = Catalogues.Instance.List.Last();
            Assert.Equal(Path.Combine(TestEnvironment.AppData, "DB", Path.GetFileName(sharedFile)), catalogue.DBInfo.Database);

            var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Lokal");
            File.SetLastWriteTime(catalogue.DBInfo.Database, DateTime.Now.AddMinutes(1));
            Catalogues.Instance.CheckExportingSharedCatalogues();
            var shared = new CatalogueInfo { DBInfo = { Database = sharedFile, UserID = "sysdba", Password = "masterkey", ServerType = FbServerType.Embedded } };
            Assert.NotNull(shared.DB.ReadEntryById(group.Id));

            // A newer shared file without the group replaces the local copy.
            var other = new DataBaseInfo { Database = NewFileName("Anders"), UserID = "sysdba", Password = "masterkey", ServerType = FbServerType.Embedded };
            Assert.True(CatalogueInfo.TryCreateDataBase(other, true));
            FbConnection.ClearAllPools();
            File.Copy(other.Database, sharedFile, true);
            File.SetLastWriteTime(sharedFile, DateTime.Now.AddMinutes(2));
            Catalogues.Instance.CheckImportingSharedCatalogues();
            Assert.Null(catalogue.Cache.ReadEntryById(group.Id));
            Catalogues.Instance.DeleteCatalogue(catalogue);
        }

        [Fact]
        public void RenamingACatalogueMovesItsFile()
        {
            var catalogue = TestEnvironment.NewCatalogue("Alt");
            string oldFile = catalogue.DBInfo.Database;

            Assert.True(catalogue.RenameDataBase("Neu benannt"));

            Assert.Equal(Path.Combine(Path.GetDirectoryName(oldFile), "Neu benannt.db"), catalogue.DBInfo.Database);
            Assert.False(File.Exists(oldFile));
            Assert.True(catalogue.GetIsDatabaseAvailable());
        }

        [Fact]
        public void RestoreCopiesTheChosenBackupBack()
        {
            var catalogue = TestEnvironment.NewCatalogue("Wiederhergestellt");
            ProgramOptions.Instance.Backup.Directory = Path.Combine(TestEnvironment.ConfigHome, "Backups-" + Guid.NewGuid().ToString("N"));
            new BackupManager().MakeBackup(catalogue);
            var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Nach der Sicherung");

            using (var frm = new frmRestoreDB { SelectedCatalogueInfo = catalogue })
            {
                frm.Show();
                All(frm).OfType<ListBox>().Single().SelectedIndex = 0;
                OKButton(frm).PerformClick();
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
            catalogue.Cache.UpdateDict();
            Assert.Null(catalogue.Cache.ReadEntryById(group.Id));
            ProgramOptions.Instance = new ProgramOptions();
        }

        [Fact]
        public void ServerConnectionDialogGivesADbInfoForTheServer()
        {
            using (var frm = new FormDbConnection())
            {
                frm.Show();
                var fields = All(frm).OfType<TableLayoutPanel>().Single();
                fields.GetControlFromPosition(1, 0).Text = "127.0.0.1";
                fields.GetControlFromPosition(1, 2).Text = "/srv/firebird/katalog.fdb";
                fields.GetControlFromPosition(1, 4).Text = "masterkey";
                OKButton(frm).PerformClick();

                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal(FbServerType.Default, frm.DbInfo.ServerType);
                Assert.Equal(3050, frm.DbInfo.Port);
                Assert.Equal("katalog", frm.DbInfo.DisplayName);
                Assert.Contains("data source=127.0.0.1", frm.DbInfo.GetConnectionString());
            }
        }

        [Fact]
        public void AboutBoxShowsVersionAndTrialDaysLeft()
        {
            TestEnvironment.NewCatalogue();
            using (var frm = new frmAbout())
            {
                string texts = string.Join("\n", All(frm).Select(c => c.Text));
                Assert.Contains(Application.ProductVersion, texts);
                Assert.Contains(string.Format(GlobalStrings.EsVerbleibenNochTageZumTesten, 30), texts);
            }
        }

        [Fact]
        public void ErrorReportHoldsTheLoggedErrors()
        {
            ErrorLog.Instance.Add(new ErrorLogItem(new InvalidOperationException("Testfehler")));
            ErrorLog.WriteErrorReport(null);
            Assert.Contains("Testfehler", File.ReadAllText(ErrorLog.GetErrorReportFileName()));
        }

        [Fact]
        public void SlipsOnTheCataloguePathsAreMended()
        {
            var catalogue = TestEnvironment.NewCatalogue();
            var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Briefe");
            var sub = TestEnvironment.AddEntry(catalogue, group.Id, Entry.Entries.Group, "Privat");
            TestEnvironment.AddEntry(catalogue, sub.Id, Entry.Entries.AutoText, "Adresse", "adr", "Hauptstraße 1");

            // 1: COUNT(*) is Int64; tblDbInfo gets its row.
            catalogue.CheckDbInfoTable();
            using (var conn = new FbConnection(catalogue.DBInfo.GetConnectionString()))
            {
                conn.Open();
                using (var cmd = new FbCommand("Select Count(*) From tblDbInfo", conn))
                    Assert.Equal(1L, Convert.ToInt64(cmd.ExecuteScalar()));
                // 8: commits leave no attachment once the pools are cleared.
                FbConnection.ClearAllPools();
                using (var cmd = new FbCommand("Select Count(*) From mon$attachments Where mon$system_flag = 0 And mon$attachment_id <> current_connection", conn))
                    Assert.Equal(0L, Convert.ToInt64(cmd.ExecuteScalar()));
            }

            // 7: a group deleted during a search takes everything below it along.
            try
            {
                Search("kommt nirgends vor");
                catalogue.DB.DeleteEntryById(group.Id);
            }
            finally
            {
                Search("");
            }
            Assert.Equal(new[] { 0 }, catalogue.DB.ReadAllEntries("").Select(e => e.Id));
        }
    }
}
