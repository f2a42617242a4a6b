namespace UniversalMigrator.Connectivity.Lawmatics
{
    using System.Diagnostics;
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using System.Text.Json.Serialization;
    using Backbone;
    using Framework;

    /// <remarks>Represents a fragment of a Document Folder's dataset for use with JSON</remarks>
    [DebuggerStepThrough]
    [DebuggerDisplay($"{nameof(DocumentFolderJsonAttributes)} ({nameof(Name)})")]
    public record DocumentFolderJsonAttributes : JsonAttributes
    {
        /// <summary><para>(Required)</para><para>The name of the folder</para></summary>
        public string Name { get; init; }

        /// <inheritdoc/>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name);
    }
}
