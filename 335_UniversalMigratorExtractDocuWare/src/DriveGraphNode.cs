/*
 * Graph node holding one cabinet summary in Value; because Value is required, initializers must
 * set it, as CreateDrive does.
 */
using PostSharp.Patterns.Model;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.DocuWare.Wpf
{
    /// <summary>
    /// DocuWare folder graph node.
    /// </summary>
    [NotifyPropertyChanged]
    public class DriveGraphNode : GraphNodeBase
    {
        public required CabinetSummaryJson Value
        {
            get;
            set;
        }
    }
}
