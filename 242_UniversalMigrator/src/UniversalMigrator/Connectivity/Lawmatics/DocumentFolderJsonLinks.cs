/*
 * Holds the references a document folder's JSON record links to, each wrapping IdReferenceJson.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using System.Text.Json.Serialization;
    using Backbone;

    public record DocumentFolderJsonLinks : JsonLinks
    {
        public DataJson<IdReferenceJson> Documentable { get; init; }

        public DataJson<IdReferenceJson> Parent_Folder { get; init; }

        /// <summary>
        /// List wrappers, unlike the single-reference Documentable and Parent_Folder above.
        /// </summary>
        public DataJsonList<IdReferenceJson> Folders { get; init; }

        public DataJsonList<IdReferenceJson> Files { get; init; }
    }
}
