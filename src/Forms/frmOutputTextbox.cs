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
    public class frmOutputTextbox : Form
    {
        private readonly Label _lblCaption = new Label { Dock = DockStyle.Fill, AutoSize = true, Padding = new Padding(4), BackColor = Color.FromArgb(224, 224, 224), ForeColor = Color.DimGray };
        private readonly TextBox _tbValue = new TextBox { Dock = DockStyle.Fill };
        private TextBoxData _data;

        public CatalogueInfo CatalogueInfo { get; set; }
        public int NameId { get; set; }
        public Point CaretPosition { get; set; }
        public string ObjectName { get; set; }
        public Content Content { get; private set; }

        public frmOutputTextbox()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            Text = GlobalStrings.Eingabefeld;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(420, 150);

            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var btnCancel = new Button { Text = GlobalStrings.Abbrechen, DialogResult = DialogResult.Cancel, AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 3 };
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(_lblCaption, 0, 0);
            table.Controls.Add(_tbValue, 0, 1);
            table.Controls.Add(buttons, 0, 2);
            Controls.Add(table);

            AcceptButton = btnOk;
            CancelButton = btnCancel;
            btnOk.Click += (o, e) => Content = GetValue();
            Load += frmOutputTextbox_Load;
            Shown += (o, e) =>
            {
                Activate();
                _tbValue.Focus();
            };
            Deactivate += (o, e) =>
            {
                if (ProgramOptions.Instance.General.CloseOutputFormsOnLostFocus)
                {
                    Close();
                }
            };
        }

        private void frmOutputTextbox_Load(object sender, EventArgs e)
        {
            var item = new TItemDbAccess<ContentItem>(CatalogueInfo).ReadItemCompleteByNameId(NameId);
            _data = (TextBoxData)item.IData;
            _lblCaption.Text = ProgramConfiguration.GetOutputLabelText(string.IsNullOrEmpty(_data.Label) ? ObjectName : _data.Label);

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
