using TalvoVik.Classes._General;
using TalvoVik.Languages;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Process-wide paths, file locations and settings persistence for the application, reached
    /// through Instance.
    /// </summary>
    public class App
    {
        public const string cAppName = "TalvoVik";

        public static readonly App Instance = new App();

        private Dictionary<Pathes, string> _pathDict;
        private Dictionary<FileNames, string> _fileNameDict;

        private enum FileNames
        {
            Settings,
            Options
        }

        public enum Pathes
        {
            AppData,
            Install,
            DB
        }

        public ATMLManager LManager { get; set; }

        /// <summary>
        /// EntriesForm is exclusive and prevents other windows from being shown at the same time.
        /// </summary>
        public bool IsShowingEntriesForm { get; set; }

        public bool IsDebugMode { get; set; }

        public CultureInfo OriginalCulture { get; set; }

        public App()
        {
            // Settings, options and the database are all kept in a per-user folder under
            // ApplicationData.
            _pathDict = new Dictionary<Pathes, string>
            {
                {
                    Pathes.AppData,
                    Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                        cAppName)
                },
                {
                    Pathes.Install,
                    Application.StartupPath
                },
                {
                    Pathes.DB,
                    Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                        cAppName,
                        "DB")
                }
            };

            _fileNameDict = new Dictionary<FileNames, string>
            {
                { FileNames.Settings, $"{FileNames.Settings.ToString()}.json" },
                { FileNames.Options, $"{FileNames.Options.ToString()}.json" }
            };
        }

        public string GetPath(Pathes path) => _pathDict[path];

        private string GetPath(Pathes path, FileNames fileName) => Path.Combine(_pathDict[path], _fileNameDict[fileName]);

        public void CheckLConditions()
        {
            LManager = new ATMLManager();
            string atmlRootPath = Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                        cAppName);
            LManager.ParseFileContent(atmlRootPath);
        }

        /// <summary>
        /// A missing file is not an error, and the current settings stay as they are. Read errors
        /// and parse errors are reported with separate messages.
        /// </summary>
        public void LoadSettings()
        {
            string filePath = GetPath(Pathes.AppData, FileNames.Settings);

            if (File.Exists(filePath))
            {
                try
                {
                    string fileContent = File.ReadAllText(filePath);
                    try
                    {
                        UserSettings.DeserializeAndAssign(fileContent);
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex));
                        MessageBox.Show(GlobalStrings.FehlerBeimLadenDerEinstellungen + ": " + ex.Message);
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    MessageBox.Show(GlobalStrings.FehlerBeimZugriffAufDieEinstellungsdatei + ": " + ex.Message);
                }
            }
        }

        public void SaveSettings()
        {

            string filePath = GetPath(Pathes.AppData, FileNames.Settings);
            
            // If serialising fails, nothing is written, so the existing file keeps the settings.
            string fileContent = null;
            try
            {
                try
                {
                    fileContent = UserSettings.Instance.Serialize();
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    MessageBox.Show(GlobalStrings.FehlerBeimSpeichernDerEinstellungen + ": " + ex.Message);
                }

                // Creates the folder on first save. Nothing happens if it already exists.
                Directory.CreateDirectory(_pathDict[Pathes.AppData]);
                if (fileContent != null)
                {
                    File.WriteAllText(filePath, fileContent);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                MessageBox.Show(GlobalStrings.FehlerBeimAnlegenDerEinstellungsdatei + ": " + ex.Message);
            }
        }

        public void LoadOptions()
        {
            string filePath = GetPath(Pathes.AppData, FileNames.Options);

            if (File.Exists(filePath))
            {
                try
                {
                    string fileContent = File.ReadAllText(filePath);
                    try
                    {
                        ProgramOptions.DeserializeAndAssign(fileContent);
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex));
                        MessageBox.Show(GlobalStrings.FehlerBeimLadenDerOptionen + ": " + ex.Message);
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    MessageBox.Show(GlobalStrings.FehlerBeimZugriffAufDieOptionsdatei + ": " + ex.Message);
                }
            }
        }

        public void SaveOptions()
        {
            string filePath = GetPath(Pathes.AppData, FileNames.Options);

            // As in SaveSettings, a failed serialisation leaves the existing file as it is.
            string fileContent = null;
            try
            {
                try
                {
                    fileContent = ProgramOptions.Instance.Serialize();
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    MessageBox.Show(GlobalStrings.FehlerBeimSpeichernDerOptionen + ": " + ex.Message);
                }

                Directory.CreateDirectory(_pathDict[Pathes.AppData]);
                if (fileContent != null)
                {
                    File.WriteAllText(filePath, fileContent);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                MessageBox.Show(GlobalStrings.FehlerBeimAnlegenDerOptionsdatei + ": " + ex.Message);
            }

            // Writes or removes the Run entry under the app name so that starting with Windows
            // follows the saved option. A missing Run key is skipped without any message.
            try
            {
                // HKEY_CURRENT_USER/Software/Microsoft/Windows/CurrentVersion/Run/  
                
                RegistryKey rkApp = Registry.CurrentUser.OpenSubKey( @"Software\Microsoft\Windows\CurrentVersion\Run",true);
                if (rkApp != null)
                {
                    if (ProgramOptions.Instance.General.StartWithWindows)
                    {
                        // The path is quoted so that a path containing spaces still starts
                        // correctly.
                        string appPath = "\"" + Application.ExecutablePath + "\"";
                        rkApp.SetValue(cAppName, appPath);
                    }
                    else
                    {
                        if (rkApp.GetValueNames().Contains(cAppName))
                    {
                        rkApp.DeleteValue(cAppName);
                    }
                    }
                    rkApp.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                MessageBox.Show(GlobalStrings.FehlerBeimZugriffAufDieRegistry + ": " + ex.Message);
            }
        }
    }
}
