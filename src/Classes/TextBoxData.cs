namespace TalvoVik.Classes
{

    /// <summary>
    /// Input field placeholder; defaults to multi-line text with an empty label.
    /// </summary>
    internal class TextBoxData : Data
    {
        public Content.Types Type { get; set; }
        public Content.LineModes LineMode { get; set; }

        public TextBoxData()
        {
            DataType = DataTypes.TextBox;
            Type = Content.Types.Text;
            Label = "";
            LineMode = Content.LineModes.Multi;
        }
    }
}
