using PostSharp.Patterns.Model;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.DocuWare.Wpf
{
    /// <summary>
    /// DocuWare folder lister graph node.
    /// </summary>
    [NotifyPropertyChanged]
    public class DrivesGraphNode : GraphFolder
    {
    }
}
