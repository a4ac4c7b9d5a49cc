/*
 * Drives each object dialog (choice list, input field, date, keys) through RunDialog. RunDialog
 * opens a transaction, adds a name row when no name id is given, sets a save point and shows the
 * form non-modally so the test can fill it in, then releases the save point and commits.
 * AnswerMessageBoxes wraps a click that may raise a message box, answers the box from a timer and
 * returns the captions, so a test can check which warning appeared. Each test then reads the
 * stored rows back through TItemDbAccess, ObjectManager or ObjectNameManager to check what OK
 * kept. PhraseEditorTests reuses both helpers to make its objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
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
    /// The object dialogs as the editors drive them: a name row, a save point, the dialog,
    /// then release and commit.
    /// </summary>
    public class ObjectDialogTests
    {

        /// <summary>
        /// Opens the dialog on a new or existing name inside the caller's transaction and save
        /// point, lets the test fill it in, and commits what OK kept.
        /// </summary>
        internal static int RunDialog<T>(CatalogueInfo catalogue, Action<T> fillIn, int nameId = -1) where T : Form, IObjectInput, new()
        {
            // The transaction has to exist before AddName, so the new name row is written inside
            // it and committed together with whatever the dialog stores.
            SavePointManager.Instance.CreateTransaction(catalogue);
            // A nameId of -1 means a new object: a fresh name row called Objekt is made and its id
            // replaces the -1. Any other value reopens that existing object, as the rename and
            // delete tests do.
            if (nameId == -1)
                new ObjectNameManager(catalogue).AddName(-1, "Objekt", out nameId);
            // The save point is taken after the name row, so it covers only the dialog's own
            // writes.
            int savePoint = SavePointManager.Instance.CreateSavePoint();
            using (var frm = new T { CatalogueInfo = catalogue, NameId = nameId, ParentId = -1, ContentType = Content.Types.Text })
            {
                // Show rather than ShowDialog returns at once, so fillIn can set controls and
                // click buttons on the live form.
                frm.Show();
                fillIn(frm);
                // fillIn must leave the dialog closed with OK, either through the OK button or
                // through a confirmed delete. Any other result fails here, before anything is
                // committed.
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
            // Releasing keeps the dialog's writes in the transaction, and the commit then makes
            // the name row and the object rows visible to the reads that follow.
            SavePointManager.Instance.ReleaseSavePoint(savePoint);
            SavePointManager.Instance.CommitTransaction();
            return nameId;
        }

        /// <summary>
        /// Runs the action while any message box that opens is answered; returns their captions.
        /// </summary>
        internal static List<string> AnswerMessageBoxes(DialogResult answer, Action action)
        {
            var captions = new List<string>();
            // A Windows Forms timer ticks on the UI thread, and a modal message box runs its own
            // message loop, so the ticks keep coming while action is blocked inside the box.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Boxes are matched by type name only, so every open form whose type name
                    // contains MessageBox gets answered. ToList takes a snapshot because closing a
                    // box changes Application.OpenForms during the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        captions.Add(box.Text);
                        // Setting DialogResult on a modal form closes it, which hands control back
                        // to the click running inside action.
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            // An empty list means no box opened while action ran.
            return captions;
        }

        [Fact]
        public void ChoiceListWithTwoItemsIsStoredInOrder()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue("Auswahl");
                int nameId = RunDialog<frmInputCombobox>(catalogue, frm =>
                {
                    var item = All(frm).OfType<EditorLabelView>().Single();
                    var editor = All(item).OfType<EditorView>().Single();
                    // The label box is the text box inside the item that does not belong to its
                    // editor, because the editor holds text boxes of its own.
                    var label = All(item).OfType<TextBox>().Except(All(editor).OfType<TextBox>()).Single();
                    label.Text = "Herr";
                    editor.SetContent(Content.CreateFromPlainText("Sehr geehrter Herr"));
                    // After Neu, the same label and editor controls are filled again for the
                    // second item, so the first pair must already have been taken into the list.
                    ButtonOf(frm, GlobalStrings.Neu).PerformClick();
                    label.Text = "Frau";
                    editor.SetContent(Content.CreateFromPlainText("Sehr geehrte Frau"));
                    ButtonOf(frm, "OK").PerformClick();
                });

                // Sorting by ItemIndex checks the stored order without depending on the order
                // ReadItems returns: Herr must come before Frau.
                var rows = new TItemDbAccess<ContentItem>(catalogue).ReadItems(nameId).OrderBy(r => ((ComboBoxData)r.IData).ItemIndex).ToList();
                Assert.Equal(new[] { "Herr", "Frau" }, rows.Select(r => ((ComboBoxData)r.IData).Label));
                // PlainText is stored as bytes and is decoded here with Encoding.Default.
                Assert.Equal(new[] { "Sehr geehrter Herr", "Sehr geehrte Frau" }, rows.Select(r => Encoding.Default.GetString(r.PlainText)));
                Assert.Equal(DataTypes.ComboBox, new ObjectManager(catalogue).GetDataType(nameId));
            });
        }

        [Fact]
        public void InputFieldKeepsItsDefaultTextAndCaption()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue("Eingabe");
                int nameId = RunDialog<frmInputTextbox>(catalogue, frm =>
                {
                    var description = All(frm).OfType<ObjectDescriptionView>().Single();
                    // ObjectName ends up as the name row, checked through GetNameById, and
                    // WindowTitle as the stored Label.
                    description.ObjectName = "Kundenname";
                    description.WindowTitle = "Name des Kunden";
                    All(frm).OfType<EditorView>().Single().SetContent(Content.CreateFromPlainText("Muster"));
                    ButtonOf(frm, "OK").PerformClick();
                });

                var row = new TItemDbAccess<ContentItem>(catalogue).ReadItemCompleteByNameId(nameId);
                var data = (TextBoxData)row.IData;
                Assert.Equal("Muster", Encoding.Default.GetString(row.PlainText));
                Assert.Equal("Name des Kunden", data.Label);
                Assert.Equal(Content.Types.Text, data.Type);
                Assert.Equal("Kundenname", new ObjectNameManager(catalogue).GetNameById(nameId));
            });
        }

        [Fact]
        public void DateWithOffsetAndCustomFormatRefusesAnInvalidFormat()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue("Datum");
                int nameId = RunDialog<frmInputDate>(catalogue, frm =>
                {
                    All(frm).OfType<NumericUpDown>().Single().Value = 7;
                    // Among the form's combo boxes, the format choice is the one with three items;
                    // its index is the DateFormats value.
                    All(frm).OfType<ComboBox>().Single(c => c.Items.Count == 3).SelectedIndex = (int)DateData.DateFormats.Custom;
                    // This picks a box of exactly type TextBox, not a derived type, that is not
                    // one of the description view's boxes: the custom format field.
                    var format = All(frm).OfType<TextBox>().Single(t => t.GetType() == typeof(TextBox) && !(t.Parent.Parent is ObjectDescriptionView));

                    // The trailing quote opens a literal that is never closed, which .NET date
                    // formatting rejects. OK must therefore bring exactly one Hinweis box and
                    // leave the dialog open.
                    format.Text = "yyyy-MM-dd '";
                    var boxes = AnswerMessageBoxes(DialogResult.OK, () => ButtonOf(frm, "OK").PerformClick());
                    Assert.Equal(new[] { GlobalStrings.Hinweis }, boxes);
                    Assert.NotEqual(DialogResult.OK, frm.DialogResult);

                    format.Text = "yyyy-MM-dd";
                    ButtonOf(frm, "OK").PerformClick();
                });

                var data = (DateData)new TItemDbAccess<ObjectItem>(catalogue).ReadItem(nameId).IData;
                Assert.Equal(7, data.Offset);
                Assert.Equal(DateData.OffsetTypes.Days, data.OffsetType);
                Assert.Equal(DateData.DateTypes.Current, data.DateType);
                // With DateType Current and an offset of 7 days, the formatted date is today plus
                // seven days in the yyyy-MM-dd format.
                Assert.Equal(DateTime.Now.AddDays(7).ToString("yyyy-MM-dd"), data.GetDateFormatted());
            });
        }

        [Fact]
        public void DeletingAnObjectLeavesNoRowsAndNamesWithAColonAreRefused()
        {
            TestEnvironment.Run(() =>
            {
                var catalogue = TestEnvironment.NewCatalogue("Tasten");
                int nameId = RunDialog<frmInputKeys>(catalogue, frm =>
                {
                    var description = All(frm).OfType<ObjectDescriptionView>().Single();
                    description.ObjectName = "Taste: Enter";
                    // A colon in the object name brings exactly one message box, and the dialog
                    // stays open.
                    Assert.Single(AnswerMessageBoxes(DialogResult.OK, () => ButtonOf(frm, "OK").PerformClick()));
                    Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                    description.ObjectName = "Enter";
                    ButtonOf(frm, "OK").PerformClick();
                });
                Assert.Single(new TItemDbAccess<ObjectItem>(catalogue).ReadItems(nameId));
                Assert.Equal("Enter", new ObjectNameManager(catalogue).GetNameById(nameId));

                // The existing nameId reopens the object. The delete button's confirmation is
                // answered Yes, and the dialog must still end with OK to satisfy RunDialog.
                RunDialog<frmInputKeys>(catalogue, frm =>
                    AnswerMessageBoxes(DialogResult.Yes, () => ButtonOf(frm, "Objekt löschen").PerformClick()), nameId);
                // After the committed delete, no object rows remain for the name id.
                Assert.Empty(new TItemDbAccess<ObjectItem>(catalogue).ReadItems(nameId));
            });
        }
    }
}
