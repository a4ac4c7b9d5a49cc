using TalvoVik.Classes._General;
using TalvoVik.Forms.Selection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Key = System.Windows.Input.Key;

namespace TalvoVik.Classes.AutoText
{
    /// <summary>
    /// Runs the suggestion popup: showing it, hiding it when focus moves elsewhere, rebuilding it
    /// after a pick, and finding matching entries.
    /// </summary>
    public class AutoTextSuggestions
    {
        public enum MatchTypes { Content, Name, Both, Inherited };

        public enum StartIndexTypes { Custom, Inherited };

        public enum UsagePermission { Yes, No, Inherited }

        private frmSuggestions _frmSuggestions;

        private Timer _checkFocusChangedTimer;

        private bool _hasFocus;

        public bool FormVisible
        {
            get { return _frmSuggestions?.Visible ?? false; }
        }

        public _Entry.AutoTextMatchInfo SelectedMatchInfo { get; private set; }

        public EventHandler OnReset { get; set; }
        public EventHandler OnEntrySelected { get; set; }
        public EventHandler OnEscapePressed { get; set; }

        public int MatchedCharacters { get; set; }

        private string _lastTypedKeys = "";

        public AutoTextSuggestions()
        {
            _checkFocusChangedTimer = new Timer
            {
                Interval = 50,
                Enabled = false
            };
            _checkFocusChangedTimer.Tick += OnFocusChangedTimer;

            RecreateForm();
        }

        public bool GetHasFocus()
        {
            return _hasFocus;
        }

        public void RemoveFocus()
        {
            RecreateForm();
        }

        public void ShowForm()
        {
	        // No popup opens without a caret, and none opens while one is already shown.
	        if (FormVisible || !CaretPosCalculator.GetHasCaret()) return;
	        // The count starts at the minimum, because the popup only opens once that many
	        // characters have been typed.
	        MatchedCharacters = ProgramOptions.Instance.Suggestions.MinNumberOfCharacters;
	        _frmSuggestions.CaretPosition = CaretPosCalculator.GetCaretPosition();
	        CaretPosCalculator.Instance.StoreCurrentCaretPos();
            // Saves the target window, so focus can be given back to it after the popup closes.
            ForegroundWindowObserver.Instance.PreservedWindowHandle = ForegroundWindowObserver.Instance.LastActiveWindowHandle;
            ForegroundWindowObserver.Instance.PreservedExecutablePath = ForegroundWindowObserver.Instance.LastActiveExecutablePath;
            _frmSuggestions.Show();
        }

        public void FocusForm()
        {
            _frmSuggestions.Activate();
        }

        public void HideForm()
        {
            if (FormVisible)
            {
                _frmSuggestions?.Hide();
            }
        }

        public void UpdateMatches(List<_Entry.AutoTextMatchInfo> matches, string typedKeys)
        {
            // The same typed text is ignored, so the count and the list only change when the input
            // changes.
            if (_lastTypedKeys != typedKeys)
            {
                MatchedCharacters++;
                _lastTypedKeys = typedKeys;
                _frmSuggestions.CaretPosition = CaretPosCalculator.GetCaretPosition();
                _frmSuggestions.UpdateMatches(matches);
            }
        }

        /// <summary>
        /// Hides the popup once some window other than the target or the popup itself comes to the
        /// front.
        /// </summary>
        private void OnFocusChangedTimer(object sender, EventArgs e)
        {
            if (FormVisible)
            {
                if (ForegroundWindowObserver.Instance.PreservedWindowHandle != GetForegroundWindow().ToInt32())
                {
                    if (GetForegroundWindow().ToInt32() != _frmSuggestions.Handle.ToInt32())
                    {
                        HideForm();
                    }
                }
            }
        }

        private void Reset()
        {
            OnReset?.Invoke(this, EventArgs.Empty);
            _lastTypedKeys = "";
        }

        /// <summary>
        /// Builds a new form instead of reusing the old one, so handlers and state from an earlier
        /// session are gone. The target window is brought back to the front first.
        /// </summary>
        public void RecreateForm()
        {
            Reset();
            // Blocks the UI thread for 100 ms on every rebuild.
            System.Threading.Thread.Sleep(100);

            HideForm();

            _frmSuggestions?.Close();

            if (ForegroundWindowObserver.Instance.PreservedWindowHandle != -1)
            {
                SetForegroundWindow(ForegroundWindowObserver.Instance.PreservedWindowHandle);
            }

            _frmSuggestions = new frmSuggestions();
            HideForm();
            _frmSuggestions.VisibleChanged += (o, e) => VisibleStatusChanged();
            _frmSuggestions.Activated += (o, e) => SetFocusStatus(true);
            _frmSuggestions.Deactivate += (o, e) => SetFocusStatus(false);

            _frmSuggestions.OnEscapePressed += (o, e) =>
            {
                OnEscapePressed?.Invoke(this, EventArgs.Empty);
            };

            _frmSuggestions.OnEntrySelected += (o, e) =>
            {
                // The selection is read before the rebuild throws the form away.
                SelectedMatchInfo = _frmSuggestions.SelectedEntryCatalogueInfo;
                OnEntrySelected?.Invoke(this, EventArgs.Empty);
                _lastTypedKeys = "";
                RecreateForm();
            };
            Reset();
        }

        private void SetFocusStatus(bool hasFocus)
        {
            _hasFocus = hasFocus;
        }

        private void VisibleStatusChanged()
        {
            _checkFocusChangedTimer.Enabled = FormVisible;

            if (!FormVisible)
            {
                Reset();
            }
        }

        /// <summary>
        /// Matches only on the last word typed. For example, "see you-tom" gives "tom". Returns no
        /// matches for empty input, for input with no letters or digits, or for input shorter than
        /// the minimum.
        /// </summary>
        public static List<_Entry.AutoTextMatchInfo> GetMatches(CatalogueInfo catalogueInfo, List<Entry> entries, string typedKeysStr, Func<bool> getCanContinue)
        {
            var matchInfos = new List<_Entry.AutoTextMatchInfo>();

            if (string.IsNullOrEmpty(typedKeysStr)) return matchInfos;

            var typedKeys = typedKeysStr.ToCharArray();

            // Keeps only letters, digits, white space and '-'; all other characters are dropped
            // before the split.
            typedKeys = Array.FindAll(typedKeys, c => char.IsLetterOrDigit(c) || char.IsWhiteSpace(c) || c == '-');

            if (typedKeys.Length < 1) return matchInfos;

            var typedKeysStrCleaned = new string(typedKeys);
            var cleanedKeyStr = typedKeysStrCleaned.Split(new[] { ' ', '-', '\0', '\x07', '\b', '\t', '\n', '\u000B', '\u000C', '\r' }).Last();

            if (cleanedKeyStr.Length < ProgramOptions.Instance.Suggestions.MinNumberOfCharacters) return matchInfos;

            foreach (var e in entries.Where(e => e.EntryType == Entry.Entries.AutoText))
            {
                // Lets the caller stop the search, for example when newer input has arrived.
                if (!getCanContinue())
                {
                    break;
                }

                if (e.GetRelevantUsagePermission(catalogueInfo.Cache).ExtendedOptions.UsagePermission != UsagePermission.Yes) continue;

                var matchType = e.GetRelevantMatchType(catalogueInfo.Cache).ExtendedOptions.MatchType;
                // The stored start index counts from 1, so subtracting 1 makes it a 0-based
                // offset.
                var startIndex = e.GetRelevantStartIndexType(catalogueInfo.Cache).ExtendedOptions.MatchStartIndex - 1;
                var entryPathParts = e.GetPath(catalogueInfo.Cache).Split(new[] { "-|-" }, StringSplitOptions.RemoveEmptyEntries);

                var content = GetCleanedUpContent(e.Content.GetPlainTextAsString());

                // Content shorter than the offset is not matched on content, but can still match
                // on its name.
                if (content.Length >= startIndex)
                {
                    content = content.Substring(startIndex);

                    if (new[] { MatchTypes.Content, MatchTypes.Both }.Contains(matchType) &&
                        content.StartsWith(cleanedKeyStr, StringComparison.CurrentCultureIgnoreCase))
                    {
                        matchInfos.Add(new _Entry.AutoTextMatchInfo
                        {
                            CatalogueInfo = catalogueInfo,
                            Entry = e,
                            OriginalTextShortcut = cleanedKeyStr,
                            EntryPathParts = entryPathParts
                        });
                        // An entry that matches on content is added only once, even with the Both
                        // type.
                        continue;
                    }
                }

                var name = e.Description;

                if (new[] { MatchTypes.Name, MatchTypes.Both }.Contains(matchType) &&
                    name.StartsWith(cleanedKeyStr, StringComparison.CurrentCultureIgnoreCase))
                {
                    matchInfos.Add(new _Entry.AutoTextMatchInfo
                    {
                        CatalogueInfo = catalogueInfo,
                        Entry = e,
                        OriginalTextShortcut = cleanedKeyStr,
                        EntryPathParts = entryPathParts
                    });
                }
            }

            return matchInfos;
        }

        /// <summary>
        /// Removes markers, turns line breaks into spaces, collapses runs of spaces and strips
        /// leading characters that are not letters or digits. For example, "\r\n  - Hi" gives "Hi".
        /// </summary>
        public static string GetCleanedUpContent(string content)
        {
            content = TextMarkManager.GetTextWithoutMarkers(content);
            content = content.Replace('\r', ' ').Replace('\n', ' ');

            while (content.Contains("  "))
            {
                content = content.Replace("  ", " ");
            }

            while (content.Length > 0 && !char.IsLetterOrDigit(content[0]))
            {
                content = content.Substring(1);
            }

            return content;
        }

        public static bool GetIsSuggestionActivator(Key key)
        {
	        return ProgramOptions.Instance.Suggestions.GetIsValidSuggestionKey() &&
                   System.Windows.Input.KeyInterop.VirtualKeyFromKey(key) == (int)ProgramOptions.Instance.Suggestions.ActivationKey;
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern IntPtr SetForegroundWindow(int hWnd);
    }
}
