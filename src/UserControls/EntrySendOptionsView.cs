using System;
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Languages;

namespace TalvoVik.UserControls
{
    /// <summary>
    /// A phrase's own send method. The method can be chosen only while the phrase overrides the
    /// program's send option.
    /// </summary>
    public class EntrySendOptionsView : UserControl, IEntrySendOptionsView
    {
        private readonly CheckBox chkOverride = new CheckBox { Text = GlobalStrings.SendeartDesProgrammsFürDiesePhraseÜberschreiben, AutoSize = true };
        private readonly ComboBox cbSendMethod = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };

        public EntrySendOptionsView()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);

            // The items follow the order of the enum, so an item's index is the method's value.
            foreach (SendOptions.SendMethods method in Enum.GetValues(typeof(SendOptions.SendMethods)))
            {
                cbSendMethod.Items.Add(method == SendOptions.SendMethods.ClipBoard ? GlobalStrings.ÜberDieZwischenablageEinfügen : GlobalStrings.AlsTastenanschlägeSenden);
            }
            cbSendMethod.SelectedIndex = 0;
            cbSendMethod.Enabled = false;
            chkOverride.CheckedChanged += (s, e) => cbSendMethod.Enabled = chkOverride.Checked;

            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, Padding = new Padding(6) };
            panel.Controls.AddRange(new Control[] { chkOverride, cbSendMethod });
            Controls.Add(panel);
        }

        public bool OverrideProgramOptions
        {
            get => chkOverride.Checked;
            set => chkOverride.Checked = value;
        }

        public SendOptions.SendMethods SendMethod
        {
            get => (SendOptions.SendMethods)cbSendMethod.SelectedIndex;
            set => cbSendMethod.SelectedIndex = (int)value;
        }
    }
}
