using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using static TalvoVik.Classes._General.ProgramOptions.GeneralOptions;

namespace TalvoVik.Classes._General
{
    /// <summary>
    /// Holds every user preference and is written to and read from JSON as one tree. Instance is
    /// the live copy that the rest of the program reads.
    /// </summary>
    public class ProgramOptions
    {
        /// <summary>
        /// DeserializeAndAssign replaces this field with a new object, so a reference to a
        /// sub-object taken earlier keeps pointing at the old settings.
        /// </summary>
        public static ProgramOptions Instance = new ProgramOptions();

        #region members

        public GeneralOptions General { get; set; }
        public AutoTextOptions AutoText { get; set; }
        public SendOptions Send { get; set; }
        public BackupOptions Backup { get; set; }
        public SuggestionOptions Suggestions { get; set; }
        public List<_Entry.QualificationItem> QualificationItems { get; set; }

        public enum OptionGroups
        {
            General,
            AutoText,
            Suggestions,
            Send,
            Qualification,
            Backup
        }

        public class OptionGroupItem
        {
            public const string ValueMember = "Value";
            public const string DisplayMember = "Display";
            // Item values hold the localized descriptions, so the default is one of them.
            public static string DefaultValue => GetDescription(OptionGroups.General);

            public string Value { get; set; }
            public string Display { get; set; }

            /// <summary>
            /// Returns one item per enum member, in declaration order. Value and Display both hold
            /// the localized text, so a selection maps back through GetDescription and cannot be
            /// passed to Enum.Parse.
            /// </summary>
            public static List<OptionGroupItem> GetValues()
            {
                var result = new List<OptionGroupItem>();

                foreach (OptionGroups optionGroup in Enum.GetValues(typeof(OptionGroups)))
                {
                    result.Add(new OptionGroupItem() { Value = GetDescription(optionGroup), Display = GetDescription(optionGroup) });
                }

                return result;
            }

            /// <summary>
            /// Any member without a case returns an empty string, so a new OptionGroups member
            /// needs a case here.
            /// </summary>
            public static string GetDescription(OptionGroups optionGroup)
            {
                var result = "";
                switch (optionGroup)
                {
                    case OptionGroups.General:
                        result = Languages.GlobalStrings.Allgemein;
                        break;
                    case OptionGroups.AutoText:
                        result = Languages.GlobalStrings.AutoTextVoreinstellungen;
                        break;
                    case OptionGroups.Send:
                        result = Languages.GlobalStrings.Sendeoptionen;
                        break;
                    case OptionGroups.Qualification:
                        result = Languages.GlobalStrings.Ausschluss;
                        break;
                    case OptionGroups.Backup:
                        result = Languages.GlobalStrings.Sicherung;
                        break;
                    case OptionGroups.Suggestions:
                        result = Languages.GlobalStrings.Vorschläge;
                        break;
                }
                return result;
            }
        }

        public class GeneralOptions
        {
            public Languages Language { get; set; }
            public bool StartWithWindows { get; set; }
            public bool StartPaused { get; set; }
            public bool ShowEntryEditorAtStart { get; set; }
            public bool CloseOutputFormsOnLostFocus { get; set; }
            public bool OutputFormsStayOnTop { get; set; }
            public bool ShowMenuEntryForCatalogServer { get; set; }

            /// <summary>
            /// Uses the language the OS was installed with, not the current user's UI culture. "de"
            /// gives Deutsch and any other code gives English. If the lookup throws, the error is
            /// logged and Deutsch is returned.
            /// </summary>
            public static Languages GetSystemLanguage()
            {
                Languages result = Languages.Deutsch;
                try
                {
                    if (System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName.Equals("de", StringComparison.OrdinalIgnoreCase))
                    {
                        result = Languages.Deutsch;
                    }
                    else
                    {
                        result = Languages.English;
                    }
                }
                catch (Exception e)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(e));
                }

                return result;
            }

            public GeneralOptions()
            {
                Language = GetSystemLanguage();
                StartWithWindows = true;
                StartPaused = false;
                ShowEntryEditorAtStart = true;
                CloseOutputFormsOnLostFocus = false;
                OutputFormsStayOnTop = false;
                ShowMenuEntryForCatalogServer = false;
            }
            /// <summary>
            /// Newtonsoft.Json writes enums as integers unless told otherwise, so reordering these
            /// members changes how stored settings are read. GetCulture also compares the member
            /// name "Deutsch" as a string.
            /// </summary>
            public enum Languages
            {
                Deutsch,
                English
            }

            public class LanguageItem
            {
                public const string ValueMember = "Value";
                public const string DisplayMember = "Display";
                public const Languages DefaultValue = Languages.Deutsch;

                public Languages Value { get; set; }
                public string Display { get; set; }

                public static List<LanguageItem> GetValues()
                {
                    var result = new List<LanguageItem>();

                    foreach (Languages language in Enum.GetValues(typeof(Languages)))
                    {
                        // Display is the bare member name, so it is not localized.
                        result.Add(new LanguageItem() { Value = language, Display = language.ToString() });
                    }

                    return result;
                }
            }

        }

        public class AutoTextOptions
        {
            public _Entry.AutoTextLimiters Limiters { get; set; }
            public FontSettings FontSettingsRTF { get; set; }
            public FontSettings FontSettingsTXT { get; set; }

            public AutoTextOptions()
            {
                Limiters = new _Entry.AutoTextLimiters();
                FontSettingsRTF = new FontSettings() { FontName = "Calibri", FontSize = 11 };
                FontSettingsTXT = new FontSettings() { FontName = "Consolas", FontSize = 11 };
            }

            public class FontSettings
            {
                public string FontName { get; set; }
                public int FontSize { get; set; }
            }
        }

        public class BackupOptions
        {
            public string Directory { get; set; }
            public int MaxCount { get; set; }

            public BackupOptions()
            {
                // This runs each time a ProgramOptions is constructed, including the static
                // Instance and every deserialization.
                Directory = System.IO.Path.Combine(App.Instance.GetPath(App.Pathes.AppData), "Backups");
                MaxCount = 100;
            }
        }

        public class SuggestionOptions
        {
            public int MinNumberOfCharacters { get; set; } = 3;
            public int AutoCloseAfterXSeconds { get; set; } = 4;
            public Keys ActivationKey { get; set; } = Keys.Tab;

            /// <summary>
            /// Keys.None and Keys.Sleep count as having no usable activation key.
            /// </summary>
            public bool GetIsValidSuggestionKey()
            {
                return ActivationKey != Keys.None && ActivationKey != Keys.Sleep;
            }
        }

        #endregion

        /// <summary>
        /// Newtonsoft.Json calls this constructor and then fills in only the properties present in
        /// the JSON. Settings missing from an older file therefore keep these defaults.
        /// </summary>
        public ProgramOptions()
        {
            General = new GeneralOptions();
            AutoText = new AutoTextOptions();
            Send = new SendOptions();
            Backup = new BackupOptions();
            Suggestions = new SuggestionOptions();
            QualificationItems = new List<_Entry.QualificationItem>();
        }

        /// <summary>
        /// Deutsch maps to de-DE. Every other language maps to en-US.
        /// </summary>
        public static CultureInfo GetCulture()
        {
            string culture;
            if (Instance.General.Language.ToString().Equals("Deutsch"))
            {
                culture = "de-DE";
            }
            else
            {
                culture = "en-US";
            }

            return new CultureInfo(culture);
        }


        #region json

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Invalid JSON throws to the caller. Text that parses to null leaves Instance unchanged.
        /// The first parse only decides whether to assign, and the second parse produces the stored
        /// object.
        /// </summary>
        public static void DeserializeAndAssign(string objAsString)
        {
            if (JsonConvert.DeserializeObject<ProgramOptions>(objAsString) != null)
            {
                ProgramOptions.Instance = JsonConvert.DeserializeObject<ProgramOptions>(objAsString);
            }
        }

        #endregion

    }
}
