/*
 * Edits one key placeholder: the key, its Shift, Ctrl and Alt modifiers, and a repeat count.
 * LoadData reads the stored ObjectItem, or makes a new one, and spreads its KeysData over the
 * controls. SaveData rebuilds the KeysData from the controls and writes the item back. No change
 * handlers are attached, so unlike the date editor this needs no loading guard.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Classes._General;
using TalvoVik.Languages;

namespace TalvoVik.Forms.Input
{
    /// <summary>
    /// Edits a key object: which key is sent, with which modifiers and how often. Stored as one
    /// ObjectItem holding KeysData.
    /// </summary>
    internal class frmInputKeys : frmInputBase
    {
        private readonly ComboBox cbKey = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = SendableKeys.DisplayMember, Width = 200 };
        private readonly CheckBox chkShift = new CheckBox { Text = GlobalStrings.Shift, AutoSize = true };
        private readonly CheckBox chkCtrl = new CheckBox { Text = GlobalStrings.Strg, AutoSize = true };
        private readonly CheckBox chkAlt = new CheckBox { Text = GlobalStrings.Alt, AutoSize = true };
        /// <summary>
        /// The repeat count is limited to 1 to 100, so a stored count outside that range cannot be
        /// loaded into the control.
        /// </summary>
        private readonly NumericUpDown nudCount = new NumericUpDown { Minimum = 1, Maximum = 100, Width = 80 };

        private ObjectItem _item;
        private KeysData _data;

        public frmInputKeys() : base(DataTypes.Keys, new Size(420, 230))
        {
            // A key object has no output window, so the window caption field is hidden.
            vwDescription.ShowWindowTitleTextBox = false;

            var modifiers = new FlowLayoutPanel { AutoSize = true, Margin = new Padding(0) };
            modifiers.Controls.AddRange(new Control[] { chkShift, chkCtrl, chkAlt });

            var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.Controls.Add(new Label { Text = GlobalStrings.Taste + ":", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            table.Controls.Add(cbKey, 1, 0);
            table.Controls.Add(new Label { Text = GlobalStrings.Zusatztasten + ":", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            table.Controls.Add(modifiers, 1, 1);
            table.Controls.Add(new Label { Text = GlobalStrings.Anzahl + ":", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
            table.Controls.Add(nudCount, 1, 2);
            pnlData.Controls.Add(table);

            // The list of sendable keys is fixed, so it is filled once here, before LoadData
            // selects from it.
            cbKey.Items.AddRange(SendableKeys.GetValues().ToArray());
        }

        protected override void LoadData()
        {
            _item = new TItemDbAccess<ObjectItem>(CatalogueInfo).ReadItem(NameId, Transaction) ?? new ObjectItem { NameId = NameId };
            // A new or non-key item starts from the defaults of a new KeysData.
            _data = _item.IData as KeysData ?? new KeysData();

            // The list item is found by its Value. First throws InvalidOperationException when no
            // listed key matches, so the stored KeyValue must be one of SendableKeys.GetValues().
            cbKey.SelectedItem = cbKey.Items.Cast<SendableKeys>().First(k => k.Value == _data.KeyValue);
            // Each modifier is a flag of its own, so each check box tests its bit separately.
            chkShift.Checked = _data.HotKeyModifiers.HasFlag(VirtualKeys.ModifierKeys.Shift);
            chkCtrl.Checked = _data.HotKeyModifiers.HasFlag(VirtualKeys.ModifierKeys.Ctrl);
            chkAlt.Checked = _data.HotKeyModifiers.HasFlag(VirtualKeys.ModifierKeys.Alt);
            nudCount.Value = _data.Count;
        }

        protected override bool SaveData()
        {
            _data.KeyValue = ((SendableKeys)cbKey.SelectedItem).Value;
            // The modifiers are rebuilt from nothing on every save, so a modifier that is
            // unchecked is removed. For example, Ctrl and Alt checked gives Ctrl | Alt, and no box
            // checked gives 0.
            _data.HotKeyModifiers = (chkShift.Checked ? VirtualKeys.ModifierKeys.Shift : 0)
                | (chkCtrl.Checked ? VirtualKeys.ModifierKeys.Ctrl : 0)
                | (chkAlt.Checked ? VirtualKeys.ModifierKeys.Alt : 0);
            _data.Count = ProgramConfiguration.GetNumber(nudCount);
            _item.IData = _data;
            new TItemDbAccess<ObjectItem>(CatalogueInfo).SaveItem(_item);
            return true;
        }
    }
}
