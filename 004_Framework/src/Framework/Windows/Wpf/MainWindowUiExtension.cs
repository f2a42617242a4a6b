using System.Windows;

namespace Framework.Windows.Wpf
{
    /// <summary>
    /// Names the program's main window: the window type is the interface this extension supplies,
    /// and the launcher builds it (its constructor arguments come from the registered extensions).
    /// </summary>
    public class MainWindowUiExtension<TWindow> : IUiExtension
        where TWindow : Window
    {
        public object Interface => typeof(TWindow);
    }
}
