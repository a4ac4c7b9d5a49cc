using TalvoVik.Languages;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalvoVik
{
    /// <summary>
    /// Pairs a limiter or character class with its localised text, so lists of it can be bound to a
    /// combo box through ValueMember and DisplayMember.
    /// </summary>
    public class CharClasses
    {
        public const string ValueMember = "Value";
        public const string DisplayMember = "Display";

        /// <summary>
        /// Chooses how the selected character classes restrict input: not at all, any character,
        /// every character except them, or only them.
        /// </summary>
        public enum Limiter { None, Any, AnyExcept, Only };

        /// <summary>
        /// Each class occupies its own bit so several can be combined, e.g. Letter | Digit = 3.
        /// </summary>
        [Flags]
        public enum Types
        {
            Letter = 1 << 0,
            Digit = 1 << 1,
            Punctuation = 1 << 2,
            Enter = 1 << 3,
            Tab = 1 << 4,
            Space = 1 << 5,
            CustomChars = 1 << 6,
            CustomString = 1 << 7

        };

        public const Limiter DefaultValue = Limiter.AnyExcept;

        public Limiter Value { get; set; }

        public string Display { get; set; }

        /// <summary>
        /// Only limiters with a non-blank description are listed, so a limiter whose localised text
        /// is empty never shows up in the list.
        /// </summary>
        public static List<CharClasses> GetValues()
        {
            var values = new List<CharClasses>();
            foreach (Limiter enumValue in Enum.GetValues(typeof(Limiter)))
            {
                if (!string.IsNullOrWhiteSpace(GetDescription(enumValue)))
                {
                    values.Add(new CharClasses
                    {
                        Value = enumValue,
                        Display = GetDescription(enumValue),
                    });
                }
            }
            return values;
        }

        /// <summary>
        /// Lists one item per flag set in types, ordered by flag value; Display is filled and Value
        /// stays at its default.
        /// </summary>
        public static List<CharClasses> GetDescriptions(Types types)
        {

            var values = new List<CharClasses>();
            foreach (Types enumValue in Enum.GetValues(typeof(Types)))
            {
                if (types.HasFlag(enumValue))
                {
                    values.Add(new CharClasses
                    {
                        Display = GetDescription(enumValue),
                    });
                }
            }
            return values;
        }



        public static string GetDescription(Limiter limiter)
        {
            string description = "";
            switch (limiter)
            {
                case Limiter.None:
                    description = GlobalStrings.Keins;
                    break;

                case Limiter.Any:
                    description = GlobalStrings.BeliebigesZeichen;
                    break;

                case Limiter.AnyExcept:
                    description = GlobalStrings.AlleZeichenAußer;
                    break;

                case Limiter.Only:
                    description = GlobalStrings.Ausschließlich;
                    break;
            }
            return description;
        }

        /// <summary>
        /// Only single flags have a description; a combined value such as Letter | Digit falls
        /// through and yields an empty string.
        /// </summary>
        public static string GetDescription(Types type)
        {
            string description = "";
            switch (type)
            {
                case Types.Letter:
                    description = GlobalStrings.Buchstaben;
                    break;

                case Types.Digit:
                    description = GlobalStrings.Ziffern;
                    break;

                case Types.Punctuation:
                    description = GlobalStrings.Satzzeichen;
                    break;

                case Types.Enter:
                    description = GlobalStrings.Zeilenumbruch;
                    break;

                case Types.Tab:
                    description = GlobalStrings.Tabulator;
                    break;

                case Types.Space:
                    description = GlobalStrings.Leerzeichen;
                    break;

                case Types.CustomChars:
                    description = GlobalStrings.BenutzerdefZeichen;
                    break;

                case Types.CustomString:
                    description = GlobalStrings.BenutzerdefZeichenfolge;
                    break;

            }
            return description;
        }

        /// <summary>
        /// AnyExcept and Only are followed by the selected classes, e.g. "&lt;AnyExcept text&gt;
        /// &lt;Letter text&gt;, &lt;Digit text&gt;"; the other limiters are shown on their own.
        /// </summary>
        public static string GetDescriptionFormatted(Types type, Limiter limiter)
        {
            string description = GetDescription(limiter);
            switch (limiter)
            {
                case Limiter.AnyExcept:
                case Limiter.Only:
                    description += " " + string.Join(", ", GetDescriptions(type).Select((CharClasses item) => item.Display));

                    break;
            }
            // Text equal to GlobalStrings.Keine is swapped for an empty string so it does not
            // appear.
            if (description.Equals(GlobalStrings.Keine))
            {
                description = "";
            }
            return description;
        }
    }
}
