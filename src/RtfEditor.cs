using TalvoVik.Classes;
using TalvoVik.Classes._General;
using TalvoVik.Controls;
using TalvoVik.Forms;
using TalvoVik.Forms.Input;
using TalvoVik.Languages;
using TalvoVik.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TalvoVik
{
    public partial class RtfEditor : UserControl, IDisplayContent
    {
        private CatalogueInfo _catalogueInfo;
        /// <summary>
        /// Stays -1 until SetParentId is called; it is passed as is to AddName and to every object
        /// dialog.
        /// </summary>
        private int _parentId = -1;
        private Classes.Interfaces.IEmbedContent _parent;
        private bool _toolStripVisible = true;
        private bool _readOnly;
        private bool _loading;
        /// <summary>
        /// Step for the indent buttons, in the units of SelectionIndent (pixels).
        /// </summary>
        private const int _indent = 10;
        private static List<string> _fontNames = new List<string>();
        public event EventHandler ContentChanged;
        public event EventHandler EnterPressed;
        /// <summary>
        /// Shared by every instance and replaced by each constructor call. GetContent uses it only
        /// as scratch space, so the box from whichever editor was built last serves all of them.
        /// </summary>
        private static RichTextBoxV5 _richTextBox = null;

        /// <summary>
        /// Font families are enumerated once per process and shared by all editors.
        /// </summary>
        static RtfEditor()
        {
            _fontNames = (new InstalledFontCollection()).Families.Select(f => f.Name).ToList();
        }

        public RtfEditor(Classes.Interfaces.IEmbedContent parent)
            : this()
        {
            _parent = parent;
        }

        public RtfEditor()
        {
            InitializeComponent();
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            UpdateFont();

            cbFonts.BeginUpdate();
            _fontNames.ForEach(f =>
            {
                cbFonts.Items.Add(f);
            });
            cbFonts.EndUpdate();
            cbFontSizes.BeginUpdate();
            // These sizes are also the steps used by the grow and shrink buttons.
            new[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 }.ToList().ForEach(f =>
            {
                cbFontSizes.Items.Add(f);
            });
            cbFontSizes.EndUpdate();

            _richTextBox = new RichTextBoxV5() { AcceptsTab = true };
        }

        private void RtfEditor_Load(object sender, EventArgs e)
        {
            Dock = DockStyle.Fill;

            // _loading stops the combo handlers from applying these defaults to the selection. If
            // a value is not listed, FindStringExact gives -1 and the combo is left empty.
            _loading = true;
            cbFonts.SelectedIndex = cbFonts.FindStringExact("Calibri");
            // The size items are ints; FindStringExact compares their displayed text, so "11"
            // finds 11.
            cbFontSizes.SelectedIndex = cbFontSizes.FindStringExact("11");
            _loading = false;
        }

        private void UpdateFont()
        {
            try
            {
                // The configured font can be invalid, for example a non-positive size. In that
                // case only Font falls back to the message box font, and SelectionFont keeps its
                // last value.
                richTextBox1.Font = new Font(ProgramOptions.Instance.AutoText.FontSettingsRTF.FontName, ProgramOptions.Instance.AutoText.FontSettingsRTF.FontSize);
                richTextBox1.SelectionFont = new Font(ProgramOptions.Instance.AutoText.FontSettingsRTF.FontName, ProgramOptions.Instance.AutoText.FontSettingsRTF.FontSize);
            }
            catch (Exception)
            {
                richTextBox1.Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            }
        }

        public Content GetContent()
        {
            // Copying into the scratch box and selecting all there gives SelectedRtf and
            // SelectedText for the whole document without moving this editor's caret or selection.
            // Select, not SelectAll: Mono's SelectAll selects nothing right after Rtf is set.
            _richTextBox.Rtf = richTextBox1.Rtf;
            _richTextBox.Select(0, _richTextBox.TextLength);
            // Both byte arrays use Encoding.Default, the system ANSI code page on .NET Framework,
            // so readers must decode with the same encoding.
            return new Content()
            {
                Type = Content.Types.RTF
                ,
                Text = Encoding.Default.GetBytes(_richTextBox.SelectedRtf)
                ,
                PlainText = Encoding.Default.GetBytes(_richTextBox.SelectedText)
                ,
                LineMode = chkSingleLine.Checked
                    ? Content.LineModes.Single
                    : Content.LineModes.Multi
            };
        }

        public void SetParentId(int parentId)
        {
            _parentId = parentId;
        }

        public void SelectAll()
        {
            richTextBox1.SelectAll();
        }

        public void PlaceCursorAtTheEnd()
        {
            richTextBox1.SelectionStart = richTextBox1.Text.Length;
        }

        public void SetReadOnly(bool readOnly)
        {
            // Read-only also hides the toolbar and is passed on to the parent when it implements
            // IDisplayContent.
            _readOnly = readOnly;
            richTextBox1.ReadOnly = readOnly;
            if (_readOnly)
            {
                richTextBox1.BackColor = Color.FromArgb(248, 248, 248);
                pnlContent.BorderStyle = BorderStyle.None;
                (_parent as IDisplayContent)?.SetReadOnly(true);
            }
            UpdateToolStripVisibility();
        }

        private void UpdateToolStripVisibility()
        {
            // The toolbar shows only when the editor is editable and the toolbar is requested. The
            // text box then starts one pixel below the strip, or takes the full height when the
            // strip is hidden.
            toolStrip1.Visible = !_readOnly && _toolStripVisible;
            if (!toolStrip1.Visible)
            {
                richTextBox1.Top = 0;
                richTextBox1.Height = ClientSize.Height;
            }
            else
            {
                richTextBox1.Top = toolStrip1.Height + 1;
                richTextBox1.Height = ClientSize.Height - richTextBox1.Top;
            }
        }

        public void SetToolStripVisible(bool visible)
        {
            _toolStripVisible = visible;
            UpdateToolStripVisibility();
        }

        public void SetOptionsPanelVisible(bool visible)
        {
            fpnlOptions.Visible = visible;
        }

        public void RemoveButtonText()
        {
            btnAddObject.DisplayStyle = btnEditObject.DisplayStyle = btnRemoveObject.DisplayStyle = ToolStripItemDisplayStyle.Image;
        }

        public void SwitchToSingleLineMode()
        {
        }

        /// <summary>
        /// Loads content without raising ContentChanged. RTF that fails to parse is shown as plain
        /// text, raw markup included; any other type is set as plain text.
        /// </summary>
        public void SetContent(Content content)
        {
            _loading = true;
            UpdateFont();
            if (content.Type == Content.Types.RTF)
            {
                // Mono drops the formatting of Rtf set before the box has its window, once a
                // page not yet shown brings it up; asking for the handle creates the window.
                _ = richTextBox1.Handle;
                try { richTextBox1.Rtf = content.GetTextAsString(); }
                catch (Exception) { richTextBox1.Text = content.GetTextAsString(); }
            }
            else
            {
                richTextBox1.Text = content.GetTextAsString();
            }
            // Overrides the tint SetReadOnly sets, so the final colour depends on which call came
            // last.
            if (_readOnly)
            {
                richTextBox1.BackColor = SystemColors.ButtonFace;
            }
            chkSingleLine.Checked = (content.LineMode == Content.LineModes.Single);
            _loading = false;
        }

        public void SetCatalogueInfo(CatalogueInfo catalogueInfo)
        {
            _catalogueInfo = catalogueInfo;
        }

        public void SetRtfStartFont(Font font, Color color)
        {
            richTextBox1.Font = font;
            richTextBox1.SelectionFont = font;
            richTextBox1.ForeColor = color;
            richTextBox1.SelectionColor = color;
        }

        private void btnInsertImage_Click(object sender, EventArgs e)
        {
            openFileDialog1.Multiselect = true;
            // Images go in through the clipboard and Paste, so the user's clipboard is saved here
            // and put back afterwards, also when the dialog is cancelled.
            IDataObject prev = Clipboard.GetDataObject();
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                foreach (string imageFile in openFileDialog1.FileNames)
                {
                    // Files with an unrecognised extension are skipped without a message.
                    if (IsRecognisedImageFile(imageFile))
                    {
                        // Image.FromFile throws for unreadable or corrupt files; each failure is
                        // logged and reported, and the loop goes on with the next file.
                        try
                        {
                            using (Image image = Image.FromFile(imageFile))
                            {
                                Clipboard.SetImage(image);
                                richTextBox1.Paste();
                            }
                        }
                        catch (Exception ex)
                        {
                            ErrorLog.Instance.Add(new ErrorLogItem(ex));
                            MessageBox.Show(this, GlobalStrings.NichtUnterstütztesBildformat, GlobalStrings.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            Clipboard.SetDataObject(prev);
        }

        private void richTextBox1_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(e.LinkText);
        }

        /// <summary>
        /// Matches the extension against GDI+ encoder patterns. Example: the BMP encoder's
        /// "*.BMP;*.DIB;*.RLE" becomes "*.bmp", "*.dib", "*.rle"; "Logo.BMP" becomes "*.bmp" and
        /// matches. Files without an extension are rejected, and only formats that have an encoder
        /// count.
        /// </summary>
        public static bool IsRecognisedImageFile(string fileName)
        {
            string targetExtension = System.IO.Path.GetExtension(fileName);
            if (string.IsNullOrEmpty(targetExtension))
                return false;
            else
                targetExtension = "*" + System.IO.Path.GetExtension(fileName).ToLowerInvariant();

            List<string> recognisedFileExtensions = new List<string>();
            foreach (ImageCodecInfo imageCodec in ImageCodecInfo.GetImageEncoders())
                recognisedFileExtensions.AddRange(imageCodec.FilenameExtension.ToLowerInvariant().Split(";".ToCharArray()));

            foreach (string extension in recognisedFileExtensions)
                if (extension.Equals(targetExtension))
                    return true;

            return false;
        }

        private void richTextBox1_SelectionChanged(object sender, EventArgs e)
        {
            UpdateControlStatus();
        }

        /// <summary>
        /// Mirrors the selection's formatting in the toolbar. _loading keeps the combo handlers
        /// from writing the font back to the selection while indexes are set, and is put back as
        /// it was, so a load under way stays one.
        /// </summary>
        private void UpdateControlStatus()
        {
            bool loading = _loading;
            _loading = true;
            // SelectionFont is null when the selection mixes fonts; the toolbar then keeps its
            // previous state.
            if (richTextBox1.SelectionFont != null)
            {
                int index = -1;
                index = cbFonts.FindStringExact(richTextBox1.SelectionFont.Name);
                if (index != -1)
                    cbFonts.SelectedIndex = index;
                // The size is truncated, so 10.5 pt looks up "10". A size not in the list leaves
                // the combo unchanged.
                index = cbFontSizes.FindStringExact(((int)richTextBox1.SelectionFont.Size).ToString());
                if (index != -1)
                    cbFontSizes.SelectedIndex = index;

                btnBold.Checked = richTextBox1.SelectionFont.Bold;
                btnItalic.Checked = richTextBox1.SelectionFont.Italic;
                btnUnderline.Checked = richTextBox1.SelectionFont.Underline;
                btnAlignLeft.Checked = richTextBox1.SelectionAlignment == HorizontalAlignment.Left;
                btnAlignCenter.Checked = richTextBox1.SelectionAlignment == HorizontalAlignment.Center;
                btnAlignRight.Checked = richTextBox1.SelectionAlignment == HorizontalAlignment.Right;
                btnBullet.Checked = richTextBox1.SelectionBullet;
            }
            _loading = loading;
        }

        /// <summary>
        /// Both combo handlers rebuild the font from both combos and keep the selection's style, so
        /// changing one keeps the other's value. A size that is no whole number keeps the selection's
        /// size. Programmatic changes are skipped through _loading.
        /// </summary>
        private void cbFonts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loading)
                richTextBox1.SelectionFont = new System.Drawing.Font(cbFonts.Text, int.TryParse(cbFontSizes.Text, out int size) ? size : (richTextBox1.SelectionFont ?? richTextBox1.Font).Size, richTextBox1.SelectionFont?.Style ?? FontStyle.Regular);
        }

        private void cbFontSizes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loading)
                richTextBox1.SelectionFont = new System.Drawing.Font(cbFonts.Text, int.TryParse(cbFontSizes.Text, out int size) ? size : (richTextBox1.SelectionFont ?? richTextBox1.Font).Size, richTextBox1.SelectionFont?.Style ?? FontStyle.Regular);
        }

        private void btnIncreaseFontSize_Click(object sender, EventArgs e)
        {
            // Changing SelectedIndex fires cbFontSizes_SelectedIndexChanged, which applies the
            // size. From index -1 this steps to index 0, which is 8 pt; decrease does nothing at
            // -1.
            if (cbFontSizes.SelectedIndex < cbFontSizes.Items.Count - 1)
                cbFontSizes.SelectedIndex++;
            UpdateControlStatus();
        }

        private void btnDecreaseFontSize_Click(object sender, EventArgs e)
        {
            if (cbFontSizes.SelectedIndex > 0)
                cbFontSizes.SelectedIndex--;
            UpdateControlStatus();
        }

        private void btnBold_Click(object sender, EventArgs e)
        {
            // XOR flips only this flag: Bold|Italic ^ Bold leaves Italic. A selection of mixed
            // fonts has no SelectionFont; it then takes the box's font.
            richTextBox1.SelectionFont = new Font(richTextBox1.SelectionFont ?? richTextBox1.Font, (richTextBox1.SelectionFont?.Style ?? FontStyle.Regular) ^ FontStyle.Bold);
            UpdateControlStatus();
        }

        private void btnItalic_Click(object sender, EventArgs e)
        {
            richTextBox1.SelectionFont = new Font(richTextBox1.SelectionFont ?? richTextBox1.Font, (richTextBox1.SelectionFont?.Style ?? FontStyle.Regular) ^ FontStyle.Italic);
            UpdateControlStatus();
        }

        private void btnUnderline_Click(object sender, EventArgs e)
        {
            richTextBox1.SelectionFont = new Font(richTextBox1.SelectionFont ?? richTextBox1.Font, (richTextBox1.SelectionFont?.Style ?? FontStyle.Regular) ^ FontStyle.Underline);
            UpdateControlStatus();
        }

        private void btnAlignLeft_Click(object sender, EventArgs e)
        {
            richTextBox1.SelectionAlignment = HorizontalAlignment.Left;
            UpdateControlStatus();
        }

        private void btnAlignCenter_Click(object sender, EventArgs e)
        {
            richTextBox1.SelectionAlignment = HorizontalAlignment.Center;
            UpdateControlStatus();
        }

        private void btnAlignRight_Click(object sender, EventArgs e)
        {
            richTextBox1.SelectionAlignment = HorizontalAlignment.Right;
            UpdateControlStatus();
        }

        private void btnForeColor_Click(object sender, EventArgs e)
        {
            dlgColor.Color = richTextBox1.SelectionColor;
            if (dlgColor.ShowDialog() == DialogResult.OK)
                richTextBox1.SelectionColor = dlgColor.Color;
        }

        private void btnBackColor_Click(object sender, EventArgs e)
        {
            dlgColor.Color = richTextBox1.SelectionBackColor;
            if (dlgColor.ShowDialog() == DialogResult.OK)
                richTextBox1.SelectionBackColor = dlgColor.Color;
        }

        private void btnIncIndent_Click(object sender, EventArgs e)
        {
            richTextBox1.SelectionIndent += _indent;
        }

        private void btnDecIndent_Click(object sender, EventArgs e)
        {
            richTextBox1.SelectionIndent -= _indent;
        }

        private void btnBullet_Click(object sender, EventArgs e)
        {
            richTextBox1.SelectionBullet = !richTextBox1.SelectionBullet;
            UpdateControlStatus();
        }

        /// <summary>
        /// Opens the dialog matching the marker under the caret. Does nothing when read-only,
        /// without a catalogue, or off a marker. The edit menu also calls this with a null sender
        /// after moving the caret.
        /// </summary>
        private void richTextBox1_Click(object sender, EventArgs e)
        {
            if (_readOnly || _catalogueInfo == null)
                return;
            var markerInfo = TextMarkManager.Instance.GetMarker(richTextBox1.Text, richTextBox1.SelectionStart);
            if (markerInfo.DataType == DataTypes.ComboBox)
            {
                using (frmInputCombobox frm = new frmInputCombobox())
                {
                    UpdateObject(frm, markerInfo);
                }
            } 
            else if (markerInfo.DataType == DataTypes.AutoTextGroup)
            {
                using (frmInputAutoTextGroup frm = new frmInputAutoTextGroup())
                {
                    UpdateObject(frm, markerInfo);
                }
            }
            else if (markerInfo.DataType == DataTypes.TextBox)
            {
                using (frmInputTextbox frm = new frmInputTextbox { RtfStartFont = richTextBox1.SelectionFont, RtfStartColor = richTextBox1.SelectionColor })
                {
                    UpdateObject(frm, markerInfo);
                }
            }
            else if (markerInfo.DataType == DataTypes.Date)
            {
                using (frmInputDate frm = new frmInputDate())
                {
                    UpdateObject(frm, markerInfo);
                }
            }
            else if (markerInfo.DataType == DataTypes.Keys)
            {
                using (frmInputKeys frm = new frmInputKeys())
                {
                    UpdateObject(frm, markerInfo);
                }
            }
        }

        /// <summary>
        /// Shows a hand cursor over markers and an I-beam elsewhere. The cursor is assigned only
        /// when it changes.
        /// </summary>
        private void richTextBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (_readOnly || _catalogueInfo == null)
                return;
            bool isOverMarker = false;
            if (richTextBox1.GetCharIndexFromPosition(new Point(e.X, e.Y)) >= 0
                && TextMarkManager.Instance.GetMarker(richTextBox1.Text, richTextBox1.GetCharIndexFromPosition(new Point(e.X, e.Y))).DataType != DataTypes.None)
                isOverMarker = true;
            if (isOverMarker)
            {
                if (richTextBox1.Cursor != Cursors.Hand)
                    richTextBox1.Cursor = Cursors.Hand;
            }
            else
            {
                if (richTextBox1.Cursor != Cursors.IBeam)
                    richTextBox1.Cursor = Cursors.IBeam;
            }
        }

        /// <summary>
        /// Programmatic loads set _loading, so only user edits raise ContentChanged.
        /// </summary>
        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;
            ContentChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Replaces only the first occurrence. text is tried as RTF first and inserted as plain
        /// text if that fails. An empty objectName matches at index 0, so text goes in at the
        /// start.
        /// </summary>
        public void ReplaceObjectNameWithText(string objectName, string text)
        {
            if (richTextBox1.Text.IndexOf(objectName) < 0)
                return;

            richTextBox1.SelectionStart = richTextBox1.Text.IndexOf(objectName);
            richTextBox1.SelectionLength = objectName.Length;
            try
            {
                richTextBox1.SelectedRtf = text;
            }
            catch
            {
                richTextBox1.SelectedText = text;
            }
        }

        /// <summary>
        /// Tag holds the full marker string built in btnAddObject_DropDownOpening. TextMarkManager
        /// adjusts the position first. A length of 0 keeps any selection from being overwritten,
        /// and the caret ends after the marker.
        /// </summary>
        private void miInsertExistingObject_Click(object sender, EventArgs e)
        {
            int insertPosition = TextMarkManager.GetValidInsertionPosition(richTextBox1.Text, richTextBox1.SelectionStart);
            richTextBox1.SelectionStart = insertPosition;
            richTextBox1.SelectionLength = 0;
            string markerText = (string)(sender as ToolStripMenuItem).Tag;
            richTextBox1.SelectedText = markerText;
            richTextBox1.SelectionStart = insertPosition + markerText.Length;
        }

        private void miAddComboBox_Click(object sender, EventArgs e)
        {
            using (frmInputCombobox frm = new frmInputCombobox())
            {
                AddObject(frm, DataTypes.ComboBox);
            }
        }

        private void miAddAutoTextGroup_Click(object sender, EventArgs e)
        {
            using (frmInputAutoTextGroup frm = new frmInputAutoTextGroup())
            {
                AddObject(frm, DataTypes.AutoTextGroup);
            }
        }

        private void miAddTextbox_Click(object sender, EventArgs e)
        {
            using (frmInputTextbox frm = new frmInputTextbox { RtfStartFont = richTextBox1.SelectionFont, RtfStartColor = richTextBox1.SelectionColor })
            {
                AddObject(frm, DataTypes.TextBox);
            }
        }

        private void miAddDate_Click(object sender, EventArgs e)
        {
            using (frmInputDate frm = new frmInputDate())
            {
                AddObject(frm, DataTypes.Date);
            }
        }

        private void miAddKey_Click(object sender, EventArgs e)
        {
            using (frmInputKeys frm = new frmInputKeys())
            {
                AddObject(frm, DataTypes.Keys);
            }
        }

        /// <summary>
        /// Adds a name record inside a save point so the dialog has a NameId to work on, then runs
        /// the dialog. A marker is inserted only when the dialog ends with OK and at least
        /// one object is stored under that name id; otherwise everything since the save point is
        /// rolled back.
        /// </summary>
        private void AddObject(IObjectInput frm, Classes.DataTypes dataType)
        {
            var objectNameManager = new ObjectNameManager(null);
            string objectName = Classes.Data.GetDescription(dataType);
            int objectNameId;
            int savePointId = SavePointManager.Instance.CreateSavePoint();
            // -1: the save point could not be made, which has been shown; nothing is begun.
            if (savePointId < 0)
                return;
            objectNameManager.AddName(_parentId, objectName, out objectNameId);

            frm.CatalogueInfo = _catalogueInfo;
            frm.ParentId = _parentId;
            frm.NameId = objectNameId;
            frm.ContentType = Content.Types.RTF;

            // Captured before the dialog so the marker lands where the caret was when the user
            // started, moved out of any marker it sits in.
            int insertPos = TextMarkManager.GetValidInsertionPosition(richTextBox1.Text, richTextBox1.SelectionStart);
            frm.ShowDialog();

            if (frm.DialogResult == DialogResult.OK)
            {
                if((new ObjectManager(_catalogueInfo)).GetObjectsWithNameIdExists(objectNameId))
                {
                    SavePointManager.Instance.ReleaseSavePoint(savePointId);
                    // The name is read back by id inside the current transaction rather than
                    // reusing objectName, since the dialog works on the name id.
                    string objectNameFromDb = objectNameManager.GetNameById(objectNameId, SavePointManager.Instance.GetCurrentTransaction());
                    richTextBox1.SelectionStart = insertPos;
                    richTextBox1.SelectionLength = 0;
                    string markerString = TextMarkManager.GetMarkerInfoAsString(objectNameId, objectNameFromDb);
                    richTextBox1.SelectedText = markerString;
                    richTextBox1.SelectionStart = insertPos + markerString.Length;
                    return;
                }
            }

            SavePointManager.Instance.RollbackToSavePoint(savePointId);
        }

        /// <summary>
        /// Edits the object behind an existing marker. On OK the marker is rebuilt from the stored
        /// name; if no object remains under that name id, the new marker is an empty string and the
        /// old one is removed from the text.
        /// </summary>
        private void UpdateObject(IObjectInput frm, TextMarkManager.MarkerInfo markerInfo)
        {
            frm.CatalogueInfo = _catalogueInfo;
            frm.ParentId = _parentId;
            frm.NameId = markerInfo.ObjectNameId;
            frm.ContentType = Content.Types.RTF;
            int savePointId = SavePointManager.Instance.CreateSavePoint();
            if (savePointId < 0)
                return;
            frm.ShowDialog();

            if (frm.DialogResult == DialogResult.OK)
            {
                SavePointManager.Instance.ReleaseSavePoint(savePointId);
                // Rebuilt from the name parsed out of the text, so it must match the text exactly;
                // only its first occurrence is replaced.
                var oldMarker = TextMarkManager.GetMarkerInfoAsString(markerInfo.ObjectNameId, markerInfo.ObjectName);
                var newObjectName = new ObjectNameManager(null).GetNameById(markerInfo.ObjectNameId, SavePointManager.Instance.GetCurrentTransaction());
                string newMarker = "";
                if ((new ObjectManager(_catalogueInfo)).GetObjectsWithNameIdExists(markerInfo.ObjectNameId))
                {
                    newMarker = TextMarkManager.GetMarkerInfoAsString(
                        markerInfo.ObjectNameId
                        , newObjectName);
                }
                richTextBox1.SelectionStart = richTextBox1.Text.IndexOf(oldMarker);
                richTextBox1.SelectionLength = oldMarker.Length;
                richTextBox1.SelectedText = newMarker;
                return;
            }
            SavePointManager.Instance.RollbackToSavePoint(savePointId);
        }

        /// <summary>
        /// Pastes by hand in the order RTF, ANSI text, Unicode text. e.Handled is set even when
        /// none of these is present, so the control's own paste never runs for these keys, images
        /// included.
        /// </summary>
        private void richTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Control && e.KeyCode == Keys.V) || (e.Shift && e.KeyCode == Keys.Insert))
            {
                if (Clipboard.ContainsData(DataFormats.Rtf))
                {
                    richTextBox1.SelectedRtf = (string)Clipboard.GetData(DataFormats.Rtf);
                }
                else if (Clipboard.ContainsData(DataFormats.Text))
                {
                    richTextBox1.SelectedText = (string)Clipboard.GetData(DataFormats.Text);
                }
                else if (Clipboard.ContainsData(DataFormats.UnicodeText))
                {
                    richTextBox1.SelectedText = (string)Clipboard.GetData(DataFormats.UnicodeText);
                }
                e.Handled = true;
            }
        }

        private TextMarkManager.MarkerInfo GetMarkerInfo(int selStart)
        {
            return TextMarkManager.Instance.GetMarker(richTextBox1.Text, selStart);
        }

        /// <summary>
        /// True only when a marker sits at selStart and still carries the expected name.
        /// </summary>
        private bool GetIsMarkerInfoValid(int selStart, string originalObjectName)
        {
            var markerInfo = GetMarkerInfo(selStart);
            return markerInfo.DataType != DataTypes.None && markerInfo.ObjectName == originalObjectName;
        }

        private void miSwitchToText_Click(object sender, EventArgs e)
        {
            _parent.SwitchContentType(Content.Types.Text);
        }

        private void miSwitchToRTF_Click(object sender, EventArgs e)
        {
            _parent.SwitchContentType(Content.Types.RTF);
        }

        private void miSwitchToHtml_Click(object sender, EventArgs e)
        {
            _parent.SwitchContentType(Content.Types.HTML);
        }

        public void SetTypeSelectorVisible(bool allow)
        {
            btnSwitchContentType.Visible = allow;
        }

        /// <summary>
        /// Rebuilt on every opening. "New..." always comes first. A separator and one item per
        /// stored RTF object follow only when a catalogue is set and such objects exist.
        /// </summary>
        private void btnAddObject_DropDownOpening(object sender, EventArgs e)
        {
            var objectManager = _catalogueInfo == null ? null : new ObjectManager(_catalogueInfo);
            AddMenuItemsOfExistingObjects(miAddComboBox, miAddComboBox_Click, "ComboBoxData");
            AddMenuItemsOfExistingObjects(miAddAutoTextGroup, miAddAutoTextGroup_Click, "AutoTextGroupData");
            AddMenuItemsOfExistingObjects(miAddDate, miAddDate_Click, "DateData");
            AddMenuItemsOfExistingObjects(miAddKey, miAddKey_Click, "KeysData");
            AddMenuItemsOfExistingObjects(miAddTextbox, miAddTextbox_Click, "TextBoxData");

            void AddMenuItemsOfExistingObjects(ToolStripMenuItem parentMenuItem, EventHandler onNewClick, string objectTypeName)
            {
                parentMenuItem.DropDownItems.Clear();
                ToolStripMenuItem newItem = new ToolStripMenuItem(GlobalStrings.Neu + "...");
                newItem.Click += onNewClick;
                parentMenuItem.DropDownItems.Add(newItem);
                if (objectManager != null)
                {
                    var objectNames = objectManager.GetObjectsOfDataTypeOfContentType(objectTypeName, Content.Types.RTF, SavePointManager.Instance.GetCurrentTransaction());
                    if (objectNames.Any())
                        parentMenuItem.DropDownItems.Add(new ToolStripSeparator());

                    foreach (var p in objectNames)
                    {
                        var text = TextMarkManager.GetMarkerInfoAsString(p.Item1, p.Item2);
                        newItem = new ToolStripMenuItem(text) { Tag = text };
                        newItem.Click += miInsertExistingObject_Click;
                        parentMenuItem.DropDownItems.Add(newItem);
                    }
                }
            }
        }

        /// <summary>
        /// Positions are captured when the menu opens; each item's Tag is the marker's start index.
        /// </summary>
        private void btnEditObject_DropDownOpening(object sender, EventArgs e)
        {
            btnEditObject.DropDownItems.Clear();
            foreach (var item in TextMarkManager.GetRawMarkersIncludingPositionFromText(richTextBox1.Text))
            {
                var text = item.Item1;
                var pos = item.Item2;
                var newItem = new ToolStripMenuItem()
                {
                    Text = text,
                    Tag = pos
                };
                newItem.Click += (s, ev) =>
                {
                    richTextBox1.SelectionStart = (int)(s as ToolStripMenuItem).Tag;
                    richTextBox1_Click(null, EventArgs.Empty);
                };
                btnEditObject.DropDownItems.Add(newItem);
            }
        }

        private void btnRemoveObject_DropDownOpening(object sender, EventArgs e)
        {
            btnRemoveObject.DropDownItems.Clear();
            foreach (var item in TextMarkManager.GetRawMarkersIncludingPositionFromText(richTextBox1.Text))
            {
                var text = item.Item1;
                var pos = item.Item2;
                var newItem = new ToolStripMenuItem()
                {
                    Text = text,
                    Tag = pos
                };
                // Deletes as many characters as the marker text has, starting at the stored index,
                // so the text must not change between opening the menu and clicking.
                newItem.Click += (s,ev) =>
                {
                    richTextBox1.SelectionStart = (int)(s as ToolStripMenuItem).Tag;
                    richTextBox1.SelectionLength = (s as ToolStripMenuItem).Text.Length;
                    richTextBox1.SelectedText = "";
                };
                btnRemoveObject.DropDownItems.Add(newItem);
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            richTextBox1.SelectionStart = richTextBox1.TextLength;
            richTextBox1.AppendText("Gesperrt");
            richTextBox1.SelectionStart = richTextBox1.TextLength - "Gesperrt".Length;
            richTextBox1.SelectionLength = "Gesperrt".Length;
            richTextBox1.SelectionProtected = true;
        }
    }
}
