using System.Globalization;
using System.Threading;

namespace TalvoVik
{
  using System;
  using System.IO;
  using System.Windows.Forms;
  using TalvoVik.Cache;
  using TalvoVik.Classes._General;
  using TalvoVik.Forms._General;

  /// <summary>
  /// Represents the main class of TalvoVik application.
  /// </summary>
  internal static class Program
  {
    /// <summary>
    /// The main window of TalvoVik.
    /// </summary>
    public static frmMenus frmMenusInstance;

    /// <summary>
    /// Main method that opens TalvoVik, reads settings and initializes caches.
    /// </summary>
    [STAThread]
    private static void Main()
    {
      Application.ThreadException += UIThreadException;
      // Routes UI-thread exceptions to UIThreadException instead of the default dialog; must be
      // set before any window is created.
      Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
      AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;

      // remember the culture the process started with, then apply the configured culture
      CultureInfo originalCulture = Thread.CurrentThread.CurrentCulture;
      TalvoVik.Classes.App.Instance.LoadOptions();
      Thread.CurrentThread.CurrentUICulture = ProgramOptions.GetCulture();
      Thread.CurrentThread.CurrentCulture = ProgramOptions.GetCulture();

      // The initial-ownership flag is ignored when the name already exists, so firstInstance is
      // the real test; the Local\ prefix limits the check to the current session. The mutex must
      // stay referenced until the end of Main so it is not released early.
      Mutex mutex = new Mutex(true, @"Local\IxvidexSoftware.TalvoVik.exe", out bool firstInstance);
      if (!firstInstance)
      {
        MessageBox.Show(Languages.GlobalStrings.ProgrammWurdeBereitsGestartet);
        mutex.Close();
        return;
      }

      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      // configure Culture that will be used the entire run of TalvoVik after setup
      Thread.CurrentThread.CurrentUICulture = ProgramOptions.GetCulture();
      Thread.CurrentThread.CurrentCulture = ProgramOptions.GetCulture();
      TalvoVik.Classes.App.Instance.OriginalCulture = originalCulture;
      
      TalvoVik.Classes.App.Instance.LoadSettings();
      TalvoVik.Classes.App.Instance.CheckLConditions();

      // check if trial version is available
      string usageleft;
      DateTime dtcrea = System.DateTime.Now;
      // The creation time of this catalogue file stands in for the trial start; if the file is
      // missing or unreadable, the current time is used, which counts as day zero.
      string _fpath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TalvoVik"), "Catalogues.json");
      if (File.Exists(_fpath))
      {
        try
        {
          dtcrea = File.GetCreationTime(_fpath);
        } catch (Exception)
        {
        }
      }
      int _DaysUsed = TalvoVik.Classes.App.Instance.LManager.GetDaysUsed("TalvoVik", dtcrea, true);
      // Example: 12 days used shows 18 remaining; from 30 on, the expired message is shown
      // instead.
      if (_DaysUsed < 30)
      {
        usageleft = string.Format(Languages.GlobalStrings.EsVerbleibenNochTageZumTesten, (30 - _DaysUsed));
      } else
      {
        usageleft = Languages.GlobalStrings.DerTestzeitraumIstAbgelaufenFürDen;
      }
      // The day count is shown only while no valid registration exists.
      if (!TalvoVik.Classes.App.Instance.LManager.Valid)
      {
        MessageBox.Show(usageleft, "TalvoVik", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }

      if (!TalvoVik.Classes.App.Instance.LManager.Valid && _DaysUsed >= 30)
      {
        using (frmRegister frmRegister = new frmRegister())
        {
          frmRegister.ShowDialog();
        }

        // Registration may have succeeded inside the dialog, so validity is checked again;
        // otherwise the program ends before the main window opens.
        if (!TalvoVik.Classes.App.Instance.LManager.Valid)
        {
          return;
        }
      }

      // in every start pupulate KeyboardCache so VKCode can be displayed
      KeyboardCache.VKCodeToString();
      frmMenusInstance = new frmMenus();
      Application.Run(frmMenusInstance);

      // Runs only after the main window closes normally, not when startup returns early.
      TalvoVik.Classes.App.Instance.SaveSettings();
      mutex.Close();
    }

    private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      ErrorLog.WriteErrorReport(e.ExceptionObject as Exception);
      MessageBox.Show(Languages.GlobalStrings.UnerwarteterFehler, Languages.GlobalStrings.Fehler, MessageBoxButtons.OK);
      Application.Exit();
    }

    private static void UIThreadException(object sender, ThreadExceptionEventArgs t)
    {
      ErrorLog.WriteErrorReport(t.Exception);
      // Cancel keeps the program running after the error is logged.
      if (MessageBox.Show(Languages.GlobalStrings.UnerwarteterFehler, Languages.GlobalStrings.Fehler, MessageBoxButtons.OKCancel) == DialogResult.OK)
      {
        Application.Exit();
      }
    }
  }
}
