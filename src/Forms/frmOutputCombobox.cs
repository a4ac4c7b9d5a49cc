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
    public class frmOutputCombobox : frmOutputBase
    {
        private readonly ComboBox _cbChoices;
        private List<ContentItem> _items = new List<ContentItem>();

        public int SelectedId { get; private set; } = -1;

        public frmOutputCombobox() : this(new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList })
        {
        }

        private frmOutputCombobox(ComboBox choices) : base(GlobalStrings.Auswahlliste, FormBorderStyle.FixedToolWindow, new Size(360, 140), choices)
        {
            _cbChoices = choices;
            btnOk.Click += (o, e) =>
            {
                if (_cbChoices.SelectedIndex >= 0)
                {
                    SelectedId = _items[_cbChoices.SelectedIndex].Id;
                }
            };
            Load += frmOutputCombobox_Load;
        }

        private void frmOutputCombobox_Load(object sender, EventArgs e)
        {
            lblCaption.Text = ProgramConfiguration.GetOutputLabelText(ObjectName);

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
