/*
 * Drives the phrase editor frmAutoTextEntryEditor and the objects overview frmObjects the way the
 * application does, then checks the catalogue database. EditPhrase builds the list of phrases the
 * editor can step through and opens a transaction for an existing phrase. It then shows the form,
 * lets the test act, commits or rolls back by the dialog result, and refreshes the catalogue
 * cache. Item and ClickMenu reach tool strip buttons and menu items by name or text, opening menus
 * before clicking so their items exist. Objects for placeholders are made through
 * ObjectDialogTests.RunDialog, and their marker strings come from TextMarkManager.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Classes._General;
using TalvoVik.Forms.Input;
using TalvoVik.Languages;
using TalvoVik.UserControls;
using Xunit;
using static TalvoVik.Tests.TestEnvironment;

namespace TalvoVik.Tests
{
    /// <summary>
    /// The phrase editor and the objects overview, driven as EntriesView.EditEntry and
    /// the main window's overview button drive them.
    /// </summary>
    public class PhraseEditorTests
    {

        /// <summary>
        /// Items.Find with true also searches drop-down items, and Single requires exactly one item
        /// with that name on the editor's toolStrip1.
        /// </summary>
        private static ToolStripItem Item(Control editor, string name) => Find<ToolStrip>(editor, "toolStrip1").Items.Find(name, true).Single();

        /// <summary>
        /// Opens a menu of an editor's tool strip, which fills it, and clicks the item with the name
        /// or text.
        /// </summary>
        private static void ClickMenu(Control editor, string menu, string subMenu, string item)
        {
            var dropDown = (ToolStripDropDownItem)Item(editor, menu);
            dropDown.ShowDropDown();
            // When given, subMenu is the name key of a drop-down inside the opened menu; with null
            // the item is clicked directly in the top menu.
            var items = subMenu == null ? dropDown.DropDownItems : ((ToolStripDropDownItem)dropDown.DropDownItems[subMenu]).DropDownItems;
            // Matching on Text as well as Name lets a test click items whose text is an object
            // marker.
            items.Cast<ToolStripItem>().Single(i => i.Name == item || i.Text == item).PerformClick();
            // Hiding the menu afterwards leaves no drop-down open for the next call.
            dropDown.HideDropDown();
        }

        /// <summary>
        /// As EntriesView.EditEntry: an existing phrase steps through its siblings by name inside a
        /// new transaction, a new one (made by NewPhrase) alone; Cancel rolls back, else commit.
        /// </summary>
        private static DialogResult EditPhrase(CatalogueInfo catalogue, Entry entry, bool isNew, Action<frmAutoTextEntryEditor> edit)
        {
            var ids = new List<int> { entry.Id };
            if (!isNew)
            {
                // For an existing phrase, the editor steps through the AutoText siblings under the
                // same parent, sorted by Description. With Adresse and Gruß, Prev from Gruß
                // reaches Adresse.
                ids = catalogue.Cache.GetSubEntryIds(entry.ParentId, EntryCache.FilterType.Filtered, EntryCache.SubEntryOrdering.Unordered)
                    .Where(x => catalogue.Cache.UnfilteredDict[x].EntryType == Entry.Entries.AutoText)
                    .OrderBy(x => catalogue.Cache.UnfilteredDict[x].Description).ToList();
                // Only an existing phrase gets its transaction here, yet the commit or rollback
                // below runs in both cases.
                SavePointManager.Instance.CreateTransaction(catalogue);
            }
            DialogResult result;
            using (var frm = new frmAutoTextEntryEditor { IsNewEntry = isNew, AvailableEntryIds = ids })
            {
                frm.SetDbInfo(catalogue.DBInfo.Database, entry.Id);
                frm.Show();
                // Pending window messages run first, so the editor has loaded the entry before
                // edit touches its controls.
                Application.DoEvents();
                edit(frm);
                // A test that ends without pressing OK or Cancel still has its form closed here
                // before DialogResult is read.
                if (frm.Visible)
                    frm.Close();
                result = frm.DialogResult;
            }
            // Cancel rolls the transaction back, dropping the dialog's edits. Every other result
            // commits, including a result the dialog never set.
            if (result == DialogResult.Cancel)
                SavePointManager.Instance.RollbackTransaction();
            else
                SavePointManager.Instance.CommitTransaction();
            // The cache is refreshed from the database after the commit or rollback, so later
            // cache lookups in the test see the new state.
            catalogue.Cache.UpdateDict(null);
            return result;
        }

        /// <summary>
        /// A new AutoText entry is written to the database before the editor opens, which is the
        /// state EditPhrase expects when isNew is true.
        /// </summary>
        private static Entry NewPhrase(CatalogueInfo catalogue) => catalogue.DB.CreateEntry(new Entry(0, Entry.Entries.AutoText), false);



        [Fact]
        public void PlainPhraseIsCreatedEditedAndSteppedThroughAndCancelLeavesNothing()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.AutoText, "Adresse", "adr", "Hauptstraße 1");
                Entry phrase = NewPhrase(catalogue);
                Assert.Equal(DialogResult.OK, EditPhrase(catalogue, phrase, true, frm =>
                {
                    // A new phrase's list holds only itself, so there is nothing to step to.
                    Assert.False(Find<Button>(frm, "btnNext").Enabled);
                    Find<TextBox>(frm, "tbName").Text = "Gruß";
                    Find<TextBox>(frm, "tbAutoText").Text = "mfg";
                    Find<TextBox>(frm, "textBox1").Text = "Mit freundlichen Grüßen";
                    Click(frm, "btnOk");
                }));
                Entry stored = catalogue.DB.ReadEntryById(phrase.Id);
                Assert.Equal(("Gruß", "mfg", Content.Types.Text), (stored.Description, stored.AutoText, stored.Content.Type));
                Assert.Equal("Mit freundlichen Grüßen", stored.Content.GetPlainTextAsString());

                // Now the phrase is an existing one. Its siblings are Adresse and Gruß, so Prev
                // shows Adresse and Next returns to Gruß before the text is changed.
                EditPhrase(catalogue, stored, false, frm =>
                {
                    Click(frm, "btnPrev");
                    Assert.Equal("Adresse", Find<TextBox>(frm, "tbName").Text);
                    Assert.Equal("Hauptstraße 1", Find<TextBox>(frm, "textBox1").Text);
                    Click(frm, "btnNext");
                    Find<TextBox>(frm, "textBox1").Text = "Viele Grüße";
                    Click(frm, "btnOk");
                });
                Assert.Equal("Viele Grüße", catalogue.DB.ReadEntryById(phrase.Id).Content.GetPlainTextAsString());

                Entry discarded = NewPhrase(catalogue);
                Assert.Equal(DialogResult.Cancel, EditPhrase(catalogue, discarded, true, frm =>
                {
                    Find<TextBox>(frm, "tbName").Text = "Verworfen";
                    Click(frm, "btnCancel");
                }));
                // After Cancel, the entry NewPhrase wrote is not in the database, and only Adresse
                // and Gruß remain under the root.
                Assert.Null(catalogue.DB.ReadEntryById(discarded.Id));
                Assert.Equal(2, catalogue.Cache.GetSubEntryIds(0, EntryCache.FilterType.Unfiltered).Count());
            });
        }

        [Fact]
        public void RichTextPhraseKeepsBoldAndColour()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                Entry phrase = NewPhrase(catalogue);
                EditPhrase(catalogue, phrase, true, frm =>
                {
                    // The text editor's content type menu switches the phrase to RTF, which brings
                    // up richTextBox1.
                    ClickMenu(Find<TextEditor>(frm, "TextEditor"), "btnSwitchContentType", null, "miSwitchToRTF");
                    var rtf = Find<RichTextBox>(frm, "richTextBox1");
                    rtf.Text = "Sehr wichtig";
                    // Bold applies to the current selection, so the whole text is selected first.
                    rtf.Select(0, rtf.TextLength);
                    Item(Find<RtfEditor>(frm, "RtfEditor"), "btnBold").PerformClick();
                    // What the colour dialog of btnForeColor sets.
                    rtf.SelectionColor = Color.DarkRed;
                    Click(frm, "btnOk");
                });
                Content content = catalogue.DB.ReadEntryById(phrase.Id).Content;
                Assert.Equal(Content.Types.RTF, content.Type);
                Assert.Contains(@"\b", content.GetTextAsString());
                // DarkRed is RGB 139, 0, 0, so that entry must appear in the stored RTF colour
                // table.
                Assert.Contains(@"\red139\green0\blue0", content.GetTextAsString());
                // Trim drops any surrounding whitespace from the plain text taken from the RTF.
                Assert.Equal("Sehr wichtig", content.GetPlainTextAsString().Trim());

                // Shown again on the content page, which the editor opens on later.
                EditPhrase(catalogue, catalogue.DB.ReadEntryById(phrase.Id), false, frm =>
                {
                    // Index 1 is the content page, and DoEvents lets it load before the text is
                    // inspected.
                    Find<TabControl>(frm, "tcMain").SelectedIndex = 1;
                    Application.DoEvents();
                    var rtf = Find<RichTextBox>(frm, "richTextBox1");
                    // The first four characters, Sehr, must still be bold and dark red.
                    rtf.Select(0, 4);
                    Assert.True(rtf.SelectionFont.Bold);
                    Assert.Equal(Color.DarkRed.ToArgb(), rtf.SelectionColor.ToArgb());
                });
            });
        }

        [Fact]
        public void SwitchingFromTextToRtfKeepsTheText()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var phrase = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.AutoText, "Gruß", "mfg", "Mit freundlichen Grüßen");
                EditPhrase(catalogue, phrase, false, frm =>
                {
                    ClickMenu(Find<TextEditor>(frm, "TextEditor"), "btnSwitchContentType", null, "miSwitchToRTF");
                    // Switching carries the plain text over into the rich text box.
                    Assert.Equal("Mit freundlichen Grüßen", Find<RichTextBox>(frm, "richTextBox1").Text.Trim());
                    Click(frm, "btnOk");
                });
                Content content = catalogue.DB.ReadEntryById(phrase.Id).Content;
                Assert.Equal(Content.Types.RTF, content.Type);
                // The stored text is RTF markup, which starts with the {\rtf header.
                Assert.StartsWith(@"{\rtf", content.GetTextAsString());
                Assert.Equal("Mit freundlichen Grüßen", content.GetPlainTextAsString().Trim());
            });
        }

        [Fact]
        public void PlaceholdersOfEveryKindAreStoredInsertedRenamedAndRemoved()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Grüße");
                var phrase = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.AutoText, "Brief", "brf", "Hallo");

                // Each made as the editors make a new object: a name row, a save point, the dialog.
                var ids = new Dictionary<DataTypes, int>
                {
                    [DataTypes.ComboBox] = ObjectDialogTests.RunDialog<frmInputCombobox>(catalogue, frm => ButtonOf(frm, "OK").PerformClick()),
                    [DataTypes.AutoTextGroup] = ObjectDialogTests.RunDialog<frmInputAutoTextGroup>(catalogue, frm =>
                    {
                        // The group dialog's tree nodes are keyed by entry id, so the node for the
                        // Grüße group is found by its id string and selected.
                        var tree = All(frm).OfType<TreeView>().Single();
                        tree.SelectedNode = tree.Nodes.Find(group.Id.ToString(), true).Single();
                        ButtonOf(frm, "OK").PerformClick();
                    }),
                    [DataTypes.TextBox] = ObjectDialogTests.RunDialog<frmInputTextbox>(catalogue, frm => ButtonOf(frm, "OK").PerformClick()),
                    [DataTypes.Date] = ObjectDialogTests.RunDialog<frmInputDate>(catalogue, frm => ButtonOf(frm, "OK").PerformClick()),
                    [DataTypes.Keys] = ObjectDialogTests.RunDialog<frmInputKeys>(catalogue, frm => ButtonOf(frm, "OK").PerformClick()),
                };
                var objects = new ObjectManager(catalogue);
                // Each dialog must have stored the data type it makes.
                foreach (var pair in ids)
                    Assert.Equal(pair.Key, objects.GetDataType(pair.Value));
                Assert.Equal(group.Id, ((AutoTextGroupData)new TItemDbAccess<ObjectItem>(catalogue).ReadItem(ids[DataTypes.AutoTextGroup]).IData).GroupId);
                // Builds an object's marker text from its id and current name; the same text
                // appears in the menus and in the phrase.
                string Marker(DataTypes type) => TextMarkManager.GetMarkerInfoAsString(ids[type], new ObjectNameManager(catalogue).GetNameById(ids[type]));

                EditPhrase(catalogue, phrase, false, frm =>
                {
                    var editor = Find<TextEditor>(frm, "TextEditor");
                    var text = Find<TextBox>(frm, "textBox1");
                    // Maps each data type to the name of its add-object submenu.
                    var menus = new Dictionary<DataTypes, string> { [DataTypes.ComboBox] = "miAddComboBox", [DataTypes.AutoTextGroup] = "miAddAutoTextGroup", [DataTypes.TextBox] = "miAddTextbox", [DataTypes.Date] = "miAddDate", [DataTypes.Keys] = "miAddKey" };
                    foreach (var pair in menus)
                    {
                        // The caret moves to the end so each inserted marker follows the previous
                        // one.
                        text.SelectionStart = text.TextLength;
                        ClickMenu(editor, "btnAddObject", pair.Value, Marker(pair.Key));
                    }
                    // The remove menu lists the markers found in the text, and removing the Keys
                    // marker leaves the other four.
                    ClickMenu(editor, "btnRemoveObject", null, Marker(DataTypes.Keys));
                    Click(frm, "btnOk");
                });
                string stored = catalogue.DB.ReadEntryById(phrase.Id).Content.GetPlainTextAsString();
                // The expected text is the original Hallo followed by the four remaining markers
                // in the order they were added.
                Assert.Equal("Hallo" + Marker(DataTypes.ComboBox) + Marker(DataTypes.AutoTextGroup) + Marker(DataTypes.TextBox) + Marker(DataTypes.Date), stored);

                // Renaming an object through its dialog, as a click on its marker does, renames the marker.
                ObjectDialogTests.RunDialog<frmInputDate>(catalogue, frm =>
                {
                    All(frm).OfType<ObjectDescriptionView>().Single().ObjectName = "Termin";
                    ButtonOf(frm, "OK").PerformClick();
                }, ids[DataTypes.Date]);
                // Renaming the Date object to Termin rewrites its marker inside the stored phrase.
                Assert.Contains(TextMarkManager.GetMarkerInfoAsString(ids[DataTypes.Date], "Termin"), catalogue.DB.ReadEntryById(phrase.Id).Content.GetPlainTextAsString());
            });
        }

        [Fact]
        public void OverviewListsObjectsInUseAndDeletesAnUnusedOne()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                // Two objects are made: the date object is used in the phrase created below, and
                // the keys object in none.
                int date = ObjectDialogTests.RunDialog<frmInputDate>(catalogue, frm => ButtonOf(frm, "OK").PerformClick());
                int keys = ObjectDialogTests.RunDialog<frmInputKeys>(catalogue, frm => ButtonOf(frm, "OK").PerformClick());
                string Marker(int id) => TextMarkManager.GetMarkerInfoAsString(id, new ObjectNameManager(catalogue).GetNameById(id));
                var phrase = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.AutoText, "Frist", "fr", "Bis " + Marker(date));

                using (var frm = new frmObjects())
                {
                    frm.Show();
                    // Choosing the catalogue fills both tabs, whose captions carry the count of
                    // objects in brackets.
                    Find<ComboBox>(frm, "cbCatalogues").SelectedItem = catalogue.DBInfo;
                    var tabs = Find<TabControl>(frm, "tcMain");
                    var pages = tabs.TabPages;
                    Assert.Equal(GlobalStrings.ObjekteInVerwendung + " (1)", pages[0].Text);
                    Assert.Equal(GlobalStrings.ObjekteOhneVerwendung + " (1)", pages[1].Text);
                    // Each row of the usage list carries, in its Tag, the id of the phrase that
                    // uses the object.
                    Assert.Equal(phrase.Id, Find<ListView>(pages[0], "lvUsage").Items.Cast<ListViewItem>().Single().Tag);

                    tabs.SelectedIndex = 1;
                    var unused = Find<ListView>(pages[1], "lvUsage").Items.Cast<ListViewItem>().Single();
                    Assert.Equal(Marker(keys), unused.Text);
                    unused.Selected = true;
                    // A delete the database refuses (a row of another table refers to the object)
                    // keeps the object and its row.
                    using (var conn = new FbConnection(catalogue.DBInfo.GetConnectionString()))
                    {
                        conn.Open();
                        // tblHold refers to tblObjectNames, so while it holds the keys id the
                        // database refuses to delete that name row.
                        new FbCommand("Create Table tblHold (NameId Integer References tblObjectNames (Id))", conn).ExecuteNonQuery();
                        var hold = new FbCommand("Insert Into tblHold Values (@id)", conn);
                        hold.Parameters.Add("@id", keys);
                        hold.ExecuteNonQuery();
                        // The refused delete shows exactly one message box, and both the list item
                        // and the object row stay.
                        Assert.Single(ObjectDialogTests.AnswerMessageBoxes(DialogResult.OK, () => Item(pages[1], "tbtnDeleteObject").PerformClick()));
                        Assert.Same(unused, Find<ListView>(pages[1], "lvUsage").Items.Cast<ListViewItem>().Single());
                        Assert.Single(new TItemDbAccess<ObjectItem>(catalogue).ReadItems(keys));
                        // Emptying tblHold lets the next delete through.
                        new FbCommand("Delete From tblHold", conn).ExecuteNonQuery();
                    }
                    // This time the delete succeeds, and the unused count drops from 1 to 0.
                    Item(pages[1], "tbtnDeleteObject").PerformClick();
                    Assert.Equal(GlobalStrings.ObjekteOhneVerwendung + " (0)", pages[1].Text);

                    // Deleting the last phrase of an object leaves no row selected, so nothing to edit.
                    tabs.SelectedIndex = 0;
                    Find<ListView>(pages[0], "lvUsage").Items[0].Selected = true;
                    // Deleting the only phrase that uses the date object leaves no row selected,
                    // so editing the object and deleting an entry must both be disabled.
                    Item(pages[0], "tbtnDeleteEntry").PerformClick();
                    Assert.False(Item(pages[0], "tbtnEditObject").Enabled || Item(pages[0], "tbtnDeleteEntry").Enabled);

                    // A filter that matches nothing empties the in-use list and sets its count to
                    // 0.
                    Find<TextBox>(frm, "tbFilter").Text = "nichts";
                    Assert.Equal(GlobalStrings.ObjekteInVerwendung + " (0)", pages[0].Text);
                    frm.Close();
                }
                // The keys object is gone, while the date object stays even though its phrase was
                // deleted.
                Assert.Empty(new TItemDbAccess<ObjectItem>(catalogue).ReadItems(keys));
                Assert.Single(new TItemDbAccess<ObjectItem>(catalogue).ReadItems(date));
            });
        }

        [Fact]
        public void RichTextEditorTakesAnUnreadableSizeAndShiftIAndAnEditorWithoutParentGoesReadOnly()
        {
            TestEnvironment.Run(() =>
            {
                using (var form = new Form())
                {
                    var editor = new RtfEditor();
                    var text = new TextEditor();
                    form.Controls.Add(editor);
                    form.Controls.Add(text);
                    form.Show();
                    var rtf = Find<RichTextBox>(editor, "richTextBox1");
                    rtf.Text = "ab";
                    rtf.Select(0, 2);
                    // The size is remembered so the test can show that an unreadable entry in the
                    // size box leaves it unchanged.
                    float size = rtf.SelectionFont.Size;
                    ((ToolStripComboBox)Item(editor, "cbFontSizes")).Text = "abc";
                    ((ToolStripComboBox)Item(editor, "cbFonts")).SelectedIndex = 1;
                    // Typing abc as a size and then choosing another font must keep the
                    // selection's font size.
                    Assert.Equal(size, rtf.SelectionFont.Size);

                    // Shift+I, as a capital I is typed, pastes nothing; Shift+Insert does.
                    Clipboard.SetText("Ablage");
                    // OnKeyDown is protected, so it is called through reflection with the key data
                    // Shift plus I.
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(rtf, new object[] { new KeyEventArgs(Keys.Shift | Keys.I) });
                    Assert.DoesNotContain("Ablage", rtf.Text);

                    // SetReadOnly(true) must reach the inner textBox1.
                    text.SetReadOnly(true);
                    Assert.True(Find<TextBox>(text, "textBox1").ReadOnly);
                }
            });
        }

        [Fact]
        public void SendOptionsAndExclusionRulesAreStoredAndShownAgain()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var phrase = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.AutoText, "Gruß", "mfg", "Mit freundlichen Grüßen");
                EditPhrase(catalogue, phrase, false, frm =>
                {
                    var send = Find<EntrySendOptionsView>(frm, "entrySendOptionsView");
                    // The send options view has one checkbox: the override of the program's send
                    // options.
                    All(send).OfType<CheckBox>().Single().Checked = true;
                    // The combo box index matches the SendMethods value.
                    All(send).OfType<ComboBox>().Single().SelectedIndex = (int)SendOptions.SendMethods.ClipBoard;
                    // A window title typed here becomes the phrase's single exclusion rule.
                    Find<TextBox>(frm, "tbWindowTitleValue").Text = "Editor";
                    Click(frm, "btnOk");
                });
                Entry stored = catalogue.DB.ReadEntryById(phrase.Id);
                Assert.True(stored.SendOptions.OverrideProgramOptions);
                Assert.Equal(SendOptions.SendMethods.ClipBoard, stored.SendOptions.SendMethod);
                Assert.Equal("Editor", stored.QualificationItems.Single().WindowTitleItem.Value);

                // When the phrase is reopened, the views must show the stored values; Cancel then
                // rolls back, so nothing changes.
                EditPhrase(catalogue, stored, false, frm =>
                {
                    IEntrySendOptionsView send = Find<EntrySendOptionsView>(frm, "entrySendOptionsView");
                    Assert.True(send.OverrideProgramOptions);
                    Assert.Equal(SendOptions.SendMethods.ClipBoard, send.SendMethod);
                    Assert.Equal("Editor", Find<TextBox>(frm, "tbWindowTitleValue").Text);
                    Click(frm, "btnCancel");
                });
            });
        }

        [Fact]
        public void EditorsFindStoredObjectsBoldMixedFontsAndKeepAChoicesLineMode()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();

                // A stored object is found by its name id (COUNT(*) is Int64), as the
                // editors ask inside their transaction.
                int keys = ObjectDialogTests.RunDialog<frmInputKeys>(catalogue, frm => ButtonOf(frm, "OK").PerformClick());
                // GetObjectsWithNameIdExists is asked inside a transaction, which is rolled back
                // afterwards because nothing was written.
                SavePointManager.Instance.CreateTransaction(catalogue);
                Assert.True(new ObjectManager(catalogue).GetObjectsWithNameIdExists(keys));
                SavePointManager.Instance.RollbackTransaction();

                // Bold on a selection of two fonts.
                using (var form = new Form())
                {
                    var editor = new RtfEditor(null);
                    form.Controls.Add(editor);
                    form.Show();
                    var rtf = Find<RichTextBox>(editor, "richTextBox1");
                    rtf.Text = "ab";
                    // Only the first character gets a 12-point serif font, so selecting both
                    // characters spans two fonts.
                    rtf.Select(0, 1);
                    rtf.SelectionFont = new Font(FontFamily.GenericSerif, 12);
                    rtf.Select(0, 2);
                    Item(editor, "btnBold").PerformClick();
                    rtf.Select(1, 1);
                    // The second character, in the other font, must be bold as well.
                    Assert.True(rtf.SelectionFont.Bold);
                }

                // A choice keeps its single line mode.
                var choice = new EditorLabelView();
                // Empty Text and PlainText give the item content without text; only the Single
                // line mode matters here.
                choice.SetContentItem(new ContentItem { IData = new ComboBoxData { Type = Content.Types.Text, LineMode = Content.LineModes.Single }, Text = new byte[0], PlainText = new byte[0] });
                // Read back through GetContentItem, the line mode must still be Single.
                Assert.Equal(Content.LineModes.Single, ((TextBoxData)choice.GetContentItem().IData).LineMode);
            });
        }
    }
}
