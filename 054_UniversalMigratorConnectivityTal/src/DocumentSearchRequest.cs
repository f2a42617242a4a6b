using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Tallerel
{
    public record DocumentSearchRequest : JsonBase
    {
        public long offset { get; init; }

        /// <summary>
        /// Defaults to empty rather than null so the serialized request always carries a filter
        /// value.
        /// </summary>
        public string filter { get; init; } = "";

        public string sort { get; init; } = "Document.CreatedDate";

        public long filterSingleDocID { get; init; }

        /// <summary> Includes everything you'd expect to see in this folder, not just docs located in this folder but also its subfolders. </summary>
        public required long? folderID { get; init; }

        /// <summary>
        /// Lowercase names are kept so the serialized keys match the request fields as written.
        /// </summary>
        public ImmutableList<long> skipDocIDs { get; init; } = ImmutableList<long>.Empty;

        public bool isAscending { get; init; } = true;
    }
}
