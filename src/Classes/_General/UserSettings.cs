/*
 * Holds the settings saved between runs as indented JSON and loads them back by replacing Instance
 * as a whole. The nested dimension classes copy a window's size, position and maximized state, and
 * a ListView's column widths, to and from forms. They store plain numbers, so the JSON holds no
 * WinForms objects.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TalvoVik.Classes._General
{
    /// <summary>
    /// What the program remembers between runs (Settings.json): the pause state, the last
    /// folders used and the window layouts. Instance is the live copy.
    /// </summary>
    public class UserSettings
    {
        /// <summary>
        /// Not readonly because DeserializeAndAssign swaps in a new object; code that kept the
        /// earlier reference goes on seeing the old values.
        /// </summary>
        public static UserSettings Instance = new UserSettings();

        /// <summary>
        /// While false, the typing engine ignores every typed key, so no abbreviation, hotkey or
        /// suggestion fires.
        /// </summary>
        public bool Active { get; set; } = true;
        public string LastCatalogPath { get; set; }
        public string LastCSVImportPath { get; set; }
        public string LastListImportPath { get; set; }
        public FormDimensions FormSelectionListEntries { get; set; } = new FormDimensions();
        public EntriesFormDimensions EntriesFormInfo { get; set; } = new EntriesFormDimensions();

        /// <summary>
        /// Size, state and position of a window; null until the window was closed once.
        /// </summary>
        public class FormDimensions
        {
            public int? Left { get; set; }
            public int? Top { get; set; }
            public int? Width { get; set; }
            public int? Height { get; set; }
            public bool Maximized { get; set; }

            /// <summary>
            /// Without withLocation the position the caller gave the form is kept.
            /// </summary>
            public void SetFormDimensionsTo(Form form, bool withLocation)
            {
                // The size is applied only when both width and height are stored; otherwise the
                // form keeps its designer size.
                if (Width.HasValue && Height.HasValue)
                {
                    form.Size = new System.Drawing.Size(Width.Value, Height.Value);
                }
                if (withLocation && Left.HasValue && Top.HasValue)
                {
                    form.Location = new System.Drawing.Point(Left.Value, Top.Value);
                }
                // Maximizing comes after size and location, so those become the bounds the window
                // returns to when restored.
                if (Maximized)
                {
                    form.WindowState = FormWindowState.Maximized;
                }
            }

            public void GetFormDimensionsFrom(Form form)
            {
                Maximized = form.WindowState == FormWindowState.Maximized;
                // When maximized or minimized, RestoreBounds is saved, so the normal size is kept
                // rather than the full-screen one.
                var bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
                Left = bounds.Left;
                Top = bounds.Top;
                Width = bounds.Width;
                Height = bounds.Height;
            }
        }

        public class EntriesFormDimensions : FormDimensions
        {
            public ColumnWidths EntriesLvColumnsWidths { get; set; } = new ColumnWidths();
            public int? GroupsWidth { get; set; }
            public int? EntriesHeigth { get; set; }
            public int? EntryInfoLeftColumnWidth { get; set; }
        }

        public class ColumnWidths
        {
            public List<int> Widths { get; set; } = new List<int>();

            public void SetColumnWidths(ListView.ColumnHeaderCollection columns)
            {
                // Stops at the shorter list: with 5 stored widths and 4 columns, only the first 4
                // are set, and extra columns keep their width.
                for (int i = 0; i < Widths.Count && i < columns.Count; i++)
                {
                    columns[i].Width = Widths[i];
                }
            }

            public void GetColumnWidths(ListView.ColumnHeaderCollection columns)
            {
                Widths = columns.Cast<ColumnHeader>().Select(c => c.Width).ToList();
            }
        }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Invalid JSON throws to the caller; text that parses to null leaves Instance unchanged.
        /// </summary>
        public static void DeserializeAndAssign(string objAsString)
        {
            // Replace builds new nested objects and lists from the JSON rather than filling the
            // defaults created by the property initializers.
            var settings = JsonConvert.DeserializeObject<UserSettings>(objAsString, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
            if (settings != null)
            {
                Instance = settings;
            }
        }
    }
}
