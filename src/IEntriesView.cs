using TalvoVik.Classes._Entry;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalvoVik
{
    /// <summary>
    /// The entries list part of the main window, used to fill, select and edit entries of the
    /// current group.
    /// </summary>
    public interface IEntriesView
	{
		ListView.ColumnHeaderCollection lvEntriesColumns { get; }

		event EventHandler SelectedChanged;
		event EventHandler FocusChanged;
		event EventHandler ItemCountChanged;

		int SelectedEntryId { get; }

		IGroupView GroupView { get; set; }

		/// <summary>
		/// If selectedNames is null, no names are given to select again after the refill.
		/// </summary>
		void FillEntriesListView(List<string> selectedNames = null);
		void ClearList();
		int ItemCount();

		void CreateEntry();
		void EditEntry();
		void DeleteEntry();
		void CopyToClipboard();
	}
}
