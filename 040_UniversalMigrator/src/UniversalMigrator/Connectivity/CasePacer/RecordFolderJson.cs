/*
 * Record folder read from JSON, with its Id taken from the RecordFolderId property. It carries
 * nullable links to a firm, a lawsuit and a default record type and subtype, plus a folder prefix,
 * a name and a Modified time.
 */
using System;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer
{
    public record RecordFolderJson : JsonRecord<long>, IModified
    {
        /// <summary>
        /// Overriding Id only attaches the JSON name; both accessors pass straight through to
        /// base.Id, so the value stays in the base record's storage.
        /// </summary>
        [JsonPropertyName("RecordFolderId")]
        public override long Id
        {
            get
                => base.Id;
            init
                => base.Id = value;
        }

        public long? FirmId { get; init; }

        public long? LawSuitId { get; init; }

        public string FolderPrefix { get; init; }

        public string Name { get; init; }

        public long? DefaultRecordSubtypeId { get; init; }

        public long? DefaultRecordTypeId { get; init; }

        public DateTimeOffset? Modified { get; init; }

        /// <inheritdoc />
        public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Name);
    }
}
