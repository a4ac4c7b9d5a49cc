using TalvoVik.Classes._General;
using FirebirdSql.Data.FirebirdClient;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Base row of tblObjects. While IData is set, ItemDataType and ItemData are derived from it
    /// and the stored fields are ignored.
    /// </summary>
    public class ObjectItem
    {
        /// <summary>
        /// Marks an item that has not been inserted yet.
        /// </summary>
        public const int cNewId = -1;

        private string _itemDataType;
        private byte[] _itemData;

        [DbField("Id", Extent.Partial)]
        public int Id { get; set; }

        [DbField("NameId", Extent.Partial)]
        public int NameId { get; set; }

        [DbField("ItemDataType", Extent.Partial)]
        public string ItemDataType
        {
            get
            {
                return IData == null ? _itemDataType : Data.GetClassName(IData);
            }
            set
            {
                _itemDataType = value;
            }
        }

        [DbField("ItemData", Extent.Partial)]
        public byte[] ItemData
        {
            get
            {
                return IData == null
                    ? _itemData
                    : Encoding.Default.GetBytes(Data.Serialize(IData));
            }
            set
            {
                _itemData = value;
            }
        }

        public ISerializableData IData { get; set; }

        public ObjectItem(int entryId, int nameId)
            : this()
        {
            NameId = nameId;
        }

        public ObjectItem()
        {
            Id = cNewId;
        }


        public virtual void ReadValues(FbDataReader reader, CatalogueInfo catalogueInfo, FbTransaction transaction)
        {
            var mapper = new Mapper(reader);
            this.Id = mapper.GetIntValue("Id");
            this.NameId = mapper.GetIntValue("NameId");
            this.ItemData = mapper.GetByteArrayValue("ItemData", new byte[0]);
            this.ItemDataType = mapper.GetStringValueSafe("ItemDataType");
            // Reads the fields just set: while IData is set, the getters would give data derived
            // from the IData of before this call.
            this.IData = Data.Deserialize(_itemDataType, System.Text.Encoding.Default.GetString(_itemData));
        }

        public virtual void UpdateCommandParameters(FbParameterCollection parameters)
        {
            parameters.AddWithValue("Id", Id);
            parameters.AddWithValue("NameId", NameId);
            parameters.AddWithValue("ItemData", ItemData);
            parameters.AddWithValue("ItemDataType", ItemDataType);
        }

        /// <summary>
        /// Reflects over the static type T, not the runtime type, so callers must pass the most
        /// derived type to get subclass columns. A Completeness of 0 matches every extent, and
        /// Union removes duplicate names.
        /// </summary>
        public static List<string> GetPropertyNames<T>(T obj, Extent extent)
        {
            return new List<string>()
                .Union(typeof(T)
                    .GetProperties(BindingFlags.Instance | BindingFlags.Public)
                        .Where(p => p.IsDefined(typeof(DbFieldAttribute), true))
                        .Where(p => ((DbFieldAttribute)p.GetCustomAttribute(typeof(DbFieldAttribute))).Completeness == 0
                            || ((DbFieldAttribute)p.GetCustomAttribute(typeof(DbFieldAttribute))).Completeness == extent)
                        .Select(p => ((DbFieldAttribute)p.GetCustomAttribute(typeof(DbFieldAttribute))).FieldName)
                        .ToList())
                    .ToList();
        }
    }
}
