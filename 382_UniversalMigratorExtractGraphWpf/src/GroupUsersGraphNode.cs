using Microsoft.Graph.Models;
using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Graph.Wpf
{
    /// <summary>
    /// Represents the Microsoft Graph Group users node in the Universal Migrator UI.
    /// This class extends <see cref="GraphFolder"/> to provide specific handling and display for
    /// a Source Group's users.
    /// It serves as a component of the hierarchical data structure managed by the Universal Migrator Tool.
    /// </summary>
    [NotifyPropertyChanged]
    public class GroupUsersGraphNode : GraphFolder
    {
        /// <summary>
        /// The group whose users this node lists; required at construction. Reassigning it raises a
        /// PostSharp change notification, so bindings on this node track the new group.
        /// </summary>
        public required Group Value { get; set; }
    }
}
