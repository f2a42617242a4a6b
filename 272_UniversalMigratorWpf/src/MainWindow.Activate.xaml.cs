using System.Windows;
using System.Windows.Controls;

namespace UniversalMigrator.Wpf;

public partial class MainWindow
{

}
