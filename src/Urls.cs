using TalvoVik.Languages;

namespace TalvoVik
{
    /// <summary>
    /// The web pages the main window opens: ordering the full version, the online help and the
    /// download of a new version (beside the update list the UpdateManager reads).
    /// </summary>
    public static class Urls
    {
        public static string Order => GlobalStrings.PrefixUrl + GlobalStrings.BestellenAspx;
        public static string Help => GlobalStrings.PrefixUrl + GlobalStrings.OnlineHelpAspx;
        public const string Download = "http://updates.example/downloads/";
    }
}
