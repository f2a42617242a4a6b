using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.NetDocuments
{
    /// <summary>
    /// Json type for system information for the REST API.
    /// </summary>
    public record ApiSystemInfoJson : JsonRecord
    {
        /// <summary>
        /// Limits are read as whatever the service reports; a missing value deserializes as zero,
        /// which callers cannot tell apart from a reported zero.
        /// </summary>
        public long RestAPIThreshold { get; init; }
    }

    /// <summary>
    /// Json type for system information for the repository.
    /// </summary>
    public record RepositorySystemInfoJson : JsonRecord
    {
        /// <summary>
        /// The repository limits use long while the user and group limits use int, so a reported
        /// value above the int range only fits here.
        /// </summary>
        public long RepositoryNameLimit { get; init; }

        public long RetentionPolicyLimit { get; init; }

        public long GroupLimit { get; init; }
    }

    /// <summary>
    /// Json type for system information for a cabinet.
    /// </summary>
    public record CabinetSystemInfoJson : JsonRecord
    {
        public long CabinetNameLength { get; init; }
    }

    /// <summary>
    /// Json type for system information for custom attributes.
    /// </summary>
    public record CustomAttributeSystemInfoJson : JsonRecord
    {
        /// <summary>
        /// Defaults to an empty array rather than the default ImmutableArray, whose IsDefault state
        /// throws when enumerated; a reply without this field can still be iterated.
        /// </summary>
        public ImmutableArray<string> TableInvalidCharacters { get; init; } = ImmutableArray<string>.Empty;

        public int KeyCharacterLimit { get; init; }

        public int DescriptionCharacterLimit { get; init; }

        public int NotesFieldCharacterLimit { get; init; }

        public int ProfileTemplateLimit { get; init; }

        public int ProfileValueDisplayCharacterLimit { get; init; }
    }

    /// <summary>
    /// Json type for system information for groups.
    /// </summary>
    public record GroupSystemInfoJson : JsonRecord
    {
        /// <summary>
        /// Zero here means the value was missing or reported as zero, not that names must be empty.
        /// </summary>
        public int GroupNameLength { get; init; }
    }

    /// <summary>
    /// Json type for system information for users.
    /// </summary>
    public record UserSystemInfoJson : JsonRecord
    {
        public int FavoriteWorkspacesLimit { get; init; }

        public int HomePageLimit { get; init; }

        public int RecentDocumentDisplay { get; init; }

        public int RecentSavedSearchDisplay { get; init; }

        public int FirstNameLength { get; init; }

        public int MiddleNameLength { get; init; }

        public int LastNameLength { get; init; }

        /// <summary>
        /// These user limits are ints; a value beyond the int range in the reply makes
        /// deserialization fail.
        /// </summary>
        public int UserNameLength { get; init; }
    }
}
