/*
 * Exposes two environment checks: whether the machine name contains either of two fixed
 * substrings, and whether left Ctrl is held down.
 */
namespace UniversalMigrator.Wpf;

public static class Switches
{
    public static bool IsDevPc() => Environment.MachineName.AsText().Contains("2024") || Environment.MachineName.AsText().Contains("2025"); // computername

    public static bool IsSecretKeypress() => System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl);

}
