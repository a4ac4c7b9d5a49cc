using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TalvoVik.Classes._General;

namespace TalvoVik.Forms
{
    /// <summary>
    /// Placement and captions shared by the popups that open while text is sent, and the numbers
    /// typed into dialogs and option pages.
    /// </summary>
    public static class ProgramConfiguration
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Puts the form at the caret, moved so that it stays on the caret's screen. A caret at the
        /// top-left origin (x below 20, y 0) is unknown: the form is then centred on the primary
        /// screen. Stays on top when the options say so.
        /// </summary>
        public static void AssignCaretPosition(Form form, Point caretPosition)
        {
            Rectangle area;
            Point location;
            if (caretPosition.X < 20 && caretPosition.Y == 0)
            {
                area = Screen.PrimaryScreen.WorkingArea;
                location = new Point(area.Left + (area.Width - form.Width) / 2, area.Top + (area.Height - form.Height) / 2);
            }
            else
            {
                area = Screen.FromPoint(caretPosition).WorkingArea;
                location = caretPosition;
            }

            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(
                Math.Max(area.Left, Math.Min(location.X, area.Right - form.Width)),
                Math.Max(area.Top, Math.Min(location.Y, area.Bottom - form.Height)));

            if (ProgramOptions.Instance.General.OutputFormsStayOnTop)
            {
                form.TopMost = true;
            }

            // A dialog opened while another program is in front takes the keyboard itself.
            if (form.Modal)
            {
                form.Shown += (o, e) =>
                {
                    try
                    {
                        SetForegroundWindow(form.Handle);
                    }
                    catch (TypeLoadException ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    }
                };
            }
        }

        /// <summary>
        /// The caption of an output form: the object's label, with '&amp;' shown as itself instead
        /// of marking a shortcut letter.
        /// </summary>
        public static string GetOutputLabelText(string label)
        {
            return (label ?? "").Replace("&", "&&");
        }

        /// <summary>
        /// The whole number shown in the box, kept within its range. Mono does not always take
        /// typed digits into Value, so the text is read.
        /// </summary>
        public static int GetNumber(NumericUpDown box)
        {
            return decimal.TryParse(box.Text, out decimal typed) ? (int)Math.Min(box.Maximum, Math.Max(box.Minimum, typed)) : (int)box.Value;
        }
    }
}
