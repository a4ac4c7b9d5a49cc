using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Classes._General;
using TalvoVik.UserControls;

namespace TalvoVik.Classes {
    /// <summary>
    /// Contract for the modal dialogs that create or edit a catalogue object. The caller fills in
    /// the catalogue, ids and content type before calling ShowDialog, and then reads the result
    /// through DialogResult.
    /// </summary>
    internal interface IObjectInput {
        CatalogueInfo CatalogueInfo { get; set; }
        int NameId { get; set; }
        int ParentId { get; set; }
        Content.Types ContentType { get; set; }
        DialogResult DialogResult { get; set; }
        DialogResult ShowDialog();
    }
}
namespace TalvoVik.Classes.Interfaces {
    public interface IEmbedContent {
        /// <summary>
        /// Lets an embedded content editor change between content kinds in place, so the host
        /// control does not have to be replaced.
        /// </summary>
        void SwitchContentType(Content.Types contentType);
    }
}
namespace TalvoVik.Forms._General {
    public interface IFormDbConnection {
        /// <summary>
        /// Shared by forms that work against one database, so a caller can pass in or read back
        /// which database the form uses.
        /// </summary>
        DataBaseInfo DbInfo { get; set; }
    }
}
namespace TalvoVik.UserControls {
    /// <summary>
    /// One row in a qualification list. It keeps a reference to its parent list so the row can
    /// remove itself and report changes upward.
    /// </summary>
    public interface IQualificationItemView {
        Classes._Entry.QualificationItem QualificationItem { get; set; }
        IQualificationView ParentView { get; set; }
        event EventHandler OnChanged;
    }
    public interface IQualificationView {
        List<Classes._Entry.QualificationItem> QualificationItems { get; set; }
        void AddItemView(Classes._Entry.QualificationItem item);
        /// <summary>
        /// Takes the row view rather than its item, so that two rows with equal items can still be
        /// told apart.
        /// </summary>
        void RemoveItemView(QualificationItemView view);
        int GetCount();

        /// <summary>
        /// Raised for any change to the list or to one of its rows, so that listeners only have to
        /// subscribe in one place.
        /// </summary>
        event EventHandler OnChanged;
    }
    public interface IAutoTextLimiterView {
        Classes._Entry.AutoTextLimiters Limiters { get; set; }
    }
    public interface IEntryInfoView {
        void Update(CatalogueInfo catalogueInfo, Entry entry);
        int LeftColumnWidth { get; set; }
    }
    public interface IEntryExtendedOptionsView {
        Classes.AutoText.AutoTextSuggestions.UsagePermission UsagePermission { get; set; }
        Classes.AutoText.AutoTextSuggestions.MatchTypes MatchType { get; set; }
        Classes.AutoText.AutoTextSuggestions.StartIndexTypes StartIndexType { get; set; }
        int MatchStartIndex { get; set; }
        /// <summary>
        /// This is a delegate property rather than an event, so assigning it replaces any handler
        /// set earlier instead of adding another one.
        /// </summary>
        EventHandler OnChanged { get; set; }
        /// <summary>
        /// Rebuilds the preview of how a suggestion would be triggered. The content and name are
        /// passed in so that unsaved edits are shown as well.
        /// </summary>
        void UpdateSuggestionInvocationPreview(Entry entry, EntryCache entryCache, string content, string name);
        void SetEntryInfo(Entry entry, EntryCache entryCache);
    }
    public interface IEntrySendOptionsView {
        /// <summary>
        /// SendMethod only has an effect on the entry when this is true; otherwise the program-wide
        /// send option is used.
        /// </summary>
        bool OverrideProgramOptions { get; set; }
        SendOptions.SendMethods SendMethod { get; set; }
    }
    internal interface IObjectDescriptionView {
        /// <summary>
        /// Holds the name the object had when the view was loaded. GetHasObjectNameChanged compares
        /// ObjectName against it.
        /// </summary>
        string OriginalObjectName { get; set; }
        string ObjectName { get; set; }
        string WindowTitle { get; set; }
        bool ShowWindowTitleTextBox { get; set; }
        bool GetHasObjectNameChanged();
    }
    public interface IRegisterKeyPage {
        string GetKey();
    }
    public interface IRegisterStartPageView {
        void SetUpgradableStatus(bool upgradable);
        bool GetUpgradeSelected();
    }
    public interface IRegisterStatusPageView {
        void SetStatus(RegisterStatusPageView.RegisterStatus status);
    }
}
namespace TalvoVik.UserControls.Options {
    /// <summary>
    /// Option pages follow one pattern: each property maps one setting to and from the page, so
    /// loading and saving are plain assignments.
    /// </summary>
    public interface IOptionsAutoTextView {
        Classes._Entry.AutoTextLimiters Limiters { get; set; }
        /// <summary>
        /// Rich text and plain text entries keep separate font settings.
        /// </summary>
        Classes._General.ProgramOptions.AutoTextOptions.FontSettings FontSettingsRTF { get; set; }
        Classes._General.ProgramOptions.AutoTextOptions.FontSettings FontSettingsTXT { get; set; }
    }
    public interface IOptionsBackupView {
        string Directory { get; set; }
        int MaxCount { get; set; }
    }
    public interface IOptionsFontView {
        Classes._General.ProgramOptions.AutoTextOptions.FontSettings FontSettings { get; set; }
    }
    public interface IOptionsGeneralView {
        Classes._General.ProgramOptions.GeneralOptions.Languages Language { get; set; }
        bool StartWithWindows { get; set; }
        bool StartPaused { get; set; }
        bool ShowEntryEditorAtStart { get; set; }
        bool CloseOutputFormsOnLostFocus { get; set; }
        bool ShowMenuEntryForCatalogServer { get; set; }
    }
    public interface IOptionsQualificationView {
        List<Classes._Entry.QualificationItem> QualificationItems { get; set; }
    }
    public interface IOptionsSendView {
        SendOptions.SendMethods SendMethod { get; set; }
    }
    public interface IOptionsSuggestionsView {
        int MinNumberOfCharacters { get; set; }
        int AutoCloseAfterXSeconds { get; set; }
        Keys ActivationKey { get; set; }
    }
}
