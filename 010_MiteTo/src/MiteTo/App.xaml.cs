/*
 * Keeps the log open in the program folder for the whole run of the WPF application, and offers
 * shared helpers for the version, the clipboard and message boxes.
 */
using System;
using System.Reflection;
using System.Windows;
using MiteTo.Logic;

namespace MiteTo
{
  public partial class App
  {
    /// <summary>
    /// The folder of the program, which holds the cached login data and the logs
    /// </summary>
    public static string AppFolder => AppContext.BaseDirectory;

    public static string AppVersion => Assembly.GetExecutingAssembly().GetName().Version?.ToString(3);

    protected override void OnStartup(StartupEventArgs e)
    {
      // The log is set up before base.OnStartup, which raises the Startup event, so its handlers
      // can already log.
      Log.Initialize(AppFolder);
      base.OnStartup(e);
    }

    protected override void OnExit(ExitEventArgs e)
    {
      base.OnExit(e);
      // The log is closed after base.OnExit so handlers of the Exit event can still log.
      Log.Close();
    }

    public static bool SetClipboardText(string text)
    {
      try
      {
        Clipboard.SetText(text);
        return true;
      }
      catch (Exception e)
      {
        Log.Logger.Error("Unable to copy to the clipboard", e);
        MsgBox($"Unable to copy to the clipboard: {e.Message}", MessageBoxImage.Error);
        return false;
      }
    }

    public static void MsgBox(string text, MessageBoxImage image)
    {
      MessageBox.Show(text, "MiteTo", MessageBoxButton.OK, image);
    }
  }
}
