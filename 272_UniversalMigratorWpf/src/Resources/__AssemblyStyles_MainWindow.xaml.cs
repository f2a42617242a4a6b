using System.Windows;

namespace UniversalMigrator.Wpf.Resources;

public partial class __AssemblyStyles_MainWindow
	: ResourceDictionary
{
}
