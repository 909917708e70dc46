// Example: 008's dialogs and ODBC driver check under Mono (README, 008_GlobalsSource).
using System;
using QUALARO.Globals.Windows;

static class Example
{
    static void Main()
    {
        Console.WriteLine("OpenFile: " + WindowsDialog.OpenFile("Open", "Text files (*.txt)|*.txt|All files (*.*)|*.*", "/tmp"));
        Console.WriteLine("SaveFile: " + WindowsDialog.SaveFile("Save", null, "/tmp/example.txt"));
        Console.WriteLine("IsOdbcDriverAvailable(SQL Server): " + Registry.IsOdbcDriverAvailable("{SQL Server}"));
    }
}
