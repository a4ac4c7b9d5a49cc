using TalvoVik.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using TalvoVik.Classes.Interfaces;
using static TalvoVik.Classes.TextMarkManager;
using TalvoVik.Languages;
using TalvoVik.Forms;
using TalvoVik.Forms.Input;
using FirebirdSql.Data.FirebirdClient;
using TalvoVik.Classes._General;

namespace TalvoVik
{
    public partial class TextEditor : UserControl, IDisplayContent
    {
        private CatalogueInfo _catalogueInfo;
        /// <summary>
        /// Stays -1 until SetParentId is called. New objects and the dialogs receive this value.
        /// </summary>
        private int _parentId = -1;
        private IEmbedContent _parent;
        private bool _toolStripVisible = true;

        private bool _readOnly;
        private bool _loading = false;

        public event EventHandler ContentChanged;
        public event EventHandler EnterPressed;

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs before the parent is
        /// stored. Without a parent, switching content type and going read-only cannot reach it.
        /// </summary>
        public TextEditor(IEmbedContent parent) :
            this()
        {
            this._parent = parent;
        }

        public TextEditor()
        {
            InitializeComponent();

            this.Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            UpdateFont();

        }

        private void TextEditor_Load(object sender, EventArgs e)
        {
            this.Dock = DockStyle.Fill;
        }

        public Content GetContent()
        {
            // Encoding.Default is the system ANSI code page on .NET Framework. Text and PlainText
            // get identical bytes, and characters outside that code page do not round-trip.
            return new Content
            {
                Type = Content.Types.Text,
                Text = Encoding.Default.GetBytes(this.textBox1.Text),
                PlainText = Encoding.Default.GetBytes(this.textBox1.Text),
                LineMode = chkSingleLine.Checked ? Content.LineModes.Single : Content.LineModes.Multi,
            };

        }

        public void SetParentId(int parentId)
        {
            this._parentId = parentId;
        }

        public void SelectAll()
        {
            this.textBox1.SelectAll();
        }
        public void PlaceCursorAtTheEnd()
        {
            this.textBox1.SelectionStart = this.textBox1.Text.Length;
        }

        public void SetReadOnly(bool readOnly)
        {
            this._readOnly = readOnly;
            this.textBox1.ReadOnly = readOnly;
            if (_readOnly)
            {
                this.textBox1.BackColor = Color.FromArgb(248, 248, 248);
                this.pnlContent.BorderStyle = BorderStyle.None;

                (_parent as IDisplayContent)?.SetReadOnly(true);
            }

            UpdateToolStripVisibility();
        }

        private void UpdateToolStripVisibility()
        {
            // The tool strip shows only when editing is allowed and the caller has not hidden it.
            toolStrip1.Visible = !_readOnly && _toolStripVisible;

            // update textbox position
            if (!toolStrip1.Visible)
            {
                this.textBox1.Top = 0;
                this.textBox1.Height = this.ClientSize.Height;
            }
            else
            {
                // The text box sits one pixel below the tool strip and fills the rest. For
                // example, a 25 px strip in a 200 px client gives Top 26 and Height 174.
                this.textBox1.Top = this.toolStrip1.Height + 1;
                this.textBox1.Height = this.ClientSize.Height - this.textBox1.Top;
            }
        }

        public void SetToolStripVisible(bool visible)
        {
            this._toolStripVisible = visible;
            UpdateToolStripVisibility();
        }

        /// <summary>
        /// Only display the ComboBox-optionsPanel if we are inside a Combobox item
        /// </summary>
        /// <param name="visible"></param>
        public void SetOptionsPanelVisible(bool visible)
        {
            fpnlOptions.Visible = visible;
        }

        /// <summary>
        /// Set the visibility of the button to switch between RTF/TXT for TextBox object group and single objects
        /// </summary>
        /// <param name="visible"></param>
        public void SetTypeSelectorVisible(bool visible)
        {
            this.btnSwitchContentType.Visible = this.toolStripSeparator1.Visible = visible;
        }

        public void RemoveButtonText()
        {
            this.btnAddObject.DisplayStyle = this.btnEditObject.DisplayStyle = this.btnRemoveObject.DisplayStyle = ToolStripItemDisplayStyle.Image;
        }

        /// <summary>
        /// The first table row and the panel switch to auto size, so the control shrinks to the
        /// height of one text line.
        /// </summary>
        public void SwitchToSingleLineMode()
        {
            this.textBox1.Multiline = false;
            this.textBox1.Dock = DockStyle.Top;
            this.pnlContent.Dock = DockStyle.Top;
            this.pnlContent.AutoSize = true;
            this.tableLayoutPanel1.RowStyles[0].SizeType = SizeType.AutoSize;

            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        public void SetContent(Content content)
        {
            // Suppresses ContentChanged while text is loaded programmatically, so loading is not
            // reported as an edit.
            _loading = true;
            this.textBox1.Text = content.GetTextAsString();
            chkSingleLine.Checked = content.LineMode == Content.LineModes.Single;
            UpdateFont();
            _loading = false;
        }

        private void UpdateFont()
        {
            try
            {
                // Any failure reading or converting the configured font falls back to the message
                // box font.
                textBox1.Font = new Font(ProgramOptions.Instance.AutoText.FontSettingsTXT.FontName, Convert.ToSingle(ProgramOptions.Instance.AutoText.FontSettingsTXT.FontSize));
            }
            catch (Exception)
            {
                textBox1.Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            }
        }

        public void SetRtfStartFont(Font font, Color color)
        {
            //do nothing...
        }

        public void SetCatalogueInfo(CatalogueInfo catalogueInfo)
        {
            _catalogueInfo = catalogueInfo;
        }

        /// <summary>
        /// Opens the editor matching the marker under the caret. Positions outside a marker
        /// (Unknown) do nothing, and read-only mode or a missing catalogue disables editing.
        /// </summary>
        private void textBox1_Click(object sender, EventArgs e)
        {
            if (_readOnly || _catalogueInfo == null)
                return;

            var info = TextMarkManager.Instance.GetMarker(textBox1.Text, textBox1.SelectionStart);

            if (info.DataType == DataTypes.ComboBox)
            {
                using (var frm = new frmInputCombobox())
                    UpdateObject(frm, info);
            }
            else if (info.DataType == DataTypes.AutoTextGroup)
            {
                using (var frm = new frmInputAutoTextGroup())
                    UpdateObject(frm, info);
            }
            else if (info.DataType == DataTypes.TextBox)
            {
                using (var frm = new frmInputTextbox())
                    UpdateObject(frm, info);
            }
            else if (info.DataType == DataTypes.Date)
            {
                using (var frm = new frmInputDate())
                    UpdateObject(frm, info);
            }
            else if (info.DataType == DataTypes.Keys)
            {
                using (var frm = new frmInputKeys())
                    UpdateObject(frm, info);
            }
        }

        /// <summary>
        /// The cursor is assigned only when it changes, which avoids resetting it on every mouse
        /// move.
        /// </summary>
        private void textBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (_readOnly || _catalogueInfo == null)
                return;

            bool isHand = false;
            Point p = new Point(e.X, e.Y);



            if (textBox1.GetCharIndexFromPosition(p) >= 0)
            {
                var info = TextMarkManager.Instance.GetMarker(textBox1.Text, textBox1.GetCharIndexFromPosition(p));
                isHand = info.DataType != DataTypes.None;
            }

            if (isHand && textBox1.Cursor != Cursors.Hand)
                textBox1.Cursor = Cursors.Hand;
            else if (!isHand && textBox1.Cursor != Cursors.IBeam)
                textBox1.Cursor = Cursors.IBeam;
        }

        private void miInsertExistingObject_Click(object sender, EventArgs e)
        {
            // The insertion point comes from GetValidInsertionPosition rather than the raw caret.
            // The caret is then placed after the inserted marker.
            var pos = TextMarkManager.GetValidInsertionPosition(textBox1.Text, this.textBox1.SelectionStart);
            var name = (string)((ToolStripMenuItem)sender).Tag;

            this.textBox1.Text = textBox1.Text.Insert(pos, name);
            this.textBox1.SelectionStart = pos + name.Length;
        }

        private void miAddComboBox_Click(object sender, EventArgs e)
        {
            using (var frm = new frmInputCombobox())
                AddObject(frm, DataTypes.ComboBox);
        }

        private void miAddAutoTextGroup_Click(object sender, EventArgs e)
        {
            using (var frm = new frmInputAutoTextGroup())
                AddObject(frm, DataTypes.AutoTextGroup);
        }

        private void miAddTextbox_Click(object sender, EventArgs e)
        {
            using (var frm = new frmInputTextbox())
                AddObject(frm, DataTypes.TextBox);
        }

        private void miAddDate_Click(object sender, EventArgs e)
        {
            using (var frm = new frmInputDate())
                AddObject(frm, DataTypes.Date);
        }

        private void miAddKey_Click(object sender, EventArgs e)
        {
            using (var frm = new frmInputKeys())
                AddObject(frm, DataTypes.Keys);
        }

        /// <summary>
        /// The name is registered after the save point is created. The marker is inserted only
        /// when the dialog returns OK and at least one object with the new name id exists;
        /// otherwise the save point is rolled back, the name with it, and the text is left unchanged.
        /// </summary>
        private void AddObject(IObjectInput frm, DataTypes dataType)
        {
            var nameManager = new ObjectNameManager(null);
            var name = Data.GetDescription(dataType);

            int nameId;
            var savePointId = SavePointManager.Instance.CreateSavePoint();
            // -1: the save point could not be made, which has been shown; nothing is begun.
            if (savePointId < 0)
                return;
            nameManager.AddName(_parentId, name, out nameId);

            frm.CatalogueInfo = _catalogueInfo;
            frm.ParentId = _parentId;
            frm.NameId = nameId;
            frm.ContentType = Content.Types.Text;

            // The insertion point is taken before the dialog opens, so the caret position at the
            // time of the menu click is used.
            var pos = TextMarkManager.GetValidInsertionPosition(textBox1.Text, this.textBox1.SelectionStart);

            frm.ShowDialog();

            if (frm.DialogResult == DialogResult.OK && new ObjectManager(_catalogueInfo).GetObjectsWithNameIdExists(nameId))
            {
                // commit the transaction on the savepoint (createsavepoint)
                SavePointManager.Instance.ReleaseSavePoint(savePointId);

                // The name is read back within the current transaction so it reflects whatever the
                // dialog stored.
                string insertString = TextMarkManager.GetMarkerInfoAsString(nameId, nameManager.GetNameById(nameId, SavePointManager.Instance.GetCurrentTransaction()));

                this.textBox1.Text = textBox1.Text.Insert(pos, insertString);
                textBox1.SelectionStart = pos + insertString.Length;
            }
            else
            {
                // rollback to the save point and then delete the save point 
                SavePointManager.Instance.RollbackToSavePoint(savePointId);
            }
        }

        /// <summary>
        /// The marker is rebuilt from its old name before the dialog runs, so the exact text to
        /// replace is known even if the dialog renames the object.
        /// </summary>
        private void UpdateObject(IObjectInput frm, TextMarkManager.MarkerInfo markerInfo)
        {
            frm.CatalogueInfo = _catalogueInfo;
            frm.ParentId = _parentId;
            frm.NameId = markerInfo.ObjectNameId;
            frm.ContentType = Content.Types.Text;

            var savePointId = SavePointManager.Instance.CreateSavePoint();
            if (savePointId < 0)
                return;

            frm.ShowDialog();

            if (frm.DialogResult == DialogResult.OK)
            {
                SavePointManager.Instance.ReleaseSavePoint(savePointId);

                var newName = new ObjectNameManager(null).GetNameById(markerInfo.ObjectNameId, SavePointManager.Instance.GetCurrentTransaction());

                // alten Eintrag suchen und entfernen

                var oldMarkerInfo = TextMarkManager.GetMarkerInfoAsString(markerInfo.ObjectNameId, markerInfo.ObjectName);
                var newMarkerInfo = "";
                if (new ObjectManager(_catalogueInfo).GetObjectsWithNameIdExists(markerInfo.ObjectNameId))
                    newMarkerInfo = TextMarkManager.GetMarkerInfoAsString(markerInfo.ObjectNameId, newName);

                // Replace swaps every occurrence of the old marker, not just the one clicked. If
                // no objects remain for this name id, the new marker is empty and each occurrence
                // is removed from the text.
                textBox1.Text = textBox1.Text.Replace(oldMarkerInfo, newMarkerInfo);
            }
            else
            {
                SavePointManager.Instance.RollbackToSavePoint(savePointId);
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;

            ContentChanged?.Invoke(this, EventArgs.Empty);
        }

        private TextMarkManager.MarkerInfo GetMarkerInfo(int selStart)
        {
            return TextMarkManager.Instance.GetMarker(textBox1.Text, selStart);

        }

        private bool GetIsMarkerInfoValid(int selStart, string originalObjectName)
        {
            var markerInfo = GetMarkerInfo(selStart);
            // Valid only when a known marker is still at that position and still carries the
            // original name.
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

        /// <summary>
        /// The submenus are rebuilt on every opening, so they list objects as seen by the current
        /// transaction. "New..." is always first, and the separator appears only when existing
        /// objects follow. Without catalogue info, only "New..." is offered.
        /// </summary>
        private void btnAddObject_DropDownOpening(object sender, EventArgs e)
        {
            ObjectManager objectManager = _catalogueInfo == null ? null : new ObjectManager(_catalogueInfo);

            void AddExistingObjects(ToolStripMenuItem parentMenuItem, EventHandler onNewClick, string objectTypeName)
            {
                parentMenuItem.DropDownItems.Clear();

                // first item is always "new"
                ToolStripMenuItem miNew = new ToolStripMenuItem(GlobalStrings.Neu + "...");

                miNew.Click += onNewClick;
                parentMenuItem.DropDownItems.Add(miNew);

                if (objectManager != null)
                {
                    var objectsInfo = objectManager.GetObjectsOfDataTypeOfContentType(objectTypeName, Content.Types.Text, SavePointManager.Instance.GetCurrentTransaction());

                    if (objectsInfo.Any())
                        parentMenuItem.DropDownItems.Add(new ToolStripSeparator());

                    foreach (var objectInfo in objectsInfo)
                    {
                        var markerInfo = TextMarkManager.GetMarkerInfoAsString(objectInfo.Item1, objectInfo.Item2);

                        miNew = new ToolStripMenuItem(markerInfo) { Tag = markerInfo };
                        miNew.Click += miInsertExistingObject_Click;

                        parentMenuItem.DropDownItems.Add(miNew);
                    }
                }
            }

            AddExistingObjects(miAddComboBox, miAddComboBox_Click, "ComboBoxData");
            AddExistingObjects(miAddAutoTextGroup, miAddAutoTextGroup_Click, "AutoTextGroupData");
            AddExistingObjects(miAddDate, miAddDate_Click, "DateData");
            AddExistingObjects(miAddKey, miAddKey_Click, "KeysData");
            AddExistingObjects(miAddTextbox, miAddTextbox_Click, "TextBoxData");
        }

        private void btnEditObject_DropDownOpening(object sender, EventArgs e)
        {
            btnEditObject.DropDownItems.Clear();
            foreach ((string markerName, int markerPosition) in TextMarkManager.GetRawMarkersIncludingPositionFromText(textBox1.Text))
            {
                var mi = new ToolStripMenuItem { Text = markerName, Tag = markerPosition};
                mi.Click += (s, ev) =>
                {
                    // Moves the caret onto the marker and reuses the click handler, which resolves
                    // the marker at SelectionStart.
                    textBox1.SelectionStart = (int)(s as ToolStripMenuItem).Tag;
                    textBox1_Click(null, EventArgs.Empty);
                };
                btnEditObject.DropDownItems.Add(mi);
            }
        }

        private void btnRemoveObject_DropDownOpening(object sender, EventArgs e)
        {

            btnRemoveObject.DropDownItems.Clear();
            foreach ((string markerName, int markerPosition) in TextMarkManager.GetRawMarkersIncludingPositionFromText(this.textBox1.Text))
            {
                var mi = new ToolStripMenuItem { Text = markerName, Tag = markerPosition };
                // Tag holds the marker's start index captured when the menu opened, and the menu
                // text is the marker itself, so its length is the span to cut. This only lines up
                // while the text is unchanged between opening and clicking.
                mi.Click += (s, ev) => textBox1.Text = textBox1.Text.Remove((int)(s as ToolStripMenuItem).Tag, (s as ToolStripMenuItem).Text.Length);
                btnRemoveObject.DropDownItems.Add(mi);
            }
        }

        private void textBox1_KeyUp(object sender, KeyEventArgs e)
        {
            // AcceptsReturn is true, so in multiline mode Return also inserts a line break before
            // EnterPressed is raised on key release.
            if (e.KeyCode == Keys.Return)
            {
                if (EnterPressed != null)
                    EnterPressed(this, EventArgs.Empty);
            }
            else if(e.KeyCode == Keys.A && e.Control)
            {
                textBox1.SelectAll();
            }
        }
    }
}
