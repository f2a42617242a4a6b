/*
 * Factory methods that build the Google Drive tree: two root nodes from the shared GraphNodes
 * helpers, then drive, folder and shares nodes, each linked upward through Parent.
 */
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Wpf;

using GraphNodes = UniversalMigrator.Wpf.GraphNodes;

namespace UniversalMigrator.Extract.GoogleDrive.Wpf;

public static class CustomGraphNodes
{
    /// <summary>
    /// As an iterator, each enumeration calls both factories again, so a new pair of root instances
    /// is produced every time the sequence is walked.
    /// </summary>
    public static IEnumerable<GraphNodeBase> CreateRoots()
    {
        yield return GraphNodes.CreateMyOrganization();
        yield return GraphNodes.CreateMe();
    }

    public static MyDriveGraphNode CreateMyDrive(GraphNodeBase Parent)
    {
        var @return = new MyDriveGraphNode();
        @return.Parent = Parent;
        return @return;
    }

    public static DriveGraphNode CreateDrive(GraphNodeBase Parent, DriveJson Value)
    {
        var @return = new DriveGraphNode
        {
            Parent = Parent,
            Value = Value,
        };
        return @return;
    }

    /// <summary>
    /// Besides its own entry, the folder records the drive it belongs to.
    /// </summary>
    public static FolderGraphNode CreateFolder(GraphNodeBase Parent, DriveEntryJson Value, DriveJson Drive)
    {
        var @return = new FolderGraphNode
        {
            Parent = Parent,
            Value = Value,
            Drive = Drive,
        };
        return @return;
    }

    public static SharesGraphNode CreateShares(GraphNodeBase Parent)
    {
        var @return = new SharesGraphNode();
        @return.Parent = Parent;
        return @return;
    }
}
