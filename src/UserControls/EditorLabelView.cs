using System;
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Controls;

namespace TalvoVik.UserControls {
    public partial class EditorLabelView : UserControl, IDisplayContentLabeled {
        public event EventHandler ContentChanged;
        /// <summary>
        /// Set while Reset and SetContentItem fill the fields, so only user edits raise
        /// ContentChanged, not changes made in code.
        /// </summary>
        private bool _loading = false;


        #region Controls
        private RichTextBoxV5 _richTextBox;
        #endregion

        public ContentItem ContentItem { get; set; }


        #region General

        public EditorLabelView() {
            InitializeComponent();

            Font = new System.Drawing.Font(SystemFonts.MessageBoxFont, FontStyle.Regular);

            vwEditorView.ContentChanged += OnContentChanged;
        }

        public void SetFocusToTextBox() {
            tbLabel.Focus();
            tbLabel.SelectAll();
        }


        #endregion


        #region IDisplayContentLabeled methods
        public void Reset() {
            _loading = true;
            tbLabel.Text = "";
            // Keeps the current format. GetContent reads the active editor, so content must have
            // been set at least once before this.
            vwEditorView.SetContent(new Content { Type = vwEditorView.GetContent().Type });
            _loading = false;
        }

        public IDisplayContent GetIDisplayContent() {
            return vwEditorView;
        }


        /// <summary>
        /// Requires SetContentItem to have run first. IData must be a TextBoxData or the cast
        /// throws.
        /// </summary>
        public ContentItem GetContentItem() {
            Content content = vwEditorView.GetContent();
            ContentItem.Text = content.Text;
            ContentItem.PlainText = content.PlainText;
            TextBoxData iData = ((TextBoxData) ContentItem.IData);
            iData.Label = tbLabel.Text;
            iData.LineMode = content.LineMode;

            return ContentItem;
        }

        public void SetContentItem(ContentItem contentItem) {
            _loading = true;
            ContentItem = contentItem.GetCopy();

            TextBoxData iData = (TextBoxData)contentItem.IData;
            tbLabel.Text = iData.Label;
            vwEditorView.SetContent(new Content {
                Type = iData.Type,
                Text = contentItem.Text,
                PlainText = contentItem.PlainText,
                LineMode = iData.LineMode
            });
            // Must come after SetContent, which picks the editor for the new type. Called earlier,
            // it would reach the previous editor.
            vwEditorView.RemoveButtonText();
            _loading = false;
        }


        #endregion


        #region Events

        private void EditorLabelView_Load(object sender, EventArgs e) {
            // The editor view stores this setting, so editors chosen later also hide their type
            // selector.
            vwEditorView.SetTypeSelectorVisible(false);
        }

        private void OnContentChanged(object sender, EventArgs e) {
            if (!_loading && ContentChanged != null) {
                ContentChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        private void tbLabel_TextChanged(object sender, EventArgs e) {
            OnContentChanged(sender, e);
        }

        private void lblSetAsContent_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Both byte arrays use the system ANSI code page. For RTF, the body gets the caption
            // as RTF markup from an off-screen rich text box. Other formats get the caption bytes
            // as they are.
            byte[] b = System.Text.Encoding.Default.GetBytes(tbLabel.Text);
            Content content = vwEditorView.GetContent();
            if (content.Type == Content.Types.RTF) {
                PrepareRichTextBox();
                _richTextBox.Text = tbLabel.Text;
                b = System.Text.Encoding.Default.GetBytes(_richTextBox.Rtf);
            }

            vwEditorView.SetContent(new Content {
                Type = content.Type,
                Text = b,
                PlainText = System.Text.Encoding.Default.GetBytes(tbLabel.Text)
            });

            OnContentChanged(sender, e);

        }

        /// <summary>
        /// Created on first use and then reused. It is never added to any control collection.
        /// </summary>
        private void PrepareRichTextBox() {
            if (_richTextBox == null) {
                _richTextBox = new RichTextBoxV5{
                    AcceptsTab = true
                };
            }
        }


    }
}
