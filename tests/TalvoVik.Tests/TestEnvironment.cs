using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Classes._General;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalvoVik.Tests
{
    /// <summary>
    /// Starts the tests on an empty settings folder (XDG_CONFIG_HOME, set in test.runsettings) as
    /// the program starts: licence check, then the catalogues; and makes catalogues there.
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string ConfigHome;

        // WinForms under Mono keeps to the thread that first used it, and the program's classes
        // expect its message loop: every test runs its body on this one thread through Run.
        private static Control _uiThread;

        static TestEnvironment()
        {
            ConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Assert.StartsWith(Path.GetTempPath(), ConfigHome);
            // The thread must not touch this class's statics before this constructor has ended.
            Control uiThread = null;
            using (var ready = new ManualResetEventSlim())
            {
                var thread = new Thread(() =>
                {
                    uiThread = new Control();
                    uiThread.CreateControl();
                    ready.Set();
                    // The program's exit (Application.Exit) ends the loop and drops its context;
                    // both start again for the next test.
                    while (true)
                    {
                        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                        Application.Run();
                    }
                }) { IsBackground = true };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.Wait();
            }
            _uiThread = uiThread;
            Run(() =>
            {
                string appData = App.Instance.GetPath(App.Pathes.AppData);
                if (Directory.Exists(appData))
                {
                    Directory.Delete(appData, true);
                }
                Directory.CreateDirectory(Environment.GetEnvironmentVariable("FIREBIRD_LOCK"));
                App.Instance.CheckLConditions();
                Catalogues.Instance.Initialize();
            });
        }

        /// <summary>
        /// Runs a test's body on the UI thread and hands on what it throws.
        /// </summary>
        public static void Run(Action body)
        {
            Exception error = null;
            _uiThread.Invoke((MethodInvoker)(() =>
            {
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    error = e;
                }
            }));
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        public static string AppData => App.Instance.GetPath(App.Pathes.AppData);

        /// <summary>
        /// Every control below the parent, depth first.
        /// </summary>
        public static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        public static Button ButtonOf(Form form, string text) => All(form).OfType<Button>().Single(b => b.Text == text);

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        public static void Click(Control parent, string name) => Find<Button>(parent, name).PerformClick();

        /// <summary>
        /// A new local catalogue file, added to Catalogues as the program adds one.
        /// </summary>
        public static CatalogueInfo NewCatalogue(string name = "Katalog")
        {
            string file = Path.Combine(ConfigHome, "catalogues", Guid.NewGuid().ToString("N").Substring(0, 8), name + ".db");
            Assert.True(Catalogues.Instance.TryAddLocalCatalogue(file, true, false));
            return Catalogues.Instance.List.Last();
        }

        /// <summary>
        /// Writes a new entry below parentId and commits it.
        /// </summary>
        public static Entry AddEntry(CatalogueInfo catalogueInfo, int parentId, Entry.Entries type, string name, string autoText = "", string text = null)
        {
            var entry = new Entry(parentId, type) { Description = name, AutoText = autoText };
            if (text != null)
            {
                entry.Content = Content.CreateFromPlainText(text);
            }
            entry = catalogueInfo.DB.CreateEntry(entry, false);
            SavePointManager.Instance.CommitTransaction();
            catalogueInfo.Cache.UpdateDict();
            return entry;
        }
    }
}
