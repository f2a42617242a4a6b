/*
 * A GraphFolder carrying a required Graph User set at initialization; PostSharp notifies listeners
 * when Value changes.
 */
using Microsoft.Graph.Models;
using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Graph.Wpf
{
    [NotifyPropertyChanged]
    public class UserGraphNode : GraphFolder
    {
        public required User Value { get; set => field = value; }
    }
}
