using System;
using System.Windows.Forms;

namespace TalvoVik
{
    public enum ErrorDisplayType { ShowErrorMessage, DoNotShowErrorMessage }

    /// <summary>
    /// Flag bits from the low-level keyboard hook data. The injected bit tells synthetic keystrokes
    /// apart from real ones.
    /// </summary>
    [Flags]
    public enum KBDLLHOOKSTRUCTFlags : uint
    {
        /// <summary>
        /// Test the extended-key flag.
        /// </summary>
        LLKHF_EXTENDED = 0x01,

        /// <summary>
        /// Test the event-injected flag.
        /// </summary>
        LLKHF_INJECTED = 0x10,

        /// <summary>
        /// Test the ALT-key flag.
        /// </summary>
        LLKHF_ALTDOWN = 0x20,

        /// <summary>
        /// Test the key-up flag.
        /// </summary>
        LLKHF_UP = 0x80,
    }
    /// <summary>
    /// Handler for raw keyboard events that come from the hook.
    /// </summary>
    public delegate void RawKeyEventHandler(object sender, RawKeyEventArgs args);
}
