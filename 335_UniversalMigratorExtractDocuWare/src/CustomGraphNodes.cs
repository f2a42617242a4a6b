/*
 * Builds nodes for the extract graph: a root sequence, a lister node and one node per cabinet
 * summary, each wired only to its given parent.
 */
using System.Collections.Generic;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.DocuWare.Wpf
{
    public static class CustomGraphNodes
    {
        /// <summary>
        /// Being an iterator, every enumeration calls CreateMyOrganization again and yields one
        /// fresh root.
        /// </summary>
        public static IEnumerable<GraphNodeBase> CreateRoots()
        {
            yield return GraphNodes.CreateMyOrganization();
        }

        public static DrivesGraphNode CreateDriveGraphFolderLister( GraphNodeBase Parent )
        {
            return new DrivesGraphNode
            {
                Parent = Parent,
            };
        }

        public static DriveGraphNode CreateDrive( GraphNodeBase Parent, CabinetSummaryJson Cabinet )
        {
            return new DriveGraphNode
            {
                Parent = Parent,
                Value = Cabinet,
            };
        }
    }
}
