using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Linq;
using TalvoVik.Classes._General;

namespace TalvoVik
{
    /// <summary>
    /// UnfilteredDict holds every entry of the catalogue. Dict is the subset that matches the
    /// current search phrase and feeds the filtered views.
    /// </summary>
    public class EntryCache
    {
        public Dictionary<int, Entry> Dict { get; set; }
        public Dictionary<int, Entry> UnfilteredDict { get; set; }
        CatalogueInfo _catalogueInfo;

        public enum FilterType
        {
            Filtered,
            Unfiltered
        }

        public enum SubEntryOrdering
        {
            Unordered,
            FilesFirst,
            GroupsFirst
        }

        public EntryCache(CatalogueInfo catalogueInfo)
        {
            _catalogueInfo = catalogueInfo;
            Dict = new Dictionary<int, Entry>();
            UnfilteredDict = new Dictionary<int, Entry>();
        }

        #region Aktualisierung Arrays

        /// <summary>
        /// Clears both dictionaries first, so if the database is unavailable or empty the cache
        /// ends up empty rather than stale.
        /// </summary>
        public void UpdateDict(FbTransaction transaction = null)
        {
            Dict.Clear();
            UnfilteredDict.Clear();
            if (!_catalogueInfo.GetIsDatabaseAvailable(ErrorDisplayType.DoNotShowErrorMessage))
                return;
            if (!_catalogueInfo.DB.HasEntries(transaction))
                return;

            _catalogueInfo.CacheUpdated = DateTime.Now;

            // Add throws if the database returns a duplicate Id.
            var allEntries = _catalogueInfo.DB.ReadAllEntries("", transaction);
            allEntries.ForEach(entry => 
            {                
                UnfilteredDict.Add(entry.Id, entry);
            });

            var entriesFiltered = !string.IsNullOrEmpty(Catalogues.Instance.SearchPhrase) ?
                UnfilteredDict.Values.Where(e => _catalogueInfo.DB.GetEntryMatchesSearchPhrase(e, Catalogues.Instance.SearchPhrase, transaction)) :
                UnfilteredDict.Values;

            // Materialized before filling Dict, so the search runs once per entry here.
            entriesFiltered.ToList().ForEach(e =>
            {
                Dict.Add(e.Id, e);
            });
        }

        public void ApplySearchPhrase()
        {
            Dict.Clear();

            var entriesFiltered = !string.IsNullOrEmpty(Catalogues.Instance.SearchPhrase) ?
                UnfilteredDict.Values.Where(e => _catalogueInfo.DB.GetEntryMatchesSearchPhrase(e, Catalogues.Instance.SearchPhrase, null)) :
                UnfilteredDict.Values;

            entriesFiltered.ToList().ForEach(e =>
            {
                Dict.Add(e.Id, e);
            });
        }

        /// <summary>
        /// Refreshes one entry in place instead of reloading everything. A phrase that no longer
        /// matches the search drops out of Dict. An entry that was not in Dict is added there
        /// whether or not it matches.
        /// </summary>
        public void UpdateDict(Entry changedEntry, FbTransaction transaction = null)
        {
            if (!_catalogueInfo.GetIsDatabaseAvailable(ErrorDisplayType.DoNotShowErrorMessage))
                return;

            if (Dict.ContainsKey(changedEntry.Id))
            {
                if (changedEntry.EntryType == Entry.Entries.AutoText && !_catalogueInfo.DB.GetEntryMatchesSearchPhrase(changedEntry, Catalogues.Instance.SearchPhrase, transaction))
                    Dict.Remove(changedEntry.Id);
                else
                    Dict[changedEntry.Id] = _catalogueInfo.DB.ReadEntryById(changedEntry.Id, transaction);
            }
            else
            {
                Dict.Add(changedEntry.Id, _catalogueInfo.DB.ReadEntryById(changedEntry.Id, transaction));
            }

            // Each branch reads the entry from the database again, so both dictionaries end up
            // with separate instances of the same row.
            if (UnfilteredDict.ContainsKey(changedEntry.Id))
                UnfilteredDict[changedEntry.Id] = _catalogueInfo.DB.ReadEntryById(changedEntry.Id, transaction);
            else
                UnfilteredDict.Add(changedEntry.Id, _catalogueInfo.DB.ReadEntryById(changedEntry.Id, transaction));
        }

        #endregion

        public List<int> GetEntriesOfLevel(int level)
        {
            return UnfilteredDict.Values.Where(e => e.GetLevel(this) == level).Select(e => e.Id).ToList();
        }

        /// <summary>
        /// ermittelt ALLE vorhandenen Untereintragsnamen ohne Filter (alle Level)
        /// </summary>
        public HashSet<string> GetSubEntryNames(int parentId, Entry.Entries entryType)
        {
            var result = new HashSet<string>();
            foreach (var entry in UnfilteredDict.Values)
            {
                if (entry.ParentId == parentId && entry.EntryType == entryType)
                {
                    result.Add(entry.Description);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the direct children of parentId that have at least one entry beneath them in the
        /// chosen dictionary, or that are in it themselves. In filtered mode, a group shows up when
        /// any of its descendants matches the search. Each block is sorted by Description.
        /// Unordered behaves like GroupsFirst.
        /// </summary>
        public List<int> GetSubEntryIds(int parentId, FilterType filterType, SubEntryOrdering ordering = SubEntryOrdering.Unordered)
        {
            var result = new List<int>();
            var dict = filterType == FilterType.Filtered ? Dict : UnfilteredDict;

            var allEntries = new HashSet<(int, Entry.Entries)>();
            foreach (var entry in dict.Values.Where(e => e.EntryType != Entry.Entries.Catalogue))
            {
                var subEntry = entry.GetParentsFirstChild(this, parentId);
                if (subEntry.Item1 != -1)
                    allEntries.Add(subEntry);
            }

            var phrases = allEntries.Where(i => i.Item2 == Entry.Entries.AutoText).Select(i => i.Item1).
                OrderBy(i => UnfilteredDict[i].Description).ToList();

            var groups = allEntries.Where(i => i.Item2 == Entry.Entries.Group).Select(i => i.Item1).
                OrderBy(i => UnfilteredDict[i].Description).ToList();

            if (ordering == SubEntryOrdering.Unordered || ordering == SubEntryOrdering.GroupsFirst)
            {
                result.AddRange(groups);
                result.AddRange(phrases);
            }
            else
            {
                result.AddRange(phrases);
                result.AddRange(groups);
            }
            return result;
        }

        void AddSubEntryIdsRecursive(int parentId, FilterType filterType, List<int> idList)
        {
            var subList = GetSubEntryIds(parentId, filterType);

            foreach(var subId in subList)
            {
                idList.Add(subId);
                AddSubEntryIdsRecursive(subId, filterType, idList);
            }
        }

        /// <summary>
        /// Ermittelt alle SubEntries (ALLE Level) eines Parents (bspw. einer Gruppe)
        /// </summary>        
        public List<int> GetSubEntryIdsAllLevels(int parentId, FilterType filterType)
        {
            var resultList = new List<int>();
            // The direct children come from GetSubEntryIds, as every level below does, so a group
            // that does not match the search itself still leads to its matching descendants.
            var entries = GetSubEntryIds(parentId, filterType);
            foreach (var entryId in entries)
            {
                resultList.Add(entryId);
                AddSubEntryIdsRecursive(entryId, filterType, resultList);
            }

            // Distinct because the recursion can reach an id through more than one path. The
            // result is sorted by depth, then by name.
            return resultList.Distinct().OrderBy(i => UnfilteredDict[i].GetLevel(_catalogueInfo.Cache)).ThenBy(i => UnfilteredDict[i].Description).ToList();
        }

        /// <summary>
        /// Collects every phrase in Dict that has parentId anywhere among its ancestors. The walk
        /// stops at id 0, the catalogue id, so parentId 0 itself is never reached by the loop.
        /// </summary>
        public List<int> GetSubEntryIdsAllLevelsForSelectionMenu(int parentId, FilterType filterType)
        {
            var list = new List<int>();
            var entries = Dict.Values.Where(e => e.EntryType == Entry.Entries.AutoText);
            foreach (var entry in entries)
            {
                var current = entry;
                do
                {
                    if (current.ParentId == parentId)
                    {
                        list.Add(entry.Id);
                        break;
                    }
                    current = UnfilteredDict[current.ParentId];
                } while (current.Id != Entry.cCatalogueId);
            }

            return list.OrderBy(i => UnfilteredDict[i].Description).ToList();
        }

        /// <summary>
        /// For a phrase this returns its parent; for a group or catalogue, the id itself.
        /// </summary>
        public int GetFirstContainer(int id)
        {
            var result = id;
            var entry = UnfilteredDict[id];
            if (entry.EntryType != Entry.Entries.Group && entry.EntryType != Entry.Entries.Catalogue)
                result = entry.ParentId;
            return result;
        }

        /// <summary>
        /// Looks only in the filtered Dict, so an entry hidden by the search gives null.
        /// </summary>
        public Entry ReadEntryById(int id)
        {
            return Dict.ContainsKey(id) ? Dict[id] : null;
        }

        public Entry ReadEntryById(string id)
        {
            Entry result = null;
            if (int.TryParse(id, out int number))
                result = ReadEntryById(number);
            return result;
        }

        public Entry ReadEntryByName(int parentId, string name)
        {
            return UnfilteredDict.Values.FirstOrDefault(entry => entry.ParentId == parentId && entry.Description.Equals(name, StringComparison.CurrentCultureIgnoreCase));
        }

        public Tuple<string, string> GetStatusInfo()
        {
            int groups = Dict.Values.Where(entry => entry.EntryType == Entry.Entries.Group).Count();
            int phrases = Dict.Values.Where(entry => entry.EntryType == Entry.Entries.AutoText).Count();
            return new Tuple<string, string>(groups.ToString(), phrases.ToString());
        }

        // AutoText-Funktion
        public List<Entry> ReadCheckedEntriesUnfiltered()
        {
            return UnfilteredDict.Values.Where(e => GetIsValidEntry(e)).ToList();
        }
        /// <summary>
        /// Compares the abbreviation case-sensitively only for entries flagged CaseSensitive. It
        /// returns the first match in dictionary order that applies to the foreground app and whose
        /// whole ancestor chain is checked.
        /// </summary>
        public Entry ReadEntryByAutoTextUnfiltered(string autoText)
        {
            return UnfilteredDict.Values.FirstOrDefault(e =>
                (e.CaseSensitive ? e.AutoText.Equals(autoText, StringComparison.CurrentCulture) :
                                   e.AutoText.Equals(autoText, StringComparison.CurrentCultureIgnoreCase))
                && GetIsValidEntry(e));
        }

        private bool GetIsValidEntry(Entry entry)
        {
            return ForegroundWindowObserver.Instance.GetIsEntryValidForCurrentApp(this, entry) && entry.GetEntryAndParentsChecked(this);
        }
    }
}
