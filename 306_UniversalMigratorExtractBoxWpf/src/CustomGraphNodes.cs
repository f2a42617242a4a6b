/*
 * Builds the nodes of a WPF graph tree for Box folders, with each node linked to its parent node,
 * and registers the extension type with the framework's pipeline builder.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace UniversalMigrator.Extract.Box.Wpf;
public static class CustomGraphNodes
{
    /// <summary>
    /// This is an iterator with a single yield, so the organization root is created only when the
    /// sequence is enumerated.
    /// </summary>
    public static IEnumerable<UniversalMigrator.Wpf.GraphNodeBase> CreateRoots()
    {
        yield return UniversalMigrator.Wpf.GraphNodes.CreateMyOrganization();
    }

    public static RootFolderGraphNode CreateRootFolder(UniversalMigrator.Wpf.GraphNodeBase Parent) => new RootFolderGraphNode() { Parent = Parent };
    public static FolderGraphNode CreateFolder(UniversalMigrator.Wpf.GraphNodeBase Parent, global::Box.Sdk.Gen.Schemas.FolderMini Value) => new FolderGraphNode() { Parent = Parent, Value = Value };
}

public class RootFolderGraphNode : UniversalMigrator.Wpf.GraphFolder
{
}

public class FolderGraphNode : UniversalMigrator.Wpf.GraphFolder
{
    /// <summary>
    /// Required, so every FolderGraphNode initializer must set the Box folder it represents.
    /// </summary>
    public required global::Box.Sdk.Gen.Schemas.FolderMini Value { get; set; }
}

public static class Plugin
{
    /// <summary>
    /// Returns the builder that RegisterType hands back, rather than the one passed in.
    /// </summary>
    public static Framework.ExtensionPipelineBuilder Register(Framework.ExtensionPipelineBuilder Builder)
    {
        return Builder.RegisterType<InterfaceExtension>();
    }

}
