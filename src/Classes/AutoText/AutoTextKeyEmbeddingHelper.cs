using TalvoVik.Classes._Entry;
using TalvoVik.Classes._General;
using System;
using System.Collections.Generic;
using System.Text;

namespace TalvoVik.Classes.AutoText
{
    /// <summary>
    /// Turns snippet text into a key sequence for SendKeys: literal special characters are escaped,
    /// and key markers become key codes.
    /// </summary>
    public class AutoTextKeyEmbeddingHelper
    {
        public static string EmbedKeys(CatalogueInfo catalogueInfo, Entry entry, string text)
        {
            var markersFromText = GetKeyMarkers(catalogueInfo, text);

            // Escaping must happen before the markers are replaced, or the braces and modifier
            // signs added for the keys would be escaped as well.
            text = EncloseEntities(text, markersFromText);

            var objDbAccess = new TItemDbAccess<ObjectItem>(catalogueInfo);
            var markManager = new TextMarkManager();

            var markers = markManager.GetMarkersFromText(text, catalogueInfo);

            foreach (TextMarkManager.MarkerInfo currentMarker in markers)
            {
                var markerStr = TextMarkManager.GetMarkerInfoAsString(currentMarker.ObjectNameId, currentMarker.ObjectName);
                var objKey = objDbAccess.ReadItemCompleteByNameId(currentMarker.ObjectNameId);

                try
                {
                    // An object that is not KeysData throws here; the error is logged and its
                    // marker stays in the text.
                    var keyData = (KeysData)objKey.IData;

                    var strKeys = "";
                    if (keyData.HotKeyModifiers.HasFlag(VirtualKeys.ModifierKeys.Shift))
                    {
                        strKeys += "+";
                    }
                    if (keyData.HotKeyModifiers.HasFlag(VirtualKeys.ModifierKeys.Ctrl))
                    {
                        strKeys += "^";
                    }
                    if (keyData.HotKeyModifiers.HasFlag(VirtualKeys.ModifierKeys.Alt))
                    {
                        strKeys += "%";
                    }

                    // Shift, Ctrl and Alt map to +, ^ and %. For example, Ctrl with key Tab and
                    // count 3 gives ^({Tab 3}).
                    text = text.Replace(markerStr, $"{strKeys}({{{keyData.KeyValue.ToString()} {keyData.Count}}})");
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }
            }

            return text;
        }

        private static string EncloseEntities(string text, List<string> markers)
        {
            // Uses placeholder characters that do not occur in the text, such as "¨" when "§" is
            // present, so literal braces can be parked while {ENTER} is inserted, and then escaped
            // without touching the braces of {ENTER}. A single absent character cannot merge with
            // a literal neighbour, as a run of a present one would.
            var tempStr = "§";
            while (text.Contains(tempStr)) { tempStr = ((char)(tempStr[0] + 1)).ToString(); };

            var tempStr2 = ((char)(tempStr[0] + 1)).ToString();
            while (text.Contains(tempStr2)) { tempStr2 = ((char)(tempStr2[0] + 1)).ToString(); };

            var returnStr = new StringBuilder();

            var strFragments = Split(text, markers.ToArray());

            for (var i = 0; i < strFragments.Count; i++)
            {
                var fragment = strFragments[i];
                // Marker fragments are passed through as they are, so the later replacement can
                // still find them.
                if (!markers.Contains(fragment))
                {
                    returnStr.Append(fragment
                        .Replace("{", tempStr)
                        .Replace("}", tempStr2)
                        .Replace(Environment.NewLine, "{ENTER}")
                        .Replace(tempStr, "{{}")
                        .Replace(tempStr2, "{}}")
                        .Replace("(", "{(}")
                        .Replace(")", "{)}")
                        .Replace("[", "{[}")
                        .Replace("]", "{]}")
                        .Replace("+", "{+}")
                        .Replace("^", "{^}")
                        .Replace("%", "{%}")
                        .Replace("~", "{~}"));
                }
                else
                {
                    returnStr.Append(fragment);
                }
            }
            return returnStr.ToString();
        }

        private static List<string> GetKeyMarkers(CatalogueInfo catalogueInfo, string text)
        {
            var markerList = new List<string>();
            var markManager = new TextMarkManager();
            var markers = markManager.GetMarkersFromText(text, catalogueInfo);

            foreach (TextMarkManager.MarkerInfo currentMarker in markers)
            {
                var markerStr = TextMarkManager.GetMarkerInfoAsString(currentMarker.ObjectNameId, currentMarker.ObjectName);
                markerList.Add(markerStr);
            }

            return markerList;
        }

        /// <summary>
        /// Splits the text into parts and keeps each separator as its own item, in order. For
        /// example, "aXb" with separator "X" gives "a", "X", "b".
        /// </summary>
        private static List<string> Split(string searchStr, string[] separators)
        {
            var list = new List<string>();

            var totalLength = searchStr.Length;
            var startIndex = 0;

            // iterate over all chars in input string
            for (var k = 0; k < totalLength; k++)
            {
                // check all separators on current char
                for (var separatorIndex = 0; separatorIndex < separators.Length; separatorIndex++)
                {
                    var separator = separators[separatorIndex];
                    var sepLength = separator.Length;

                    // Check for pattern match at current position
                    if (searchStr[k] == separator[0] && sepLength <= (totalLength - k))
                    {
                        // Really a separator at this position?
                        if (sepLength == 1 ||
                            string.CompareOrdinal(searchStr, k, separator, 0, sepLength) == 0)
                        {
                            // Remember in list...
                            list.Add(searchStr.Substring(startIndex, k - startIndex));
                            list.Add(separators[separatorIndex]);
                            // ...and update iterator
                            k += sepLength - 1;
                            startIndex = k + 1;
                            break;
                        }
                    }
                }
            }

            // Add rest of "searchStr" if there are remaining characters
            if (startIndex != totalLength)
            {
                list.Add(searchStr.Substring(startIndex));
            }

            return list;
        }
    }
}
