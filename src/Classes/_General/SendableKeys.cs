using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalvoVik.Classes._General
{
    /// <summary>
    /// A picker item for a key that can be sent. Inside this class, Keys means the nested enum, not
    /// System.Windows.Forms.Keys.
    /// </summary>
    public class SendableKeys
    {
        /// <summary>
        /// The member names spell the Windows Forms SendKeys key codes, such as ENTER or PGDN, so
        /// keep their spelling.
        /// </summary>
        public enum Keys
        {
            BACKSPACE,
            BREAK,
            CAPSLOCK,
            DELETE,
            DOWN,
            END,
            ENTER,
            ESC,
            HELP,
            HOME,
            INSERT,
            LEFT,
            NUMLOCK,
            PGDN,
            PGUP,
            RIGHT,
            SCROLLLOCK,
            TAB,
            UP,
            F1,
            F2,
            F3,
            F4,
            F5,
            F6,
            F7,
            F8,
            F9,
            F10,
            F11,
            F12,
            F13,
            F14,
            F15,
            F16,
            ADD,
            SUBTRACT,
            MULTIPLY,
            DIVIDE,
        }

        public const string ValueMember = "Value";
        public const string DisplayMember = "Display";
        public const Keys DefaultValue = Keys.ENTER;

        public Keys Value { get; set; }
        public string Display { get; set; }

        /// <summary>
        /// Keys whose description is blank are left out. A new member without a case in
        /// GetDescription never appears in pickers. Items follow declaration order.
        /// </summary>
        public static List<SendableKeys> GetValues()
        {
            var result = new List<SendableKeys>();

            foreach (Keys value in Enum.GetValues(typeof(Keys)))
            {
                if (!string.IsNullOrWhiteSpace(GetDescription(value)))
                {
                    result.Add(new SendableKeys() { Value = value, Display = GetDescription(value) });
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null for members without a case. Numeric keypad keys get the localized keypad
        /// word plus the operator, for example "&lt;keypad&gt; +".
        /// </summary>
        public static string GetDescription(Keys key)
        {
            switch (key)
            {
                case Keys.ADD:
                    return Languages.GlobalStrings.Nummernblock + " +";
                case Keys.SUBTRACT:
                    return Languages.GlobalStrings.Nummernblock + " -";
                case Keys.DIVIDE:
                    return Languages.GlobalStrings.Nummernblock + " /";
                case Keys.MULTIPLY:
                    return Languages.GlobalStrings.Nummernblock + " *";
                case Keys.F1:
                case Keys.F2:
                case Keys.F3:
                case Keys.F4:
                case Keys.F5:
                case Keys.F6:
                case Keys.F7:
                case Keys.F8:
                case Keys.F9:
                case Keys.F10:
                case Keys.F11:
                case Keys.F12:
                case Keys.F13:
                case Keys.F14:
                case Keys.F15:
                case Keys.F16:
                    // Function keys show their member name, for example "F5", without
                    // localization.
                    return Enum.GetName(typeof(Keys), key);
                case Keys.UP:
                    return Languages.GlobalStrings.NachOben;
                case Keys.DOWN:
                    return Languages.GlobalStrings.NachUnten;
                case Keys.LEFT:
                    return Languages.GlobalStrings.NachLinks;
                case Keys.RIGHT:
                    return Languages.GlobalStrings.NachRechts;
                case Keys.PGUP:
                    return Languages.GlobalStrings.BildAuf;
                case Keys.PGDN:
                    return Languages.GlobalStrings.BildAb;
                case Keys.HOME:
                    return Languages.GlobalStrings.Pos1;
                case Keys.END:
                    return Languages.GlobalStrings.Ende;
                case Keys.BACKSPACE:
                    return Languages.GlobalStrings.ZurückTaste;
                case Keys.TAB:
                    return Languages.GlobalStrings.Tab;
                case Keys.ESC:
                    return Languages.GlobalStrings.Escape;
                case Keys.ENTER:
                    return Languages.GlobalStrings.Enter;
                case Keys.BREAK:
                    return Languages.GlobalStrings.Pause;
                case Keys.CAPSLOCK:
                    return Languages.GlobalStrings.Feststelltaste;
                case Keys.NUMLOCK:
                    return Languages.GlobalStrings.NumTaste;
                case Keys.SCROLLLOCK:
                    return Languages.GlobalStrings.RollenTaste;
                case Keys.INSERT:
                    return Languages.GlobalStrings.EinfügenTaste;
                case Keys.DELETE:
                    return Languages.GlobalStrings.EntfTaste;
                case Keys.HELP:
                    return Languages.GlobalStrings.HilfeTaste;
                default:
                    return null;
            }
        }
    }
}
