using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Classes._General;
using TalvoVik.Languages;

namespace TalvoVik.Forms
{
    /// <summary>
    /// Offers the choices of a choice list placeholder while a phrase is sent. SelectedId is the
    /// chosen tblObjects row, -1 when the form closes without a choice.
    /// </summary>
    public class frmOutputCombobox : Form
    {
        private readonly Label _lblCaption = new Label { Dock = DockStyle.Fill, AutoSize = true, Padding = new Padding(4), BackColor = Color.FromArgb(224, 224, 224), ForeColor = Color.DimGray };
        private readonly ComboBox _cbChoices = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private List<ContentItem> _items = new List<ContentItem>();

        public CatalogueInfo CatalogueInfo { get; set; }
        public int NameId { get; set; }
        public Point CaretPosition { get; set; }
        public string ObjectName { get; set; }
        public int SelectedId { get; private set; } = -1;

        public frmOutputCombobox()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            Text = GlobalStrings.Auswahlliste;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(360, 140);

            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var btnCancel = new Button { Text = GlobalStrings.Abbrechen, DialogResult = DialogResult.Cancel, AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 3 };
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(_lblCaption, 0, 0);
            table.Controls.Add(_cbChoices, 0, 1);
            table.Controls.Add(buttons, 0, 2);
            Controls.Add(table);

            AcceptButton = btnOk;
            CancelButton = btnCancel;
            btnOk.Click += (o, e) =>
            {
                if (_cbChoices.SelectedIndex >= 0)
                {
                    SelectedId = _items[_cbChoices.SelectedIndex].Id;
                }
            };
            Load += frmOutputCombobox_Load;
            Shown += (o, e) =>
            {
                Activate();
                _cbChoices.Focus();
            };
            Deactivate += (o, e) =>
            {
                if (ProgramOptions.Instance.General.CloseOutputFormsOnLostFocus)
                {
                    Close();
                }
            };
        }

        private void frmOutputCombobox_Load(object sender, EventArgs e)
        {
            _lblCaption.Text = ProgramConfiguration.GetOutputLabelText(ObjectName);

            // Each choice is one row sharing the object's NameId; a choice without a label shows
            // its text.
            _items = new TItemDbAccess<ContentItem>(CatalogueInfo).ReadItems(NameId)
                .OrderBy(i => ((ComboBoxData)i.IData).ItemIndex).ToList();
            foreach (var item in _items)
            {
                var label = ((ComboBoxData)item.IData).Label;
                _cbChoices.Items.Add(string.IsNullOrEmpty(label) ? Encoding.Default.GetString(item.PlainText) : label);
            }
            if (_items.Any())
            {
                _cbChoices.SelectedIndex = 0;
            }

            ProgramConfiguration.AssignCaretPosition(this, CaretPosition);
        }
    }
}
