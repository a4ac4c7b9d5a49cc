using TalvoVik.Classes._General;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace TalvoVik.Classes
{
    public class TextMarkManager
    {
        public static readonly TextMarkManager Instance = new TextMarkManager();

        public struct MarkerInfo
        {
            public int ObjectNameId;
            public string ObjectName;
            public DataTypes DataType;
        }

        public static string GetObjectNameFromMarker(string marker)
        {
            var result = "";

            // Empty entries are removed, so an empty name collapses to two parts and returns ""
            // here.
            var splitResult = marker.Split(new string[] { "\"" }, StringSplitOptions.RemoveEmptyEntries);

            if (splitResult.Length == 3)
                result = splitResult[1];

            return result;
        }

        public static int GetObjectIdFromMarker(string marker)
        {
            var result = -1;
            // Splitting "{ Obj12: "A" }" on "{ Obj" and ":" gives three parts, the middle being
            // "12". A colon inside the name adds a part, leaving the result at -1.
            var splitResult = marker.Split(new string[] { "{ Obj", ":" }, StringSplitOptions.None);
            if (splitResult.Length == 3)
                int.TryParse(splitResult[1], out result);
            return result;
        }

        public static string GetMarkerWithoutName(string marker)
        {
            var result = "";
            // Expects exactly two quotes; a name containing a quote yields "" instead of a mark.
            var splitResult = marker.Split('"');
            if (splitResult.Length == 3)
            {
                // Keeps the id and the surrounding braces but empties the name, so marks can be
                // compared by id alone.
                result = splitResult[0] + "\"\"" + splitResult[2];
            }
            return result;
        }

        public static string GetMarkerInfoAsString(int objectNameId, string objectName)
        {
            return $@"{{ Obj{objectNameId}: ""{objectName}"" }}";
        }
        public static string GetMarkerInfoAsString(TextMarkManager.MarkerInfo markerInfo)
        {
            return $@"{{ Obj{markerInfo.ObjectNameId}: ""{markerInfo.ObjectName}"" }}";
        }

        public static string GetMarkerWithUpdatedName(string markerToUpdate, string newName)
        {
            var result = "";
            var splitResult = markerToUpdate.Split('"');

            if (splitResult.Length == 3)
            {
                result = splitResult[0] + "\"" + newName + "\"" + splitResult[2];
            }

            return result;
        }


        //same markers must have the same id, but the names may be different
        public static string GetMarkerWithUpdatedName(IEnumerable<string> currentMarkers, string markerToUpdate)
        {
            var result = markerToUpdate;
            var markWithoutName = GetMarkerWithoutName(markerToUpdate);

            foreach (var item in currentMarkers)
            {
                if (GetMarkerWithoutName(item).Equals(markWithoutName, StringComparison.CurrentCultureIgnoreCase))
                {
                    result = item;
                    break;
                }
            }
            return result;
        }

        public static string GetTextWithoutMarkers(string text)
        {
            // Each raw mark is replaced everywhere, so repeated identical marks are removed by the
            // first pass.
            GetRawMarkersFromText(text).ForEach(m =>
            {
                text = text.Replace(m, "");
            });

            return text;
        }

        // move index to the right if it is in between of a textmarker
        public static int GetValidInsertionPosition(string text, int index)
        {
            var result = index;
            // The name group is lazy, so it stops at the first quote followed by " }"; a name
            // containing that sequence cannot round-trip.
            var pattern = @"{ Obj(\d{1,}): ""(.+?)"" }";
            var matches = Regex.Matches(text, pattern);
            foreach (Match match in matches)
            {
                if(match.Groups.Count == 3)
                {
                    // A caret exactly at the mark's start is left alone; only positions strictly
                    // after the start and up to the end are pushed to the end. Example: a mark at
                    // 10 with length 15 moves index 11..25 to 25.
                    if (match.Index < index && (match.Index + match.Length) >= index)
                    {
                        result = match.Index + match.Length;
                        break;
                    }
                }
            }
            return result;
        }

        public static List<(string, int)> GetRawMarkersIncludingPositionFromText(string text)
        {
            var result = new List<(string, int)>();
            var pattern = @"{ Obj(\d{1,}): ""(.+?)"" }";
            var matches = Regex.Matches(text, pattern);

            foreach (Match match in matches)
            {
                if (match.Groups.Count == 3)
                {
                    result.Add((match.Value, match.Index));
                }
            }

            return result;
        }

        public static List<string> GetRawMarkersFromText(string text)
        {
            var result = new List<string>();
            var pattern = @"{ Obj(\d{1,}): ""(.+?)"" }";
            var matches = Regex.Matches(text, pattern);

            foreach (Match match in matches)
            {
                if(match.Groups.Count == 3)
                {
                    result.Add(match.Value);
                }
            }

            return result;
        }

        public List<MarkerInfo> GetMarkersFromText(string text, CatalogueInfo catalogueInfo, FbTransaction transaction = null)
        {
            var results = new List<MarkerInfo>();
            var pattern = @"{ Obj(\d{1,}): ""(.+?)"" }";
            var matches = Regex.Matches(text, pattern);

            foreach (Match match in matches)
            {
                if (match.Groups.Count == 3)
                {
                    results.Add(GetMarkerInfoFromMatch(match, catalogueInfo, transaction));
                }
            }

            return results;
        }

        public MarkerInfo GetMarker(string text, int selStart)
        {
            // When no mark covers selStart, the result has id 0, an empty name and DataTypes.None.
            MarkerInfo result = new MarkerInfo { DataType = DataTypes.None, ObjectName = "" };

            var pattern = @"{ Obj(\d{1,}): ""(.+?)"" }";
            var matches = Regex.Matches(text, pattern);

            foreach (Match match in matches)
            {
                // selStart counts as inside from the first character through the last one (end
                // minus one), so a caret just past the closing brace is outside, unlike
                // GetValidInsertionPosition where the end position still counts.
                if (match.Index <= selStart && (match.Index + match.Length - 1) >= selStart && match.Groups.Count == 3)
                {
                    // No catalogue is passed here, and the transaction comes from the current
                    // savepoint.
                    result = GetMarkerInfoFromMatch(match, null, SavePointManager.Instance.GetCurrentTransaction());
                    break;
                }
            }

            return result;
        }

        private static MarkerInfo GetMarkerInfoFromMatch(Match match, CatalogueInfo catalogueInfo, FbTransaction transaction)
        {
            var objectManager = new ObjectManager(catalogueInfo);
            // int.Parse can overflow for very long digit runs, since the pattern allows any number
            // of digits.
            var objectNameId = int.Parse(match.Groups[1].Value);
            return new MarkerInfo
            {
                DataType = objectManager.GetDataType(objectNameId, transaction),
                ObjectNameId = objectNameId,
                ObjectName = match.Groups[2].Value
            };
        }
    }
}
