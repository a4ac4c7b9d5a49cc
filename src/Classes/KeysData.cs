using TalvoVik.Classes._General;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Key press placeholder: sends KeyValue Count times with the given modifiers; the default is
    /// one plain ENTER.
    /// </summary>
    internal class KeysData : Data
    {
        public VirtualKeys.ModifierKeys HotKeyModifiers { get; set; }
        public SendableKeys.Keys KeyValue { get; set; }
        public int Count { get; set; }

        public KeysData() : base()
        {
            HotKeyModifiers = VirtualKeys.ModifierKeys.None;
            KeyValue = SendableKeys.Keys.ENTER;
            Count = 1;
        }
    }
}
