/*
 * Supplies what the hotkey and suggestion-key settings need about keyboard keys: modifier flags, a
 * localised display name for each usable key, and how many characters a key press adds to the
 * typed text. GetDescription first tests the letter, function-key, digit and number-pad ranges,
 * then falls back to a lookup table. GetKeyLength reuses GetDescription to decide whether an OEM
 * punctuation key counts. VirtualKey lists the raw codes of the character keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Languages;

namespace TalvoVik
{
    /// <summary>
    /// Hotkey modifiers and the localised names of the keys a hotkey or the suggestion key may use.
    /// </summary>
    public static class VirtualKeys
    {
        /// <summary>
        /// The flags combine by bitwise OR, so Ctrl plus Alt is 6; None is 0 and means no modifier
        /// is held.
        /// </summary>
        [Flags]
        public enum ModifierKeys
        {
            None = 0,
            Shift = 1,
            Ctrl = 2,
            Alt = 4
        }

        /// <summary>
        /// Names are stored as functions, so the localised text is read on each GetDescription call
        /// rather than once when the class loads. Each key may appear only once, because the
        /// initializer's Add throws on a duplicate key and the type could then not be initialised.
        /// </summary>
        private static readonly Dictionary<Keys, Func<string>> _names = new Dictionary<Keys, Func<string>>
        {
            { Keys.Space, () => GlobalStrings.Leertaste }, { Keys.Tab, () => GlobalStrings.Tabulator },
            { Keys.Return, () => GlobalStrings.Enter }, { Keys.Escape, () => GlobalStrings.Escape },
            { Keys.Back, () => GlobalStrings.ZurückTaste }, { Keys.Delete, () => GlobalStrings.EntfTaste },
            { Keys.Insert, () => GlobalStrings.EinfügenTaste }, { Keys.Home, () => GlobalStrings.Pos1 },
            { Keys.End, () => GlobalStrings.Ende }, { Keys.PageUp, () => GlobalStrings.BildAuf },
            { Keys.PageDown, () => GlobalStrings.BildAb }, { Keys.Left, () => GlobalStrings.NachLinks },
            { Keys.Right, () => GlobalStrings.NachRechts }, { Keys.Up, () => GlobalStrings.NachOben },
            { Keys.Down, () => GlobalStrings.NachUnten }, { Keys.PrintScreen, () => GlobalStrings.DruckTaste },
            { Keys.Pause, () => GlobalStrings.Pause }, { Keys.CapsLock, () => GlobalStrings.Feststelltaste },
            { Keys.NumLock, () => GlobalStrings.NumTaste }, { Keys.Scroll, () => GlobalStrings.RollenTaste },
            { Keys.ShiftKey, () => GlobalStrings.Umschalttaste }, { Keys.LShiftKey, () => GlobalStrings.UmschalttasteLinks },
            { Keys.RShiftKey, () => GlobalStrings.UmschalttasteRechts }, { Keys.ControlKey, () => GlobalStrings.Strg },
            { Keys.LControlKey, () => GlobalStrings.StrgLinks }, { Keys.RControlKey, () => GlobalStrings.StrgRechts },
            { Keys.Menu, () => GlobalStrings.Alt }, { Keys.LMenu, () => GlobalStrings.AltLinks },
            { Keys.RMenu, () => GlobalStrings.AltRechts }, { Keys.LWin, () => GlobalStrings.WindowsLinks },
            { Keys.RWin, () => GlobalStrings.WindowsRechts }, { Keys.Apps, () => GlobalStrings.Anwendungstaste },
            { Keys.Help, () => GlobalStrings.HilfeTaste }, { Keys.BrowserBack, () => GlobalStrings.BrowserZurück },
            { Keys.BrowserForward, () => GlobalStrings.BrowserVor }, { Keys.BrowserRefresh, () => GlobalStrings.BrowserAktualisieren },
            { Keys.BrowserStop, () => GlobalStrings.BrowserStopp }, { Keys.BrowserSearch, () => GlobalStrings.BrowserSuche },
            { Keys.BrowserFavorites, () => GlobalStrings.BrowserFavoriten }, { Keys.BrowserHome, () => GlobalStrings.BrowserHome },
            { Keys.VolumeMute, () => GlobalStrings.StummTaste }, { Keys.VolumeDown, () => GlobalStrings.LeiserTaste },
            { Keys.VolumeUp, () => GlobalStrings.LauterTaste }, { Keys.MediaNextTrack, () => GlobalStrings.NächsterTitel },
            { Keys.MediaPreviousTrack, () => GlobalStrings.VorherigerTitel }, { Keys.MediaStop, () => GlobalStrings.Stopp },
            { Keys.MediaPlayPause, () => GlobalStrings.Play }, { Keys.LaunchMail, () => GlobalStrings.EMailTaste },
            { Keys.LaunchApplication1, () => GlobalStrings.Anwendung1Starten }, { Keys.LaunchApplication2, () => GlobalStrings.Anwendung2Starten },
            { Keys.Multiply, () => GlobalStrings.Nummernblock + " *" }, { Keys.Add, () => GlobalStrings.Nummernblock + " +" },
            { Keys.Subtract, () => GlobalStrings.Nummernblock + " -" }, { Keys.Divide, () => GlobalStrings.Nummernblock + " /" },
            { Keys.Decimal, () => GlobalStrings.Nummernblock + " ," }, { Keys.Oemcomma, () => "," }, { Keys.OemPeriod, () => "." },
            { Keys.OemMinus, () => "-" }, { Keys.Oemplus, () => "+" }, { Keys.Oem1, () => ";" }, { Keys.Oem2, () => "/" },
            { Keys.Oem3, () => "`" }, { Keys.Oem4, () => "[" }, { Keys.Oem5, () => "\\" }, { Keys.Oem6, () => "]" },
            { Keys.Oem7, () => "'" }, { Keys.Oem102, () => "<" }
        };

        /// <summary>
        /// The localised name of a key; empty for a key that cannot be used.
        /// </summary>
        public static string GetDescription(Keys key)
        {
            // Letters and function keys show their enum name as it is, e.g. Keys.F5 gives F5.
            if (key >= Keys.A && key <= Keys.Z || key >= Keys.F1 && key <= Keys.F24)
                return key.ToString();
            // Subtracting the enum values gives the digit itself: Keys.D7 minus Keys.D0 is 7,
            // shown as 7 rather than as the enum name D7.
            if (key >= Keys.D0 && key <= Keys.D9)
                return (key - Keys.D0).ToString();
            // Number-pad digits get the localised number-pad word as a prefix, e.g. NumPad3 gives
            // that word, a space and 3.
            if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
                return GlobalStrings.Nummernblock + " " + (key - Keys.NumPad0);
            // Any key that is neither in a range nor in the table gets an empty string, including
            // a Keys value that carries modifier bits.
            return _names.TryGetValue(key, out var name) ? name() : "";
        }

        /// <summary>
        /// How many characters the key types into the text: 0 with Ctrl or Alt held and for keys
        /// that type nothing.
        /// </summary>
        public static int GetKeyLength(KeyState keyState)
        {
            Keys key = keyState.KeyCode;
            if (keyState.Control || keyState.Alt)
                return 0;
            // Enter adds a whole line break, which is two characters where Environment.NewLine is
            // \r\n, as on Windows.
            if (key == Keys.Return)
                return Environment.NewLine.Length;
            // && binds tighter than ||, so each range test stands on its own. The number-pad range
            // runs from NumPad0 through Divide, which covers the digits and the operator keys but
            // leaves out Separator. An OEM key counts only when GetDescription gives it a name, so
            // unnamed codes between Oem1 and Oem102 count as 0.
            if (key == Keys.Tab || key == Keys.Space || key >= Keys.A && key <= Keys.Z || key >= Keys.D0 && key <= Keys.D9
                || key >= Keys.NumPad0 && key <= Keys.Divide && key != Keys.Separator || key >= Keys.Oem1 && key <= Keys.Oem102 && GetDescription(key) != "")
                return 1;
            return 0;
        }
    }

    /// <summary>
    /// Windows virtual-key codes of the keys that type a character.
    /// </summary>
    public enum VirtualKey : uint
    {
        /// <summary>
        /// A member without a value is one more than the member before it, e.g. D1 is 0x31 and
        /// Divide is 0x6F. Where the codes have a gap, a new explicit value restarts the count, as
        /// at Oem4 and Oem102.
        /// </summary>
        Space = 0x20,
        D0 = 0x30, D1, D2, D3, D4, D5, D6, D7, D8, D9,
        A = 0x41, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        NumPad0 = 0x60, NumPad1, NumPad2, NumPad3, NumPad4, NumPad5, NumPad6, NumPad7, NumPad8, NumPad9,
        Multiply, Add, Separator, Subtract, Decimal, Divide,
        Oem1 = 0xBA, OemPlus, OemComma, OemMinus, OemPeriod, Oem2, Oem3,
        Oem4 = 0xDB, Oem5, Oem6, Oem7,
        Oem102 = 0xE2
    }
}
