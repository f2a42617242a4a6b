using Microsoft.Graph.Models;
using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Graph.Wpf;

/// <summary>Defines the GroupSitesGraphNode.</summary>
/// <seealso cref="GraphFolder" />
[NotifyPropertyChanged]
public class GroupSitesGraphNode : GraphFolder
{
    /// <summary>Gets or sets the value.</summary>
    /// <value>The value.</value>
    public required Group Value { get; set; }
}
