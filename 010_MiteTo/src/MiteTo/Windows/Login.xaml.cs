/*
 * Login window that collects source and target connection settings, tests both connections, and on
 * success opens the Move window with the two connection strings. Saved settings are read from an
 * XML file in the app folder before the controls are built. They are written back, with passwords
 * blanked, only after a successful test. The LoginModel held by the window is the data context
 * that the controls bind to.
 */
using System;
using System.Configuration;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using MiteTo.UiLogic;
using MiteTo.Logic;
using QUALARO.DBMS.Database;
using QUALARO.Logging;

namespace MiteTo.Windows
{
  public partial class Login
  {
    public static string LoginDataCachePath => Path.Combine(App.AppFolder, LoginDataCache);

    private const string LoginDataCache = "login.xml";

    private readonly LoginModel _loginModel;

    public Login()
    {
      _loginModel = new LoginModel();
      // Runs before InitializeComponent, so the bindings pick up the cached values as soon as
      // DataContext is set.
      LoadFromCache();

      InitializeComponent();
      DataContext =  _loginModel;
      Title += $" v{App.AppVersion}";
    }

    private async void Connect_OnClick(object sender, RoutedEventArgs e)
    {
      if (!(sender is Button))
        return;

      // Disabling the window blocks a second click while the tests run; it is re-enabled at the
      // end whatever the outcome.
      IsEnabled = false;
      Output.Text = string.Empty;

      string sourceConString = _loginModel.Source.GetConnectionString(ConfigurationManager.AppSettings["SourceDriver"]);
      string targetConString = _loginModel.Target.GetConnectionString(ConfigurationManager.AppSettings["TargetDriver"]);

      StringBuilder outputBuilder = new StringBuilder();

      bool valid = true;

      // source database
      await Task.Run(() =>
      {
        outputBuilder.AppendLine("Source:");

        var result = global::QUALARO.DBMS.Database.Database.TestConnection(sourceConString);

        if (result.Success)
        {
          outputBuilder.AppendLine("\tConnected");
        }
        else
        {
          outputBuilder.AppendLine(result.GetFormattedMessage().Indent(1));
          valid = false;
        }

        outputBuilder.AppendLine().AppendLine("Target:");

        // target "database", which is a schema, so we must omit the db name
        try
        {
          // Building ConnectionString can throw on a malformed string, and the catch turns that
          // into output text and a failed test.
          result = global::QUALARO.DBMS.Database.Database.TestConnection((new ConnectionString(targetConString) { Database = string.Empty }).ToString());

          if (result.Success)
          {
            outputBuilder.AppendLine("\tConnected");
          }
          else
          {
            outputBuilder.AppendLine(result.GetFormattedMessage().Indent(1));
            valid = false;
          }
        }
        catch (Exception ex)
        {
          outputBuilder.AppendLine(ex.ToString().Indent(1));
          valid = false;
        }
      });

      if (valid)
      {
        // The cache is written only once both connections work, so a failed attempt never
        // overwrites the saved settings.
        StoreInCache();

        var moveWindow = new Move(sourceConString, targetConString, this);
        moveWindow.Show();

        Hide();
      }

      Output.Text = outputBuilder.ToString();

      IsEnabled = true;
    }

    private void TargetToSource_OnClick(object sender, RoutedEventArgs e)
    {
      _loginModel.TargetToSource();
    }

    private void SourceToTarget_OnClick(object sender, RoutedEventArgs e)
    {
      _loginModel.SourceToTarget();
    }

    private void Password_OnPasswordChanged(object sender, RoutedEventArgs e)
    {
      // PasswordBox.Password cannot be bound in WPF, so each change is pushed by hand into
      // whichever ConStringModel the box is bound to.
      if (sender is PasswordBox passwordBox && passwordBox.DataContext is ConStringModel conString)
        conString.Password = passwordBox.Password;
    }

    private void StoreInCache()
    {
      // The copy has its passwords blanked so that no password reaches the file, while the live
      // model keeps its own; FileMode.Create replaces any earlier file.
      var loginModel = new LoginModel();
      loginModel.Source.CopyFrom(_loginModel.Source);
      loginModel.Target.CopyFrom(_loginModel.Target);

      loginModel.Source.Password = string.Empty;
      loginModel.Target.Password = string.Empty;

      var ser = new XmlSerializer(typeof(LoginModel));

      using var fs = new FileStream(LoginDataCachePath, FileMode.Create, FileAccess.Write, FileShare.None);
      ser.Serialize(fs, loginModel);
    }

    private void LoadFromCache()
    {
      if (!File.Exists(LoginDataCachePath))
        return;

      try
      {
        var ser = new XmlSerializer(typeof(LoginModel));

        LoginModel loginModel;
        using var fs = new FileStream(LoginDataCachePath, FileMode.Open, FileAccess.Read, FileShare.Read);

        loginModel = (LoginModel)ser.Deserialize(fs);

        loginModel.Source.Password = string.Empty;
        _loginModel.Source.CopyFrom(loginModel.Source);
        loginModel.Target.Password = string.Empty;
        _loginModel.Target.CopyFrom(loginModel.Target);
      }
      catch (Exception e)
      {
        // A missing or unreadable cache only gets logged, and the fields keep the defaults of a
        // new LoginModel.
        Log.Logger.Error(e);
      }
    }
  }
}
