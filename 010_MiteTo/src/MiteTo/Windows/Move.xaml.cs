/*
 * Code-behind for a window that builds a MoveModel from two connection strings and forwards button
 * presses to it, while holding on to the login window that opened it. Going back shows that login
 * window again. Closing this window ends the run, disposes the model and closes the login window
 * if it is still held.
 */
using System.ComponentModel;
using System.Windows;
using MiteTo.Logic;
using MiteTo.UiLogic;
using QUALARO.Globals.Utility;
using System.Windows.Controls;

namespace MiteTo.Windows
{
  public partial class Move
  {
    private Login? _login;

    public Move(string sourceConString, string targetConString, Login login)
    {
      _login = login;

      DataContext = new MoveModel(sourceConString, targetConString);

      InitializeComponent();
      Title += $" v{App.AppVersion}";
    }

    private void MainButton_OnClick(object sender, RoutedEventArgs e)
    {
      (DataContext as MoveModel)?.ButtonPress();
    }

    private void LoginBackButton_OnClick(object sender, RoutedEventArgs e)
    {
      _login!.Show();
      // Cleared before Close, so that OnClosing does not close the login window that was just
      // shown.
      _login = null;
      Close();
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      (DataContext as MoveModel)?.EndRun(true);
      (DataContext as MoveModel)?.Dispose();
      _login?.Close();
    }

    private void TargetClipboardButton_OnClick(object sender, RoutedEventArgs e)
    {
      // Nothing happens once the back button has released the login window, or if its DataContext
      // is not a LoginModel.
      if (_login?.DataContext is not LoginModel login)
        return;

      Result<string> encryptResult = Crypto.EncryptString(login.Target!.GetConnectionString(null), "ENCRYPTION_KEY_PLACEHOLDER");

      if (!encryptResult)
      {
        Log.Logger.Error(encryptResult.GetFormattedMessage());
        return;
      }

      // The confirmation box appears only when the clipboard call reports success.
      if(App.SetClipboardText(encryptResult.Value!))
        App.MsgBox("Copied QUALARO DB Connection String (\"U_QualaroDbConStr\") for table \"@QUALARO_DBCONNECTIONS\" to Clipboard", MessageBoxImage.Information);
    }
  }
}
