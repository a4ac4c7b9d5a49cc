using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TalvoVik.Cache
{
    public class KeyboardCache
    {
        // Determine character of the given virtual key and keyboard state
        // Sets the lastIsDead flag for dead keys.
        [DllImport("user32.dll")]
        public static extern int ToUnicode(
          uint virtualKeyCode, uint scanCode, byte[] keyboardState,
          [Out,
           MarshalAs(UnmanagedType.LPWStr, SizeConst = 64)]
          StringBuilder receivingBuffer,
          int bufferSize, uint flags);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int ToUnicodeEx(
            uint wVirtKey,
            uint wScanCode,
            byte[] lpKeyState,
            [Out, MarshalAs(UnmanagedType.LPWStr, SizeConst = 64)]
                StringBuilder pwszBuff,
            int cchBuff,
            uint wFlags,
            IntPtr dwhkl);

        [DllImport("User32.dll")]
        private static extern bool GetKeyboardState(byte[] lpKeyState);

        // Claims a virtual-key code and maps it into a scan code
        [DllImport("User32.dll")]
        private static extern uint MapVirtualKeyEx(uint uCode, uint uMapType, IntPtr dwhkl);

        //Indicates shift state
        public static bool ShiftPressed = false;

        // Cached values for detecting double strokes of dead keys
        private static uint lastVKCode = 0;
        private static uint lastScanCode = 0;
        private static byte[] lastKeyState = new byte[256];
        private static bool lastIsDead = false;

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern IntPtr GetKeyboardLayout(uint dwLayout);

        /// <summary>
        /// Walks every VirtualKey value through ToUnicodeEx with the current thread's layout and
        /// returns the text of the last key that produced characters, or "" if none did. Any
        /// exception is logged and swallowed, so callers never see one.
        /// </summary>
        public static string VKCodeToString()
        {
            string retValue = "";
            try
            {
                StringBuilder sb = new StringBuilder(256);
                byte[] keyState = new byte[256];
                bool isDead = false;
                // Layout 0 means the calling thread's layout, so the result follows the layout
                // active on this thread.
                IntPtr hkl = GetKeyboardLayout(0);

                foreach (var item in Enum.GetValues(typeof(VirtualKey)))
                {
                    uint virtualKey = (uint)(VirtualKey)item;
                    uint scanCode = MapVirtualKeyEx(virtualKey, 0, hkl);

                    // Only the Shift byte of the key state is ever set; every other key reads as
                    // up, so Ctrl and AltGr combinations are never translated.
                    if (ShiftPressed)
                    {
                        keyState[16] |= 0x80; // VK_SHIFT
                    }
                    else
                        keyState[16] = 0x0; // VK_SHIFT

                    int result = ToUnicodeEx(virtualKey, scanCode, keyState, sb, sb.Capacity, 0, hkl);

                    switch (result)
                    {
                        // A result of -1 marks a dead key. The pending dead state is flushed at
                        // once so it does not merge with the next key translated.
                        case -1:
                            isDead = true;
                            ClearKeyboardBuffer(virtualKey, scanCode, hkl);
                            break;
                        case 1:
                            retValue = sb[0].ToString();
                            break;
                        case 2:
                            // A result of 2 means two UTF-16 units, for example a surrogate pair
                            // or an unconsumed dead key plus a base char; both units are kept.
                            retValue = sb.ToString().Substring(0, 2);
                            break;
                    }
                    #region unicorn double-key-dead stroke prevention
                    // Check for dead key
                    if (lastVKCode != 0 && lastIsDead)
                    {
                        // First dead key stroke leaves a state in the driver
                        // Have to put the keyboard back into its original state, again using ToUnicodeEx API
                        StringBuilder sb2 = new StringBuilder(5);
                        // Replays the previous dead key so the driver's dead state is restored
                        // after translating this key.
                        ToUnicodeEx(lastVKCode, lastScanCode, lastKeyState, sb2, sb2.Capacity, 0, hkl);

                        // This second call resets the keystate
                        // If return string IS valid, simply store it
                        if (!string.IsNullOrEmpty(retValue))
                        {
                            // The saved dead key is cleared only once a non-empty result exists,
                            // so a dead key followed by nothing keeps it for the next call.
                            lastVKCode = 0;
                            lastIsDead = false;
                        }
                        // The loop ends early here, so the keys after this one are not visited.
                        return retValue;
                    }
                    #endregion

                    #region unicorn double-key-dead stroke prevention
                    // Save current virtual key code information (for subsequent calls)
                    lastScanCode = scanCode;
                    lastVKCode = virtualKey;
                    lastIsDead = isDead;
                    // The key state is cloned because keyState is reused and changed on later
                    // iterations.
                    lastKeyState = (byte[])keyState.Clone();
                    #endregion
                }

            }
            catch (Exception ex)
            {
                Classes._General.ErrorLog.Instance.Add(new Classes._General.ErrorLogItem(ex));
            }

            return retValue;
        }

        /// <summary>
        /// Repeats the translation with an all-up key state until the result is no longer negative,
        /// which flushes the dead-key state held by the driver.
        /// </summary>
        private static void ClearKeyboardBuffer(uint vk, uint sc, IntPtr hkl)
        {
            StringBuilder sb = new StringBuilder(10);

            int rc;
            do
            {
                byte[] lpKeyStateNull = new byte[256];
                rc = ToUnicodeEx(vk, sc, lpKeyStateNull, sb, sb.Capacity, 0, hkl);
            } while (rc < 0);
        }
    }
}
