namespace TalvoVik.Classes
{
    /// <summary>
    /// Kinds of input field. None is the default value of the enum.
    /// </summary>
    public enum DataTypes
    {
        None,
        ComboBox,
        TextBox,
        AutoTextGroup,
        Date,
        CheckBox,
        Keys
    };
}
