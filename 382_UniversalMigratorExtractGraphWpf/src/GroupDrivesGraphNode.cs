using Microsoft.Graph.Models;
using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Graph.Wpf
{
    /// <summary>
    /// Represents the Microsoft Graph Group drives node in the Universal Migrator UI.
    /// This class extends <see cref="GraphFolder"/> to provide specific handling and display for
    /// a Source Group's drives.
    /// It serves as a component of the hierarchical data structure managed by the Universal Migrator Tool.
    /// </summary>
    [NotifyPropertyChanged]
    public class GroupDrivesGraphNode : GraphFolder
    {
        /// <summary>
        /// The group whose drives this node lists; required, so an initializer must set it.
        /// PostSharp's NotifyPropertyChanged raises a change notification when it is reassigned,
        /// letting bound views refresh.
        /// </summary>
        public required Group Value { get; set; }
    }
}
