using System;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Classes._General;
using TalvoVik.Languages;

namespace TalvoVik.Forms
{
    /// <summary>
    /// Asks for the value of an input field placeholder while a phrase is sent: one line or
    /// several as the object says, starting with its default text. Content is set on OK.
    /// </summary>
    public class frmOutputTextbox : frmOutputBase
    {
        private readonly TextBox _tbValue;
        private TextBoxData _data;

        public Content Content { get; private set; }

        public frmOutputTextbox() : this(new TextBox { Dock = DockStyle.Fill })
        {
        }

        private frmOutputTextbox(TextBox value) : base(GlobalStrings.Eingabefeld, FormBorderStyle.SizableToolWindow, new Size(420, 150), value)
        {
            _tbValue = value;
            btnOk.Click += (o, e) => Content = GetValue();
            Load += frmOutputTextbox_Load;
        }

        private void frmOutputTextbox_Load(object sender, EventArgs e)
        {
            var item = new TItemDbAccess<ContentItem>(CatalogueInfo).ReadItemCompleteByNameId(NameId);
            _data = (TextBoxData)item.IData;
            lblCaption.Text = ProgramConfiguration.GetOutputLabelText(string.IsNullOrEmpty(_data.Label) ? ObjectName : _data.Label);

            var multiLine = _data.LineMode == Content.LineModes.Multi;
            _tbValue.Multiline = multiLine;
            _tbValue.AcceptsReturn = multiLine;
            _tbValue.ScrollBars = multiLine ? ScrollBars.Vertical : ScrollBars.None;
            _tbValue.Text = Encoding.Default.GetString(item.PlainText).Replace("\r\n", "\n").Replace("\n", multiLine ? Environment.NewLine : " ");
            _tbValue.SelectAll();
            if (multiLine)
            {
                Height += 120;
            }

            ProgramConfiguration.AssignCaretPosition(this, CaretPosition);
        }

        /// <summary>
        /// Rich text hosts take only the plain text of a value; HTML hosts get it encoded.
        /// </summary>
        private Content GetValue()
        {
            var text = _tbValue.Text;
            if (_data.Type != Content.Types.HTML)
            {
                return Content.CreateFromPlainText(text);
            }

            var html = WebUtility.HtmlEncode(text).Replace("\r\n", "<br>").Replace("\n", "<br>");
            return new Content { Type = Content.Types.HTML, Text = Encoding.Default.GetBytes(html), PlainText = Encoding.Default.GetBytes(text) };
        }
    }
}
