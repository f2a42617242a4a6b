using Microsoft.Graph.Models;
using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Graph.Wpf;

/// <summary>Defines the SiteGraphNode.</summary>
/// <seealso cref="GraphFolder" />
[NotifyPropertyChanged]
public class SiteGraphNode : GraphFolder
{
    /// <summary>Gets or sets the value.</summary>
    /// <value>The value.</value>
    public required Site Value { get; set; }
}
