using System;
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Classes.Interfaces;

namespace TalvoVik.UserControls {
    public partial class EditorView : UserControl, IDisplayContent, IEmbedContent {
        public event EventHandler ContentChanged;
        public event EventHandler EnterPressed;

        /// <summary>
        /// These settings are kept here so they can be applied again to whichever editor is swapped
        /// in.
        /// </summary>
        private bool _readOnly = false;
        private bool _toolStripVisible = true;
        private int _parentId = -1;
        private bool _allowTypeChange = true;
        private bool _optionsPanelVisible = false;
        private CatalogueInfo _catalogueInfo = null;

        private IDisplayContent iDisplayContent;
        private IDisplayContent iDisplayText;
        private IDisplayContent iDisplayRtf;
        private IDisplayContent iDisplayHtml;

        /// <summary>
        /// Guards SetContentType against nested calls while a swap is under way. Such calls are
        /// ignored.
        /// </summary>
        private bool _loading = false;

        #region General
        /// <summary>
        /// The three editors are built once and reused. Only the one for the current type sits in
        /// pnlContent.
        /// </summary>
        public EditorView() {
            InitializeComponent();

            Font = new System.Drawing.Font(SystemFonts.MessageBoxFont, FontStyle.Regular);

            iDisplayText = new TextEditor(this);
            iDisplayRtf = new RtfEditor(this);
            iDisplayHtml = new HtmlEditor(this);
        }

        private void OnContentChanged(object sender, EventArgs e) {
            if (ContentChanged != null) {
                ContentChanged(this, EventArgs.Empty);
            }
        }

        private void OnEnterPressed(object sender, EventArgs e) {
            if (EnterPressed != null) {
                EnterPressed(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Buttons events

        private void rbtnPlainText_CheckedChanged(object sender, System.EventArgs e) {
            SetContentType(Content.Types.Text);
        }

        private void rbtnRtf_CheckedChanged(object sender, System.EventArgs e) {
            SetContentType(Content.Types.RTF);
        }

        private void rbtnHtml_CheckedChanged(object sender, EventArgs e) {
            SetContentType(Content.Types.HTML);
        }

        #endregion

        private void SetContentType(Content.Types contentType) {
            if (_loading) {
                return;
            }

            _loading = true;

            // The previous border panel (index 0) is disposed. Clear only detaches the previous
            // editor. It stays in its field for later reuse.
            if (pnlContent.Controls.Count > 0) {
                pnlContent.Controls[0].Dispose();
            }
            pnlContent.Controls.Clear();

            Panel pnlTopBorder = new Panel {
                Height = 1,
                BackColor = Color.Silver,
                Dock = DockStyle.Top,
            };
            pnlContent.Controls.Add(pnlTopBorder);

            switch (contentType) {
                case Content.Types.Text:
                    iDisplayContent = iDisplayText;
                    break;
                case Content.Types.RTF:
                    iDisplayContent = iDisplayRtf;
                    break;
                case Content.Types.HTML:
                    iDisplayContent = iDisplayHtml;
                    break;
                // An unlisted type keeps the current editor. Before the first choice,
                // iDisplayContent is still null.
                default:
                    break;
            }
            iDisplayContent.SetTypeSelectorVisible(_allowTypeChange);
            iDisplayContent.SetParentId(_parentId);
            iDisplayContent.SetCatalogueInfo(_catalogueInfo);
            iDisplayContent.SetOptionsPanelVisible(_optionsPanelVisible);

            // Editors are reused across swaps, so removing before adding keeps exactly one handler
            // and each event is passed on once.
            iDisplayContent.ContentChanged -= OnContentChanged;
            iDisplayContent.ContentChanged += OnContentChanged;
            iDisplayContent.EnterPressed -= OnEnterPressed;
            iDisplayContent.EnterPressed += OnEnterPressed;

            pnlContent.Controls.Add((Control)iDisplayContent);

            _loading = false;
        }

        /// <summary>
        /// Members without a null check need SetContent or SwitchContentType to have chosen an
        /// editor first.
        /// </summary>
        public Content GetContent() {
            return iDisplayContent.GetContent();
        }

        public void SelectAll() {
            iDisplayContent.SelectAll();
        }

        public void PlaceCursorAtTheEnd() {
            iDisplayContent.PlaceCursorAtTheEnd();
        }

        public void SetParentId(int parentId) {
            _parentId = parentId;
            if (iDisplayContent != null) {
                iDisplayContent.SetParentId(_parentId);
            }
        }

        public void SetReadOnly(bool readOnly) {
            _readOnly = readOnly;
            // Controls[0] is the top border panel added in SetContentType, so this hides that
            // line. The flag reaches the editor on the next SetContent.
            if (_readOnly && pnlContent.Controls.Count > 0) {
                pnlContent.Controls[0].Visible = false;
            }
        }

        public void SetToolStripVisible(bool visible) {
            _toolStripVisible = visible;
            // As in SetReadOnly, index 0 is the border panel.
            if (!_toolStripVisible && pnlContent.Controls.Count > 0) {
                pnlContent.Controls[0].Visible = false;
            }
        }

        public void SetOptionsPanelVisible(bool visible) {
            _optionsPanelVisible = visible;
            if (iDisplayContent != null) {
                iDisplayContent.SetOptionsPanelVisible(visible);
            }
        }

        public void SwitchToSingleLineMode() {
            if (iDisplayContent != null) {
                iDisplayContent.SwitchToSingleLineMode();
            }
        }

        public void SetContent(Content content) {
            // The type is switched first so the content goes to the matching editor. The stored
            // settings are then applied, including read-only and tool strip state, which a plain
            // type switch leaves out.
            SetContentType(content.Type);
            iDisplayContent.SetContent(content);

            iDisplayContent.SetParentId(_parentId);
            iDisplayContent.SetReadOnly(_readOnly);
            iDisplayContent.SetToolStripVisible(_toolStripVisible);
            iDisplayContent.SetCatalogueInfo(_catalogueInfo);
            iDisplayContent.SetOptionsPanelVisible(_optionsPanelVisible);
        }

        public void SetCatalogueInfo(CatalogueInfo catalogueInfo) {
            _catalogueInfo = catalogueInfo;
            if (iDisplayContent != null) {
                iDisplayContent.SetCatalogueInfo(_catalogueInfo);
            }
        }

        public void SetRtfStartFont(Font font, Color color) {
            iDisplayContent.SetRtfStartFont(font, color);
        }

        public void SwitchContentType(Content.Types contentType) {
            // The text goes along as plain text; the new editor would otherwise show what it held
            // last, possibly another phrase's content.
            Content current = GetContent();
            Content content = Content.CreateFromPlainText(current.GetPlainTextAsString());
            content.LineMode = current.LineMode;
            SetContentType(contentType);
            iDisplayContent.SetContent(content);
        }

        public void SetTypeSelectorVisible(bool allow) {
            _allowTypeChange = allow;

            if (iDisplayContent != null) {
                iDisplayContent.SetTypeSelectorVisible(allow);
            }
        }
        public void RemoveButtonText() {
            if (iDisplayContent != null) {
                iDisplayContent.RemoveButtonText();
            }
        }

    }
}
