using System.Windows;

namespace UniversalMigrator.Utilities.Monitor.Wpf.Resources;

/// <summary>
/// Interaction logic for __AssemblyStyles.xaml
/// </summary>
public partial class __AssemblyStyles : System.Windows.ResourceDictionary
{
    /// <summary>
    /// The empty constructor leaves resource loading to the partial class generated from the XAML.
    /// </summary>
    public __AssemblyStyles()
    {
    }
}
