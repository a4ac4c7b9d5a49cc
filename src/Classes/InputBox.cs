using TalvoVik.Languages;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Builds a modal single-line text prompt in code.
    /// </summary>
    internal class InputBox
    {
        public struct Rect
        {
            public int Left;
            public int Top;
            public int Width;
            public int Height;
        }

        /// <summary>
        /// Client area is 400 by 100. The dialog is centred on rect, given in screen coordinates.
        /// Input always receives the text box contents, even when the dialog is cancelled.
        /// </summary>
        public static DialogResult ShowInputDialog(ref string input, string windowTitle, string labelCaption, Rect rect)
        {
            Size size = new Size(400, 100);
            Form inputBox = new Form();

            inputBox.Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            inputBox.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            inputBox.ClientSize = size;
            inputBox.Text = windowTitle;

            Label label = new Label();
            label.Size = new Size(size.Width - 10, 23);
            label.TextAlign = ContentAlignment.BottomLeft;
            label.Location = new Point(5, 5);
            label.Text = labelCaption;
            inputBox.Controls.Add(label);

            TextBox textBox = new TextBox();
            textBox.Size = new Size(size.Width - 10, 23);
            textBox.Location = new Point(5, 5 + 27);
            textBox.Text = input;
            inputBox.Controls.Add(textBox);

            Button okButton = new Button();
            okButton.DialogResult = DialogResult.OK;
            okButton.Name = "okButton";
            okButton.Size = new Size(75, textBox.Height);
            okButton.Text = "&OK";
            // Ends at 400 - 100 - 5 = 295, leaving a 5-pixel gap before the cancel button at 300.
            okButton.Location = new Point(size.Width - 100 - 80, 70);
            inputBox.Controls.Add(okButton);

            Button cancelButton = new Button();
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(95, textBox.Height);
            cancelButton.Text = "&" + GlobalStrings.Abbrechen;
            cancelButton.Location = new Point(size.Width - 100, 70);
            inputBox.Controls.Add(cancelButton);


            inputBox.AcceptButton = okButton;
            inputBox.CancelButton = cancelButton;

            // Example: for rect Left 0 and Width 1000 with a form width of 410, Left is (1000 -
            // 410) / 2 = 295.
            inputBox.Left = rect.Left + (rect.Width - inputBox.Width) / 2;
            inputBox.Top = rect.Top + (rect.Height - inputBox.Height) / 2;
            // Manual is required, or Windows Forms ignores the Left and Top values set above.
            inputBox.StartPosition = FormStartPosition.Manual;

            DialogResult result = inputBox.ShowDialog();
            input = textBox.Text;
            // A form shown modally is not disposed when it closes.
            inputBox.Dispose();

            return result;
        }
    }
}
