/*
 * Factory methods for the tree's nodes. The organization, user and advanced nodes are created
 * without a parent. Lister, loading and error nodes are created for the parent passed in. No event
 * handler is attached here.
 */
using Telerik.Windows.Controls;

namespace UniversalMigrator.Wpf;

public static class GraphNodes
{
    public static MyOrganizationGraphNode CreateMyOrganization() => new();
    public static MyUserGraphNode CreateMe() => new();
    public static AdvancedGraphNode CreateAdvanced() => new();
    /// <summary>
    /// Nodes created here still need Initialize before their property changes reach the shared
    /// handler.
    /// </summary>
    public static OrganizationDrivesGraphNode CreateOrganizationDriveLister(GraphNodeBase Parent) => new() { Parent = Parent };
    public static OrganizationUsersGraphNode CreateOrganizationUserLister(GraphNodeBase Parent) => new() { Parent = Parent };
    public static OrganizationGroupsGraphNode CreateOrganizationGroupLister(GraphNodeBase Parent) => new() { Parent = Parent };
    public static OrganizationSitesGraphNode CreateOrganizationSiteLister(GraphNodeBase Parent) => new() { Parent = Parent };
    public static MyDrivesGraphNode CreateMyDriveLister(GraphNodeBase Parent) => new() { Parent = Parent };
    /// <summary>
    /// ExpandAsync removes a folder's Loading node and, on a failed load, adds its Error node.
    /// </summary>
    public static LoadingGraphNode CreateLoading(GraphNodeBase Parent) => new() { Parent = Parent };
    public static ErrorGraphNode CreateError(GraphNodeBase Parent) => new() { Parent = Parent };
}
