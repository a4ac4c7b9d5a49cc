using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static TalvoVik.VirtualKeys;
using TalvoVik.Classes._Entry;
using TalvoVik.Classes;
using TalvoVik.Classes.AutoText;
using TalvoVik.Classes._General;
using Keys = System.Windows.Forms.Keys;

namespace TalvoVik
{
    /// <summary>
    /// A single row type for catalogues, groups and phrases; EntryType decides which members
    /// matter, and ParentId links every entry into the tree held by EntryCache.
    /// </summary>
    public class Entry
    {
        public enum Entries
        {
            Group,
            AutoText,
            Catalogue
        };
        public enum HotKeyInclusion
        {
            IncludeNone,
            ExcludeNone
        };

        /// <summary>
        /// GetFields without properties: the auto-properties below contribute only compiler backing
        /// fields, so the array lists those and nothing else.
        /// </summary>
        [JsonIgnore]
        public static FieldInfo[] FieldInfos;

        public const int cCatalogueId = 0;

        /// <summary>
        /// Not in the JSON; EntryMapper sets it from the Id column after deserializing, so a
        /// serialized entry carries no identity of its own.
        /// </summary>
        [JsonIgnore]
        public int Id { get; set; }
        /// <summary>
        /// A catalogue is the root of its tree; the upward walks in this class stop when ParentId
        /// equals Id, is negative, or is not in the cache.
        /// </summary>
        public int ParentId { get; set; }             // Id of Parent
        public Entries EntryType { get; set; }
        public string Description { get; set; }
        public string EntryComment { get; set; }
        public Content Content { get; set; }
        public ModifierKeys HotKeyModifiers { get; set; }
        public Keys HotKeyValue { get; set; }
        public string AutoText { get; set; }
        public AutoTextLimiters Limiters { get; set; }
        public bool CaseSensitive { get; set; }
        public DateTime DateCreated { get; set; }
        public string CreatedFrom { get; set; }
        public DateTime DateModified { get; set; }
        public string ModifiedFrom { get; set; }
        public bool Checked { get; set; }
        public EntrySendOptions SendOptions { get; set; }
        public List<QualificationItem> QualificationItems { get; set; }
        public EntryExtendedOptions ExtendedOptions { get; set; }

        /// <summary>
        /// Filled by EntryMapper for phrases only; it is rebuilt on every read and never stored.
        /// </summary>
        [JsonIgnore]
        public List<string> ContainedMarkersTopLevel { get; set; }

        [JsonIgnore]
        public List<TextMarkManager.MarkerInfo> ContainedMarkersSubLevels { get; set; }

        static Entry()
        {
            FieldInfos = typeof(Entry).GetFields(
                BindingFlags.Public
                | BindingFlags.NonPublic
                | BindingFlags.Instance);
        }

        public Entry(int parentId, Entries entryType = Entries.AutoText)
        {
            // A catalogue starts with the fixed id 0 (cCatalogueId); other new entries get -1
            // until they are saved.
            Id = entryType == Entries.Catalogue ? cCatalogueId : -1;
            ParentId = parentId;
            EntryType = entryType;
            EntryComment = "";
            Description = entryType == Entries.AutoText ? Languages.GlobalStrings.NeuePhrase : Languages.GlobalStrings.NeueGruppe;
            Content = new Content();
            HotKeyModifiers = ModifierKeys.None;
            // Keys.Sleep serves as "no hotkey key"; GetHotKeyFormatted tests for this value, not
            // for Keys.None.
            HotKeyValue = Keys.Sleep;
            // Each entry gets its own copy of the global limiters, so changing the entry does not
            // change the global setting.
            Limiters = AutoTextLimiters.GetShallowCopyOfGlobalAutoTextLimiters();
            AutoText = "";
            CaseSensitive = false;
            DateCreated = DateModified = DateTime.Now;
            CreatedFrom = ModifiedFrom = WindowsIdentity.GetCurrent().Name;
            Checked = true;
            SendOptions = new EntrySendOptions();
            QualificationItems = new List<QualificationItem>();
            ExtendedOptions = new EntryExtendedOptions
            {
                UsagePermission = EntryExtendedOptions.GetDefaultUsagePermission(EntryType),
                MatchType = EntryExtendedOptions.GetDefaultMatchType(EntryType),
                StartIndexType = EntryExtendedOptions.GetDefaultStartIndexType(EntryType)
            };
            ContainedMarkersTopLevel = new List<string>();
            ContainedMarkersSubLevels = new List<TextMarkManager.MarkerInfo>();
        }

        /// <summary>
        /// Gibt an, ob das Element und all seine übergeordneten Elemente auch aktiv sind
        /// </summary>
        public bool GetEntryAndParentsChecked(EntryCache entryCache)
        {
            // Stops at the first unchecked ancestor; an entry whose parent is missing from the
            // cache counts as checked if it and the ancestors found so far are checked.
            var result = Checked;
            var current = this;
            while (result
                && current.ParentId != current.Id
                && current.ParentId >= 0
                && entryCache.UnfilteredDict.ContainsKey(current.ParentId))
            {
                current = entryCache.UnfilteredDict[current.ParentId];
                result &= current.Checked;
            }
            return result;
        }

        /// <summary>
        /// Findet auf Basis des eigenen Pfads (!) das Element das einen bestimmten Vorfahren als Eltern hat (parentId)
        /// Beispiel: Eigener Pfad einer Phrase ist: Katalog => Group1 => Group2 => Group3
        /// Übergibt man den Eltern 'Group2', das gefundene Element "Group3"
        /// </summary>
        /// <returns>Item1: Id des übergeordneten Elements, Item2: Entries-Typ des Eltern-Elements übergeordneten Elements</returns>
        public (int, Entries) GetParentsFirstChild(EntryCache entryCache, int parentId)
        {
            // Walks upward and returns the ancestor that sits directly under parentId. A phrase
            // whose own parent is parentId returns itself. If parentId is not on the path, (-1,
            // Catalogue) comes back and callers treat -1 as "not below".
            var current = this;
            while (current.ParentId != current.Id
                && current.ParentId >= 0
                && entryCache.UnfilteredDict.ContainsKey(current.ParentId))
            {
                if (current.ParentId == parentId)
                    return (current.Id, current.EntryType);
                current = entryCache.UnfilteredDict[current.ParentId];
            }
            return (-1, Entries.Catalogue);
        }

        public string GetPath(EntryCache entryCache)
        {
            // Recursive with no guard: every ancestor up to a Catalogue entry must be in
            // UnfilteredDict, or this throws KeyNotFoundException. Example: "Cat-|-G1-|-Phrase".
            return this.EntryType == Entries.Catalogue ? this.Description : string.Join("-|-", entryCache.UnfilteredDict[this.ParentId].GetPath(entryCache), Description);
        }

        public bool GetIsAllowedInSuggestions(EntryCache entryCache)
        {
            return GetRelevantUsagePermission(entryCache).ExtendedOptions.UsagePermission == AutoTextSuggestions.UsagePermission.Yes;
        }

        /// <summary>
        /// Follows Inherited up the parent chain until an entry has a concrete value. This ends
        /// because EntryMapper replaces Inherited on catalogues with the default. The same applies
        /// to the two methods below.
        /// </summary>
        public Entry GetRelevantUsagePermission(EntryCache entryCache)
        {
            return ExtendedOptions.UsagePermission == AutoTextSuggestions.UsagePermission.Inherited ?
                entryCache.UnfilteredDict[ParentId].GetRelevantUsagePermission(entryCache) :
                this;
        }

        public Entry GetRelevantMatchType(EntryCache entryCache)
        {
            return ExtendedOptions.MatchType == AutoTextSuggestions.MatchTypes.Inherited ?
                entryCache.UnfilteredDict[ParentId].GetRelevantMatchType(entryCache) :
                this;
        }

        public Entry GetRelevantStartIndexType(EntryCache entryCache)
        {
            return ExtendedOptions.StartIndexType == AutoTextSuggestions.StartIndexTypes.Inherited ?
                entryCache.UnfilteredDict[ParentId].GetRelevantStartIndexType(entryCache) :
                this;
        }

        public int GetLevel(EntryCache entryCache)
        {
            var result = 0;
            var current = this;
            while (current.ParentId != current.Id
                && current.ParentId >= 0
                && entryCache.UnfilteredDict.ContainsKey(current.ParentId))
            {
                current = entryCache.UnfilteredDict[current.ParentId];
                result++;
            }
            return result;
        }

        public string GetDescriptionWithHotKey()
        {
            string resultText = Description;
            var hotKey = GetHotKeyFormatted(HotKeyInclusion.ExcludeNone);
            if (!string.IsNullOrEmpty(AutoText) && !string.IsNullOrEmpty(hotKey))
                resultText += string.Format(" [ \"{0}\" | \"{1}\" ]", AutoText, hotKey);
            else if (!string.IsNullOrEmpty(AutoText))
                resultText += string.Format(" [ \"{0}\" ]", AutoText);
            else if (!string.IsNullOrEmpty(hotKey))
                resultText += string.Format(" [ \"{0}\" ]", hotKey);

            return resultText;
        }

        public string GetHotKeyFormatted(HotKeyInclusion inclusion)
        {
            string result = "";
            // Modifiers alone and a key alone are both shown. With neither, the text is empty
            // unless IncludeNone asks for the localized "none" text.
            if (HotKeyValue != Keys.Sleep && HotKeyModifiers > 0)
                result = string.Format("{0} + {1}", HotKeyModifiers, GetDescription(HotKeyValue));
            else if (HotKeyValue != Keys.Sleep)
                result = string.Format("{0}", GetDescription(HotKeyValue));
            else if (HotKeyModifiers > 0)
                result = string.Format("{0}", HotKeyModifiers);
            else if (inclusion == HotKeyInclusion.IncludeNone)
                result = Languages.GlobalStrings.Keine;

            // evtl. vorhandene Modifier-Keys übersetzen
            foreach (ModifierKeys key in Enum.GetValues(typeof(ModifierKeys)))
                result = result.Replace(key.ToString(), Languages.GlobalStrings.ResourceManager.GetString(key.ToString()));

            return result.Replace(", ", " + ");
        }

        public string GetHotKeyFormattedForSelectionMenu(HotKeyInclusion inclusion)
        {
            var hotKey = GetHotKeyFormatted(inclusion);
            if (!string.IsNullOrEmpty(hotKey))
                hotKey = "[" + hotKey.ToUpper().Replace(" ", "") + "]";
            return hotKey;
        }

        public string GetFilterStatus()
        {
            return GetFilterCount() > 0 ? Languages.GlobalStrings.Aktiv : Languages.GlobalStrings.Inaktiv;
        }

        /// <summary>
        /// Counts only qualification items that have a non-blank executable path or window title;
        /// empty rows do not count as filters.
        /// </summary>
        public int GetFilterCount()
        {
            var result = 0;
            foreach (var qualItem in QualificationItems)
            {
                if (!string.IsNullOrWhiteSpace(qualItem.ExecutablePathItem.Value) ||
                    !string.IsNullOrWhiteSpace(qualItem.WindowTitleItem.Value))
                    result++;
            }
            return result;
        }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        public static Entry Deserialize(string entryAsString)
        {
            return JsonConvert.DeserializeObject<Entry>(entryAsString);
        }

        /// <summary>
        /// First strips any " - &lt;Copy&gt; (n)" suffixes from the original name. It then appends
        /// max(n) + 1 across the existing sibling names. Example: "A - Copy (1)" and "A - Copy (2)"
        /// exist, so the result is "A - Copy (3)".
        /// </summary>
        public static string GetNameOfDuplicate(HashSet<string> descriptions, string originalDescription)
        {
            var duplicatesPattern = " - " + Languages.GlobalStrings.Kopie + " \\(\\d+\\)";
            var regex = new Regex(duplicatesPattern);
            var newDescription = regex.Replace(originalDescription, "");
            regex = new Regex(Regex.Escape(newDescription) + " - " + Languages.GlobalStrings.Kopie + " \\((\\d+)\\)");
            var maxCopyNumber = 0;
            foreach (var description in descriptions)
            {
                var match = regex.Match(description);
                if (match.Success)
                {
                    if (int.TryParse(match.Groups[match.Groups.Count - 1].Value, out var copyNumber))
                    {
                        maxCopyNumber = Math.Max(copyNumber, maxCopyNumber);
                    }
                }
            }
            newDescription += string.Format(" - {0} ({1})", Languages.GlobalStrings.Kopie, maxCopyNumber + 1);

            return newDescription;
        }
    }
}
