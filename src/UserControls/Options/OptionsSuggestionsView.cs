/*
 * Options page for the suggestion list: the minimum number of typed characters, the auto-close
 * time, and the key that opens the list. The key is held in a field and shown as text in a label.
 * It is picked through FormKeyReader or reset to none. Every change to the key goes through the
 * ActivationKey setter, which keeps the field and the label in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Forms;
using TalvoVik.Languages;

namespace TalvoVik.UserControls.Options
{
    /// <summary>
    /// Suggestion list settings: minimum typed length, auto-close time and the activation key.
    /// Keys.None and Keys.Sleep stand for no key.
    /// </summary>
    public class OptionsSuggestionsView : UserControl, IOptionsSuggestionsView
    {
        private readonly NumericUpDown nudMinNumberOfCharacters = new NumericUpDown { Minimum = 1, Maximum = 100, Width = 60 };
        private readonly NumericUpDown nudAutoCloseAfterXSeconds = new NumericUpDown { Minimum = 1, Maximum = 3600, Width = 60 };
        private readonly Label lblKey = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
        private readonly Button btnSelectKey = new Button { Text = GlobalStrings.TasteWählen + "...", AutoSize = true };
        private readonly Button btnResetKey = new Button { Text = GlobalStrings.Keine, AutoSize = true };
        /// <summary>
        /// Holds the chosen key. The label only shows a description of it, so this field is the
        /// value that is read back.
        /// </summary>
        private Keys _activationKey;

        public OptionsSuggestionsView()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            // There are no column styles, so both columns size by the table's default rules.
            var table = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
            table.Controls.Add(NewLabel(GlobalStrings.MindestanzahlGetippterZeichen), 0, 0);
            table.Controls.Add(nudMinNumberOfCharacters, 1, 0);
            table.Controls.Add(NewLabel(GlobalStrings.AutomatischSchließenNachSekunden), 0, 1);
            table.Controls.Add(nudAutoCloseAfterXSeconds, 1, 1);
            table.Controls.Add(NewLabel(GlobalStrings.TasteZumÖffnenDerVorschläge), 0, 2);
            var keyPanel = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            keyPanel.Controls.AddRange(new Control[] { lblKey, btnSelectKey, btnResetKey });
            // The key and its buttons get a row of their own, so the buttons are not cut off.
            table.Controls.Add(keyPanel, 0, 3);
            table.SetColumnSpan(keyPanel, 2);
            Controls.Add(table);

            btnSelectKey.Click += btnSelectKey_Click;
            // Resetting stores Keys.None, which the label then shows as no key.
            btnResetKey.Click += (sender, e) => ActivationKey = Keys.None;
        }

        private static Label NewLabel(string text)
        {
            return new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left };
        }

        public int MinNumberOfCharacters
        {
            // Both limits are 1 to 100 characters and 1 to 3600 seconds. A setter given a value
            // outside its range makes NumericUpDown throw ArgumentOutOfRangeException.
            get => ProgramConfiguration.GetNumber(nudMinNumberOfCharacters);
            set => nudMinNumberOfCharacters.Value = value;
        }

        public int AutoCloseAfterXSeconds
        {
            get => ProgramConfiguration.GetNumber(nudAutoCloseAfterXSeconds);
            set => nudAutoCloseAfterXSeconds.Value = value;
        }

        public Keys ActivationKey
        {
            get => _activationKey;
            set
            {
                _activationKey = value;
                // Keys.None and Keys.Sleep both show as no key. Any other key gets its text from
                // VirtualKeys.GetDescription.
                lblKey.Text = value == Keys.None || value == Keys.Sleep ? GlobalStrings.Keine : VirtualKeys.GetDescription(value);
            }
        }

        private void btnSelectKey_Click(object sender, EventArgs e)
        {
            // The reader is told it is choosing a suggestion key and is disposed after it closes.
            using (var f = new FormKeyReader { Usage = FormKeyReader.Usages.Suggestion })
            {
                // A cancelled dialog keeps the previous key.
                if (f.ShowDialog() == DialogResult.OK)
                {
                    ActivationKey = f.PressedKey;
                }
            }
        }
    }
}
