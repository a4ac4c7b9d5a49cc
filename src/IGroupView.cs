using TalvoVik.Classes._Entry;
using System;

namespace TalvoVik
{
    /// <summary>
    /// The group tree part of the main window; it reports the selection and handles group changes.
    /// </summary>
    public interface IGroupView
    {
        event EventHandler SelectedChanged;
        event EventHandler FocusChanged;
        event EventHandler CSVImportClicked;
        event EventHandler ListImportClicked;

        CatalogueInfo SelectedCatalogInfo { get; }

        int SelectedEntryId { get; }

        void FillGroupsTreeView();
        void SelectCatalogueTopNode(CatalogueInfo catalogueInfo);
        /// <summary>
        /// If delOnAbort is true, the entry is deleted when editing is cancelled.
        /// </summary>
        void EditEntry(Entry entry, bool delOnAbort);
        void CreateGroup();
        void EditGroup();
        void DeleteGroup();

        bool EnableDeleteButton();
        void ShowButtonText();
    }
}
