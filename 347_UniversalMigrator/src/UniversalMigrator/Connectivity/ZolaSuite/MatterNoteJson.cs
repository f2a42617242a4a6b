/*
 * Immutable matter note with its ids, subject, description, creation and last-edit dates, and
 * author names, all required.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite
{
    public record MatterNoteJson : JsonRecord
    {
        public required long MatterNoteId { get; init; }

        /// <summary>
        /// Nullable, unlike MatterNoteId, so a note may carry no matter.
        /// </summary>
        public required long? MatterId { get; init; }

        public required string MatterNoteSubject { get; init; }

        public required string MatterNoteDescription { get; init; }

        /// <summary>
        /// Both dates are read and written through DateTimeOffsetEpochJsonConverter instead of the
        /// default DateTimeOffset handling.
        /// </summary>
        [JsonConverter(typeof(DateTimeOffsetEpochJsonConverter))]
        public required DateTimeOffset MatterNoteDate { get; init; }

        [JsonConverter(typeof(DateTimeOffsetEpochJsonConverter))]
        public required DateTimeOffset LastEditedDate { get; init; }

        public required string CreatedByName { get; init; }

        public required string LastEditedByName { get; init; }

        /// <summary>
        /// Adds the note id and subject to the base debugger display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder: Builder).Id.Add(MatterNoteId).Data.Add(MatterNoteSubject);
    }
}
