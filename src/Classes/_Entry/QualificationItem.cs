using TalvoVik.Languages;
using System.Collections.Generic;

namespace TalvoVik.Classes._Entry
{
    /// <summary>
    /// One condition on the active program path or window title, used to limit where expansion
    /// happens.
    /// </summary>
    public class BaseQualificationItem
    {
        public enum ComparisonOperator
        {
            Contains,
            DoesNotContain,
            IsEqualTo,
            IsNotEqualTo
        };

        public enum ComparisonTarget
        {
            ExecutablePath,
            WindowTitle
        }

        public ComparisonOperator Operator { get; set; }

        public ComparisonTarget Target { get; set; }

        public string Value { get; set; }

        public BaseQualificationItem()
        {
            this.Operator = ComparisonOperator.IsEqualTo;
        }

        /// <summary>
        /// An empty Value imposes no condition and always yields true.
        /// </summary>
        public bool GetIsValid(string valueToCompare)
        {
            // Value darf nicht null sein
            if (string.IsNullOrEmpty(this.Value))
                return true;

            // Compare
            bool isMatch;
            // Both sides are upper-cased, so every operator compares without regard to case.
            string value = valueToCompare.ToUpper();
            string ruleValue = this.Value.ToUpper();
            switch (this.Operator)
            {
                case ComparisonOperator.Contains:
					isMatch = value.Contains(ruleValue);
                    break;

                case ComparisonOperator.DoesNotContain:
                    isMatch = !value.Contains(ruleValue);
                    break;

                case ComparisonOperator.IsEqualTo:
                    isMatch = value.Equals(ruleValue);
                    break;

                case ComparisonOperator.IsNotEqualTo:
                    isMatch = !value.Equals(ruleValue);
                    break;

                // Not reached with the four defined operators.
                default:
                    isMatch = true;
                    break;
            }

            return !isMatch;
        }
    }

    public class ExecutablePathQualificationItem : BaseQualificationItem
    {
        public ExecutablePathQualificationItem() : base()
        {
            this.Target = ComparisonTarget.ExecutablePath;
        }
    }

    public class WindowTitleQualificationItem : BaseQualificationItem
    {
        public WindowTitleQualificationItem() : base()
        {
            this.Target = ComparisonTarget.WindowTitle;
        }
    }

    /// <summary>
    /// Combines the path and title conditions. Both must pass.
    /// </summary>
    public class QualificationItem
    {
        public ExecutablePathQualificationItem ExecutablePathItem { get; set; }

        public WindowTitleQualificationItem WindowTitleItem { get; set; }

        /// <summary>
        /// Both items are created up front, so GetIsValid can call them without null checks.
        /// </summary>
        public QualificationItem()
        {
            this.ExecutablePathItem = new ExecutablePathQualificationItem();
            this.WindowTitleItem = new WindowTitleQualificationItem();
        }

        public bool GetIsValid(string executablePath, string windowTitle)
        {            
            // Werte prüfen
            bool isValidExecutablePath = this.ExecutablePathItem.GetIsValid(executablePath);
            bool isValidWindowTitle = this.WindowTitleItem.GetIsValid(windowTitle);

            return isValidExecutablePath && isValidWindowTitle;
        }
    }

    public class ComparisonOperatorItem
    {
        public const string ValueMember = "Value";
        public const string DisplayMember = "Display";

        public const BaseQualificationItem.ComparisonOperator DefaultValue = BaseQualificationItem.ComparisonOperator.IsEqualTo;

        public BaseQualificationItem.ComparisonOperator Value { get; set; }

        public string Display { get; set; }

        /// <summary>
        /// Lists every operator with its localized text, for binding through ValueMember and
        /// DisplayMember.
        /// </summary>
        public static List<ComparisonOperatorItem> GetValues()
        {
            var result = new List<ComparisonOperatorItem>();
            foreach (BaseQualificationItem.ComparisonOperator comparisonOperator in System.Enum.GetValues(typeof(BaseQualificationItem.ComparisonOperator)))
                result.Add(new ComparisonOperatorItem() { Value = comparisonOperator, Display = GetDescription(comparisonOperator) }); 
            return result;
        }

        /// <summary>
        /// Returns an empty string for an operator value that is not listed.
        /// </summary>
        public static string GetDescription(BaseQualificationItem.ComparisonOperator comparisonOperator)
        {
            string result = "";
            switch (comparisonOperator)
            {
                case BaseQualificationItem.ComparisonOperator.Contains:
                    result = GlobalStrings.Enthält;
                    break;

                case BaseQualificationItem.ComparisonOperator.DoesNotContain:
                    result = GlobalStrings.EnthältNicht;
                    break;

                case BaseQualificationItem.ComparisonOperator.IsEqualTo:
                    result = GlobalStrings.Entspricht;
                    break;

                case BaseQualificationItem.ComparisonOperator.IsNotEqualTo:
                    result = GlobalStrings.EntsprichtNicht;
                    break;
            }
            return result;
        }
    }
}
