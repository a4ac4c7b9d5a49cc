// Stand-in for the maker's licence component, which cannot be had here. It reads the licence
// folder it is given and counts the trial days for real, but it knows no valid key: Valid is
// never true, whatever the file, key, date or setting. The trial is how the program is tried.
using System;
using System.IO;

namespace TalvoVik.Classes
{
    public class ATMLManager
    {
        public const string cLicenceFileName = "licence.atml";

        /// <summary>
        /// The content of the licence file read last; null when there is none.
        /// </summary>
        public string LicenceFileContent { get; private set; }

        public bool Valid => false;

        public void ParseFileContent(string rootPath)
        {
            string fileName = Path.Combine(rootPath, cLicenceFileName);
            LicenceFileContent = File.Exists(fileName) ? File.ReadAllText(fileName) : null;
        }

        /// <summary>
        /// Whole days since the trial start, 0 on the first day.
        /// </summary>
        public int GetDaysUsed(string programName, DateTime start, bool countToday)
        {
            return Math.Max(0, (DateTime.Now - start).Days);
        }

        /// <summary>
        /// Hands a key to the licence check, which refuses every key.
        /// </summary>
        public bool Register(string name, string key)
        {
            return false;
        }
    }
}
