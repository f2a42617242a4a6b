namespace UniversalMigrator.Connectivity.Lawmatics
{
    using System.Diagnostics;
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using System.Text.Json.Serialization;
    using Backbone;

    /// <summary>Represents a Document Folder's data in JSON</summary>
    [DebuggerStepThrough]
    public record DocumentFolderJson : JsonBase<DocumentFolderJsonAttributes, DocumentFolderJsonLinks>
    { }
}
