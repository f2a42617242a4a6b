namespace UniversalMigrator.Extract.Graph.Wpf.Resources;

public partial class __BuilderModelResources
{
}
