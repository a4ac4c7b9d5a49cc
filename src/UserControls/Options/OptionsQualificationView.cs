using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Classes._Entry;

namespace TalvoVik.UserControls.Options
{
    /// <summary>
    /// Global exclusion rules: where no phrase expands, whatever its own rules say.
    /// </summary>
    public class OptionsQualificationView : UserControl, IOptionsQualificationView
    {
        private readonly QualificationView vwQualification = new QualificationView { Dock = DockStyle.Fill };

        public OptionsQualificationView()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            Controls.Add(vwQualification);
        }

        /// <summary>
        /// QualificationView builds new items from its rows, so the loaded list is not edited.
        /// </summary>
        public List<QualificationItem> QualificationItems
        {
            get => vwQualification.QualificationItems;
            set => vwQualification.QualificationItems = value;
        }
    }
}
