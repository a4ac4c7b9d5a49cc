using System.Data.Common;
using FirebirdSql.Data.FirebirdClient;
using System.Linq;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Reads typed column values from a Firebird reader by name, returning a default when the
    /// column is not in the result set.
    /// </summary>
    internal class Mapper
    {
        protected FbDataReader _reader = null;

        public Mapper(FbDataReader reader)
        {
            _reader = reader;
        }

        public Mapper()
        {

        }

        /// <summary>
        /// Column names are compared case-insensitively, so "id" matches the ID column a Firebird
        /// query returns.
        /// </summary>
        private bool HasField(string fieldName)
        {
            return Enumerable.Range(0, _reader.FieldCount).Any(i => _reader.GetName(i).Equals(fieldName, System.StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Returns an empty string both for a missing column and for a database NULL.
        /// </summary>
        public string GetStringValueSafe(string fieldName)
        {
            string value = "";

            if (HasField(fieldName))
            {
                if (_reader[fieldName] != System.DBNull.Value)
                {
                    value = (string)_reader[fieldName];
                }
            }

            return value;
        }

        /// <summary>
        /// A missing column yields 0, but a present NULL column is not caught here and the cast
        /// throws.
        /// </summary>
        public short GetShortValue(string fieldName)
        {
            if (HasField(fieldName) == false)
            {
                return 0;
            }

            return (short)_reader[fieldName];
        }

        public System.DateTime GetDateTimeValue(string fieldName)
        {
            if (HasField(fieldName) == false)
            {
                return new System.DateTime();
            }

            return (System.DateTime)_reader[fieldName];
        }

        public int GetIntValue(string fieldName)
        {
            if (HasField(fieldName) == false)
            {
                return 0;
            }

            return (int)_reader[fieldName];
        }

        /// <summary>
        /// The caller's default is returned unchanged for a missing column or a NULL value.
        /// </summary>
        public byte[] GetByteArrayValue(string fieldName, byte[] defaultValue)
        {
            byte[] value = defaultValue;

            if (HasField(fieldName))
            {
                if (_reader[fieldName] != System.DBNull.Value)
                {
                    value = (byte[])_reader[fieldName];
                }
            }

            return value;
        }
    }
}
