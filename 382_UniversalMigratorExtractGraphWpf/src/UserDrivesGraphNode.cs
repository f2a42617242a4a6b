/*
 * Attaches a required Graph User to a GraphFolder; PostSharp raises change notifications when
 * Value changes.
 */
using Microsoft.Graph.Models;
using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Graph.Wpf
{
    [NotifyPropertyChanged]
    public class UserDrivesGraphNode : GraphFolder
    {
        public required User Value { get; set => field = value; }
    }
}
