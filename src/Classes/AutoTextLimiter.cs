namespace TalvoVik.Classes
{
    /// <summary>
    /// Holds settings for which chars limit a snippet's trigger; by default it uses letters and
    /// digits with no limiter.
    /// </summary>
    public class AutoTextLimiter
    {
        public string CustomChars { get; set; }
        public string CustomString { get; set; }
        public CharClasses.Types Types { get; set; }
        public CharClasses.Limiter Limiter { get; set; }

        public AutoTextLimiter()
        {
            CustomChars = "";
            CustomString = "";
            Limiter = CharClasses.Limiter.None;
            // Types is a flag set, so several character classes can be combined.
            Types = CharClasses.Types.Letter | CharClasses.Types.Digit;
        }

        /// <summary>
        /// MemberwiseClone is enough here because all fields are strings and enums, so a copy
        /// shares no mutable state.
        /// </summary>
        public AutoTextLimiter ShallowCopy()
        {
            return (AutoTextLimiter)this.MemberwiseClone();
        }
    }
}
