using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Languages;
using TalvoVik.UserControls;

namespace TalvoVik.Forms.Input
{
    /// <summary>
    /// Edits an input field object: its window caption, single or multi line input, and the
    /// default text in any content type. Stored as one ContentItem holding TextBoxData.
    /// </summary>
    internal class frmInputTextbox : frmInputBase
    {
        private readonly EditorView vwEditor = new EditorView { Dock = DockStyle.Fill };

        private ContentItem _item;

        /// <summary>
        /// Font and colour at the rich text caret, given to a new default text.
        /// </summary>
        public Font RtfStartFont { get; set; }
        public Color RtfStartColor { get; set; }

        public frmInputTextbox() : base(DataTypes.TextBox, new Size(620, 460))
        {
            vwDescription.ShowWindowTitleTextBox = true;
            AcceptButton = null;
            pnlData.Controls.Add(vwEditor);
            pnlData.Controls.Add(new Label { Text = GlobalStrings.Vorgabetext + ":", AutoSize = true, Dock = DockStyle.Top });
        }

        protected override void LoadData()
        {
            _item = new TItemDbAccess<ContentItem>(CatalogueInfo).ReadItemCompleteByNameId(NameId, Transaction)
                ?? new ContentItem { NameId = NameId, IData = new TextBoxData { Type = ContentType }, Text = new byte[0], PlainText = new byte[0] };
            var data = (TextBoxData)_item.IData;

            vwDescription.WindowTitle = data.Label;

            // Objects placed in the default text belong to this object.
            vwEditor.SetCatalogueInfo(CatalogueInfo);
            vwEditor.SetParentId(NameId);
            vwEditor.SetTypeSelectorVisible(true);
            // The editor's options panel holds the single line switch.
            vwEditor.SetOptionsPanelVisible(true);
            vwEditor.SetContent(new Content { Type = data.Type, Text = _item.Text, PlainText = _item.PlainText, LineMode = data.LineMode });
            if (RtfStartFont != null && _item.Text.Length == 0)
                vwEditor.SetRtfStartFont(RtfStartFont, RtfStartColor);
        }

        protected override bool SaveData()
        {
            var data = (TextBoxData)_item.IData;
            Content content = vwEditor.GetContent();
            data.Label = vwDescription.WindowTitle;
            data.LineMode = content.LineMode;
            data.Type = content.Type;
            _item.Text = content.Text;
            _item.PlainText = content.PlainText;
            new TItemDbAccess<ContentItem>(CatalogueInfo).SaveItem(_item);
            return true;
        }
    }
}
