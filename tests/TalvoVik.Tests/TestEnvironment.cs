using System;
using System.IO;
using System.Linq;
using TalvoVik.Classes;
using TalvoVik.Classes._General;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalvoVik.Tests
{
    /// <summary>
    /// Starts the tests on an empty settings folder (XDG_CONFIG_HOME, set in test.runsettings) as
    /// the program starts: licence check, then the catalogues; and makes catalogues there.
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string ConfigHome;

        static TestEnvironment()
        {
            ConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Assert.StartsWith(Path.GetTempPath(), ConfigHome);
            if (Directory.Exists(AppData))
            {
                Directory.Delete(AppData, true);
            }
            App.Instance.CheckLConditions();
            Catalogues.Instance.Initialize();
        }

        public static string AppData => App.Instance.GetPath(App.Pathes.AppData);

        /// <summary>
        /// Runs the start above once, before a test touches the program's classes.
        /// </summary>
        public static void Init()
        {
        }

        /// <summary>
        /// A new local catalogue file, added to Catalogues as the program adds one.
        /// </summary>
        public static CatalogueInfo NewCatalogue(string name = "Katalog")
        {
            string file = Path.Combine(ConfigHome, "catalogues", Guid.NewGuid().ToString("N").Substring(0, 8), name + ".db");
            Assert.True(Catalogues.Instance.TryAddLocalCatalogue(file, true, false));
            return Catalogues.Instance.List.Last();
        }

        /// <summary>
        /// Writes a new entry below parentId and commits it.
        /// </summary>
        public static Entry AddEntry(CatalogueInfo catalogueInfo, int parentId, Entry.Entries type, string name, string autoText = "", string text = null)
        {
            var entry = new Entry(parentId, type) { Description = name, AutoText = autoText };
            if (text != null)
            {
                entry.Content = Content.CreateFromPlainText(text);
            }
            entry = catalogueInfo.DB.CreateEntry(entry, false);
            SavePointManager.Instance.CommitTransaction();
            catalogueInfo.Cache.UpdateDict();
            return entry;
        }
    }
}
