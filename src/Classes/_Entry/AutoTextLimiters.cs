using System.Windows.Forms;
using static TalvoVik.Classes._General.ProgramOptions;

namespace TalvoVik.Classes._Entry
{
    public class AutoTextLimiters
    {
        public AutoTextLimiter Prefix { get; set; }
        public AutoTextLimiter Suffix { get; set; }
        public bool DeleteSuffix { get; set; }

        /// <summary>
        /// Reads ProgramOptions.Instance when called, so the result reflects whatever options are
        /// current at that moment. It requires the global Prefix and Suffix to be non-null.
        /// </summary>
        public static AutoTextLimiters GetShallowCopyOfGlobalAutoTextLimiters()
        {
            return new AutoTextLimiters()
            {
                Prefix = _General.ProgramOptions.Instance.AutoText.Limiters.Prefix.ShallowCopy(),
                Suffix = _General.ProgramOptions.Instance.AutoText.Limiters.Suffix.ShallowCopy(),
                DeleteSuffix = _General.ProgramOptions.Instance.AutoText.Limiters.DeleteSuffix,
            };
        }

        public AutoTextLimiters()
        {
            Prefix = new AutoTextLimiter();
            Suffix = new AutoTextLimiter();
            DeleteSuffix = false;
        }
    }
}
