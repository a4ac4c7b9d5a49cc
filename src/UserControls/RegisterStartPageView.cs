using TalvoVik.Languages;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik.UserControls
{
    public partial class RegisterStartPageView : UserControl, IRegisterStartPageView
    {
        public RegisterStartPageView()
        {
            InitializeComponent();
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        }

        public void SetUpgradableStatus(bool upgradable)
        {
            // If upgradable, Upgrade is preselected. Otherwise it is disabled and Full Version is
            // checked, so GetUpgradeSelected returns false.
            if (upgradable)
            {
                rbtnUpgrade.Enabled = true;
                rbtnFullVersion.Text = GlobalStrings.VollversionErneutRegistrieren;
                rbtnUpgrade.Checked = true;
            }
            else
            {
                rbtnUpgrade.Enabled = false;
                rbtnFullVersion.Text = GlobalStrings.VollversionRegistrieren;
                rbtnFullVersion.Checked = true;

            }
        }

        public bool GetUpgradeSelected()
        {
            return rbtnUpgrade.Checked;
        }
    }
}
