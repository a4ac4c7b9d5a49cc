/*
 * Builds a fixed-size modal about box in code: a top-to-bottom column of labels for the program
 * name, version and licence state, above a right-aligned Close button. The licence line comes from
 * GetLicenceState. It asks the licence manager whether the program is registered, and otherwise
 * counts the trial days from the creation time of the catalogue file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Languages;

namespace TalvoVik
{
    /// <summary>
    /// The about box: program name, version and licence state, with the trial days left while
    /// the program is not registered.
    /// </summary>
    public class frmAbout : Form
    {
        public frmAbout()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            Text = "Info";
            ClientSize = new Size(380, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;

            var btnClose = new Button { Text = GlobalStrings.Schließen, AutoSize = true, DialogResult = DialogResult.OK };
            // Enter and Escape both press Close, and its OK result ends the modal dialog.
            AcceptButton = CancelButton = btnClose;

            var lines = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, Padding = new Padding(12) };
            lines.Controls.Add(new Label { Text = App.cAppName, AutoSize = true, Font = new Font(Font.FontFamily, 14, FontStyle.Bold) });
            lines.Controls.Add(new Label { Text = "Version " + Application.ProductVersion, AutoSize = true });
            // A maximum width with zero height lets the auto-sized label wrap long licence text
            // onto further lines instead of growing past the form.
            lines.Controls.Add(new Label { Text = GetLicenceState(), AutoSize = true, MaximumSize = new Size(350, 0) });

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            buttons.Controls.Add(btnClose);
            // The fill panel is added before the bottom-docked one, so the button row is docked
            // first and the labels take the remaining space.
            Controls.Add(lines);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Counts the trial days as Program.Main does: from the creation time of Catalogues.json,
        /// or from today when it is missing.
        /// </summary>
        private static string GetLicenceState()
        {
            if (App.Instance.LManager.Valid)
            {
                return GlobalStrings.Registriert;
            }
            DateTime start = DateTime.Now;
            string fileName = Path.Combine(App.Instance.GetPath(App.Pathes.AppData), CataloguesData.FileName);
            if (File.Exists(fileName))
            {
                start = File.GetCreationTime(fileName);
            }
            // Under 30 days used, the remaining days are shown, e.g. 12 days used gives 18 left;
            // from 30 days on, the expiry message appears instead.
            int daysUsed = App.Instance.LManager.GetDaysUsed(App.cAppName, start, true);
            return GlobalStrings.Unregistriert + Environment.NewLine + (daysUsed < 30
                ? string.Format(GlobalStrings.EsVerbleibenNochTageZumTesten, 30 - daysUsed)
                : GlobalStrings.DerTestzeitraumIstAbgelaufenFürDen);
        }
    }
}
