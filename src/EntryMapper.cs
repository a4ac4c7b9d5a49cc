using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;
using System.Linq;
using System.Text;
using TalvoVik.Classes;
using TalvoVik.Classes.AutoText;
using TalvoVik.Classes._Entry;

namespace TalvoVik
{
    /// <summary>
    /// Converts between an entry row and an Entry. The JSON column holds most properties; Id and
    /// the two text blobs are stored in their own columns.
    /// </summary>
    internal class EntryMapper : Mapper
    {       
        public Entry GetEntryFromReader(FbDataReader reader, CatalogueInfo catalogueInfo, FbTransaction transaction)
        {            
            _reader = reader;

            // Uses the system ANSI code page, the same encoding UpdateCommandParameters writes
            // with, so both sides must keep Encoding.Default.
            var entryData = Encoding.Default.GetString(GetByteArrayValue("EntryData", new byte[0]));
            var result = Entry.Deserialize(entryData);
            result.Id = GetIntValue("Id");          // Propertye, welche auch auf den Feldern gespeichert werden, müssen nachträglich ermittelt werden
            result.Content.Text = GetByteArrayValue("FormattedText", null);
            result.Content.PlainText = GetByteArrayValue("PlainText", new byte[0]);

            // A catalogue has no parent to inherit from, so an Inherited setting is replaced with
            // the default here. The GetRelevant methods in Entry rely on this to end their
            // recursion.
            if (result.EntryType == Entry.Entries.Catalogue)
            {
                if (result.ExtendedOptions.UsagePermission == AutoTextSuggestions.UsagePermission.Inherited)
                    result.ExtendedOptions.UsagePermission = EntryExtendedOptions.GetDefaultUsagePermission(result.EntryType);                
                if (result.ExtendedOptions.MatchType == AutoTextSuggestions.MatchTypes.Inherited)
                    result.ExtendedOptions.MatchType = EntryExtendedOptions.GetDefaultMatchType(result.EntryType);
                if (result.ExtendedOptions.StartIndexType == AutoTextSuggestions.StartIndexTypes.Inherited)
                    result.ExtendedOptions.StartIndexType = EntryExtendedOptions.GetDefaultStartIndexType(result.EntryType);
            }
            else if (result.EntryType == Entry.Entries.AutoText)
            {
                result.Content.Update(catalogueInfo, transaction);

                var plainText = result.Content.GetPlainTextAsString();
                var idbAccess = new TItemDbAccess<ContentItem>(catalogueInfo);
                
                // Recursively collects the markers found inside the content items that combo-box
                // and text-box markers refer to, at every depth. Each object is followed once, so
                // items that refer to each other end the recursion.
                var followedNameIds = new HashSet<int>();
                void setMarkersSubLevel(List<TextMarkManager.MarkerInfo> markers)
                {
                    foreach (var marker in markers)
                    {
                        if (!followedNameIds.Add(marker.ObjectNameId))
                            continue;
                        if (marker.DataType == DataTypes.ComboBox)
                        {
                            var contentItems = idbAccess.ReadItems(marker.ObjectNameId, transaction);
                            contentItems.ForEach(c => 
                            {
                                assignContentItemNestedMarkers(c);
                            });
                        }
                        else if (marker.DataType == DataTypes.TextBox)
                        {
                            assignContentItemNestedMarkers(idbAccess.ReadItemCompleteByNameId(marker.ObjectNameId, transaction));
                        }
                    }

                    void assignContentItemNestedMarkers(ContentItem contentItem)
                    { 
                        var cPlainText = Encoding.Default.GetString(contentItem.PlainText);
                        var cMarkers = TextMarkManager.Instance.GetMarkersFromText(cPlainText, catalogueInfo, transaction);
                        result.ContainedMarkersSubLevels.AddRange(cMarkers);
                        setMarkersSubLevel(cMarkers);                        
                    }
                }

                // Must be reset before the recursion, because the nested helper appends to it.
                result.ContainedMarkersSubLevels = new List<TextMarkManager.MarkerInfo>();
                setMarkersSubLevel(TextMarkManager.Instance.GetMarkersFromText(plainText, catalogueInfo, transaction));

                // Top-level entries are raw marker strings from the phrase text itself, while the
                // sub-level entries come from the referenced items. Both lists are de-duplicated.
                result.ContainedMarkersTopLevel = TextMarkManager.GetRawMarkersFromText(plainText).Distinct().ToList();
                result.ContainedMarkersSubLevels = result.ContainedMarkersSubLevels.Distinct().ToList();
            }

            return result;
        }

        public static void UpdateCommandParameters(FbParameterCollection parameters, Entry entry)
        {
            parameters.AddWithValue("Id", entry.Id);
            parameters.AddWithValue("EntryData", Encoding.Default.GetBytes(entry.Serialize()));
            parameters.AddWithValue("FormattedText", entry.Content.Text);
            parameters.AddWithValue("PlainText", entry.Content.PlainText);
        }
    }
}
