using TalvoVik.Classes._Entry;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TalvoVik.UserControls
{
    public partial class EntryExtendedOptionsView : UserControl, IEntryExtendedOptionsView
    {
        public EventHandler OnChanged { get; set; }

        public Classes.AutoText.AutoTextSuggestions.UsagePermission UsagePermission
        {
            // The unboxing cast requires a selected item, because a null SelectedValue throws.
            get { return (Classes.AutoText.AutoTextSuggestions.UsagePermission)cbUsagePermissions.SelectedValue; }
            set { cbUsagePermissions.SelectedValue = value; }
        }
        public Classes.AutoText.AutoTextSuggestions.MatchTypes MatchType
        {
            get { return (Classes.AutoText.AutoTextSuggestions.MatchTypes)cbMatchTypes.SelectedValue; }
            set { cbMatchTypes.SelectedValue = value; }
        }
        public Classes.AutoText.AutoTextSuggestions.StartIndexTypes StartIndexType
        {
            get { return (Classes.AutoText.AutoTextSuggestions.StartIndexTypes)cbStartIndexTypes.SelectedValue; }
            set { cbStartIndexTypes.SelectedValue = value; }
        }
        public int MatchStartIndex
        {
            get { return (int)udMatchStartIndex.Value; }
            // NumericUpDown rejects values outside 1 to 1000 with ArgumentOutOfRangeException.
            set { udMatchStartIndex.Value = value; }
        }

        public EntryExtendedOptionsView()
        {
            InitializeComponent();

            cbUsagePermissions.DataSource = Classes.AutoText.AutoTextSuggestionPermissionItem.GetValues(true);
            cbUsagePermissions.DisplayMember = "Display";
            cbUsagePermissions.ValueMember = "Value";
            cbUsagePermissions.SelectedValue = Classes.AutoText.AutoTextSuggestions.UsagePermission.Inherited;

            cbMatchTypes.DataSource = Classes.AutoText.AutoTextSuggestionMatchTypeItem.GetValues(true);
            cbMatchTypes.DisplayMember = "Display";
            cbMatchTypes.ValueMember = "Value";
            cbMatchTypes.SelectedValue = Classes.AutoText.AutoTextSuggestions.MatchTypes.Both;

            cbStartIndexTypes.DataSource = Classes.AutoText.AutoTextSuggestionStartIndexTypeItem.GetValues(true);
            cbStartIndexTypes.DisplayMember = "Display";
            cbStartIndexTypes.ValueMember = "Value";
            cbStartIndexTypes.SelectedValue = Classes.AutoText.AutoTextSuggestions.StartIndexTypes.Inherited;

            lblPreview.Text = " - ";

            // These handlers are attached only after the initial selections above, so construction
            // raises no OnChanged. Later DataSource and SelectedValue changes in SetEntryInfo do
            // raise it.
            cbUsagePermissions.SelectedIndexChanged += (s, e) => { Changed(); };
            cbMatchTypes.SelectedIndexChanged += (s, e) => { Changed(); };
            cbStartIndexTypes.SelectedIndexChanged += (s, e) => { Changed(); };
            udMatchStartIndex.ValueChanged += (s, e) => { Changed(); };
        }

        public void UpdateSuggestionInvocationPreview(Entry entry, EntryCache entryCache, string content, string name)
        {
            var options = new EntryExtendedOptions
            {
                UsagePermission = this.UsagePermission,
                MatchType = this.MatchType,
                MatchStartIndex = this.MatchStartIndex
            };

            string GetSuggestionInvocationPreview()
            {
                // The dash stays when neither source applies, for example when both the cleaned
                // content and the name are shorter than n.
                var output = " - ";
                // This reassigns the captured parameter, so the cleaned content is what gets
                // measured and sliced.
                content = Classes.AutoText.AutoTextSuggestions.GetCleanedUpContent(content);
                // The up-down control is 1-based (range 1 to 1000), while Substring is 0-based.
                // For example, MatchStartIndex 3 and n = 2 take content.Substring(2, 2), the 3rd
                // and 4th characters, so content needs at least 4 characters.
                var i = options.MatchStartIndex - 1;
                var n = Classes._General.ProgramOptions.Instance.Suggestions.MinNumberOfCharacters;

                // The length checks keep the Substring calls in range. If the text is too short,
                // that source is dropped instead.
                bool searchByContent = new[] { Classes.AutoText.AutoTextSuggestions.MatchTypes.Content, Classes.AutoText.AutoTextSuggestions.MatchTypes.Both }.Contains(options.MatchType)
                    && !(content.Length < i + n);
                bool searchByName = new[] { Classes.AutoText.AutoTextSuggestions.MatchTypes.Name, Classes.AutoText.AutoTextSuggestions.MatchTypes.Both }.Contains(options.MatchType)
                    && !(name.Length < n);

                if (searchByContent && searchByName)
                {
                    output = $"{content.Substring(i, n)} {Languages.GlobalStrings.oder} {name.Substring(0, n)}";
                }
                else if (searchByContent)
                {
                    output = content.Substring(i, n);
                }
                else if (searchByName)
                {
                    output = name.Substring(0, n);
                }

                return output;
            }

            if (this.UsagePermission == Classes.AutoText.AutoTextSuggestions.UsagePermission.Inherited)
            {
                options.UsagePermission = entry.GetRelevantUsagePermission(entryCache).ExtendedOptions.UsagePermission;
            }
            if (this.MatchType == Classes.AutoText.AutoTextSuggestions.MatchTypes.Inherited)
            {
                options.MatchType = entry.GetRelevantMatchType(entryCache).ExtendedOptions.MatchType;
            }
            if (this.StartIndexType == Classes.AutoText.AutoTextSuggestions.StartIndexTypes.Inherited)
            {
                // The start index comes from the same ancestor as the type, so an inherited
                // setting ignores the value in the up-down control.
                var parentOptions = entry.GetRelevantStartIndexType(entryCache).ExtendedOptions;
                options.StartIndexType = parentOptions.StartIndexType;
                options.MatchStartIndex = parentOptions.MatchStartIndex;
            }

            // The effective permission, inherited or own, decides whether any trigger is shown.
            if (options.UsagePermission == Classes.AutoText.AutoTextSuggestions.UsagePermission.Yes)
            {
                this.lblPreview.Text = GetSuggestionInvocationPreview();
            }
            else
            {
                this.lblPreview.Text = " - ";
            }
        }

        public void SetEntryInfo(Entry entry, EntryCache entryCache)
        {
            // Only AutoText entries get a trigger preview.
            lblPreview.Visible = lblPreviewDescription.Visible = entry.EntryType == Entry.Entries.AutoText;

            // A catalogue gets fixed starting values (Yes, Both, Custom). Its start-index type is
            // hidden, so only the number can be edited.
            if (entry.EntryType == Entry.Entries.Catalogue)
            {
                cbUsagePermissions.DataSource = Classes.AutoText.AutoTextSuggestionPermissionItem.GetValues(false);
                cbUsagePermissions.SelectedValue = Classes.AutoText.AutoTextSuggestions.UsagePermission.Yes;

                cbMatchTypes.DataSource = Classes.AutoText.AutoTextSuggestionMatchTypeItem.GetValues(false);
                cbMatchTypes.SelectedValue = Classes.AutoText.AutoTextSuggestions.MatchTypes.Both;

                cbStartIndexTypes.DataSource = Classes.AutoText.AutoTextSuggestionStartIndexTypeItem.GetValues(false);
                cbStartIndexTypes.SelectedValue = Classes.AutoText.AutoTextSuggestions.StartIndexTypes.Custom;
                cbStartIndexTypes.Visible = false;
            }
            else
            {
                cbStartIndexTypes.Visible = true;
                {
                    // For non-catalogue entries, ParentId must be a key in UnfilteredDict, or the
                    // indexer throws.
                    var parent = entryCache.UnfilteredDict[entry.ParentId];
                    var parentEntryPermission = parent.GetRelevantUsagePermission(entryCache);
                    cbUsagePermissions.DataSource = Classes.AutoText.AutoTextSuggestionPermissionItem.GetValues(parentEntryPermission.ExtendedOptions.UsagePermission, parentEntryPermission.Description);
                    cbUsagePermissions.SelectedValue = Classes.AutoText.AutoTextSuggestions.UsagePermission.Inherited;
                    {
                        // The list must be non-empty, because FirstOrDefault would return null.
                        // The combo is sized to its longest item text, rounded up, plus 20 pixels.
                        var longestText = ((System.Collections.Generic.List<Classes.AutoText.AutoTextSuggestionPermissionItem>)cbUsagePermissions.DataSource).OrderByDescending(i => i.Display.Length).FirstOrDefault().Display;
                        using (var g = CreateGraphics())
                        {
                            var size = g.MeasureString(longestText, Font);
                            cbUsagePermissions.Width = (int)Math.Ceiling(size.Width) + 20;
                        }
                    }
                }
                {
                    var parent = entryCache.UnfilteredDict[entry.ParentId];
                    var parentEntryMatchType = parent.GetRelevantMatchType(entryCache);
                    cbMatchTypes.DataSource = Classes.AutoText.AutoTextSuggestionMatchTypeItem.GetValues(parentEntryMatchType.ExtendedOptions.MatchType, parentEntryMatchType.Description);
                    cbMatchTypes.SelectedValue = Classes.AutoText.AutoTextSuggestions.MatchTypes.Both;
                    var longestText = ((System.Collections.Generic.List<Classes.AutoText.AutoTextSuggestionMatchTypeItem>)cbMatchTypes.DataSource).OrderByDescending(i => i.Display.Length).FirstOrDefault().Display;
                    using (var g = CreateGraphics())
                    {
                        var size = g.MeasureString(longestText, Font);
                        cbMatchTypes.Width = (int)Math.Ceiling(size.Width) + 20;
                    }
                }
                {
                    var parent = entryCache.UnfilteredDict[entry.ParentId];
                    var parentEntryStartIndexType = parent.GetRelevantStartIndexType(entryCache);
                    cbStartIndexTypes.DataSource = Classes.AutoText.AutoTextSuggestionStartIndexTypeItem.GetValues(parentEntryStartIndexType.ExtendedOptions.MatchStartIndex, parentEntryStartIndexType.Description);
                    cbStartIndexTypes.SelectedValue = Classes.AutoText.AutoTextSuggestions.StartIndexTypes.Inherited;
                    var longestText = ((System.Collections.Generic.List<Classes.AutoText.AutoTextSuggestionStartIndexTypeItem>)cbStartIndexTypes.DataSource).OrderByDescending(i => i.Display.Length).FirstOrDefault().Display;
                    using (var g = CreateGraphics())
                    {
                        var size = g.MeasureString(longestText, Font);
                        cbStartIndexTypes.Width = (int)Math.Ceiling(size.Width) + 20;
                    }
                }
            }
        }

        private void Changed()
        {
            OnChanged?.Invoke(this, EventArgs.Empty);
        }

        private void cbStartIndexTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The pattern check skips null or non-enum values that can appear while the DataSource
            // is being replaced. This designer-wired handler runs alongside the constructor's
            // Changed handler.
            if (cbStartIndexTypes.SelectedValue is Classes.AutoText.AutoTextSuggestions.StartIndexTypes value)
            {
                udMatchStartIndex.Visible = value == Classes.AutoText.AutoTextSuggestions.StartIndexTypes.Custom;
            }
        }
    }
}
