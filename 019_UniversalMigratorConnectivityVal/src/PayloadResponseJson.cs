/*
 * Generic paged response that adds a nullable immutable array of items to the inherited paging
 * fields.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik
{
    public record PayloadResponseJson<T> : PayloadResponseJson
    {
        public ImmutableArray<T>? Payload { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Adds the payload's count to the inherited display; Payload itself may be null.
            return base.GetDebuggerDisplayBuilder(Builder).Data.AddCount(Payload);
        }
    }
}
