using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace TalvoVik.Classes._General
{
    /// <summary>
    /// The check starts in the constructor. The handler is read only after the download finishes,
    /// so it must be assigned right after construction.
    /// </summary>
    public class UpdateManager
    {
        private string _programName;
        private const string cURL = @"http://updates.example/downloads/updates.csv";

        public EventHandler OnUpdateAvailable { get; set; }

        /// <summary>
        /// An empty or whitespace name falls back to "TalvoVik".
        /// </summary>
        public UpdateManager(string programName = "")
        {
            _programName = programName;
            if (string.IsNullOrWhiteSpace(programName))
            {
                _programName = App.cAppName;
            }
            CheckForUpdate();
        }

        /// <summary>
        /// Network and parse errors are only logged, and the event simply does not fire.
        /// </summary>
        async void CheckForUpdate()
        {
            try
            {
                using var client = new WebClient();
                // The address can be set with the appSetting "UpdateUrl"; without it cURL is used.
                var url = System.Configuration.ConfigurationManager.AppSettings["UpdateUrl"] ?? cURL;
                using var sr = new StreamReader(new MemoryStream(await client.DownloadDataTaskAsync(url)));

                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    var parts = line.Split(';');
                    if (parts.Length == 2 && parts[0].Equals(_programName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        var appVersion = new Version(Application.ProductVersion);
                        if (new Version(parts[1]) > appVersion && OnUpdateAvailable != null)
                        {
                            OnUpdateAvailable.Invoke(this, EventArgs.Empty);
                        }
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e));
            }
        }
    }
}
