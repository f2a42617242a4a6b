/*
 * Node types for the Graph tree, with property-change notification from PostSharp's
 * NotifyPropertyChanged. The add-by-id classes declare no members of their own.
 */
using Microsoft.Graph.Models;
using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Graph.Wpf
{
    [NotifyPropertyChanged]
    public class AddSiteByIdNode
        : GraphNodeBase
    {
    }

    [NotifyPropertyChanged]
    public class AddDriveByIdNode
        : GraphNodeBase
    {
    }

    [NotifyPropertyChanged]
    public class AddUserByIdNode
        : GraphNodeBase
    {
    }

    [NotifyPropertyChanged]
    public class AddGroupByIdNode
        : GraphNodeBase
    {
    }

    [NotifyPropertyChanged]
    public class DriveGraphNode
        : GraphFolder
    {
        /// <summary>
        /// Because Value is required, every initializer must set it.
        /// </summary>
        public required Drive Value { get; set; }
    }
}
