/*
 * Defines the records that System.Text.Json fills from a notes response. NoteResponseJson wraps
 * the required list of NoteJson entries and response-level permissions. Each note nests EdByJson
 * for its creator and modifier and its own PermissionsJson. Three records override
 * GetDebuggerDisplayBuilder, each calling the base builder first and then adding an identifier or
 * data for a debugger summary.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.FirmCentral.Matters.Note
{
    public record EdByJson
        : JsonBase
    {
        [JsonPropertyName("prismGuid")]
        public string? PrismGuid { get; init; }

        [JsonPropertyName("firstName")]
        public string? FirstName { get; init; }

        [JsonPropertyName("lastName")]
        public string? LastName { get; init; }

        /// <summary>
        /// Chains onto the base display: the GUID becomes the identifier and the first and last
        /// names the data, passed as they are even when null.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Id.Add(PrismGuid)
                .Data.Add(new[]
                {
                    this.FirstName,
                    this.LastName,
                });
    }

    public record NoteJson
        : JsonBase
    {
        [JsonPropertyName("annotationSid")]
        public string? AnnotationSid { get; init; }

        [JsonPropertyName("createdBy")]
        public EdByJson? CreatedBy { get; init; }

        [JsonPropertyName("createdByName")]
        public string? CreatedByName { get; init; }

        [JsonPropertyName("createdByExternal")]
        public bool? CreatedByExternal { get; init; }

        /// <summary>
        /// System.Text.Json reads DateTimeOffset from ISO 8601 strings; a date in another format
        /// makes deserialization throw.
        /// </summary>
        [JsonPropertyName("createdDate")]
        public DateTimeOffset? CreatedDate { get; init; }

        [JsonPropertyName("modifiedBy")]
        public EdByJson? ModifiedBy { get; init; }

        [JsonPropertyName("modifiedDate")]
        public DateTimeOffset? ModifiedDate { get; init; }

        /// <summary>
        /// Unlike ClientDetailJson.ClientId this is object, so it arrives as a JsonElement whatever
        /// JSON type the server sends.
        /// </summary>
        [JsonPropertyName("clientId")]
        public object? ClientId { get; init; }

        [JsonPropertyName("itemGuid")]
        public string? ItemGuid { get; init; }

        [JsonPropertyName("location")]
        public object? Location { get; init; }

        [JsonPropertyName("noteText")]
        public string? NoteText { get; init; }

        [JsonPropertyName("matterId")]
        public string? MatterId { get; init; }

        [JsonPropertyName("permissions")]
        public PermissionsJson? Permissions { get; init; }

        /// <summary>
        /// The annotation SID is the identifier; the item GUID and note text are the data.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Id.Add(this.AnnotationSid)
                .Data.Add(new[]
				{
					this.ItemGuid,
					this.NoteText,
				});
    }
    public record NoteResponseJson
        : JsonBase
    {
        /// <summary>
        /// JsonRequired makes deserialization throw when the "notes" key is absent, so the
        /// empty-list initializer only applies when the record is built in code.
        /// </summary>
        [JsonPropertyName("notes")]
        [JsonRequired]
        public ImmutableList<NoteJson> Notes { get; init; } = ImmutableList.Create<NoteJson>();

        [JsonPropertyName("permissions")]
        public PermissionsJson? Permissions { get; init; }
    }

    public record PermissionsJson
        : JsonBase
    {
        /// <summary>
        /// The hyphenated JSON keys are not valid C# identifiers, so the attribute maps them
        /// explicitly.
        /// </summary>
        [JsonPropertyName("read-only")]
        public bool? ReadOnly { get; init; }

        [JsonPropertyName("participants-only")]
        public bool? ParticipantsOnly { get; init; }

        /// <summary>
        /// nameof labels each flag with its property name, so the labels follow any rename.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddFlag(this.ReadOnly, $"{nameof(this.ReadOnly)}")
            .Data.AddFlag(this.ParticipantsOnly, $"{nameof(this.ParticipantsOnly)}");
    }
}
