/*
 * Record subtype entry with its Id read from RecordSubtypeId. It names its parent type through the
 * JSON field RecordTypeId, which RecordType1Json maps to its own Id.
 */
using System;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer
{
    public record RecordType2Json : JsonRecord<long>, IModified
    {
        [JsonPropertyName("RecordSubtypeId")]
        public override long Id
        {
            get
                => base.Id;
            init
                => base.Id = value;
        }

        public string SubtypeName { get; init; }

        /// <summary>
        /// The C# name points at RecordType1Json while the JSON name stays RecordTypeId, and null
        /// means the JSON gave no value.
        /// </summary>
        [JsonPropertyName("RecordTypeId")]
        public long? RecordType1Id { get; init; }

        public long? CaseMenuTabId { get; init; }

        public DateTimeOffset? Modified { get; init; }

        /// <inheritdoc />
        public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.SubtypeName);
    }
}
