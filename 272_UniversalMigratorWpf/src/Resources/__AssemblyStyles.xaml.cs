namespace UniversalMigrator.Wpf.Resources;

public partial class __AssemblyStyles
{
}
