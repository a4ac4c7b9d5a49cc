using TalvoVik.Classes._General;
using TalvoVik.Languages;
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Snippet body, kept as Encoding.Default bytes in a formatted form (Text) and a plain form
    /// (PlainText).
    /// </summary>
    public class Content
    {
        public enum LineModes
        {
            Single,
            Multi
        }

        public enum Types
        {
            Text,
            RTF,
            HTML
        }

        public Types Type { get; set; }

        public string TypeAsString
        {
            get => Enum.GetName(typeof(Types), Type);
            set => Type = (Types)Enum.Parse(typeof(Types), value);
        }

        [JsonIgnore]
        public byte[] Text { get; set; }

        [JsonIgnore]
        public byte[] PlainText { get; set; }

        public LineModes LineMode { get; set; }

        public Content()
        {
            Type = Types.Text;
            Text = Encoding.Default.GetBytes("");
            PlainText = Encoding.Default.GetBytes("");
            LineMode = LineModes.Multi;
        }

        public string GetTextAsString() => Encoding.Default.GetString(Text);

        public string GetPlainTextAsString() => Encoding.Default.GetString(PlainText);

        public static Content CreateFromPlainText(string plainText)
        {
            return new Content()
            {
                Text = Encoding.Default.GetBytes(plainText ?? ""),
                PlainText = Encoding.Default.GetBytes(plainText ?? ""),
                Type = Types.Text
            };
        }

        /// <summary>
        /// This compares array references, not contents, so equal bytes in separate arrays still
        /// count as different.
        /// </summary>
        public bool IsDifferentTo(Content content) => content.Text != Text || content.PlainText != PlainText;


        /// <summary>
        /// Shallow copy: the copy shares the Text and PlainText arrays with the original.
        /// </summary>
        public Content GetCopy() => (Content)this.MemberwiseClone();


        /// <summary>
        /// Returns false and informs the user when the plain text holds markers for text or combo
        /// box objects that are not allowed for this content type. Markers for other data types are
        /// not counted.
        /// </summary>
        public static bool GetIsCompatible(Content content, CatalogueInfo catalogueInfo)
        {
            var objMan = new ObjectManager(catalogueInfo);

            var tmpTextList = objMan.GetObjectsOfDataTypeOfContentType("TextBoxData", content.Type, SavePointManager.Instance.GetCurrentTransaction());
            var tmpComboList = objMan.GetObjectsOfDataTypeOfContentType("ComboBoxData", content.Type, SavePointManager.Instance.GetCurrentTransaction());
            var tmpList = tmpTextList.Union(tmpComboList).ToList();
            List<string> foundRawMarks = TextMarkManager.GetRawMarkersFromText(content.GetPlainTextAsString());
            var allowedMarks = tmpList.Select(o => TextMarkManager.GetMarkerInfoAsString(o.nameId, o.objectName)).ToList();
            var notAllowedMarks = foundRawMarks.Except(allowedMarks).ToList();

            // You cannot delete while enumerating.
            for (int i = notAllowedMarks.Count - 1; i >= 0; i--)
            {
                int objId = TextMarkManager.GetObjectIdFromMarker(notAllowedMarks[i]);
                DataTypes dataType = objMan.GetDataType(objId, SavePointManager.Instance.GetCurrentTransaction());
                if (dataType != DataTypes.TextBox && dataType != DataTypes.ComboBox)
                {
                    notAllowedMarks.RemoveAt(i);
                }
            }

            if (notAllowedMarks.Any())
            {
                MessageBox.Show(GlobalStrings.InkompatibleTextObjekteWurdenEingefuegt, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return !notAllowedMarks.Any();
        }

        /// <summary>
        /// Rewrites every marker so it carries the object's current name, keeping Text and
        /// PlainText in step when objects are renamed. Empty or whitespace-only plain text is left
        /// unchanged.
        /// </summary>
        public void Update(CatalogueInfo catalogueInfo, FbTransaction transaction)
        {
            string textAsString = Text != null ? this.GetTextAsString() : "";
            string plainText = this.GetPlainTextAsString();
            if (!string.IsNullOrWhiteSpace(plainText))
            {
                var nameMan = new ObjectNameManager(catalogueInfo);
                List<string> rawMarkers = TextMarkManager.GetRawMarkersFromText(plainText);
                foreach (string rawMarker in rawMarkers)
                {
                    string objectName = nameMan.GetNameById(TextMarkManager.GetObjectIdFromMarker(rawMarker), transaction);
                    string rawMarkerUpToDate = TextMarkManager.GetMarkerWithUpdatedName(rawMarker, objectName);
                    textAsString = textAsString.Replace(rawMarker, rawMarkerUpToDate);
                    // Markers inside RTF appear with escaped braces, so the escaped form is
                    // replaced as well.
                    textAsString = textAsString.Replace(rawMarker.Replace("{", "\\{").Replace("}", "\\}"), rawMarkerUpToDate.Replace("{", "\\{").Replace("}", "\\}"));
                    plainText = plainText.Replace(rawMarker, rawMarkerUpToDate);
                    plainText = plainText.Replace(rawMarker.Replace("{", "\\{").Replace("}", "\\}"), rawMarkerUpToDate.Replace("{", "\\{").Replace("}", "\\}"));
                }
                PlainText = Encoding.Default.GetBytes(plainText);
                if(Text != null)
                {
                    Text = Encoding.Default.GetBytes(textAsString);
                }
            }
        }
    }
}
