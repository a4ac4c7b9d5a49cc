/*
 * Shows one centred label that fills the page; SetStatus sets its text from the registration
 * outcome.
 */
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Languages;

namespace TalvoVik.UserControls
{
    /// <summary>
    /// Last page of the registration dialog: tells whether the key was accepted.
    /// </summary>
    public class RegisterStatusPageView : UserControl, IRegisterStatusPageView
    {
        public enum RegisterStatus
        {
            Success,
            Failure
        }

        private readonly Label lblStatus = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public RegisterStatusPageView()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            Controls.Add(lblStatus);
        }

        /// <summary>
        /// Success shows the registered caption and the success message joined by a colon; Failure,
        /// or any other value, shows only the failure message.
        /// </summary>
        public void SetStatus(RegisterStatus status)
        {
            lblStatus.Text = status == RegisterStatus.Success
                ? GlobalStrings.Registriert + ": " + GlobalStrings.RegistrierungErfolgreich
                : GlobalStrings.RegistrierungFehlgeschlagen;
        }
    }
}
