using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Puts HTML on the clipboard in the "HTML Format" layout (a header with the UTF-8 byte
    /// offsets of the document and of the fragment), together with a plain Unicode copy.
    /// </summary>
    public static class HTMLClipboardHelper
    {
        private const string Header = "Version:0.9\r\nStartHTML:{0:D10}\r\nEndHTML:{1:D10}\r\nStartFragment:{2:D10}\r\nEndFragment:{3:D10}\r\n";
        private const string StartMarker = "<!--StartFragment-->";
        private const string EndMarker = "<!--EndFragment-->";

        public static void CopyToClipboard(string html, string plainText)
        {
            // A whole document gets the markers around its body; anything else is wrapped in one.
            string before, fragment, after;
            var bodyStart = Regex.Match(html, "<body[^>]*>", RegexOptions.IgnoreCase);
            var bodyEnd = html.LastIndexOf("</body", System.StringComparison.OrdinalIgnoreCase);
            if (bodyStart.Success && bodyEnd >= bodyStart.Index + bodyStart.Length)
            {
                var fragmentStart = bodyStart.Index + bodyStart.Length;
                before = html.Substring(0, fragmentStart);
                fragment = html.Substring(fragmentStart, bodyEnd - fragmentStart);
                after = html.Substring(bodyEnd);
            }
            else
            {
                before = "<html><body>";
                fragment = html;
                after = "</body></html>";
            }

            var utf8 = Encoding.UTF8;
            var startHtml = utf8.GetByteCount(string.Format(Header, 0, 0, 0, 0));
            var startFragment = startHtml + utf8.GetByteCount(before + StartMarker);
            var endFragment = startFragment + utf8.GetByteCount(fragment);
            var endHtml = endFragment + utf8.GetByteCount(EndMarker + after);

            var data = new DataObject();
            data.SetData(DataFormats.Html, string.Format(Header, startHtml, endHtml, startFragment, endFragment)
                + before + StartMarker + fragment + EndMarker + after);
            data.SetData(DataFormats.UnicodeText, plainText);
            Clipboard.SetDataObject(data, true);
        }
    }
}
