/*
 * Builds the request content for a document folder command. GetNextContent starts from the content
 * the base Command produces and chains AddCustom once for each of the four properties below, keyed
 * by the property's own name through nameof. Renaming a property therefore also renames its key in
 * the content.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
    using System;
    using System.Collections.Immutable;
    using System.Dynamic;
    using System.Diagnostics;
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using System.Text.Json.Serialization;
    using Backbone;
    using Framework;

    /// <summary>Represents a JSON Document Folder Command</summary>
    [DebuggerStepThrough]
    public record DocumentFolderCommand : Command
    {
        /// <inheritdoc cref="DocumentFolderJsonAttributes.Name"/>
        public Optional<ImmutableArray<String>> Name { get; init; }

        /// <summary>
        /// Like every property here, it is Optional and is passed to AddCustom under the key
        /// "Folder_Id".
        /// </summary>
        public Optional<String> Folder_Id { get; init; }

        /// <summary>
        /// Added after Folder_Id and before Documentable_Type in GetNextContent.
        /// </summary>
        public Optional<String> Documentable_Id { get; init; }

        /// <summary>
        /// Typed as JsonType, unlike the string identifiers above.
        /// </summary>
        public Optional<JsonType> Documentable_Type { get; init; }

        /// <inheritdoc/>
        protected override ExpandoObject GetNextContent()
            => base.GetNextContent()
                .AddCustom(Name, nameof(Name)) 
                .AddCustom(Folder_Id, nameof(Folder_Id)) 
                .AddCustom(Documentable_Id, nameof(Documentable_Id)) 
                .AddCustom(Documentable_Type, nameof(Documentable_Type)); 
    }

}
