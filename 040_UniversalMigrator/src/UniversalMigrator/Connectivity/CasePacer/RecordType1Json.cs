/*
 * Record type entry whose Id is read from the JSON property RecordTypeId. It carries its name and
 * a nullable Modified time, and the debugger display shows the name.
 */
using System;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer
{
    public record RecordType1Json : JsonRecord<long>, IModified
    {
        /// <summary>
        /// The override only renames the JSON property, and get and init forward to base.Id.
        /// </summary>
        [JsonPropertyName("RecordTypeId")]
        public override long Id
        {
            get
                => base.Id;
            init
                => base.Id = value;
        }

        public string RecordTypeName { get; init; }

        public DateTimeOffset? Modified { get; init; }

        /// <inheritdoc />
        public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.RecordTypeName);
    }
}
