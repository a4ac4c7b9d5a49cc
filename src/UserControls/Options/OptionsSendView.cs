/*
 * Options page with two radio buttons for how expanded text is sent. SendMethod maps each radio
 * button to one SendMethods value, in both directions.
 */
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Languages;

namespace TalvoVik.UserControls.Options
{
    /// <summary>
    /// How expanded text is delivered: through the clipboard or as key strokes.
    /// </summary>
    public class OptionsSendView : UserControl, IOptionsSendView
    {
        private readonly RadioButton rbClipBoard = new RadioButton { Text = GlobalStrings.ÜberDieZwischenablageEinfügen, AutoSize = true };
        private readonly RadioButton rbSendKeys = new RadioButton { Text = GlobalStrings.AlsTastenanschlägeSenden, AutoSize = true };

        public OptionsSendView()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            panel.Controls.AddRange(new Control[] { rbClipBoard, rbSendKeys });
            Controls.Add(panel);
        }

        public SendOptions.SendMethods SendMethod
        {
            // Anything other than a checked clipboard button reads as SendKeys, including the case
            // where neither button is checked.
            get => rbClipBoard.Checked ? SendOptions.SendMethods.ClipBoard : SendOptions.SendMethods.SendKeys;
            set
            {
                // Both buttons are set explicitly. A value that is neither method leaves both
                // unchecked, and the getter then reports SendKeys.
                rbClipBoard.Checked = value == SendOptions.SendMethods.ClipBoard;
                rbSendKeys.Checked = value == SendOptions.SendMethods.SendKeys;
            }
        }
    }
}
