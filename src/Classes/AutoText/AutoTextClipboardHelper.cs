using TalvoVik.Classes._General;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalvoVik.Classes.AutoText
{
    /// <summary>
    /// Keeps a copy of the user's clipboard while a snippet is pasted, and puts it back once the
    /// caret shows the paste has landed.
    /// </summary>
    public class AutoTextClipboardHelper
    {
        public Point LastCaretPosition { get; set; }

        private Dictionary<string, object> _lBackup = new Dictionary<string, object>();
        private IDataObject _lDataObject;
        private string[] _lFormats;

        // If this is true, the clipboard has been restored.
        // If this is false, the clipboard has not been restored and the backup is not executed (can not be executed)
        // because the timer was not executed before. Possible reasons: AutoText was not inserted yet.
        private bool _clipboardRestored = true;

        private Timer _restoreClipboardTimer;

        private int _caretCheckCount;
        private const int _maxCaretChecks = 20;

        /// <summary>
        /// Marks the clipboard as unrestored, so a BackupClipboard call in between is skipped and
        /// cannot overwrite the saved copy with the snippet itself.
        /// </summary>
        public void StartRestoreTimer()
        {
            _clipboardRestored = false;
            _caretCheckCount = 0;

            // Each call makes a new timer in place of the last one, which is disposed so it stops
            // ticking; the polling runs every 100 ms.
            _restoreClipboardTimer?.Dispose();
            _restoreClipboardTimer = new Timer
            {
                Interval = 100,
                Enabled = true
            };
            _restoreClipboardTimer.Tick += OnRestoreClipboardTimer;
        }

        private void OnRestoreClipboardTimer(object sender, EventArgs e)
        {
            // Stopped on every tick and turned on again only when another check is needed, so
            // ticks never pile up.
            _restoreClipboardTimer.Stop();

            if (_clipboardRestored)
            {
                return; // clipboard content was already restored
            }

            // Restore clipboard as soon as text has been inserted (caret position was moved to the right or down).
            var caretPos = CaretPosCalculator.GetCaretPosition();
            _caretCheckCount++;
            // After 20 checks (about 2 seconds) the clipboard is restored even if the caret never
            // moved, so the backup is never held for good.
            if (_caretCheckCount >= _maxCaretChecks || caretPos.X > LastCaretPosition.X ||
                caretPos.Y > LastCaretPosition.Y)
            {
                RestoreClipboard();
            }
            else
            {
                // Text not inserted yet, check again later.
                _restoreClipboardTimer.Enabled = true;
            }
        }

        public void BackupClipboard()
        {
            // While a restore is pending, the clipboard holds the snippet, and backing it up would
            // lose the user's real content.
            if (!_clipboardRestored)
            {
                return;
            }

            _lBackup.Clear();
            _lDataObject = Clipboard.GetDataObject();
            _lFormats = _lDataObject.GetFormats(false);

            // If there are more than 5 formats, and the content format bitmap is contained,
            // we can assume that we got a screenshot to our clipboard.
            // Bitmaps will not be backed up, since we would need a lot of ram.
            if (_lFormats.Count() > 5 && _lFormats.Contains(DataFormats.Bitmap))
            {
                // This drops every format whose name contains the bitmap format name, not only the
                // exact bitmap format.
                _lFormats = _lFormats.Where(fmt => !fmt.Contains(DataFormats.Bitmap)).ToArray();
            }

            // Also remove enhanced meta files
            _lFormats = _lFormats.Where(fmt => !fmt.Contains(DataFormats.EnhancedMetafile)).ToArray();

            // Do the backup
            foreach (var format in _lFormats)
            {
                try
                {
                    // A format whose data cannot be read is logged and left out of the backup; the
                    // other formats are still restored.
                    _lBackup.Add(format, _lDataObject.GetData(format, false));
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }
            }
        }

        /// <summary>
        /// HTML and RTF always carry a plain Unicode copy as well, so targets that cannot read rich
        /// text still get the snippet.
        /// </summary>
        public static void SetClipboard(Content content)
        {
            if (content.Type == Content.Types.HTML)
            {
                HTMLClipboardHelper.CopyToClipboard(content.GetTextAsString(), content.GetPlainTextAsString());
            }
            else if (content.Type == Content.Types.RTF)
            {
                var obj = new DataObject();
                obj.SetData(DataFormats.Rtf, content.GetTextAsString());
                obj.SetData(DataFormats.UnicodeText, content.GetPlainTextAsString());
                // Passing true keeps the data on the clipboard after this process exits.
                Clipboard.SetDataObject(obj, true);
            }
            else if (content.Type == Content.Types.Text)
            {
                var obj = new DataObject();
                obj.SetData(DataFormats.Text, content.GetPlainTextAsString());
                obj.SetData(DataFormats.UnicodeText, content.GetPlainTextAsString());
                Clipboard.SetDataObject(obj, true);
            }
        }

        // Restores the content to the clipboard
        public void RestoreClipboard()
        {
            // Only formats that were read without error are restored; an empty backup leaves an
            // empty clipboard.
            var tempData = new DataObject();

            // Restore the data
            foreach (var format in _lFormats)
            {
                if (_lBackup.ContainsKey(format))
                {
                    tempData.SetData(format, false, _lBackup[format]);
                }
            }

            // Set the clipboard
            Clipboard.SetDataObject(tempData);

            // Now the clipboard has been restored to its content, regardless what was copied before.
            _clipboardRestored = true;
        }
    }
}
