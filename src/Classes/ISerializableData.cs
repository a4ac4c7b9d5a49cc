namespace TalvoVik.Classes
{
    /// <summary>
    /// Placeholder settings stored as JSON in tblObjects; the label is the caption shown when the
    /// placeholder is filled in.
    /// </summary>
    public interface ISerializableData
    {
        string Label { get; }
    }
}
