using System;
using System.Drawing;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Wraps a content editor together with a label item, and gives access to the inner editor
    /// through GetIDisplayContent.
    /// </summary>
    public interface IDisplayContentLabeled
    {
        IDisplayContent GetIDisplayContent();
        ContentItem GetContentItem();
        void SetContentItem(ContentItem contentItem);
    }

    /// <summary>
    /// Common surface of the content editors, so hosts can configure any editor kind the same way.
    /// </summary>
    public interface IDisplayContent
    {
        Content GetContent();
        void SetContent(Content content );
        void SetCatalogueInfo(CatalogueInfo catalogueInfo);
        void SetParentId(int parentId);
        void SetReadOnly(bool readOnly);
        void SetToolStripVisible(bool visible);
        void SetOptionsPanelVisible(bool visible);
        void SetTypeSelectorVisible(bool visible);
        void RemoveButtonText();
        void SwitchToSingleLineMode();
        void SetRtfStartFont(Font font, Color color);
        void SelectAll();
        void PlaceCursorAtTheEnd();
        /// <summary>
        /// ContentChanged and EnterPressed are the only ways a host learns about edits.
        /// EnterPressed matters mostly after SwitchToSingleLineMode.
        /// </summary>
        event EventHandler ContentChanged;
        event EventHandler EnterPressed;
    }
}
