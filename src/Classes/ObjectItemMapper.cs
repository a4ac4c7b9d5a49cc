using FirebirdSql.Data.FirebirdClient;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Maps the four base tblObjects columns between a reader or parameter set and an ObjectItem.
    /// </summary>
    internal class ObjectItemMapper : Mapper
    {
        public void GetContentFromReader(FbDataReader reader, ref ObjectItem objectItem)
        {
            // Switches the inherited reader, so the Get calls that follow read the current row of
            // this reader.
            _reader = reader;
            objectItem.Id = GetIntValue("Id");
            objectItem.NameId = GetIntValue("NameId");
            objectItem.ItemData = GetByteArrayValue("ItemData", new byte[0]);
            objectItem.ItemDataType = GetStringValueSafe("ItemDataType");
        }

        public void UpdateCommandParameters(FbParameterCollection parameters, ObjectItem objectItem)
        {
            parameters.AddWithValue("Id", objectItem.Id);
            parameters.AddWithValue("NameId", objectItem.NameId);
            parameters.AddWithValue("ItemData", objectItem.ItemData);
            parameters.AddWithValue("ItemDataType", objectItem.ItemDataType);
        }
    }
}
