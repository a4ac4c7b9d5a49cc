using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Classes.Interfaces;
using TalvoVik.Languages;
using mshtml;
using TalvoVik.Classes._General;
using TalvoVik.Forms;
using TalvoVik.Forms.Input;

namespace TalvoVik
{
    public partial class HtmlEditor : UserControl, IDisplayContent, IHTMLChangeSink
    {
        #region [ Properties]

        /// <summary>
        /// This control hosts an MSHTML document in design mode and edits it through ExecCommand
        /// and the selection. It implements IHTMLChangeSink so that markup changes are reported
        /// through ContentChanged.
        /// </summary>
        public event EventHandler ContentChanged;
        public event EventHandler EnterPressed;
        private int _parentId = -1;
        private CatalogueInfo _catalogueInfo;
        private IEmbedContent _parent;
        private IHTMLDocument2 doc;
        private IMarkupContainer2 container2;
        private uint m_cookie;
        private bool _readOnly;
        private bool _eventsReassigned;
        private bool _toolStripVisible = true;

        #endregion

        #region [ Constructors ]

        public HtmlEditor()
        {
            InitializeComponent();
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);

            // An empty page is required for assigning the events. Both temporary files go with
            // the editor.
            string tempName = Path.GetTempFileName();
            string tempFile = tempName + ".html";
            System.IO.File.Create(tempFile).Dispose();
            Disposed += (s, e) => { File.Delete(tempName); File.Delete(tempFile); };
            webBrowser1.Navigate(tempFile);
            // Set a text so the webbrowser thinks the document is finished loading
            webBrowser1.DocumentText = "x";

            // designMode "On" makes the whole document editable. The selection-change handler
            // keeps the toolbar's checked states in step with the caret. Without an HTML engine
            // (Mono) there is no document; the editor is then built without one.
            doc = webBrowser1.Document?.DomDocument as IHTMLDocument2;
            if (doc == null) return;
            doc.designMode = "On";
            webBrowser1.Document.AttachEventHandler("onselectionchange", selectionchange);
        }

        /// <summary>
        /// The parent receives content-type switches and the read-only state when content loads.
        /// </summary>
        public HtmlEditor(IEmbedContent parent) : this()
        {
            _parent = parent;
        }

        #endregion

        #region [ Form Events ]

        private void HtmlEditor_Load(object sender, EventArgs e)
        {
            Dock = DockStyle.Fill;
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        }

        #endregion

        #region [ Custom Event ]

        /// <summary>
        /// MSHTML calls this for every change to the registered markup container.
        /// </summary>
        public void Notify()
        {
            if (ContentChanged != null)
            {
                ContentChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region [ Methods ]


        public Content GetContent()
        {
            // Encoding.Default is the system ANSI code page, so characters it cannot represent are
            // replaced in both byte arrays.
            return new Content()
            {
                Type = Content.Types.HTML,
                Text = System.Text.Encoding.Default.GetBytes(GetDocumentHTMLText()),
                PlainText = System.Text.Encoding.Default.GetBytes(GetDocumentText()),
                LineMode = chkSingleLine.Checked ? Content.LineModes.Single : Content.LineModes.Multi
            };
        }

        public void SetParentId(int parentId)
        {
            _parentId = parentId;
        }

        public void SelectAll()
        {
            webBrowser1.Document.ExecCommand("SelectAll", true, null);
        }

        public void PlaceCursorAtTheEnd()
        {
            // The body's text range, collapsed to its end, puts the caret after the last character.
            dynamic range = ((dynamic)doc.body).createTextRange();
            range.collapse(false);
            range.select();
        }

        public void SetReadOnly(bool readOnly)
        {
            _readOnly = readOnly;
            UpdateToolStripVisibility();
        }

        private void UpdateToolStripVisibility()
        {
            // Read-only always hides the toolbar, whatever _toolStripVisible says.
            toolStrip1.Visible = _readOnly ? false : _toolStripVisible;

            if (!toolStrip1.Visible)
            {
                // Design mode is switched off only for read-only. Hiding the toolbar through
                // SetToolStripVisible alone leaves the document editable.
                if (_readOnly)
                {
                    doc.designMode = "Off";
                }

                // The browser is positioned by hand to fill the space the toolbar leaves free or
                // uses.
                webBrowser1.Top = 0;
                webBrowser1.Height = ClientSize.Height;
                webBrowser1.AllowNavigation = false;
                return;
            }

            doc.designMode = "On";
            webBrowser1.Top = toolStrip1.Height + 1;
            webBrowser1.Height = ClientSize.Height - webBrowser1.Top;
            webBrowser1.AllowNavigation = true;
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
        { }

        public void SetContent(Content content)
        {
            try
            {
                // Any earlier dirty-range registration is dropped before the document text is
                // replaced. A zero cookie means nothing has been registered yet, and a failure is
                // only logged so loading continues.
                if (m_cookie != 0) { container2.UnRegisterForDirtyRange(m_cookie); }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            // The text is set before handlers are attached and the sink is registered, because
            // SetDocumentText waits until the body exists.
            SetDocumentText(content.GetTextAsString());
            // Removing each handler first keeps one subscription however often content is set.
            webBrowser1.Document.MouseMove -= webBrowser1_MouseMove;
            webBrowser1.Document.MouseMove += webBrowser1_MouseMove;
            webBrowser1.Document.Click -= webBrowser1_Click;
            webBrowser1.Document.Click += webBrowser1_Click;
            container2 = (IMarkupContainer2)webBrowser1.Document.DomDocument;
            // Registering this object as an IHTMLChangeSink makes MSHTML call Notify when the
            // markup changes, which raises ContentChanged.
            container2.RegisterForDirtyRange(this, out m_cookie);

            if (content.LineMode == Content.LineModes.Single)
            {
                chkSingleLine.Checked = true;
            }
            else
            {
                chkSingleLine.Checked = false;
            }
        }

        public void SetCatalogueInfo(CatalogueInfo catalogueInfo)
        {
            _catalogueInfo = catalogueInfo;
        }

        public void SetRtfStartFont(Font font, Color color)
        { }

        public bool IsReady()
        {
            // The body is null until MSHTML has finished building the document. Without an HTML
            // engine there is no document to wait for.
            return doc == null || doc.parentWindow.document.body != null;
        }

        private void SetDocumentText(string content)
        {
            if (content == null) { content = ""; }
            // This loop pumps messages until the body exists, so other UI events can run
            // re-entrantly meanwhile. It never returns if the body never appears.
            while (!IsReady())
            {
                Application.DoEvents();
            }
            doc.parentWindow.document.body.innerHTML = content;

            // Read-only styling is applied only if SetReadOnly(true) was called before the content
            // is set.
            if (_readOnly)
            {
                doc.bgColor = "RGB(248, 248, 248)";
                pnlParent.BorderStyle = BorderStyle.None;
                (_parent as IDisplayContent)?.SetReadOnly(true);
            }
        }

        private string GetDocumentHTMLText()
        {
            // A null or empty body is returned as an empty string.
            string content = doc.parentWindow.document.body.innerHTML;
            if (string.IsNullOrEmpty(content))
            {
                content = "";
            }

            return content;
        }

        private string GetDocumentText()
        {
            string content = doc.parentWindow.document.body.innerText;
            if (string.IsNullOrEmpty(content))
            {
                content = "";
            }

            return content;
        }

        #endregion
        #region [ Button Behaviour ] 

        private void btnBold_Click(object sender, EventArgs e)
        {
            webBrowser1.Document.ExecCommand("Bold", false, null);
        }

        private void btnInsertImage_Click(object sender, EventArgs e)
        {
            // With showUI true, MSHTML opens its own dialog to ask for the image source.
            webBrowser1.Document.ExecCommand("InsertImage", true, null);
        }

        private void btnInsertLink_Click(object sender, EventArgs e)
        {
            // With showUI true, MSHTML opens its own dialog to ask for the link URL.
            webBrowser1.Document.ExecCommand("CreateLink", true, null);
        }

        private void btnItalic_Click(object sender, EventArgs e)
        {
            webBrowser1.Document.ExecCommand("Italic", false, null);
        }

        private void btnUnderline_Click(object sender, EventArgs e)
        {
            webBrowser1.Document.ExecCommand("Underline", false, null);
        }

        private void btnStrikeThrough_Click(object sender, EventArgs e)
        {
            webBrowser1.Document.ExecCommand("StrikeThrough", false, null);
        }

        private void btnIncIndent_Click(object sender, EventArgs e)
        {
            webBrowser1.Document.ExecCommand("Indent", false, null);
        }

        private void btnDecIndent_Click(object sender, EventArgs e)
        {
            webBrowser1.Document.ExecCommand("Outdent", false, null);
        }

        private void btnAlignLeft_Click(object sender, EventArgs e)
        {
            webBrowser1.Document.ExecCommand("JustifyLeft", false, null);
        }

        private void btnAlignCenter_Click(object sender, EventArgs e)
        {
            webBrowser1.Document.ExecCommand("JustifyCenter", false, null);
        }

        private void btnAlignRight_Click(object sender, EventArgs e)
        {
            webBrowser1.Document.ExecCommand("JustifyRight", false, null);
        }

        private void btnJustifyFull_Click(object sender, EventArgs e)
        {
            webBrowser1.Document.ExecCommand("JustifyFull", false, null);
        }

        private void btnBackColor_Click(object sender, EventArgs e)
        {
            // MSHTML gives the colour as a COLORREF (0x00BBGGRR).
            var c = doc.queryCommandValue("BackColor");
            dlgColor.Color = ColorTranslator.FromWin32(c);
            if (dlgColor.ShowDialog() != DialogResult.OK) { return; }

            // The chosen colour is written as #RRGGBB and alpha is dropped. For example, R=255,
            // G=128, B=0 gives "#FF8000".
            string Hex = "#" + dlgColor.Color.R.ToString("X2") + dlgColor.Color.G.ToString("X2") + dlgColor.Color.B.ToString("X2");
            webBrowser1.Document.ExecCommand("BackColor", false, Hex);
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            string font = "Arial";
            float fontsize = 9;

            IHTMLTxtRange ElementRange = null;
            try
            {
                ElementRange = doc.selection.createRange() as IHTMLTxtRange;
                if (ElementRange != null)
                {
                    font = ElementRange.queryCommandValue("FontName");
                    fontsize = ElementRange.queryCommandValue("FontSize");

                    // In MSHTML, "FontSize" is relative, for a FontDialog, need to convert
                    switch (Convert.ToInt32(fontsize))
                    {
                        case 1: fontsize = 8;
                            break;
                        case 2: fontsize = 10;
                            break;
                        case 3: fontsize = 12;
                            break;
                        case 4: fontsize = 18;
                            break;
                        case 5: fontsize = 24;
                            break;
                        case 6: fontsize = 36;
                            break;
                        case 7: fontsize = 48;
                            break;
                    }

                    dlgFont.Font = new Font(font, fontsize);

                    int foreColor = 0;
                    if (ElementRange.queryCommandValue("ForeColor") != null)
                    {
                        foreColor = ElementRange.queryCommandValue("ForeColor");
                    }
                    dlgFont.Color = Color.FromArgb(foreColor);
                    // MSHTML gives the colour as a COLORREF (0x00BBGGRR).
                    dlgFont.Color = ColorTranslator.FromWin32(foreColor);

                    // dlgFont.Font was just created with a regular style, so XOR adds the flag
                    // here. If a style were already present, XOR would remove it.
                    if (ElementRange.queryCommandValue("Bold"))
                    {
                        dlgFont.Font = new Font(dlgFont.Font, dlgFont.Font.Style ^ FontStyle.Bold);
                    }

                    if (ElementRange.queryCommandValue("Italic"))
                    {
                        dlgFont.Font = new Font(dlgFont.Font, dlgFont.Font.Style ^ FontStyle.Italic);
                    }

                    if (ElementRange.queryCommandValue("Underline"))
                    {
                        dlgFont.Font = new Font(dlgFont.Font, dlgFont.Font.Style ^ FontStyle.Underline);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            // The dialog still opens if reading the selection failed, starting from Arial 9 or
            // whatever was read before the failure.
            if (dlgFont.ShowDialog() != DialogResult.OK) { return; }

            string foreColorHex = "#" + dlgFont.Color.R.ToString("X2") + dlgFont.Color.G.ToString("X2") + dlgFont.Color.B.ToString("X2");

            try
            {
                if (ElementRange != null)
                {
                    ElementRange.execCommand("FontName", false, dlgFont.Font.Name);
                    // MSHTML takes the relative sizes 1 to 7 of the table above: the first whose
                    // point size reaches the chosen one, 7 above 36 pt.
                    ElementRange.execCommand("FontSize", false, new[] { 8, 10, 12, 18, 24, 36 }.Count(s => s < dlgFont.Font.Size) + 1);
                    ElementRange.execCommand("ForeColor", false, foreColorHex);

                    // Bold, Italic and Underline are toggle commands, so each one runs only when
                    // the current state differs from the dialog's choice. Running them every time
                    // would flip styles that are already set.
                    if (ElementRange.queryCommandValue("Bold") != dlgFont.Font.Bold)
                    {
                        ElementRange.execCommand("Bold", false, null);
                    }
                    if (ElementRange.queryCommandValue("Italic") != dlgFont.Font.Italic)
                    {
                        ElementRange.execCommand("Italic", false, null);
                    }
                    if (ElementRange.queryCommandValue("Underline") != dlgFont.Font.Underline)
                    {
                        ElementRange.execCommand("Underline", false, null);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        private void btnUnlink_Click(object sender, EventArgs e)
        {
            webBrowser1.Document.ExecCommand("Unlink", false, null);
        }

        private void btnUnorderedList_Click(object sender, EventArgs e)
        {
            webBrowser1.Document.ExecCommand("InsertUnorderedList", false, null);
        }

        private void btnOrderedList_Click(object sender, EventArgs e)
        {
            webBrowser1.Document.ExecCommand("InsertOrderedList", false, null);
        }

        private void btnSubScript_Click(object sender, EventArgs e)
        {
            webBrowser1.Document.ExecCommand("Subscript", false, null);
        }

        private void btnSuperScript_Click(object sender, EventArgs e)
        {
            webBrowser1.Document.ExecCommand("Superscript", false, null);
        }

        #endregion

        #region [ Form Behaviour ]

        private void webBrowser1_Click(object sender, HtmlElementEventArgs e)
        {
            // Inserting marker markup sets this flag, so the first click afterwards is ignored and
            // the flag cleared.
            if (_eventsReassigned)
            {
                _eventsReassigned = false;
                return;
            }
            // Setting ReturnValue to false cancels the browser's default click handling. In
            // read-only mode, or without a catalogue, marker anchors are therefore not followed or
            // edited.
            if (_readOnly || _catalogueInfo == null)
            {
                e.ReturnValue = false;
                return;
            }

            foreach (HtmlElement item in webBrowser1.Document.GetElementsByTagName("A"))
            {
                // Marker objects are anchors whose href contains the literal "[#M:][/#M:]"; all
                // other links are ignored. The first anchor whose offset rectangle contains the
                // mouse position is edited.
                if (item.GetAttribute("href").Contains("[#M:]" + "[/#M:]"))
                {
                    if (item.OffsetRectangle.Contains(e.MousePosition))
                    {
                        TextMarkManager.MarkerInfo markerInfo = TextMarkManager.Instance.GetMarker(item.InnerText, 0);
                        EditObject(item, markerInfo);
                        break;
                    }
                }
            }
        }

        private void EditObject(HtmlElement item, TextMarkManager.MarkerInfo markerInfo)
        {
            if (markerInfo.DataType == DataTypes.ComboBox)
            {
                using (frmInputCombobox frm = new frmInputCombobox())
                {
                    UpdateObject(frm, markerInfo, item);
                }
            }
            else if (markerInfo.DataType == DataTypes.AutoTextGroup)
            {
                using (frmInputAutoTextGroup frm = new frmInputAutoTextGroup())
                {
                    UpdateObject(frm, markerInfo, item);
                }
            }
            else if (markerInfo.DataType == DataTypes.TextBox)
            {
                using (frmInputTextbox frm = new frmInputTextbox())
                {
                    UpdateObject(frm, markerInfo, item);
                }
            }
            else if (markerInfo.DataType == DataTypes.Date)
            {
                using (frmInputDate frm = new frmInputDate())
                {
                    UpdateObject(frm, markerInfo, item);
                }
            }
            else if (markerInfo.DataType == DataTypes.Keys)
            {
                using (frmInputKeys frm = new frmInputKeys())
                {
                    UpdateObject(frm, markerInfo, item);
                }
            }
        }

        public void ReplaceObjectNameWithText(string objectName, string text)
        {
            foreach (HtmlElement item in webBrowser1.Document.GetElementsByTagName("a"))
            {
                // Only the first anchor whose text matches exactly is replaced, and its whole
                // element is swapped for the given markup.
                if (item.InnerText == objectName)
                {
                    item.OuterHtml = text;
                    break;
                }
            }
        }

        private void webBrowser1_MouseMove(object sender, HtmlElementEventArgs e)
        {
            if (_readOnly || _catalogueInfo == null) { return; }

            Cursor myCursor = Cursors.IBeam;
            foreach (HtmlElement item in webBrowser1.Document.GetElementsByTagName("A"))
            {
                if (item.GetAttribute("href").Contains("[#M:]" + "[/#M:]"))
                {
                    if (item.OffsetRectangle.Contains(e.MousePosition))
                    {
                        myCursor = Cursors.Hand;
                        break;
                    }
                }
            }

            // The cursor is assigned only when it differs, which avoids resetting it on every
            // mouse move.
            if (Cursor.Current != myCursor)
            {
                Cursor.Current = myCursor;
            }
        }

        private void miInsertExistingObject_Click(object sender, EventArgs e)
        {
            HtmlElement activeElement = webBrowser1.Document.ActiveElement;
            // The Tag holds the complete marker string built when the menu opened.
            activeElement.InnerHtml += "<a href=\"[#M:]" + "[/#M:]\">" + (string)((ToolStripMenuItem)sender).Tag + "</a>";
            _eventsReassigned = true;

            // Removing each handler before adding it keeps exactly one subscription, however many
            // markers are inserted.
            webBrowser1.Document.MouseMove -= webBrowser1_MouseMove;
            webBrowser1.Document.MouseMove += webBrowser1_MouseMove;
            webBrowser1.Document.Click -= webBrowser1_Click;
            webBrowser1.Document.Click += webBrowser1_Click;
        }

        /// <summary>
        /// If querying a command state fails, the remaining buttons keep their previous state.
        /// </summary>
        private void selectionchange(object sender, EventArgs e)
        {
            try
            {
                btnBold.Checked = doc.queryCommandState("Bold");
                btnItalic.Checked = doc.queryCommandState("Italic");
                btnUnderline.Checked = doc.queryCommandState("Underline");
                btnStrikeThrough.Checked = doc.queryCommandState("StrikeThrough");
                btnIncIndent.Checked = doc.queryCommandState("Indent");
                btnDecIndent.Checked = doc.queryCommandState("Outdent");
                btnAlignLeft.Checked = doc.queryCommandState("JustifyLeft");
                btnAlignCenter.Checked = doc.queryCommandState("JustifyCenter");
                btnAlignRight.Checked = doc.queryCommandState("JustifyRight");
                btnJustifyFull.Checked = doc.queryCommandState("JustifyFull");
                btnSubScript.Checked = doc.queryCommandState("Subscript");
                btnSuperScript.Checked = doc.queryCommandState("Superscript");
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Add a combo box to the text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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
            using (frmInputTextbox frm = new frmInputTextbox())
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

        private void AddObject(IObjectInput frm, DataTypes dataType)
        {
            // The object name is reserved before the dialog opens, and its id identifies the
            // object being created.
            ObjectNameManager objectNameManager = new ObjectNameManager();
            string name = Classes.Data.GetDescription(dataType);
            int nameId;
            // The save point brackets the name and everything the input dialog writes. It is
            // released only on the success path below and rolled back otherwise.
            int savePointId = SavePointManager.Instance.CreateSavePoint();
            // -1: the save point could not be made, which has been shown; nothing is begun.
            if (savePointId < 0) { return; }
            objectNameManager.AddName(_parentId, name, out nameId);

            frm.CatalogueInfo = _catalogueInfo;
            frm.ParentId = _parentId;
            frm.NameId = nameId;
            frm.ContentType = Content.Types.HTML;

            frm.ShowDialog();

            // OK alone is not enough: an object must exist for the reserved name id. Otherwise the
            // save point is rolled back and no marker is inserted.
            if (frm.DialogResult == DialogResult.OK && new ObjectManager(_catalogueInfo).GetObjectsWithNameIdExists(nameId))
            {
                SavePointManager.Instance.ReleaseSavePoint(savePointId);

                HtmlElement activeElement = webBrowser1.Document.ActiveElement;
                // The marker is appended to the end of the active element's HTML, not inserted at
                // the caret. The name is read inside the current transaction after the release.
                activeElement.InnerHtml += "<a href=\"[#M:]" + "[/#M:]\">" + TextMarkManager.GetMarkerInfoAsString(nameId, objectNameManager.GetNameById(nameId, SavePointManager.Instance.GetCurrentTransaction())) + "</a>";
                _eventsReassigned = true;

                webBrowser1.Document.MouseMove -= webBrowser1_MouseMove;
                webBrowser1.Document.MouseMove += webBrowser1_MouseMove;
                webBrowser1.Document.Click -= webBrowser1_Click;
                webBrowser1.Document.Click += webBrowser1_Click;
            }
            else
            {
                SavePointManager.Instance.RollbackToSavePoint(savePointId);
            }
        }

        private void UpdateObject(IObjectInput frm, TextMarkManager.MarkerInfo markerInfo, HtmlElement htmlElement)
        {
            frm.CatalogueInfo = _catalogueInfo;
            frm.ParentId = _parentId;
            frm.NameId = markerInfo.ObjectNameId;
            frm.ContentType = Content.Types.HTML;
            int savePointId = SavePointManager.Instance.CreateSavePoint();
            if (savePointId < 0) { return; }

            frm.ShowDialog();

            if (frm.DialogResult == DialogResult.OK)
            {
                SavePointManager.Instance.ReleaseSavePoint(savePointId);

                string newName = new ObjectNameManager().GetNameById(markerInfo.ObjectNameId, SavePointManager.Instance.GetCurrentTransaction());

                string oldText = TextMarkManager.GetMarkerInfoAsString(markerInfo.ObjectNameId, markerInfo.ObjectName);

                string htmlText = "";
                // If the object no longer exists, htmlText stays empty, so the marker text is
                // removed from the anchor while the anchor element remains.
                if (new ObjectManager(_catalogueInfo).GetObjectsWithNameIdExists(markerInfo.ObjectNameId))
                {
                    htmlText = TextMarkManager.GetMarkerInfoAsString(markerInfo.ObjectNameId, newName);
                }

                // Only occurrences of the old marker string in the element's text are replaced.
                // Other text in the element is kept.
                htmlElement.InnerText = htmlElement.InnerText.Replace(oldText, htmlText);
            }
            else
            {
                SavePointManager.Instance.RollbackToSavePoint(savePointId);
            }
        }

        #endregion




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

        private void btnAddObject_DropDownOpening(object sender, EventArgs e)
        {
            // Without a catalogue, each submenu contains only the "new" entry.
            ObjectManager objectManager = _catalogueInfo == null ? null : new ObjectManager(_catalogueInfo);

            void AddExistingObjects(ToolStripMenuItem parentMenuItem, EventHandler onNewClick, string objectTypeName)
            {
                // The submenus are rebuilt every time the menu opens, so they always list the
                // objects of the current transaction.
                parentMenuItem.DropDownItems.Clear();

                ToolStripMenuItem newItem = new ToolStripMenuItem(GlobalStrings.Neu + "...");
                newItem.Click += onNewClick;
                parentMenuItem.DropDownItems.Add(newItem);

                if (objectManager != null)
                {
                    List<(int, string)> objects = objectManager.GetObjectsOfDataTypeOfContentType(objectTypeName, Content.Types.HTML, SavePointManager.Instance.GetCurrentTransaction());

                    // The separator is added only when at least one existing object follows it.
                    if (objects.Any())
                    {
                        parentMenuItem.DropDownItems.Add(new ToolStripSeparator());
                    }

                    foreach (var item in objects)
                    {
                        string text = TextMarkManager.GetMarkerInfoAsString(item.Item1, item.Item2);
                        ToolStripMenuItem objectItem = new ToolStripMenuItem(text) { Tag = text };
                        objectItem.Click += miInsertExistingObject_Click;
                        parentMenuItem.DropDownItems.Add(objectItem);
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

            // Each marker carries its start offset within the innerHTML string, not a DOM
            // position. That offset is stored in Tag for the remove and edit handlers.
            var markers = TextMarkManager.GetRawMarkersIncludingPositionFromText(doc.parentWindow.document.body.innerHTML);

            foreach (var item in markers)
            {
                string text = item.Item1;
                int start = item.Item2;
                var menuItem = new ToolStripMenuItem()
                {
                    Text = text,
                    Tag = start,
                };

                menuItem.Click += miEdit_Click;
                btnEditObject.DropDownItems.Add(menuItem);
            }
        }

        private void btnRemoveObject_DropDownOpening(object sender, EventArgs e)
        {
            btnRemoveObject.DropDownItems.Clear();

            var markers = TextMarkManager.GetRawMarkersIncludingPositionFromText(doc.parentWindow.document.body.innerHTML);

            foreach (var item in markers)
            {
                string text = item.Item1;
                int start = item.Item2;
                var menuItem = new ToolStripMenuItem()
                {
                    Text = text,
                    Tag = start
                };

                menuItem.Click += miRemove_Click;
                btnRemoveObject.DropDownItems.Add(menuItem);
            }
        }

        private void miRemove_Click(object sender, EventArgs e)
        {
            // The offset and length come from the menu item built when the menu opened, measured
            // in the serialized innerHTML. The removal matches the marker only while the HTML is
            // unchanged since then. An offset past the end throws ArgumentOutOfRangeException.
            doc.parentWindow.document.body.innerHTML = doc.parentWindow.document.body.innerHTML.Remove((int)(sender as ToolStripMenuItem).Tag, (sender as ToolStripMenuItem).Text.Length);
        }

        private void miEdit_Click(object s, EventArgs ev)
        {
            ToolStripMenuItem menu = (ToolStripMenuItem)s;
            var marker = (text: menu.Text, pos: (int)menu.Tag);

            foreach (HtmlElement item in webBrowser1.Document.GetElementsByTagName("A"))
            {
                // Markers are matched case-insensitively using the current culture. Only the first
                // matching anchor is edited.
                if (item.GetAttribute("href").Contains("[#M:]" + "[/#M:]") && item.InnerText.Equals(marker.text, StringComparison.CurrentCultureIgnoreCase))
                {
                    TextMarkManager.MarkerInfo markerInfo = TextMarkManager.Instance.GetMarker(item.InnerText, 0);
                    EditObject(item, markerInfo);
                    break;
                }
            }
        }
    }
}
