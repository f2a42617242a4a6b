using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace UniversalMigrator.Wpf;

public partial class MainWindow
{
}
