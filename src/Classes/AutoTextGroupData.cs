namespace TalvoVik.Classes
{
    /// <summary>
    /// Placeholder that refers to a snippet group by GroupId.
    /// </summary>
    internal class AutoTextGroupData : Data
    {
        public int GroupId { get; set; }

        public AutoTextGroupData()
        {
            DataType = DataTypes.AutoTextGroup;
        }
    }
}
