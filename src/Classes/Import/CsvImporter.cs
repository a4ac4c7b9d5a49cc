using TalvoVik.Classes._General;
using TalvoVik.Languages;
using CsvHelper;
using CsvHelper.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;

namespace TalvoVik.Classes.Import
{
    public class CsvImporter : BaseImporter
    {
        public const int cMaxGroups = 10;

        #region Constructor
        public CsvImporter(CatalogueInfo catalogueInfo, int parentId) : base(catalogueInfo, parentId)
        { }
        #endregion

        #region Public
        public bool Import(CSVSettings settings)
        {
            var lines = ReadFromCSVFile(settings);
            // Returns true when the file yielded at least one row, even if no entry is added, and
            // no exception stopped the loop; entries added before an exception stay in the
            // catalogue.
            var result = lines.Count > 0;
            try
            {
                foreach (var line in lines)
                {
                    var groups = line.Where(r => r.Column == ColumnItem.Columns.Group).ToList();

                    // remove empty last columns
                    for (var i = groups.Count - 1; i >= 0; i--)
                    {
                        if (!string.IsNullOrWhiteSpace(groups[i].Value))
                            break;
                        groups.RemoveAt(i);
                    } // for

                    var title = line.Find(r => r.Column == ColumnItem.Columns.Name);
                    if (!string.IsNullOrWhiteSpace(title?.Value))
                    {
                        // A row with a blank group between filled ones is skipped entirely,
                        // because trailing blank groups were already trimmed.
                        if (!groups.Any(c => string.IsNullOrWhiteSpace(c.Value)))
                        {
                            var parentId = ParentId;
                            // Each group is nested under the previous one, so groups A and B put
                            // the entry under B, inside A, inside ParentId.
                            foreach (var group in groups)
                            {
                                // A group that could not be created stops the import.
                                var groupEntry = AddGroupEntry(parentId, group.Value);
                                if (groupEntry == null)
                                    return false;
                                parentId = groupEntry.Id;
                            } // foreach

                            var content = line.Find(r => r.Column == ColumnItem.Columns.Content)?.Value;

                            var comment = line.Find(r => r.Column == ColumnItem.Columns.Comment)?.Value;

                            var shortCut = line.Find(r => r.Column == ColumnItem.Columns.TextShortCut)?.Value;

                            if (AddEntry(parentId, title.Value, content, comment, shortCut) != null)
                                settings.TotalImported++;
                        } // if
                    } // if
                } // foreach
            } // try
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                result = false;
            } // catch
            return result;
        }
        /// <returns>Every line has a list of ColumnItems</returns>
        public List<List<ColumnItem>> ReadFromCSVFile(CSVSettings settings)
        {
            // Unmapped columns are removed from the caller's settings themselves, not only for
            // this read.
            settings.ColumnItems.RemoveAll(c => c.Index == -1);
            var result = new List<List<ColumnItem>>();
            try
            {
                using var streamReader = new StreamReader(System.IO.File.Open(settings.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), Encoding.Default);
                CsvParser csvReader = new CsvParser(streamReader, new Configuration { Delimiter = settings.Delimiter.ToString() });

                // read headers
                if (settings.FirstRowContainsCaptions)
                {
                    csvReader.Read();
                }
                while (true)
                {
                    var row = csvReader.Read();
                    if (row is null)
                    {
                        break;
                    }
                    // Rows whose cells are all empty produce no entry list.
                    if (row.Any(c => !string.IsNullOrEmpty(c)))
                    {
                        var ci = ColumnItem.CloneList(settings.ColumnItems);
                        foreach (var cItem in ci)
                        {
                            // Columns past the end of a short row keep the value cloned from the
                            // settings.
                            if (cItem.Index < row.Length)
                            {
                                cItem.Value = row[cItem.Index];
                            }
                        }
                        result.Add(ci);
                    }
                }
            }
            catch (Exception ex)
            {
                // On error no rows are returned, so nothing of a file read in part is imported.
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                result.Clear();
            }
            return result;
        }
        #endregion
    }
}
