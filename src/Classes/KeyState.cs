using TalvoVik.Classes._General;
using System.Windows.Forms;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Captures which modifiers were held with a key, either from a WinForms key event or from
    /// explicit flags.
    /// </summary>
    public class KeyState
    {
        public bool Shift { get; set; }
        public bool Control { get; set; }
        public bool Alt { get; set; }
        public Keys KeyCode { get; set; }

        public KeyState(KeyEventArgs e)
        {
            this.Shift = e.Shift;
            this.Control = e.Control;
            this.Alt = e.Alt;
            this.KeyCode = e.KeyCode;
        }

        public KeyState(bool hasShiftFlag, bool hasControlFlag, bool hasAltFlag, Keys keyCode)
        {
            this.Shift = hasShiftFlag;
            this.Control = hasControlFlag;
            this.Alt = hasAltFlag;
            this.KeyCode = keyCode;
        }

        /// <summary>
        /// Folds the three booleans into one flags value; with no modifier held the result stays
        /// None.
        /// </summary>
        public VirtualKeys.ModifierKeys GetKeyState()
        {
            VirtualKeys.ModifierKeys modifierKeys = VirtualKeys.ModifierKeys.None;

            if (Shift)
            {
                modifierKeys |= VirtualKeys.ModifierKeys.Shift;
            }

            if (Control)
            {
                modifierKeys |= VirtualKeys.ModifierKeys.Ctrl;
            }

            if (Alt)
            {
                modifierKeys |= VirtualKeys.ModifierKeys.Alt;
            }

            return modifierKeys;
        }

        /// <summary>
        /// Lists each held modifier between bars and then the key, e.g. Shift and Ctrl with A gives
        /// "| Shift | Ctrl |  + 'A'".
        /// </summary>
        public override string ToString()
        {
            string s = "| ";

            if (Shift)
            {
                s += VirtualKeys.ModifierKeys.Shift.ToString() + " | ";
            }

            if (Control)
            {
                s += VirtualKeys.ModifierKeys.Ctrl.ToString() + " | ";
            }

            if (Alt)
            {
                s += VirtualKeys.ModifierKeys.Alt.ToString() + " | ";
            }
            s += " + '" + KeyCode.ToString() + "'";
            return s;
        }
    }

}
