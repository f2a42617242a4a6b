/*
 * Declares folder node types for a graph, each deriving from GraphFolder and marked for PostSharp
 * property-change notification. Only CountGraphNode adds members, two required bounds and a child
 * array; the other four classes add nothing.
 */
using System.Collections.Immutable;
using PostSharp.Patterns.Model;
using Framework;
using Framework.Windows.Wpf.Theming.Expression.Media;
using UniversalMigrator;
using UniversalMigrator.Licensing;
using UniversalMigrator.Licensing.Queue;
using UniversalMigrator.Storage;
using Framework.Options;
using Framework.Windows.Wpf.Controls;
using System.IO.Compression;

namespace UniversalMigrator.Wpf
{
    [NotifyPropertyChanged]
    public class CountGraphNode : GraphFolder
    {
        /// <summary>
        /// Being required, Min and Max must both be set in every object initializer, or the code
        /// will not compile.
        /// </summary>
        public required long Min { get; set; }

        public required long Max { get; set; }

        /// <summary>
        /// Left unset, this holds a default ImmutableArray whose IsDefault is true, so enumerating
        /// it throws until it is assigned.
        /// </summary>
        public ImmutableArray<GraphNodeBase> LazyChildren { get; set; }
    }
    [NotifyPropertyChanged]
    public class MyOrganizationGraphNode : GraphFolder
    {
    }
    [NotifyPropertyChanged]
    public class MyUserGraphNode : GraphFolder
    {
    }
    [NotifyPropertyChanged]
    public class AdvancedGraphNode : GraphFolder
    {
    }
    [NotifyPropertyChanged]
    public class OrganizationDrivesGraphNode : GraphFolder
    {
    }
}
