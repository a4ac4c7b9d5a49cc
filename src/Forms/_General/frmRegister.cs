/*
 * Runs a three-page registration wizard with one Next button. Each click on Next looks at which
 * page is on the panel and moves forward. From the start page it goes to the key page. From the
 * key page it passes the name and key to the licence manager and shows the outcome. From the
 * status page it closes. There is no way back to an earlier page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Languages;
using TalvoVik.UserControls;

namespace TalvoVik.Forms._General
{
    /// <summary>
    /// Registers the full version in three pages: what to register, the key, and the outcome. The
    /// key goes to the licence manager, which decides.
    /// </summary>
    public class frmRegister : Form
    {
        private readonly RegisterStartPageView vwStart = new RegisterStartPageView { Dock = DockStyle.Fill };
        private readonly RegisterKeyPageView vwKey = new RegisterKeyPageView { Dock = DockStyle.Fill };
        private readonly RegisterStatusPageView vwStatus = new RegisterStatusPageView { Dock = DockStyle.Fill };
        private readonly Button btnNext = new Button { Text = GlobalStrings.Weiter, AutoSize = true };
        private readonly Button btnCancel = new Button { Text = GlobalStrings.Abbrechen, AutoSize = true, DialogResult = DialogResult.Cancel };
        private readonly Panel pnlPage = new Panel { Dock = DockStyle.Fill, Padding = new Padding(10) };

        public frmRegister()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            Text = GlobalStrings.VollversionRegistrieren;
            ClientSize = new Size(460, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            CancelButton = btnCancel;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnNext);
            // The page panel is added before the bottom button bar, so the bar docks first and the
            // page fills the space that is left.
            Controls.Add(pnlPage);
            Controls.Add(buttons);

            // The start page is told whether a licence file is already present, judged by its
            // content being non-null.
            vwStart.SetUpgradableStatus(App.Instance.LManager.LicenceFileContent != null);
            ShowPage(vwStart);
            btnNext.Click += btnNext_Click;
        }

        /// <summary>
        /// Clear only takes the old page off the panel. The page views are fields, so they stay
        /// available to be shown again.
        /// </summary>
        private void ShowPage(Control page)
        {
            pnlPage.Controls.Clear();
            pnlPage.Controls.Add(page);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The current page is not tracked separately. It is whichever view is on the panel.
            if (pnlPage.Controls.Contains(vwStart))
            {
                ShowPage(vwKey);
            }
            else if (pnlPage.Controls.Contains(vwKey))
            {
                // The licence manager is called only once per dialog, since the status page has no
                // way back to the key page.
                bool success = App.Instance.LManager.Register(vwKey.GetName(), vwKey.GetKey());
                vwStatus.SetStatus(success ? RegisterStatusPageView.RegisterStatus.Success : RegisterStatusPageView.RegisterStatus.Failure);
                ShowPage(vwStatus);
                // After registering, Next becomes the close button and Cancel is hidden, so the
                // only way out is the OK result.
                btnNext.Text = GlobalStrings.Schließen;
                btnCancel.Visible = false;
            }
            else
            {
                // The dialog closes with OK whether registration succeeded or failed. The outcome
                // is only shown on the status page.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
