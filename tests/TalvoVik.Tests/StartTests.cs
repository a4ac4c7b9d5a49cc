/*
 * Checks the start-up path inside TestEnvironment.Run. The first test covers the default catalogue
 * created on an empty settings folder. The second covers a newer shared catalogue copy that
 * Catalogues.Initialize imports into the local one. The third covers the trial day count and the
 * register dialog refusing a key, and the fourth the tray menu's pause and resume entry. The tests
 * reach private fields and handlers of frmMenus by reflection, so renaming those members breaks
 * them at run time. They share the Catalogues, UserSettings and App singletons, so a test that
 * changes their state puts it back before it ends.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Classes._General;
using TalvoVik.Forms._General;
using TalvoVik.Languages;
using Xunit;
using static TalvoVik.Tests.TestEnvironment;

namespace TalvoVik.Tests
{
    /// <summary>
    /// The start: first start, trial and licence check, the tray menu.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// Reads a non-public instance field by its exact name; a misspelt name makes GetField
        /// return null and the call fails with a NullReferenceException rather than an assertion.
        /// </summary>
        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        [Fact]
        public void FirstStartCreatesTheDefaultCatalogueWithItsRootAndInfoRow()
        {
            TestEnvironment.Run(() =>
            {
                // TestEnvironment started on an empty settings folder, as frmMenus_Shown does.
                string file = Path.Combine(TestEnvironment.AppData, "DB", "Neuer Katalog.db");
                // The lookup key is the full path of the database file under AppData/DB, not the
                // catalogue's display name.
                var catalogue = Catalogues.Instance.GetCatalogueInfoByName(file);

                Assert.NotNull(catalogue);
                // Entry id 0 is the catalogue's root, whose description is the catalogue name
                // without the .db extension.
                Assert.Equal("Neuer Katalog", catalogue.DB.ReadEntryById(0).Description);
                using (var connection = new FbConnection(catalogue.DBInfo.GetConnectionString()))
                {
                    connection.Open();
                    // tblDbInfo must hold exactly one row; the provider returns Count(*) as its
                    // own integer type, so it is converted to long before the comparison with 1L.
                    Assert.Equal(1L, Convert.ToInt64(new FbCommand("Select Count(*) From tblDbInfo", connection).ExecuteScalar()));
                }
            });
        }

        [Fact]
        public void StartImportsASharedCopyThatIsNewerThanTheLocalOne()
        {
            TestEnvironment.Run(() =>
            {
                // A fresh GUID-named folder under ConfigHome keeps this shared file apart from
                // files left by other runs.
                string sharedFile = Path.Combine(TestEnvironment.ConfigHome, "files", Guid.NewGuid().ToString("N"), "Team.db");
                // The list is taken before Initialize rewrites it, so the finally block can put it
                // back.
                var before = Catalogues.Instance.Data;
                // The appended catalogue's DBInfo gives the path of the local copy, which the test
                // then treats as separate from sharedFile.
                Assert.True(Catalogues.Instance.TryAddLocalCatalogue(sharedFile, true, true));
                var added = Catalogues.Instance.List.Last();
                string localFile = added.DBInfo.Database;
                // A colleague adds a group to the shared copy after the local copy was last written.
                var shared = new CatalogueInfo { DBInfo = { Database = sharedFile, UserID = "sysdba", Password = "masterkey", ServerType = FbServerType.Embedded } };
                // The group is written straight into the shared file through a CatalogueInfo of
                // its own, so the local copy does not have it yet.
                var group = TestEnvironment.AddEntry(shared, 0, Entry.Entries.Group, "Vom Kollegen");
                // The local copy is set two hours back and the shared one one hour back, so the
                // shared copy has the newer write time, which is the case the start imports.
                File.SetLastWriteTime(localFile, DateTime.Now.AddHours(-2));
                File.SetLastWriteTime(sharedFile, DateTime.Now.AddHours(-1));

                try
                {
                    Catalogues.Instance.Initialize();

                    var catalogue = Catalogues.Instance.GetCatalogueInfoByName(localFile);
                    // The null-conditional turns a missing entry into a null description, so a
                    // failed import shows as an inequality rather than an exception.
                    Assert.Equal("Vom Kollegen", catalogue.Cache.ReadEntryById(group.Id)?.Description);
                }
                finally
                {
                    // The start made every catalogue the other tests left available; their list
                    // comes back.
                    Catalogues.Instance.Data = before;
                    Catalogues.Instance.DeleteCatalogue(added);
                }
            });
        }

        [Fact]
        public void TrialEndsAfterThirtyDaysAndTheRegisterDialogRefusesTheKey()
        {
            TestEnvironment.Run(() =>
            {
                var licence = App.Instance.LManager;
                // Both calls pass true as the last argument: a start of now counts 0 days, and a
                // start 31 days back counts 31, past the thirty-day trial.
                Assert.Equal(0, licence.GetDaysUsed("TalvoVik", DateTime.Now, true));
                Assert.Equal(31, licence.GetDaysUsed("TalvoVik", DateTime.Now.AddDays(-31), true));

                using (var form = new frmRegister())
                {
                    form.Show();
                    // The same Weiter button first moves to the key page and then submits the key,
                    // so it is clicked twice.
                    var next = All(form).OfType<Button>().First(b => b.Text == GlobalStrings.Weiter);
                    next.PerformClick();
                    // The key field is taken as the last text box in control order.
                    All(form).OfType<TextBox>().Last().Text = "ABCD-EFGH-1234";
                    next.PerformClick();

                    // A refused key shows as a control whose text is RegistrierungFehlgeschlagen,
                    // and the licence manager stays invalid.
                    Assert.Contains(All(form), c => c.Text == GlobalStrings.RegistrierungFehlgeschlagen);
                    Assert.False(licence.Valid);
                }
            });
        }

        [Fact]
        public void TrayMenuPausesAndResumes()
        {
            TestEnvironment.Run(() =>
            {
                using (var menus = new frmMenus())
                {
                    var notifyIcon = (NotifyIcon)Field(menus, "notifyIcon1");
                    var menu = (ContextMenuStrip)Field(menus, "cmsNotify");
                    // The tray menu is rebuilt in the right-click handler, so the test invokes
                    // notifyIcon1_MouseDown by reflection before each read; Items[1] is the pause
                    // or resume entry.
                    Action rebuild = () => menus.GetType().GetMethod("notifyIcon1_MouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(menus, new object[] { notifyIcon, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
                    // Kept so the test can show that pausing swaps the tray icon for another
                    // object.
                    var activeIcon = notifyIcon.Icon;

                    rebuild();
                    Assert.Equal(GlobalStrings.ProgrammausführungPausieren, menu.Items[1].Text);
                    menu.Items[1].PerformClick();
                    Assert.False(UserSettings.Instance.Active);
                    Assert.NotSame(activeIcon, notifyIcon.Icon);

                    // The menu is rebuilt after pausing so Items[1] now reads Fortsetzen; clicking
                    // it sets Active back to true, which leaves the setting as the other tests
                    // expect.
                    rebuild();
                    Assert.Equal(GlobalStrings.ProgrammausführungFortsetzen, menu.Items[1].Text);
                    menu.Items[1].PerformClick();
                    Assert.True(UserSettings.Instance.Active);
                }
            });
        }
    }
}
