using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using static TalvoVik.CharClasses;

namespace TalvoVik.Classes._Entry
{

    // Kümmert sich um das Einhalten genutzter Limiter
    public class EntryAutoTextValidator
    {

        /// <summary>
        /// Decides whether the text typed before the abbreviation satisfies the entry's prefix
        /// limiter. Only its last character (or its ending sequence) is checked.
        /// </summary>
        public static bool GetIsValidPrefix(string prefix, Entry entry)
        {
            // Stays false for any limiter value not handled below.
            bool result = false;
            
            // Backspace-Ende: Wenn es zuvor ein Limiter ist
            //  => nicht expandieren
            if (entry.Limiters.Prefix.Limiter != Limiter.None && entry.Limiters.Prefix.Limiter != Limiter.Any && prefix.EndsWith("\b")) return false;

            // Anfangsche Limiter
            if (entry.Limiters.Prefix.Limiter == Limiter.None) result = true;

            else if (entry.Limiters.Prefix.Limiter == Limiter.Any) result = !string.IsNullOrEmpty(prefix);

            // Only: at least one selected type must match the end of the prefix. An empty prefix
            // never matches.
            if (entry.Limiters.Prefix.Limiter == Limiter.Only)
            { // ONLY
              // mit einem Buchstaben UND/ODER
              // mit einer Ziffer UND/ODER
              // mit anderen Symbolen wie .;:+*!"§$%&...

                if (string.IsNullOrEmpty(prefix)) return false;

                // The flags are OR-combined. For example, Letter|Space accepts "a" or " " as the
                // last typed character.
                if (entry.Limiters.Prefix.Types.HasFlag(Types.Letter) && char.IsLetter(prefix.Last())
                 || entry.Limiters.Prefix.Types.HasFlag(Types.Digit) && char.IsDigit(prefix.Last())
                 || entry.Limiters.Prefix.Types.HasFlag(Types.Punctuation) && char.IsPunctuation(prefix.Last())
                 || entry.Limiters.Prefix.Types.HasFlag(Types.Enter) && prefix.EndsWith(Environment.NewLine)
                 || entry.Limiters.Prefix.Types.HasFlag(Types.Tab) && Regex.IsMatch(prefix, @"\t$")
                 || entry.Limiters.Prefix.Types.HasFlag(Types.Space) && prefix.EndsWith(" ")
                 || entry.Limiters.Prefix.Types.HasFlag(Types.CustomString) && prefix.EndsWith(entry.Limiters.Prefix.CustomString)) return true;

                // Eigene Zeichen
                if (entry.Limiters.Prefix.Types.HasFlag(Types.CustomChars))
                    foreach (var c in entry.Limiters.Prefix.CustomChars)
                        if (prefix.EndsWith(Convert.ToString(c))) return true;
            }

            else if (entry.Limiters.Prefix.Limiter == Limiter.AnyExcept)
            { // ANY EXCEPT

                // AnyExcept needs some preceding character; an empty prefix (start of input) is
                // rejected.
                if (string.IsNullOrEmpty(prefix)) return false;
                // Accept by default, then reject if the last character belongs to any excluded
                // type.
                result = true;

                if (entry.Limiters.Prefix.Types.HasFlag(Types.Letter) && char.IsLetter(prefix.Last())
                 || entry.Limiters.Prefix.Types.HasFlag(Types.Digit) && char.IsDigit(prefix.Last())
                 || entry.Limiters.Prefix.Types.HasFlag(Types.Punctuation) && char.IsPunctuation(prefix.Last())
                 || entry.Limiters.Prefix.Types.HasFlag(Types.Enter) && prefix.EndsWith(Environment.NewLine)
                 || entry.Limiters.Prefix.Types.HasFlag(Types.Tab) && Regex.IsMatch(prefix, @"\t$")
                 || entry.Limiters.Prefix.Types.HasFlag(Types.Space) && prefix.EndsWith(" ")
                 || entry.Limiters.Prefix.Types.HasFlag(Types.CustomString) && prefix.EndsWith(entry.Limiters.Prefix.CustomString)) result = false;

                // Eigene Zeichen
                if (entry.Limiters.Prefix.Types.HasFlag(Types.CustomChars))
                    foreach (var c in entry.Limiters.Prefix.CustomChars)
                        if (prefix.EndsWith(Convert.ToString(c))) return false;
            }

            return result;
        }

        /// <summary>
        /// Mirror of GetIsValidPrefix for the text after the abbreviation, so the tests look at its
        /// first character instead of its last.
        /// </summary>
        public static bool GetIsValidSuffix(string suffix, Entry entry)
        {
            // Stays false for any limiter value not handled below.
            bool result = false;

            // Backspace-Ende: Wenn es zuvor ein Limiter ist
            //  => nicht expandieren
            if (entry.Limiters.Suffix.Limiter != Limiter.None && entry.Limiters.Suffix.Limiter != Limiter.Any && suffix.EndsWith("\b")) return false;

            // Anfangsche Limiter
            if (entry.Limiters.Suffix.Limiter == Limiter.None) result = true;

            else if (entry.Limiters.Suffix.Limiter == Limiter.Any) result = !string.IsNullOrEmpty(suffix);

            // Only: the suffix must start with one of the selected types. An empty suffix never
            // matches.
            if (entry.Limiters.Suffix.Limiter == Limiter.Only)
            { // ONLY
              // mit einem Buchstaben UND/ODER
              // mit einer Ziffer UND/ODER
              // mit anderen Symbolen wie .;:+*!"§$%&...

                if (string.IsNullOrEmpty(suffix)) return false;

                if (entry.Limiters.Suffix.Types.HasFlag(Types.Letter) && char.IsLetter(suffix.First())
                 || entry.Limiters.Suffix.Types.HasFlag(Types.Digit) && char.IsDigit(suffix.First())
                 || entry.Limiters.Suffix.Types.HasFlag(Types.Punctuation) && char.IsPunctuation(suffix.First())
                 || entry.Limiters.Suffix.Types.HasFlag(Types.Enter) && suffix.StartsWith(Environment.NewLine)
                 || entry.Limiters.Suffix.Types.HasFlag(Types.Tab) && Regex.IsMatch(suffix, @"^\t")
                 || entry.Limiters.Suffix.Types.HasFlag(Types.Space) && suffix.StartsWith(" ")
                 || entry.Limiters.Suffix.Types.HasFlag(Types.CustomString) && suffix.StartsWith(entry.Limiters.Suffix.CustomString)) return true;

                // Eigene Zeichen
                if (entry.Limiters.Suffix.Types.HasFlag(Types.CustomChars))
                    foreach (var c in entry.Limiters.Suffix.CustomChars)
                        if (suffix.StartsWith(Convert.ToString(c))) return true;
            }

            else if (entry.Limiters.Suffix.Limiter == Limiter.AnyExcept)
            { // ANY EXCEPT

                // AnyExcept needs a following character; an empty suffix is rejected.
                if (string.IsNullOrEmpty(suffix)) return false;
                // Accept by default, then reject if the first character belongs to any excluded
                // type.
                result = true;

                if (entry.Limiters.Suffix.Types.HasFlag(Types.Letter) && char.IsLetter(suffix.First())
                 || entry.Limiters.Suffix.Types.HasFlag(Types.Digit) && char.IsDigit(suffix.First())
                 || entry.Limiters.Suffix.Types.HasFlag(Types.Punctuation) && char.IsPunctuation(suffix.First())
                 || entry.Limiters.Suffix.Types.HasFlag(Types.Enter) && suffix.StartsWith(Environment.NewLine)
                 || entry.Limiters.Suffix.Types.HasFlag(Types.Tab) && Regex.IsMatch(suffix, @"^\t")
                 || entry.Limiters.Suffix.Types.HasFlag(Types.Space) && suffix.StartsWith(" ")
                 || entry.Limiters.Suffix.Types.HasFlag(Types.CustomString) && suffix.StartsWith(entry.Limiters.Suffix.CustomString)) result = false;

                // Eigene Zeichen
                if (entry.Limiters.Suffix.Types.HasFlag(Types.CustomChars))
                    foreach (var c in entry.Limiters.Suffix.CustomChars)
                        if (suffix.StartsWith(Convert.ToString(c))) return false;
            }
            return result;
        }

        /// <summary>
        /// Splits the typed keys into runs of other text and occurrences of entry.AutoText, then
        /// keeps at most three pieces. For example, AutoText "mfg" and keys "xmfg." give ["x",
        /// "mfg", "."]. Returns null when AutoText is empty or no piece remains.
        /// </summary>
        public static string[] GetParts(string keys, Entry entry)
        {
            string[] result = null;
            if (string.IsNullOrEmpty(entry.AutoText)) return result;
            List<string> list = new List<string>();
            bool newEntry = true;
            // Each pass removes either one non-matching character or one whole AutoText
            // occurrence, so the loop always shrinks keys.
            while (keys.Length > 0)
            {
                // Case-insensitive when the entry is not case sensitive, using the current
                // culture.
                if (!keys.StartsWith(entry.AutoText, !entry.CaseSensitive, CultureInfo.CurrentCulture))
                {
                    // Consecutive non-matching characters are merged into one piece until the next
                    // occurrence starts a new one.
                    if (newEntry)
                    {
                        list.Add(Convert.ToString(keys[0]));
                        newEntry = false;
                    }
                    else list[list.Count - 1] += keys[0];
                    keys = keys.Remove(0, 1);
                }
                else
                {
                    // The occurrence is copied from keys, not from AutoText, so the typed casing
                    // is kept.
                    list.Add(Convert.ToString(keys[0]));
                    for (int i = 1; i < entry.AutoText.Length; i++) list[list.Count - 1] += keys[i];
                    keys = keys.Remove(0, entry.AutoText.Length);
                    newEntry = true;
                }
            }

            while (list.Count > 3) list.RemoveAt(0);

            // Finds the last piece that starts with the abbreviation.
            int startIndex = -1;
            for (int i = list.Count - 1; i >= 0; i--)
                if (list[i].StartsWith(entry.AutoText, !entry.CaseSensitive, CultureInfo.CurrentCulture))
                { 
                    startIndex = i;
                    break;
                }

            // Earlier occurrences before that piece are dropped, so only the latest one is judged
            // with its neighbours; one right before it stays in the text before it, as its prefix.
            for (int i = startIndex - 1; i >= 0; i--)
                if (list[i].StartsWith(entry.AutoText, !entry.CaseSensitive, CultureInfo.CurrentCulture))
                {
                    if (i == startIndex - 1 && i > 0) list[i - 1] += list[i];
                    list.RemoveAt(i);
                }

            if (list.Count == 3)
                result = new string[3] { list[list.Count - 3], list[list.Count - 2], list[list.Count - 1] };
            else if (list.Count == 2)
                result = new string[2] { list[list.Count - 2], list[list.Count - 1] };
            else if (list.Count == 1)
                result = new string[1] { list[list.Count - 1] };
            return result;
        }

        /// <summary>
        /// Returns the AutoText of the first entry whose abbreviation, with valid boundaries,
        /// occurs in the typed keys. Entry order decides which one wins. The suffix is returned
        /// through the out parameter. Null when nothing matches or the input is empty.
        /// </summary>
        public static string GetContainedTextShortcut(CatalogueInfo catalogueInfo, List<Entry> entries, string typedKeysStr, out string suffix)
        {
            string result = null;
            suffix = null;
            if (string.IsNullOrEmpty(typedKeysStr)) return result;

            foreach (var entry in entries)
            {
                string[] parts = GetParts(typedKeysStr, entry);
                if (parts != null)
                {
                    StringComparison stringComp = entry.CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
                    if (parts.Length == 3)
                    { // [prefix] [autoText] [suffix]
                        // Full form: text before, the abbreviation, and text after, each checked
                        // against the entry's limiters.
                        if (GetIsValidPrefix(parts[0], entry) && parts[1].Equals(entry.AutoText, stringComp) && GetIsValidSuffix(parts[2], entry))
                        {
                            suffix = parts[2];
                            return entry.AutoText;
                        }
                    }
                    else if (parts.Length == 2)
                    { // [prefix] [autoText]            ODER      [autoText] [suffix]
                        // The abbreviation is at the start, so the prefix is validated as empty.
                        if (parts[0].Equals(entry.AutoText, stringComp) && GetIsValidPrefix("", entry) && GetIsValidSuffix(parts[1], entry))
                        {
                            suffix = parts[1];
                            return entry.AutoText;
                        }
                        else if (parts[1].Equals(entry.AutoText, stringComp) && GetIsValidPrefix(parts[0], entry) && GetIsValidSuffix("", entry))
                            return entry.AutoText;
                    }
                    else if (parts[0].Equals(entry.AutoText, stringComp) && GetIsValidPrefix("", entry) && GetIsValidSuffix("", entry))
                        return entry.AutoText;
                }
            }
            return result;
        }

    }

}
