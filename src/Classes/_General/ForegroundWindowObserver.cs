using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using TalvoVik.Classes._Entry;

namespace TalvoVik.Classes._General
{
    /// <summary>
    /// Knows the window in front (handle, title, program path, read through user32), remembers the
    /// window text goes to while a popup is open, and applies the exclusion rules to entries.
    /// Errors from user32 are logged and give 0 or "" instead.
    /// </summary>
    public class ForegroundWindowObserver
    {
        public static readonly ForegroundWindowObserver Instance = new ForegroundWindowObserver();

        /// <summary>
        /// The window focus is given back to after a popup; -1 means none.
        /// </summary>
        public int PreservedWindowHandle { get; set; } = -1;
        public string PreservedExecutablePath { get; set; } = "";

        /// <summary>
        /// The window in front at the last UpdateActiveWindowHandle.
        /// </summary>
        public int LastActiveWindowHandle { get; private set; } = -1;
        public string LastActiveExecutablePath { get; private set; } = "";

        // The program of a window never changes, so its path is looked up once per handle.
        private int _pathHandle = -1;
        private string _path = "";

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetWindowTextLengthW")]
        private static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetWindowTextW", CharSet = CharSet.Unicode)]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int maxCount);

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);

        public static string GetActiveWindowTitle()
        {
            return GetWindowTitle(GetActiveHandle());
        }

        public bool GetActiveWindowHandleChanged()
        {
            return GetActiveHandle() != LastActiveWindowHandle;
        }

        public void UpdateActiveWindowHandle()
        {
            LastActiveWindowHandle = GetActiveHandle();
            LastActiveExecutablePath = GetExecutablePath(LastActiveWindowHandle);
        }

        public string GetActiveExecutablePath()
        {
            return GetExecutablePath(GetActiveHandle());
        }

        /// <summary>
        /// Brings the preserved window to the front and gives it the keyboard. It is activated
        /// even when it seems in front already: a window only under the pointer (X without a
        /// window manager) is not active, and keys sent to it are lost.
        /// </summary>
        public void EnsurePreservedWindowIsStillTopMost()
        {
            if (PreservedWindowHandle != -1)
            {
                Call(() => SetForegroundWindow(new IntPtr(PreservedWindowHandle)), false);
            }
        }

        /// <summary>
        /// Applies the global rules and those of the entry and all its parents to the window in
        /// front: a rule whose path or title condition matches excludes the entry.
        /// </summary>
        public bool GetIsEntryValidForCurrentApp(EntryCache entryCache, Entry entry)
        {
            var items = new List<QualificationItem>(ProgramOptions.Instance.QualificationItems);
            var current = entry;
            items.AddRange(current.QualificationItems);
            while (current.ParentId != current.Id
                && current.ParentId >= 0
                && entryCache.UnfilteredDict.ContainsKey(current.ParentId))
            {
                current = entryCache.UnfilteredDict[current.ParentId];
                items.AddRange(current.QualificationItems);
            }

            // Without any rule value the window need not be asked for.
            if (items.All(i => string.IsNullOrEmpty(i.ExecutablePathItem.Value) && string.IsNullOrEmpty(i.WindowTitleItem.Value)))
            {
                return true;
            }

            var handle = GetActiveHandle();
            var title = GetWindowTitle(handle);
            var path = GetExecutablePath(handle);
            return items.All(i => i.GetIsValid(path, title));
        }

        private static int GetActiveHandle()
        {
            return Call(() => GetForegroundWindow().ToInt32(), 0);
        }

        private static string GetWindowTitle(int handle)
        {
            return Call(() =>
            {
                var text = new StringBuilder(GetWindowTextLength(new IntPtr(handle)) + 1);
                GetWindowText(new IntPtr(handle), text, text.Capacity);
                return text.ToString();
            }, "");
        }

        private string GetExecutablePath(int handle)
        {
            if (handle != _pathHandle)
            {
                _pathHandle = handle;
                _path = Call(() =>
                {
                    GetWindowThreadProcessId(new IntPtr(handle), out var processId);
                    if (processId == 0)
                    {
                        return "";
                    }
                    using (var process = Process.GetProcessById((int)processId))
                    {
                        return process.MainModule.FileName;
                    }
                }, "");
            }
            return _path;
        }

        private static T Call<T>(Func<T> call, T fallback)
        {
            try
            {
                return call();
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e));
                return fallback;
            }
        }
    }
}
