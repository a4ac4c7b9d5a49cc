/*
 * Edits one date placeholder and shows a live preview of the date it produces. LoadData reads the
 * stored ObjectItem, or makes a new one, and fills the controls from its DateData. After that,
 * every control change runs UpdateControls, which copies all controls back into the same DateData
 * through ReadControls, sets which controls are enabled, and formats the preview. SaveData copies
 * the controls once more and checks that the date can be formatted. Only then does it write the
 * item back. The _loading flag keeps the change handlers silent until LoadData has set every
 * control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Languages;

namespace TalvoVik.Forms.Input
{
    /// <summary>
    /// Edits a date object: today plus an offset or a fixed date, its format, and whether the
    /// date picker is shown when the phrase is sent. Stored as one ObjectItem holding DateData.
    /// </summary>
    internal class frmInputDate : frmInputBase
    {
        private readonly RadioButton rbCurrent = new RadioButton { Text = GlobalStrings.HeutePlus, AutoSize = true };
        private readonly RadioButton rbFixed = new RadioButton { Text = GlobalStrings.FestesDatum, AutoSize = true };
        private readonly NumericUpDown nudOffset = new NumericUpDown { Minimum = -9999, Maximum = 9999, Width = 80 };
        private readonly ComboBox cbOffsetType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = DateData.DisplayMember };
        private readonly DateTimePicker dtpFixedDate = new DateTimePicker { Format = DateTimePickerFormat.Long, Width = 220, Anchor = AnchorStyles.Left | AnchorStyles.Right };
        private readonly ComboBox cbDateFormat = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = DateData.DisplayMember, Width = 220 };
        private readonly TextBox tbCustomFormat = new TextBox { Width = 220 };
        private readonly CheckBox chkShowDatePicker = new CheckBox { Text = GlobalStrings.DatumsauswahlBeimSendenAnzeigen, AutoSize = true };
        private readonly Label lblPreview = new Label { AutoSize = true, Anchor = AnchorStyles.Left };

        private ObjectItem _item;
        /// <summary>
        /// Filled once by LoadData and then overwritten by ReadControls on every change, so the
        /// preview and the save both work from this one object.
        /// </summary>
        private DateData _data;
        /// <summary>
        /// Change events fire while LoadData fills the controls one by one; they must not read the
        /// half-filled controls back.
        /// </summary>
        private bool _loading = true;

        public frmInputDate() : base(DataTypes.Date, new Size(480, 330))
        {
            vwDescription.ShowWindowTitleTextBox = true;

            // Column 0 holds the captions and column 1 the offset box, and both size to their
            // content. Column 2 takes the width that is left.
            var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 3 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.Controls.Add(rbCurrent, 0, 0);
            table.Controls.Add(nudOffset, 1, 0);
            table.Controls.Add(cbOffsetType, 2, 0);
            table.Controls.Add(rbFixed, 0, 1);
            table.Controls.Add(dtpFixedDate, 1, 1);
            table.Controls.Add(new Label { Text = "Format:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
            table.Controls.Add(cbDateFormat, 1, 2);
            table.Controls.Add(new Label { Text = GlobalStrings.Benutzerdefiniert + ":", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 3);
            table.Controls.Add(tbCustomFormat, 1, 3);
            table.Controls.Add(chkShowDatePicker, 0, 4);
            table.Controls.Add(new Label { Text = GlobalStrings.Vorschau + ":", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 5);
            table.Controls.Add(lblPreview, 1, 5);
            // The wide controls span columns 1 and 2, so they reach into the stretching column.
            // The check box spans all three columns because it has no caption beside it.
            foreach (Control control in new Control[] { dtpFixedDate, cbDateFormat, tbCustomFormat, lblPreview })
                table.SetColumnSpan(control, 2);
            table.SetColumnSpan(chkShowDatePicker, 3);
            pnlData.Controls.Add(table);

            // The offset types do not depend on the stored rule, so they are filled once here. The
            // date formats are filled in LoadData, because their sample dates come from the stored
            // rule.
            cbOffsetType.Items.AddRange(DateData.GetOffsetTypesValues().ToArray());

            // All control changes share one handler, because UpdateControls always re-reads every
            // control.
            EventHandler changed = (s, e) => UpdateControls();
            // Both radio buttons sit in the same table, so checking one unchecks the other.
            // rbCurrent's CheckedChanged fires on either switch, so rbFixed needs no handler of
            // its own.
            rbCurrent.CheckedChanged += changed;
            nudOffset.ValueChanged += changed;
            // TextChanged is handled as well as ValueChanged, so the preview follows digits as
            // they are typed and not only once the value is committed.
            nudOffset.TextChanged += changed;
            cbOffsetType.SelectedIndexChanged += changed;
            dtpFixedDate.ValueChanged += changed;
            cbDateFormat.SelectedIndexChanged += changed;
            tbCustomFormat.TextChanged += changed;
        }

        protected override void LoadData()
        {
            // A name with no stored item gets a new ObjectItem for that NameId. The same save path
            // then creates the item.
            _item = new TItemDbAccess<ObjectItem>(CatalogueInfo).ReadItem(NameId, Transaction) ?? new ObjectItem { NameId = NameId };
            // If IData is missing or not a DateData, a new DateData supplies the defaults.
            _data = _item.IData as DateData ?? new DateData();

            // The sample dates in the format list are those of the stored rule.
            cbDateFormat.Items.AddRange(_data.GetDateFormatValues().ToArray());

            vwDescription.WindowTitle = _data.Label;
            rbCurrent.Checked = _data.DateType == DateData.DateTypes.Current;
            rbFixed.Checked = _data.DateType == DateData.DateTypes.Fixed;
            nudOffset.Value = _data.Offset;
            // The list items follow the enum order, so the enum value is the index.
            cbOffsetType.SelectedIndex = (int)_data.OffsetType;
            dtpFixedDate.Value = _data.FixedDate;
            // This follows the same rule as the offset type: the format list follows the
            // DateFormats order, so the enum value is the index.
            cbDateFormat.SelectedIndex = (int)_data.DateFormat;
            tbCustomFormat.Text = _data.CustomDateFormat;
            chkShowDatePicker.Checked = _data.ShowDatePicker;
            // The flag is cleared only after every control holds its stored value. The single
            // UpdateControls call that follows then reads complete data.
            _loading = false;
            UpdateControls();
        }

        private void ReadControls()
        {
            _data.Label = vwDescription.WindowTitle;
            _data.DateType = rbFixed.Checked ? DateData.DateTypes.Fixed : DateData.DateTypes.Current;
            _data.Offset = ProgramConfiguration.GetNumber(nudOffset);
            _data.OffsetType = ((DateData)cbOffsetType.SelectedItem).OffsetTypeValue;
            // .Date drops the time of day, so the stored fixed date is always midnight of the
            // chosen day.
            _data.FixedDate = dtpFixedDate.Value.Date;
            _data.DateFormat = ((DateData)cbDateFormat.SelectedItem).DateFormatValue;
            _data.CustomDateFormat = tbCustomFormat.Text;
            _data.ShowDatePicker = chkShowDatePicker.Checked;
        }

        private void UpdateControls()
        {
            if (_loading)
                return;
            ReadControls();
            // The offset controls are enabled only for "today plus", and the date picker only for
            // a fixed date. The values in the disabled controls are still read and stored.
            nudOffset.Enabled = cbOffsetType.Enabled = rbCurrent.Checked;
            dtpFixedDate.Enabled = rbFixed.Checked;
            // The custom format text is kept and stored even while another format is selected. The
            // box only becomes editable for Custom.
            tbCustomFormat.Enabled = _data.DateFormat == DateData.DateFormats.Custom;
            // An invalid custom format shows as a message in the preview instead of throwing out
            // of the change handler.
            try
            {
                lblPreview.Text = _data.GetDateFormatted();
            }
            catch (FormatException)
            {
                lblPreview.Text = GlobalStrings.UngültigesFormat;
            }
        }

        protected override bool SaveData()
        {
            // The controls are read again here because no handler is attached to the window title
            // in vwDescription. Without this read, a title edit made after the last control change
            // would be lost.
            ReadControls();
            try
            {
                // The formatted text is discarded. This call only checks whether the current rule
                // can be formatted at all.
                _data.GetDateFormatted();
            }
            catch (FormatException)
            {
                MessageBox.Show(string.Format(GlobalStrings.DasBenutzerdefinierteDatumsformatIstUngültig, _data.CustomDateFormat), GlobalStrings.Hinweis);
                tbCustomFormat.Focus();
                // Returning false leaves the item unsaved and puts the focus back on the custom
                // format box.
                return false;
            }
            _item.IData = _data;
            new TItemDbAccess<ObjectItem>(CatalogueInfo).SaveItem(_item);
            return true;
        }
    }
}
