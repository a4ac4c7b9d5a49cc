/*
 * Drives the main window, its dialogs and the catalogue list end to end, and checks the results in
 * the catalogue databases, the controls and the files on disk. Every test except the update check
 * runs its body through TestEnvironment.Run and builds its own catalogues with NewCatalogue and
 * AddEntry. The private helpers find controls by type or designer name and raise protected
 * WinForms event methods through reflection, because the tests fire events without real mouse or
 * keyboard input. State shared between tests, such as Catalogues.Instance, ProgramOptions.Instance
 * and the search phrase, is put back in finally blocks so that a failing assert does not spill
 * into later tests.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TalvoVik.Classes._General;
using TalvoVik.Forms._General;
using TalvoVik.Languages;
using TalvoVik.UserControls;
using Xunit;
using static TalvoVik.Tests.TestEnvironment;

namespace TalvoVik.Tests
{
    /// <summary>
    /// The main window's jobs, driven through frmEntries and the program's own classes,
    /// and the catalogue checks on their paths.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Flattens a tool strip's items depth first, putting each item before the items of its
        /// drop-down. A File menu holding Open and Exit yields File, Open, Exit, so nested menu
        /// items can be found by name like top-level buttons.
        /// </summary>
        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) => items.Cast<ToolStripItem>()
            .SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? Items(d.DropDownItems) : Enumerable.Empty<ToolStripItem>()));

        /// <summary>
        /// Collects the items of every ToolStrip anywhere under the form, which includes menu
        /// strips and status strips because both derive from ToolStrip.
        /// </summary>
        private static IEnumerable<ToolStripItem> Items(Control form) => All(form).OfType<ToolStrip>().SelectMany(ts => Items(ts.Items));

        /// <summary>
        /// A tool strip item of the form or its views by its designer name; views may share a name,
        /// so the one inside the given view type is taken.
        /// </summary>
        private static T Item<T>(Control form, string name, Type view = null) where T : ToolStripItem =>
            All(form).Where(c => view == null || c.GetType() == view).SelectMany(c => All(c).OfType<ToolStrip>().Concat(c is ToolStrip ts ? new[] { ts } : new ToolStrip[0]))
                .SelectMany(ts => Items(ts.Items)).OfType<T>().First(i => i.Name == name);


        /// <summary>
        /// Gives each call a folder of its own under ConfigHome/files, named by the first 8 of the
        /// 32 hex digits of a new GUID. Files from different tests therefore never collide, even
        /// when they share a name.
        /// </summary>
        private static string NewFileName(string name) => Path.Combine(TestEnvironment.ConfigHome, "files", Guid.NewGuid().ToString("N").Substring(0, 8), name + ".db");

        /// <summary>
        /// Filters the catalogue tree the way the search box would, without going through the form.
        /// </summary>
        internal static void Search(string phrase)
        {
            // The phrase only takes effect once ApplySearchPhrase runs, so both calls are needed.
            // Passing "" clears the filter again.
            Catalogues.Instance.SearchPhrase = phrase;
            Catalogues.Instance.ApplySearchPhrase();
        }

        private static frmEntries OpenMainWindow()
        {
            var frm = new frmEntries();
            // DoEvents lets the messages queued by Show be handled, so the form's load work has
            // finished before the test looks at its controls.
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        /// <summary>
        /// Flattens the tree in pre-order so that a node can be found at any depth with a single
        /// query.
        /// </summary>
        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));

        private static TreeView Tree(Form frm) => All(frm).OfType<TreeView>().Single();

        /// <summary>
        /// A node is matched by its name, which holds the entry id, and by its Tag, which holds the
        /// catalogue's database path, because different catalogues can use the same ids. Id 0 picks
        /// the catalogue's own root node. SingleOrDefault returns null when the node is absent, and
        /// the filter and delete tests rely on that null.
        /// </summary>
        private static TreeNode Node(Form frm, CatalogueInfo catalogue, int id) =>
            Nodes(Tree(frm).Nodes).SingleOrDefault(n => n.Name == id.ToString() && (string)n.Tag == catalogue.DBInfo.Database);

        private static ListView List(Form frm) => All(frm).OfType<ListView>().Single();

        /// <summary>
        /// Joins the texts of all visible controls in the single EntryInfoView with newlines, so
        /// one Contains check can look at the path, the abbreviation, the content and the status
        /// together.
        /// </summary>
        private static string InfoTexts(Form frm) => string.Join("\n", All(All(frm).OfType<EntryInfoView>().Single()).Where(c => c.Visible).Select(c => c.Text));

        /// <summary>
        /// Drops the data on the node as the tree's DragDrop event delivers it.
        /// </summary>
        private static void Drop(TreeView tree, object data, TreeNode target)
        {
            // Bounds is only useful while the node is shown, so the node is scrolled into view
            // before its position is read.
            target.EnsureVisible();
            // DragEventArgs carries screen coordinates, so the point two pixels into the node at
            // half its height is converted from tree coordinates. The handler can then hit-test it
            // back to the target node.
            var at = tree.PointToScreen(new Point(target.Bounds.X + 2, target.Bounds.Y + target.Bounds.Height / 2));
            // OnDragDrop is protected, so it is called through reflection. This raises the tree's
            // DragDrop handlers with the data wrapped in a DataObject and Move as both the allowed
            // and the current effect.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(tree, new object[] { new DragEventArgs(new DataObject(data), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move) });
        }

        private static void ClickNode(TreeView tree, TreeNode node)
        {
            // Raises NodeMouseClick for a single left click at 0,0, the event that a click on a
            // node's check box or label would raise.
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
        }

        [Fact]
        public void BrowseShowsTheSelectedEntryInTheInfoPaneAndCountsInTheStatusBar()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue("Info");
                var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Briefe");
                var phrase = TestEnvironment.AddEntry(catalogue, group.Id, Entry.Entries.AutoText, "Gruß", "mfg", "Mit freundlichen Grüßen");
                using (var frm = OpenMainWindow())
                {
                    // Selecting the group node should fill the info pane with the catalogue name
                    // and the group name joined by " / ".
                    Tree(frm).SelectedNode = Node(frm, catalogue, group.Id);
                    Assert.Contains("Info / Briefe", InfoTexts(frm));
                    // A click on the phrase shows it.
                    List(frm).Items.Cast<ListViewItem>().Single().Selected = true;
                    // Setting Selected raises no Click, so OnClick is called through reflection to
                    // run the list's click handler, which shows the selected phrase.
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(List(frm), new object[] { EventArgs.Empty });

                    string texts = InfoTexts(frm);
                    Assert.Contains("Info / Briefe / Gruß", texts);
                    Assert.Contains("mfg", texts);
                    Assert.Contains("Mit freundlichen Grüßen", texts);
                    Assert.Contains(GlobalStrings.Aktiv, texts);
                    // The single status label counts the whole catalogue. The format's three
                    // arguments all come out as 1 here.
                    Assert.Equal(string.Format(GlobalStrings.GesamtXGruppenUndYEinträge, 1, 1, 1), Items(frm).OfType<ToolStripStatusLabel>().Single().Text);

                    // Update with two nulls must clear the pane, so the phrase's abbreviation
                    // disappears.
                    All(frm).OfType<EntryInfoView>().Single().Update(null, null);
                    Assert.DoesNotContain("mfg", InfoTexts(frm));
                    frm.Close();
                }
            });
        }

        [Fact]
        public void SearchBoxIsVisibleAndFiltersTreeAndList()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var letters = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Briefe");
                TestEnvironment.AddEntry(catalogue, letters.Id, Entry.Entries.AutoText, "Gruß", "mfg", "Mit freundlichen Grüßen");
                var addresses = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Adressen");
                TestEnvironment.AddEntry(catalogue, addresses.Id, Entry.Entries.AutoText, "Adresse", "adr", "Hauptstraße 1");
                using (var frm = OpenMainWindow())
                {
                    var tbSearch = Items(frm).OfType<ToolStripTextBox>().Single();
                    // The search box must be at least 160 pixels wide to be usable.
                    Assert.True(tbSearch.Control.Width >= 160);
                    // The filter is cleared in finally so that a failing assert does not leave the
                    // tree filtered for later tests.
                    try
                    {
                        tbSearch.Text = "freundlichen";
                        Assert.NotNull(Node(frm, catalogue, letters.Id));
                        Assert.Null(Node(frm, catalogue, addresses.Id));
                    }
                    finally
                    {
                        // Clearing the text must bring back the node that the filter had hidden,
                        // as the next assert checks.
                        tbSearch.Text = "";
                    }
                    Assert.NotNull(Node(frm, catalogue, addresses.Id));
                    frm.Close();
                }
            });
        }

        [Fact]
        public void LayoutIsRestoredAtTheNextOpening()
        {
            TestEnvironment.Run(() =>
            {
                using (var frm = OpenMainWindow())
                {
                    // Sets values that the window must store when it closes, so the second window
                    // can read them back.
                    All(frm).OfType<SplitContainer>().Single(s => s.Name == "scVertical").SplitterDistance = 300;
                    All(frm).OfType<EntryInfoView>().Single().LeftColumnWidth = 150;
                    frm.Close();
                }
                // A fresh window in the same run must start with the stored splitter distance and
                // column width, not the designer's values.
                using (var frm = OpenMainWindow())
                {
                    Assert.Equal(300, All(frm).OfType<SplitContainer>().Single(s => s.Name == "scVertical").SplitterDistance);
                    Assert.Equal(150, All(frm).OfType<EntryInfoView>().Single().LeftColumnWidth);
                    frm.Close();
                }
            });
        }

        [Fact]
        public void NewCatalogueIsRemovedFromTheListAndOpensAgainFromItsFile()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue("Vorhanden");
                var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Briefe");
                using (var frm = OpenMainWindow())
                {
                    // Selecting the catalogue's root node makes it the target of "delete
                    // catalogue".
                    Tree(frm).SelectedNode = Node(frm, catalogue, 0);
                    // The single confirmation is answered Yes. After that the catalogue must be
                    // gone from both the list and the tree.
                    var boxes = ObjectDialogTests.AnswerMessageBoxes(DialogResult.Yes, () => Item<ToolStripMenuItem>(frm, "tmiDeleteCatalogue").PerformClick());
                    Assert.Single(boxes);
                    Assert.DoesNotContain(catalogue, Catalogues.Instance.List);
                    Assert.Null(Node(frm, catalogue, 0));
                    frm.Close();
                }
                // Deleting only removes the catalogue from the list; the database file stays on
                // disk.
                Assert.True(File.Exists(catalogue.DBInfo.Database));

                // Adding the same file back must work, and its old content must be readable
                // through the newly added last list entry.
                Assert.True(Catalogues.Instance.TryAddLocalCatalogue(catalogue.DBInfo.Database, false, false));
                Assert.Equal("Briefe", Catalogues.Instance.List.Last().Cache.ReadEntryById(group.Id).Description);
            });
        }

        [Fact]
        public void OpeningAFileThatIsNoCatalogueLeavesTheListAsItWas()
        {
            TestEnvironment.Run(() =>
            {
                // A plain text file stands in as a file that is no database.
                string notes = NewFileName("notes");
                Directory.CreateDirectory(Path.GetDirectoryName(notes));
                File.WriteAllText(notes, "Einkaufsliste");
                var before = Catalogues.Instance.List.ToList();

                // The add must fail and show at least one box, which is answered OK.
                var boxes = ObjectDialogTests.AnswerMessageBoxes(DialogResult.OK, () => Assert.False(Catalogues.Instance.TryAddLocalCatalogue(notes, false, false)));

                Assert.NotEmpty(boxes);
                // Compares the list element by element with the snapshot, so nothing may have been
                // added, removed or reordered.
                Assert.Equal(before, Catalogues.Instance.List);
            });
        }

        [Fact]
        public void SharedCatalogueRunsOnALocalCopyThatIsExportedAndImported()
        {
            TestEnvironment.Run(() =>
            {
                // A GUID in the name keeps the file name, and so the local copy's name, unique
                // across runs.
                string sharedFile = NewFileName("Geteilt-" + Guid.NewGuid().ToString("N"));
                // The file does not exist yet, and the add is expected to succeed anyway for a
                // shared catalogue.
                Assert.True(Catalogues.Instance.TryAddLocalCatalogue(sharedFile, true, true));
                var catalogue = Catalogues.Instance.List.Last();
                // The copy lands in the program's own DB folder.
                Assert.Equal(Path.Combine(TestEnvironment.AppData, "DB", Path.GetFileName(sharedFile)), catalogue.DBInfo.Database);

                var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Lokal");
                // Dating the local copy a minute ahead makes it newer than the shared file, so the
                // export check copies it out.
                File.SetLastWriteTime(catalogue.DBInfo.Database, DateTime.Now.AddMinutes(1));
                Catalogues.Instance.CheckExportingSharedCatalogues();
                // A separate embedded connection opens the shared file itself, so the check reads
                // what was exported rather than the program's cached copy.
                var shared = new CatalogueInfo { DBInfo = { Database = sharedFile, UserID = "sysdba", Password = "masterkey", ServerType = FbServerType.Embedded } };
                Assert.NotNull(shared.DB.ReadEntryById(group.Id));

                // A newer shared file without the group replaces the local copy (the pools are
                // cleared before the copy).
                var other = new DataBaseInfo { Database = NewFileName("Anders"), UserID = "sysdba", Password = "masterkey", ServerType = FbServerType.Embedded };
                // Builds an empty catalogue that lacks the "Lokal" group, to be copied over the
                // shared file.
                Assert.True(CatalogueInfo.TryCreateDataBase(other, true));
                File.Copy(other.Database, sharedFile, true);
                // Two minutes ahead is newer than the local copy's one minute, so the import check
                // takes the shared file and replaces the local copy.
                File.SetLastWriteTime(sharedFile, DateTime.Now.AddMinutes(2));
                Catalogues.Instance.CheckImportingSharedCatalogues();
                // The local cache must no longer hold the group, which shows that the replaced
                // file was really read.
                Assert.Null(catalogue.Cache.ReadEntryById(group.Id));
                Catalogues.Instance.DeleteCatalogue(catalogue);
            });
        }

        [Fact]
        public void ExitFromTheMenuExportsASharedCatalogueAndClosesTheTrayForm()
        {
            TestEnvironment.Run(() =>
            {
                string sharedFile = NewFileName("Beenden-" + Guid.NewGuid().ToString("N"));
                Assert.True(Catalogues.Instance.TryAddLocalCatalogue(sharedFile, true, true));
                var catalogue = Catalogues.Instance.List.Last();
                // Dating the shared file an hour back makes the local copy the newer one, so
                // exiting must export it.
                File.SetLastWriteTime(sharedFile, DateTime.Now.AddHours(-1));
                var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Vor dem Beenden");
                // Exit is expected to close this form too, so an instance is set for it.
                Program.frmMenusInstance = new frmMenus();
                // Not in a using block, because exiting is expected to dispose the window.
                var frm = OpenMainWindow();

                // Application.Exit ends the test's message loop too; TestEnvironment starts it again.
                Item<ToolStripMenuItem>(frm, "tmiExit").PerformClick();

                var shared = new CatalogueInfo { DBInfo = { Database = sharedFile, UserID = "sysdba", Password = "masterkey", ServerType = FbServerType.Embedded } };
                Assert.NotNull(shared.DB.ReadEntryById(group.Id));
                // Both forms must be disposed after exit, not just hidden.
                Assert.True(frm.IsDisposed && Program.frmMenusInstance.IsDisposed);
                Catalogues.Instance.DeleteCatalogue(catalogue);
            });
        }

        [Fact]
        public void ServerConnectionDialogGivesADbInfoForTheServer()
        {
            TestEnvironment.Run(() =>
            {
                using (var frm = new FormDbConnection())
                {
                    frm.Show();
                    var fields = All(frm).OfType<TableLayoutPanel>().Single();
                    // The fields sit in column 1 of the layout table; rows 0, 2 and 4 take the
                    // server, the database path and the password.
                    fields.GetControlFromPosition(1, 0).Text = "127.0.0.1";
                    fields.GetControlFromPosition(1, 2).Text = "/srv/firebird/katalog.fdb";
                    fields.GetControlFromPosition(1, 4).Text = "masterkey";
                    ButtonOf(frm, "OK").PerformClick();

                    Assert.Equal(DialogResult.OK, frm.DialogResult);
                    Assert.Equal(FbServerType.Default, frm.DbInfo.ServerType);
                    // No port was typed, so the default port of 3050 must be filled in.
                    Assert.Equal(3050, frm.DbInfo.Port);
                    // The display name is the file name without folder or extension:
                    // "/srv/firebird/katalog.fdb" gives "katalog".
                    Assert.Equal("katalog", frm.DbInfo.DisplayName);
                    Assert.Contains("data source=127.0.0.1", frm.DbInfo.GetConnectionString());
                }
            });
        }

        [Fact]
        public void RestoreCopiesTheChosenBackupBack()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue("Wiederhergestellt");
                // A fresh backup folder makes the backup made below the only one, so index 0 in
                // the dialog's list is that backup.
                ProgramOptions.Instance.Backup.Directory = Path.Combine(TestEnvironment.ConfigHome, "Backups-" + Guid.NewGuid().ToString("N"));
                try
                {
                    // The group is added only after the backup, so a restore must remove it.
                    new BackupManager().MakeBackup(catalogue);
                    var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Nach der Sicherung");

                    using (var frm = new frmRestoreDB { SelectedCatalogueInfo = catalogue })
                    {
                        frm.Show();
                        All(frm).OfType<ListBox>().Single().SelectedIndex = 0;
                        ButtonOf(frm, "OK").PerformClick();
                        Assert.Equal(DialogResult.OK, frm.DialogResult);
                    }
                    // The cache is reloaded from the restored file before the check, so the result
                    // does not come from entries read earlier.
                    catalogue.Cache.UpdateDict();
                    Assert.Null(catalogue.Cache.ReadEntryById(group.Id));
                }
                finally
                {
                    // Replacing the options undoes the changed backup folder for later tests.
                    ProgramOptions.Instance = new ProgramOptions();
                }
            });
        }

        [Fact]
        public void GroupsAreDuplicatedDeletedMovedAndSwitchedOffWithEverythingBelow()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var letters = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Briefe");
                var sub = TestEnvironment.AddEntry(catalogue, letters.Id, Entry.Entries.Group, "Privat");
                TestEnvironment.AddEntry(catalogue, sub.Id, Entry.Entries.AutoText, "Adresse", "adr", "Hauptstraße 1");
                using (var frm = OpenMainWindow())
                {
                    var tree = Tree(frm);
                    // Group and entry views both have a button named tbtnDuplicate, so the one in
                    // GroupView is picked.
                    var duplicate = Item<ToolStripButton>(frm, "tbtnDuplicate", typeof(GroupView));
                    // Reads the top-level groups straight from the database, so the checks do not
                    // depend on what the tree shows.
                    Func<IEnumerable<Entry>> topGroups = () => catalogue.DB.ReadAllEntries("").Where(e => e.ParentId == 0 && e.EntryType == Entry.Entries.Group);

                    // Each copy of the same group gets the next number.
                    tree.SelectedNode = Node(frm, catalogue, letters.Id);
                    // Each copy of Briefe is named "Briefe - " plus the copy word plus a running
                    // number in parentheses.
                    duplicate.PerformClick();
                    // Briefe is selected again before the second click so that Briefe, not the
                    // first copy, is copied, giving number (2).
                    tree.SelectedNode = Node(frm, catalogue, letters.Id);
                    duplicate.PerformClick();
                    string copy = "Briefe - " + GlobalStrings.Kopie;
                    Assert.Equal(new[] { "Briefe", copy + " (1)", copy + " (2)" }, topGroups().Select(e => e.Description).OrderBy(d => d));
                    // Briefe, Privat and Adresse plus the entry with id 0 make 4 entries. Each
                    // copy adds Briefe's 3 entries, so 4 + 3 + 3 = 10.
                    Assert.Equal(10, catalogue.DB.ReadAllEntries("").Count());

                    var second = topGroups().Single(e => e.Description == copy + " (2)");
                    tree.SelectedNode = Node(frm, catalogue, second.Id);
                    ObjectDialogTests.AnswerMessageBoxes(DialogResult.Yes, () => Item<ToolStripButton>(frm, "tbtnDeleteGroup").PerformClick());
                    // Deleting copy (2) removes its 3 entries with it: 10 - 3 = 7.
                    Assert.Equal(7, catalogue.DB.ReadAllEntries("").Count());

                    // A group dropped onto its own descendant stays where it is.
                    Drop(tree, Node(frm, catalogue, letters.Id), Node(frm, catalogue, sub.Id));
                    // Briefe must still sit at the top level, since a group cannot go below its
                    // own child.
                    Assert.Equal(0, catalogue.DB.ReadEntryById(letters.Id).ParentId);
                    // The drop moves the dragged node's entry, whatever catalogue is selected.
                    var first = topGroups().Single(e => e.Description == copy + " (1)");
                    // Selects whichever of the first two top nodes is not this catalogue's root,
                    // so that the selection points at another node.
                    tree.SelectedNode = tree.Nodes[0] == Node(frm, catalogue, 0) ? tree.Nodes[1] : tree.Nodes[0];
                    Drop(tree, Node(frm, catalogue, sub.Id), Node(frm, catalogue, first.Id));
                    Assert.Equal(first.Id, catalogue.DB.ReadEntryById(sub.Id).ParentId);

                    var node = Node(frm, catalogue, letters.Id);
                    tree.SelectedNode = node;
                    // The box is cleared and then the click event is raised, because the click
                    // handler is what writes the state to the database.
                    node.Checked = false;
                    ClickNode(tree, node);
                    Assert.False(catalogue.DB.ReadEntryById(letters.Id).Checked);
                    frm.Close();
                }
            });
        }

        [Fact]
        public void PhrasesAreDuplicatedSwitchedOffMovedAndDeletedAndTheTrialStopsAtFive()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var letters = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Briefe");
                var other = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Privat");
                var phrase = TestEnvironment.AddEntry(catalogue, letters.Id, Entry.Entries.AutoText, "Gruß", "mfg", "Mit freundlichen Grüßen");
                using (var frm = OpenMainWindow())
                {
                    var tree = Tree(frm);
                    var list = List(frm);
                    Func<string, ListViewItem> row = name => list.Items.Cast<ListViewItem>().Single(i => i.Text == name);
                    tree.SelectedNode = Node(frm, catalogue, letters.Id);

                    row("Gruß").Selected = true;
                    // The EntriesView button of the same name as the group one duplicates the
                    // selected phrase, including its content.
                    Item<ToolStripButton>(frm, "tbtnDuplicate", typeof(EntriesView)).PerformClick();
                    var copy = catalogue.DB.ReadAllEntries("").Single(e => e.Description == "Gruß - " + GlobalStrings.Kopie + " (1)");
                    Assert.Equal("Mit freundlichen Grüßen", copy.Content.GetPlainTextAsString());

                    // Clearing a row's check box must write Checked = false for that entry at
                    // once.
                    row(copy.Description).Checked = false;
                    Assert.False(catalogue.DB.ReadEntryById(copy.Id).Checked);

                    // A ListViewItem dropped on a group node moves the phrase under that group.
                    Drop(tree, row(copy.Description), Node(frm, catalogue, other.Id));
                    Assert.Equal(other.Id, catalogue.DB.ReadEntryById(copy.Id).ParentId);

                    // Briefe is selected again so that the list shows the original "Gruß" row for
                    // deletion.
                    tree.SelectedNode = Node(frm, catalogue, letters.Id);
                    row("Gruß").Selected = true;
                    ObjectDialogTests.AnswerMessageBoxes(DialogResult.Yes, () => Item<ToolStripButton>(frm, "tbtnDeleteEntry").PerformClick());
                    Assert.Null(catalogue.DB.ReadEntryById(phrase.Id));

                    // The unregistered version adds no sixth phrase: a message instead of the editor.
                    for (int i = 0; i < 4; i++)
                        TestEnvironment.AddEntry(catalogue, letters.Id, Entry.Entries.AutoText, "Phrase " + i);
                    // The copy and the 4 new phrases make 5 phrases. "New entry" must then show
                    // one box titled Information and open no editor.
                    var boxes = ObjectDialogTests.AnswerMessageBoxes(DialogResult.OK, () => Item<ToolStripButton>(frm, "tbtnNewEntry").PerformClick());
                    Assert.Equal(new[] { "Information" }, boxes);
                    // The count is still 5 afterwards, so nothing was added.
                    Assert.Equal(5, catalogue.DB.ReadAllEntries("").Count(e => e.EntryType == Entry.Entries.AutoText));
                    frm.Close();
                }
            });
        }

        [Fact]
        public void ADoubleClickOnAPhraseLeavesItOnAndAClickOnItsBoxSwitchesItOff()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var phrase = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.AutoText, "Gruß", "mfg", "Mit freundlichen Grüßen");
                using (var frm = OpenMainWindow())
                {
                    Tree(frm).SelectedNode = Node(frm, catalogue, 0);
                    var list = List(frm);
                    var row = list.Items.Cast<ListViewItem>().Single(i => i.Text == "Gruß");
                    // Mono toggles the box while the button is down: on a double-click's second
                    // press and on a click on the box.
                    Action<int> press = clicks =>
                    {
                        // The same args serve both the down and the up event. The click count
                        // tells a single press from a double-click's second press.
                        var args = new MouseEventArgs(MouseButtons.Left, clicks, 5, 5, 0);
                        typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { args });
                        // Flips the check box between down and up, as the platform does during a
                        // real press.
                        row.Checked = !row.Checked;
                        typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { args });
                    };

                    // After the double-click's second press the handler must undo the flip, so
                    // both the row and the stored entry stay on.
                    press(2);
                    Assert.True(row.Checked);
                    Assert.True(catalogue.DB.ReadEntryById(phrase.Id).Checked);

                    // A single press keeps the flip, so the entry must now be stored as off.
                    press(1);
                    Assert.False(catalogue.DB.ReadEntryById(phrase.Id).Checked);
                    frm.Close();
                }
            });
        }

        [Fact]
        public void WithoutCataloguesTheMainWindowTakesTheKeyboardAndItsButtons()
        {
            TestEnvironment.Run(() =>
            {
                // The list is copied before it is cleared so it can be restored in finally.
                var catalogues = Catalogues.Instance.List.ToList();
                Catalogues.Instance.List.Clear();
                try
                {
                    using (var frm = OpenMainWindow())
                    {
                        // The key, the buttons and the menu items below are used on an empty list.
                        // The test only passes if none of them throws.
                        typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Tree(frm), new object[] { new KeyEventArgs(Keys.Down) });
                        foreach (string name in new[] { "tbtnNewGroup", "tbtnEditGroup", "tbtnNewEntry", "tmiDeleteCatalogue", "tmiRestoreDb" })
                            Item<ToolStripItem>(frm, name).PerformClick();
                        Item<ToolStripButton>(frm, "tbtnDuplicate", typeof(GroupView)).PerformClick();
                        frm.Close();
                    }
                }
                finally
                {
                    // The list is put back and saved, so the stored catalogue list is whole again
                    // for later tests.
                    Catalogues.Instance.List.AddRange(catalogues);
                    Catalogues.Instance.Save();
                }
            });
        }

        [Fact]
        public void TheTrayFormStaysHiddenWhenTheMainWindowIsNotOpenedAtStart()
        {
            TestEnvironment.Run(() =>
            {
                // With this option off, the menu form must stay hidden after Show.
                ProgramOptions.Instance.General.ShowEntryEditorAtStart = false;
                // Shown loads the catalogue list again, which marks every listed catalogue available.
                var catalogues = Catalogues.Instance.Data;
                try
                {
                    // Set before Load sets it, so Mono does not make the form a second window.
                    using (var menus = new frmMenus { ShowInTaskbar = false })
                    {
                        menus.Show();
                        Application.DoEvents();
                        // Visible must be false once the queued messages have run.
                        Assert.False(menus.Visible);
                        menus.Close();
                    }
                }
                finally
                {
                    ProgramOptions.Instance = new ProgramOptions();
                    Catalogues.Instance.Data = catalogues;
                }
            });
        }

        [Fact]
        public void PhraseIsCopiedToTheClipboard()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.AutoText, "Gruß", "mfg", "Mit freundlichen Grüßen");
                using (var frm = OpenMainWindow())
                {
                    Tree(frm).SelectedNode = Node(frm, catalogue, 0);
                    List(frm).Items.Cast<ListViewItem>().Single().Selected = true;
                    // The phrase's plain content, not its description or abbreviation, must reach
                    // the clipboard.
                    Item<ToolStripButton>(frm, "tbtnCopyToClipboard").PerformClick();
                    Assert.Equal("Mit freundlichen Grüßen", Clipboard.GetText());
                    frm.Close();
                }
            });
        }

        [Fact]
        public void AboutBoxShowsVersionAndTrialDaysLeft()
        {
            TestEnvironment.Run(() =>
            {
                using (var frm = new frmAbout())
                {
                    string texts = string.Join("\n", All(frm).Select(c => c.Text));
                    // Application.ProductVersion names the calling assembly's version under Mono.
                    Assert.Contains("Version " + typeof(frmAbout).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion, texts);
                    // Expects the trial text formatted with 30 days.
                    Assert.Contains(string.Format(GlobalStrings.EsVerbleibenNochTageZumTesten, 30), texts);
                }
            });
        }

        [Fact]
        public void ErrorReportHoldsTheLoggedErrors()
        {
            TestEnvironment.Run(() =>
            {
                // Logs one exception so that the report has something to hold.
                ErrorLog.Instance.Add(new ErrorLogItem(new InvalidOperationException("Testfehler")));
                // Writes the report with a null argument; the file named by GetErrorReportFileName
                // must then contain the logged message.
                ErrorLog.WriteErrorReport(null);
                Assert.Contains("Testfehler", File.ReadAllText(ErrorLog.GetErrorReportFileName()));
            });
        }

        /// <summary>
        /// Runs UpdateManager in an application domain of its own: in the test host, once embedded
        /// Firebird has opened a catalogue, ConfigurationManager.AppSettings comes back empty under
        /// Mono (the program itself reads it).
        /// </summary>
        public class UpdateProbe : MarshalByRefObject
        {
            /// <summary>
            /// Returns true only when the callback fires within 5 seconds. Wait returns false on
            /// timeout, which counts as no offer.
            /// </summary>
            public bool Offered()
            {
                using (var offered = new ManualResetEventSlim())
                {
                    // Only the callback is hooked here; the check itself is started by
                    // UpdateManager.
                    new UpdateManager("").OnUpdateAvailable = (s, e) => offered.Set();
                    return offered.Wait(5000);
                }
            }
        }

        /// <summary>
        /// Serves the update list on the port the tests' App.config gives as UpdateUrl.
        /// </summary>
        private static bool UpdateOffered(string version)
        {
            // The listener is disposed at the end of the using block, after the probe has
            // returned.
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:18273/");
                listener.Start();
                // Only one context is accepted, so the listener answers a single request.
                listener.BeginGetContext(ar =>
                {
                    var context = listener.EndGetContext(ar);
                    // Each line of the list is "name;version". The first line belongs to another
                    // name, so the program must pick its own line by name and not just take the
                    // first.
                    byte[] body = Encoding.UTF8.GetBytes("Anderes;1.0.0\nTalvoVik;" + version + "\n");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }, null);
                // The new domain gets the current domain's setup, including its configuration
                // file, so UpdateUrl points at this listener.
                var domain = AppDomain.CreateDomain("Update", null, AppDomain.CurrentDomain.SetupInformation);
                // UpdateProbe derives from MarshalByRefObject, so Offered runs inside the new
                // domain and only the bool comes back.
                return ((UpdateProbe)domain.CreateInstanceAndUnwrap(typeof(UpdateProbe).Assembly.FullName, typeof(UpdateProbe).FullName)).Offered();
            }
        }

        [Fact]
        public void UpdateIsOfferedOnlyForANewerVersion()
        {
            // 99.0.0 is above the program's version, so an update must be offered; 0.0.1 is below
            // it, so none may be.
            Assert.True(UpdateOffered("99.0.0"));
            Assert.False(UpdateOffered("0.0.1"));
        }

        [Fact]
        public void CatalogueInfoRowsSearchDeletesAndMissingFiles()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Briefe");
                var sub = TestEnvironment.AddEntry(catalogue, group.Id, Entry.Entries.Group, "Privat");
                TestEnvironment.AddEntry(catalogue, sub.Id, Entry.Entries.AutoText, "Adresse", "adr", "Hauptstraße 1");

                // COUNT(*) is Int64; tblDbInfo gets its row.
                catalogue.CheckDbInfoTable();
                // Opens a connection of its own to look at the database directly.
                using (var conn = new FbConnection(catalogue.DBInfo.GetConnectionString()))
                {
                    conn.Open();
                    using (var cmd = new FbCommand("Select Count(*) From tblDbInfo", conn))
                        Assert.Equal(1L, Convert.ToInt64(cmd.ExecuteScalar()));
                    // Commits leave no other attachment open.
                    using (var cmd = new FbCommand("Select Count(*) From mon$attachments Where mon$system_flag = 0 And mon$attachment_id <> current_connection", conn))
                        Assert.Equal(0L, Convert.ToInt64(cmd.ExecuteScalar()));
                }

                // A group deleted during a search takes everything below it along.
                try
                {
                    // A phrase that matches nothing filters out every entry, so the delete runs
                    // while nothing is shown.
                    Search("kommt nirgends vor");
                    catalogue.DB.DeleteEntryById(group.Id);
                }
                finally
                {
                    Search("");
                }
                // Of Briefe, Privat, Adresse and the entry with id 0, only id 0 may remain. The
                // delete must therefore reach entries that the search had hidden.
                Assert.Equal(new[] { 0 }, catalogue.DB.ReadAllEntries("").Select(e => e.Id));

                // A catalogue whose file is gone sorts by its display name (reading it shows
                // the error, which is answered).
                var gone = TestEnvironment.NewCatalogue("Verschwunden");
                try
                {
                    // Removes the file behind the listed catalogue, so the next read must fail.
                    File.Delete(gone.DBInfo.Database);
                    // Update reads every listed catalogue; the error box for the missing file is
                    // answered OK, and Update must not throw.
                    ObjectDialogTests.AnswerMessageBoxes(DialogResult.OK, () => Catalogues.Instance.Update());
                }
                finally
                {
                    Catalogues.Instance.DeleteCatalogue(gone);
                }
            });
        }
    }
}
