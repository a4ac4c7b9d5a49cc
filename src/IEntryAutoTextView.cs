using TalvoVik.Classes._Entry;
using System.Windows.Forms;

namespace TalvoVik
{
    /// <summary>
    /// The fields that the auto-text entry editor reads and writes.
    /// </summary>
    public interface IEntryAutoTextView
    {
        string Description { get; set; }
        string EntryComment { get; set; }
        string AutoText { get; set; }
        AutoTextLimiters Limiters { get; set; }
        bool CaseSensitive { get; set; }
        VirtualKeys.ModifierKeys HotKeyModifiers { get; set; }
        Keys HotKeyValue { get; set; }
    }
}
