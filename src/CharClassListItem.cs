using TalvoVik.Classes._General;
using System.Windows.Forms;

namespace TalvoVik
{
    /// <summary>
    /// List view row that also carries the character class it stands for.
    /// </summary>
    public class CharClassListItem : ListViewItem
    {
        public CharClasses.Types CharClass { get; set; }

        public CharClassListItem(string caption) : base(caption)
        {
        }
    }
}
