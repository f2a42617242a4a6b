/*
 * Graph folder node that must be given a Microsoft Graph Group as its Value.
 */
using Microsoft.Graph.Models;

namespace UniversalMigrator.Extract.Graph.Wpf;

public class GroupGraphNode : UniversalMigrator.Wpf.GraphFolder
{
    public required Group Value { get; set; }
}
