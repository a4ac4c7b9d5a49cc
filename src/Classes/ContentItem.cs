using FirebirdSql.Data.FirebirdClient;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Object item whose snippet text lives in the Blob1 and Blob2 columns, read only in complete
    /// loads.
    /// </summary>
    public class ContentItem : ObjectItem
    {
        [DbField("Blob1", Extent.Complete)]
        public byte[] Text { get; set; }

        [DbField("Blob2", Extent.Complete)]
        public byte[] PlainText { get; set; }

        public override void ReadValues(FbDataReader reader, CatalogueInfo catalogueInfo, FbTransaction transaction)
        {
            var mapper = new Mapper(reader);

            Text = mapper.GetByteArrayValue("Blob1", new byte[0]);
            PlainText = mapper.GetByteArrayValue("Blob2", new byte[0]);
            // Runs after the blobs are read but before the marker update, because the base class
            // sets the fields that the update relies on.
            base.ReadValues(reader, catalogueInfo, transaction);

            var content = new Content
            {
                Text =  Text,
                PlainText =  PlainText
            };
            // Marker names are refreshed on every load, so renamed objects show up under their new
            // names.
            content.Update(catalogueInfo, transaction);
            Text = content.Text;
            PlainText = content.PlainText;
        }

        public override void UpdateCommandParameters(FbParameterCollection parameters)
        {
            parameters.AddWithValue("Blob1", Text);
            parameters.AddWithValue("Blob2", PlainText);
            base.UpdateCommandParameters(parameters);
        }

        /// <summary>
        /// IData on both items must be TextBoxData, or the cast throws. Blob comparison is by
        /// reference.
        /// </summary>
        public bool IsDifferentTo(ContentItem contentItem) 
            => contentItem == null
                || (((TextBoxData)contentItem.IData).Label != ((TextBoxData)IData).Label)
                || contentItem.Text != Text
                || contentItem.PlainText != PlainText;

        public ContentItem GetCopy()
        { 
            var result = (ContentItem)this.MemberwiseClone();
            // IData is copied separately, because MemberwiseClone would otherwise share it between
            // the two items.
            result.IData = Data.GetCopy(IData);
            return result;
        }
    }
}
