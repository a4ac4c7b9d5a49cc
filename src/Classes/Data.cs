using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using System;
using System.Collections.Generic;
using System.Linq;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Base of all placeholder settings saved as JSON. Subclasses must stay in
    /// TalvoVik.Classes so they can be loaded by name.
    /// </summary>
    public class Data : ISerializableData
    {
        /// <summary>
        /// Lese Typ des vorhanden Objekts aus
        /// </summary>
        public DataTypes DataType { get; set; }
        public string Label { get; set; }
        public string Comment { get; set; }
        public string ClassName { get { return GetClassName(this); } }

        /// <summary>
        /// C'tor
        /// </summary>
        static Data()
        {
            // https://stackoverflow.com/questions/5587004/c-sharp-newtonsoft-get-enum-instead-of-int
            JsonConvert.DefaultSettings = () =>
                                            new JsonSerializerSettings
                                            {
                                                Converters = { new StringEnumConverter { CamelCaseText = false } }
                                            };
        }

        /// <summary>
        /// For example DataTypes.Date gives "DateData", which must match the subclass name so that
        /// Deserialize can find it.
        /// </summary>
        public static string GetDbCompatibleDataTypeName(DataTypes dataType)
        {
            return $"{dataType}Data";
        }

        public static string GetClassName(ISerializableData data)
        {
            return data.GetType().Name;
        }


        public string Serialize()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        public static string Serialize(ISerializableData data)
        {
            return JsonConvert.SerializeObject(data, Formatting.Indented);
        }

        public static ISerializableData Deserialize(string className, string objAsString)
        {
            // Type.GetType returns null for a class name it cannot resolve; the name needs no
            // assembly part only while the class lives in this assembly.
            Type type = Type.GetType("TalvoVik.Classes." + className);
            return (ISerializableData)JsonConvert.DeserializeObject(objAsString, type);
        }

        /// <summary>
        /// Deep copy by a JSON round trip; only public settable properties survive the copy.
        /// </summary>
        public static ISerializableData GetCopy(ISerializableData data)
        {
            return Deserialize(GetClassName(data), Serialize(data));
        }

        /// <summary>
        /// Lists the types offered to the user; None and CheckBox are left out.
        /// </summary>
        public static IEnumerable<DataTypes> GetDataTypes()
        {
            return
                ((DataTypes[])Enum.GetValues(typeof(DataTypes))).Except(  new DataTypes[] { DataTypes.None, DataTypes.CheckBox });
        }

        public static string GetDescription(DataTypes dataType)
        {
            switch (dataType)
            {
                case DataTypes.ComboBox:
                    return Languages.GlobalStrings.Auswahlliste;
                case DataTypes.TextBox:
                    return Languages.GlobalStrings.Eingabefeld;
                case DataTypes.AutoTextGroup:
                    return Languages.GlobalStrings.AutoTextGruppe;
                case DataTypes.Date:
                    return Languages.GlobalStrings.Datum;
                case DataTypes.Keys:
                    return Languages.GlobalStrings.TasteSenden;
                case DataTypes.CheckBox:
                    return Languages.GlobalStrings.Kontrollkästchen;
                case DataTypes.None:
                default:
                    return Languages.GlobalStrings.UnbenanntesObjekt;
            }
        }
    }
}
