/*
 * Drives the group and catalogue editor, the character-class dialog, the CSV import form and the
 * list importer through controls found by name, then checks what reaches the database and the
 * cache. EditEntry wraps each editor session in the same transaction steps the caller performs, so
 * OK, Apply, closing and Cancel can be checked against stored rows. The import tests write
 * temporary files under ConfigHome and compare the reported counts and created entries. They cover
 * a reimport over existing phrases, a row without a name, a file held open by another stream, and
 * a file the parser rejects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Classes._Entry;
using TalvoVik.Classes._General;
using TalvoVik.Classes.AutoText;
using TalvoVik.Classes.Import;
using TalvoVik.Languages;
using TalvoVik.UserControls;
using Xunit;
using static TalvoVik.Tests.TestEnvironment;

namespace TalvoVik.Tests
{
    /// <summary>
    /// The group and catalogue editor driven as GroupView.EditEntry drives it, and the
    /// CSV and list imports through frmCSVImport and the importer frmEntries calls.
    /// </summary>
    public class GroupEditorAndImportTests
    {
        /// <summary>
        /// As GroupView.EditEntry: a transaction for an existing group (none for a catalogue), the
        /// shown editor, then commit unless it reports Cancel. Returns the editor's result.
        /// </summary>
        private static DialogResult EditEntry(CatalogueInfo catalogue, int id, Action<frmAutoTextGroupEditor> edit)
        {
            // Id 0 is the catalogue root, which gets no transaction here. Any other id is treated
            // as a group.
            bool group = id != 0;
            if (group)
                SavePointManager.Instance.CreateTransaction(catalogue);
            DialogResult result;
            using (var frm = new frmAutoTextGroupEditor())
            {
                frm.SetDbInfo(catalogue.DBInfo.Database, id);
                frm.Show();
                // The form's pending messages are processed before edit touches its controls.
                Application.DoEvents();
                edit(frm);
                // edit may already have closed the form through OK or Cancel. If not, it is closed
                // here, as if the user closed the window, before its result is read.
                if (frm.Visible)
                    frm.Close();
                // The result is read inside the using block, before the form is disposed.
                result = frm.DialogResult;
            }
            if (group)
            {
                // Only Cancel rolls back. OK, and the result left after closing the window, both
                // commit.
                if (result == DialogResult.Cancel)
                    SavePointManager.Instance.RollbackTransaction();
                else
                    SavePointManager.Instance.CommitTransaction();
                // The cache is updated after the transaction ends, for either outcome, so later
                // cache reads in the tests match the database.
                catalogue.Cache.UpdateDict(null);
            }
            return result;
        }

        [Fact]
        public void EditingAGroupStoresOnOkAndCancelLeavesIt()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Briefe");

                Assert.Equal(DialogResult.OK, EditEntry(catalogue, group.Id, frm =>
                {
                    // The editor opens on the stored description. The new name, comment,
                    // abbreviation and Shift and Alt are then written on OK.
                    Assert.Equal("Briefe", Find<TextBox>(frm, "tbName").Text);
                    Find<TextBox>(frm, "tbName").Text = "Korrespondenz";
                    Find<TextBox>(frm, "tbComment").Text = "Geschäftlich";
                    Find<TextBox>(frm, "tbAutoText").Text = "krs";
                    Find<CheckBox>(frm, "chkShift").Checked = true;
                    Find<CheckBox>(frm, "chkAlt").Checked = true;
                    Click(frm, "btnOk");
                }));
                var stored = catalogue.DB.ReadEntryById(group.Id);
                Assert.Equal("Korrespondenz", stored.Description);
                Assert.Equal("Geschäftlich", stored.EntryComment);
                Assert.Equal("krs", stored.AutoText);
                // The two modifier check boxes are stored as one flags value, Shift | Alt.
                Assert.Equal(VirtualKeys.ModifierKeys.Shift | VirtualKeys.ModifierKeys.Alt, stored.HotKeyModifiers);

                // A second session changes the name and cancels. It must report Cancel, and the
                // stored name stays the one from the first session.
                Assert.Equal(DialogResult.Cancel, EditEntry(catalogue, group.Id, frm =>
                {
                    Find<TextBox>(frm, "tbName").Text = "Verworfen";
                    Click(frm, "btnCancel");
                }));
                Assert.Equal("Korrespondenz", catalogue.DB.ReadEntryById(group.Id).Description);
            });
        }

        [Fact]
        public void ClosingTheWindowAfterApplyKeepsWhatWasApplied()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Vorher");

                // Apply stores the first name. Closing the window afterwards must still report OK,
                // so EditEntry commits what Apply saved, while the second, unapplied name is
                // dropped.
                Assert.Equal(DialogResult.OK, EditEntry(catalogue, group.Id, frm =>
                {
                    Find<TextBox>(frm, "tbName").Text = "Übernommen";
                    Click(frm, "btnApply");
                    Find<TextBox>(frm, "tbName").Text = "Nicht übernommen";
                    frm.Close();
                }));
                Assert.Equal("Übernommen", catalogue.DB.ReadEntryById(group.Id).Description);
            });
        }

        [Fact]
        public void LimitersSetThroughCharClassesDecideWhereTheGroupMatches()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Klammern");

                EditEntry(catalogue, group.Id, frm =>
                {
                    // The prefix is set to Only and the suffix to AnyExcept. With a mode chosen,
                    // the prefix's class button becomes enabled.
                    Find<ComboBox>(frm, "cbPrefixLimiter").SelectedValue = CharClasses.Limiter.Only;
                    Find<ComboBox>(frm, "cbSuffixLimiter").SelectedValue = CharClasses.Limiter.AnyExcept;
                    // These are the limiters the editor stores on OK. Each frmCharClasses below
                    // writes directly into Prefix or Suffix of this object.
                    var limiters = Find<EntryAutoTextView>(frm, "entryAutoTextView1").Limiters;
                    Assert.True(Find<Button>(frm, "btnPrefixLimiter").Enabled);

                    // What AutoTextLimiterView's buttons open, each on the limiter it edits in place.
                    using (var chars = new frmCharClasses { AutoTextLimiter = limiters.Prefix })
                    {
                        chars.Show();
                        foreach (CharClassListItem item in Find<ListView>(chars, "lvCharClasses").Items)
                            item.Checked = item.CharClass == CharClasses.Types.Space || item.CharClass == CharClasses.Types.CustomChars;
                        Find<TextBox>(chars, "tbCustomChars").Text = "(";
                        Click(chars, "btnOk");
                    }
                    using (var chars = new frmCharClasses { AutoTextLimiter = limiters.Suffix })
                    {
                        chars.Show();
                        // Punctuation is added to the classes the suffix already holds. The stored
                        // value below shows these were Letter and Digit. CustomString stays
                        // unchecked, so its box is disabled.
                        Find<ListView>(chars, "lvCharClasses").Items.Cast<CharClassListItem>().Single(i => i.CharClass == CharClasses.Types.Punctuation).Checked = true;
                        Assert.False(Find<TextBox>(chars, "tbCustomString").Enabled);
                        Click(chars, "btnOk");
                    }
                    // Cancel leaves the limiter as it was.
                    using (var chars = new frmCharClasses { AutoTextLimiter = limiters.Suffix })
                    {
                        chars.Show();
                        // Unchecking every row would store 0 on OK, but Cancel discards it.
                        foreach (ListViewItem item in Find<ListView>(chars, "lvCharClasses").Items)
                            item.Checked = false;
                        Click(chars, "btnCancel");
                    }
                    Click(frm, "btnOk");
                });

                var stored = catalogue.DB.ReadEntryById(group.Id);
                Assert.Equal(CharClasses.Types.Space | CharClasses.Types.CustomChars, stored.Limiters.Prefix.Types);
                Assert.Equal("(", stored.Limiters.Prefix.CustomChars);
                Assert.Equal(CharClasses.Types.Letter | CharClasses.Types.Digit | CharClasses.Types.Punctuation, stored.Limiters.Suffix.Types);
                // "Text (" ends in "(" and "Text " ends in a space, so both pass. "Text" ends in a
                // letter, so it fails.
                Assert.True(EntryAutoTextValidator.GetIsValidPrefix("Text (", stored));
                Assert.True(EntryAutoTextValidator.GetIsValidPrefix("Text ", stored));
                Assert.False(EntryAutoTextValidator.GetIsValidPrefix("Text", stored));
                // The suffix refuses Letter, Digit and Punctuation. So a leading space passes,
                // while "." and "x" are refused.
                Assert.True(EntryAutoTextValidator.GetIsValidSuffix(" weiter", stored));
                Assert.False(EntryAutoTextValidator.GetIsValidSuffix(".", stored));
                Assert.False(EntryAutoTextValidator.GetIsValidSuffix("x", stored));
            });
        }

        [Fact]
        public void ExclusionRulesAreAddedRemovedAndStored()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Nur im Editor");
                // These are the rule rows inside the panel named pnlClient, taken in reverse of
                // the panel's control order. As the asserts below show, index i then matches the
                // i-th stored rule.
                List<QualificationItemView> Rows(Form frm) => Find<QualificationView>(frm, "qualificationView1").Controls.Find("pnlClient", true).Single()
                    .Controls.Cast<QualificationItemView>().Reverse().ToList();

                // The rows' buttons answer only on the shown tab.
                void ShowTab(Form frm) => Find<TabControl>(frm, "tcMain").SelectedTab = Find<TabPage>(frm, "tpgRestrictions");

                EditEntry(catalogue, group.Id, frm =>
                {
                    ShowTab(frm);
                    // A new group starts with exactly one empty rule row.
                    var first = Rows(frm).Single();
                    Find<TextBox>(first, "tbExecutablePathValue").Text = "/usr/bin/gedit";
                    Find<ComboBox>(first, "cbWindowTitleComparisonOperator").SelectedValue = BaseQualificationItem.ComparisonOperator.Contains;
                    Find<TextBox>(first, "tbWindowTitleValue").Text = "Brief";
                    // Plus adds a second row, whose title is filled in. Plus on that row adds a
                    // third, which Minus removes again, leaving two.
                    Click(first, "btnPlus");
                    Find<TextBox>(Rows(frm)[1], "tbWindowTitleValue").Text = "Entwurf";
                    Click(Rows(frm)[1], "btnPlus");
                    Click(Rows(frm)[2], "btnMinus");
                    Assert.Equal(2, Rows(frm).Count);
                    Click(frm, "btnOk");
                });
                var rules = catalogue.DB.ReadEntryById(group.Id).QualificationItems;
                // The second rule never got a path, so it is stored as an empty string. The
                // Contains operator chosen for the first rule's title is kept.
                Assert.Equal(new[] { "/usr/bin/gedit", "" }, rules.Select(r => r.ExecutablePathItem.Value));
                Assert.Equal(new[] { "Brief", "Entwurf" }, rules.Select(r => r.WindowTitleItem.Value));
                Assert.Equal(BaseQualificationItem.ComparisonOperator.Contains, rules[0].WindowTitleItem.Operator);

                EditEntry(catalogue, group.Id, frm =>
                {
                    ShowTab(frm);
                    Assert.Equal(2, Rows(frm).Count);
                    // Removing the first row leaves only the second rule.
                    Click(Rows(frm)[0], "btnMinus");
                    Click(frm, "btnOk");
                });
                Assert.Equal("Entwurf", catalogue.DB.ReadEntryById(group.Id).QualificationItems.Single().WindowTitleItem.Value);
            });
        }

        [Fact]
        public void ExtendedSuggestionOptionsAreStoredAndShownAgain()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Vorschläge");

                EditEntry(catalogue, group.Id, frm =>
                {
                    // Each combo is set through SelectedValue, and the custom start index 3 goes
                    // into the numeric box. On OK all four are stored in ExtendedOptions.
                    Find<ComboBox>(frm, "cbUsagePermissions").SelectedValue = AutoTextSuggestions.UsagePermission.No;
                    Find<ComboBox>(frm, "cbMatchTypes").SelectedValue = AutoTextSuggestions.MatchTypes.Name;
                    Find<ComboBox>(frm, "cbStartIndexTypes").SelectedValue = AutoTextSuggestions.StartIndexTypes.Custom;
                    Find<NumericUpDown>(frm, "udMatchStartIndex").Value = 3;
                    Click(frm, "btnOk");
                });
                var options = catalogue.DB.ReadEntryById(group.Id).ExtendedOptions;
                Assert.Equal(AutoTextSuggestions.UsagePermission.No, options.UsagePermission);
                Assert.Equal(AutoTextSuggestions.MatchTypes.Name, options.MatchType);
                Assert.Equal(AutoTextSuggestions.StartIndexTypes.Custom, options.StartIndexType);
                Assert.Equal(3, options.MatchStartIndex);

                // A second session must show the stored values in the view again. It then cancels,
                // so nothing changes.
                EditEntry(catalogue, group.Id, frm =>
                {
                    var view = Find<EntryExtendedOptionsView>(frm, "entryExtendedOptionsView");
                    Assert.Equal(AutoTextSuggestions.UsagePermission.No, view.UsagePermission);
                    Assert.Equal(AutoTextSuggestions.MatchTypes.Name, view.MatchType);
                    Assert.Equal(AutoTextSuggestions.StartIndexTypes.Custom, view.StartIndexType);
                    Assert.Equal(3, view.MatchStartIndex);
                    Click(frm, "btnCancel");
                });
            });
        }

        [Fact]
        public void PreviousAndNextStepThroughTheSiblingGroups()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                // The groups are added in the order B, C, A, with a phrase at the same level.
                // Navigation follows the name order A, B, C. From B, Next gives C, and two Prev
                // steps give A rather than the phrase "AA", which sorts between A and B, so the
                // phrase is not a sibling here.
                var middle = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "B Briefe");
                TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "C Rechnungen");
                TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "A Angebote");
                TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.AutoText, "AA Kein Geschwister");

                EditEntry(catalogue, middle.Id, frm =>
                {
                    var name = Find<TextBox>(frm, "tbName");
                    Assert.True(Find<Button>(frm, "btnPrev").Enabled && Find<Button>(frm, "btnNext").Enabled);
                    Click(frm, "btnNext");
                    Assert.Equal("C Rechnungen", name.Text);
                    // C is the last group, so Next is disabled there. At A, Prev is disabled.
                    Assert.False(Find<Button>(frm, "btnNext").Enabled);
                    Click(frm, "btnPrev");
                    Click(frm, "btnPrev");
                    Assert.Equal("A Angebote", name.Text);
                    Assert.False(Find<Button>(frm, "btnPrev").Enabled);
                    Click(frm, "btnCancel");
                });
            });
        }

        [Fact]
        public void RenamingACatalogueThroughItsRootRenamesItsFile()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue("Vor Umbenennung");
                string oldFile = catalogue.DBInfo.Database;

                // The root is edited with id 0, so EditEntry opens no transaction around it.
                Assert.Equal(DialogResult.OK, EditEntry(catalogue, 0, frm =>
                {
                    // The root has no sibling groups, so Next is disabled.
                    Assert.False(Find<Button>(frm, "btnNext").Enabled);
                    Find<TextBox>(frm, "tbName").Text = "Nach Umbenennung";
                    Click(frm, "btnOk");
                }));

                // OK renames the database file in the same directory to the new name plus ".db"
                // and removes the old file. The display name and the root's description follow,
                // and the catalogue stays available.
                Assert.Equal("Nach Umbenennung", catalogue.DBInfo.DisplayName);
                Assert.Equal(Path.Combine(Path.GetDirectoryName(oldFile), "Nach Umbenennung.db"), catalogue.DBInfo.Database);
                Assert.False(File.Exists(oldFile));
                Assert.Equal("Nach Umbenennung", catalogue.DB.ReadEntryById(0).Description);
                Assert.True(catalogue.GetIsDatabaseAvailable());
            });
        }

        private static string WriteFile(string name, params string[] lines)
        {
            // Each file gets its own directory under ConfigHome/import, named by the first 8
            // characters of a new GUID, so tests never share a path.
            string file = Path.Combine(TestEnvironment.ConfigHome, "import", Guid.NewGuid().ToString("N").Substring(0, 8), name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The file is written with Encoding.Default, and the reimport below rewrites it with
            // the same encoding.
            File.WriteAllLines(file, lines, Encoding.Default);
            return file;
        }

        /// <summary>
        /// Imports the file through frmCSVImport with columns name, abbreviation, content, group
        /// and returns the count it shows.
        /// </summary>
        private static string ImportCsv(CatalogueInfo catalogue, int parentId, string file)
        {
            // CatalogueInfo, ParentId and FileName are all set before Show, so the form has the
            // file and the target when it loads.
            using (var frm = new frmCSVImport { CatalogueInfo = catalogue, ParentId = parentId, FileName = file })
            {
                frm.Show();
                // The form detects the delimiter ";" and previews the file's four columns.
                Assert.Equal(";", Find<ComboBox>(frm, "cbDelimiter").Text);
                Assert.Equal(4, Find<ListView>(frm, "lvPreview").Columns.Count);
                // Name's combo is preselected at index 1. The other three combos are set to
                // indexes 2, 3 and 4 for abbreviation, content and group.
                Assert.Equal(1, Find<ComboBox>(frm, "cbName0").SelectedIndex);
                Find<ComboBox>(frm, "cbTextShortCut2").SelectedIndex = 2;
                Find<ComboBox>(frm, "cbContent3").SelectedIndex = 3;
                Find<ComboBox>(frm, "cbGroup4").SelectedIndex = 4;
                Click(frm, "btnImport");
                // The result label is read before the form is closed and disposed.
                string result = Find<Label>(frm, "lblResult").Text;
                frm.Close();
                // Closing after the import must leave DialogResult OK.
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                return result;
            }
        }

        [Fact]
        public void CsvImportCreatesTheGroupOnceAndOverwritesOnReimport()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var target = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Import");
                string file = WriteFile("phrasen.csv", "Name;Kürzel;Inhalt;Gruppe",
                    "Gruß;mfg;Mit freundlichen Grüßen;Briefe", "Adresse;adr;Hauptstraße 1;Briefe", "Dank;dk;Vielen Dank;Briefe");

                // Three data rows under one header give a count of 3. The Briefe group is created
                // once, below the target group.
                Assert.Equal(string.Format(GlobalStrings.XEinträgeImportiert, 3), ImportCsv(catalogue, target.Id, file));
                var group = catalogue.Cache.ReadEntryByName(target.Id, "Briefe");
                var phrase = catalogue.DB.ReadEntryById(catalogue.Cache.ReadEntryByName(group.Id, "Gruß").Id);
                Assert.Equal("mfg", phrase.AutoText);
                Assert.Equal("Mit freundlichen Grüßen", phrase.Content.GetPlainTextAsString());

                // The reimport changes only the first phrase's content. Afterwards the target
                // still has a single group, the group still has three phrases, and the first
                // phrase keeps its id but carries the new text.
                File.WriteAllLines(file, new[] { "Name;Kürzel;Inhalt;Gruppe", "Gruß;mfg;Viele Grüße;Briefe", "Adresse;adr;Hauptstraße 1;Briefe", "Dank;dk;Vielen Dank;Briefe" }, Encoding.Default);
                ImportCsv(catalogue, target.Id, file);
                // The cache is updated before the counts are read from it.
                catalogue.Cache.UpdateDict(null);
                Assert.Equal(group.Id, catalogue.Cache.GetSubEntryIds(target.Id, EntryCache.FilterType.Unfiltered).Single());
                Assert.Equal(3, catalogue.Cache.GetSubEntryIds(group.Id, EntryCache.FilterType.Unfiltered).Count);
                Assert.Equal("Viele Grüße", catalogue.DB.ReadEntryById(phrase.Id).Content.GetPlainTextAsString());
            });
        }

        [Fact]
        public void CsvRowWithoutNameIsSkipped()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                // The first data row has an empty name, so only the second row is imported: the
                // count is 1, and Gruß is the only child of Briefe.
                string file = WriteFile("lücke.csv", "Name;Kürzel;Inhalt;Gruppe", ";leer;Ohne Namen;Briefe", "Gruß;mfg;Mit freundlichen Grüßen;Briefe");

                Assert.Equal(string.Format(GlobalStrings.XEinträgeImportiert, 1), ImportCsv(catalogue, 0, file));
                var group = catalogue.Cache.ReadEntryByName(0, "Briefe");
                Assert.Equal("Gruß", catalogue.Cache.ReadEntryById(catalogue.Cache.GetSubEntryIds(group.Id, EntryCache.FilterType.Unfiltered).Single()).Description);
            });
        }

        [Fact]
        public void CsvImportReadsAFileHeldOpenAndNothingOfAFileItCannotReadWhole()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                string file = WriteFile("offen.csv", "Name;Kürzel;Inhalt;Gruppe", "Gruß;mfg;Mit freundlichen Grüßen;Briefe");
                // Another stream holds the file open for reading and writing with ReadWrite
                // sharing. The import must still read it and report 1.
                using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    Assert.Equal(string.Format(GlobalStrings.XEinträgeImportiert, 1), ImportCsv(catalogue, 0, file));
                }

                // The quote in an unquoted field stops the parser at the third row.
                string broken = WriteFile("kaputt.csv", "Name;Inhalt", "Dank;Vielen Dank", "Zoll;5\" Nagel", "Gruß;Viele Grüße");
                // The settings are built directly: the header row is skipped, column 0 maps to
                // Name and column 1 to Content.
                var settings = new CSVSettings
                {
                    FileName = broken,
                    Delimiter = ';',
                    FirstRowContainsCaptions = true,
                    ColumnItems = new List<ColumnItem> { new ColumnItem { Column = ColumnItem.Columns.Name, Index = 0 }, new ColumnItem { Column = ColumnItem.Columns.Content, Index = 1 } }
                };
                // Import returns false and adds nothing, not even Dank from the row before the
                // faulty one.
                Assert.False(new CsvImporter(catalogue, 0).Import(settings));
                Assert.Null(catalogue.Cache.ReadEntryByName(0, "Dank"));
            });
        }

        [Fact]
        public void ListImportAddsEachNonBlankLineAndCountsThem()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue();
                var group = TestEnvironment.AddEntry(catalogue, 0, Entry.Entries.Group, "Liste");
                // Five lines, of which one is empty and one is spaces only. Both are skipped,
                // which gives 3.
                string file = WriteFile("liste.txt", "Erste Zeile", "", "Zweite Zeile", "   ", "Dritte Zeile");

                Assert.True(new ListImporter(catalogue, group.Id).Import(file, out int count));

                Assert.Equal(3, count);
                // Each line becomes a phrase whose name and content are both the line's text.
                var phrase = catalogue.Cache.ReadEntryByName(group.Id, "Zweite Zeile");
                Assert.Equal("Zweite Zeile", catalogue.DB.ReadEntryById(phrase.Id).Content.GetPlainTextAsString());
                Assert.Equal(3, catalogue.Cache.GetSubEntryIds(group.Id, EntryCache.FilterType.Unfiltered).Count);
            });
        }
    }
}
