using PostSharp.Patterns.Model;

namespace UniversalMigrator.Wpf;

/// <summary>
/// A folder node whose children are listed when it is expanded.
/// </summary>
[NotifyPropertyChanged]
public class OrganizationSitesGraphNode : GraphFolder
{
}
