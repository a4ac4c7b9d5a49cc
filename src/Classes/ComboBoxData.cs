using TalvoVik.Languages;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Choice list placeholder; it reuses the text box settings and starts with the localized
    /// "unlabelled" caption.
    /// </summary>
    internal class ComboBoxData : TextBoxData
    {
        /// <summary>
        /// Index of the selected entry in the choice list.
        /// </summary>
        public int ItemIndex { get; set; }

        public ComboBoxData()
        {
            DataType = DataTypes.ComboBox;
            Label = GlobalStrings.Unbeschriftet;
        }
    }
}
