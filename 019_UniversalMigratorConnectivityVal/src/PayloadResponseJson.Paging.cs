/*
 * Non-generic base record for paged responses, carrying page index, page size, total pages and
 * total count. Its debugger display adds nothing to the base.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik
{
    public record PayloadResponseJson : JsonRecord
    {
        public long PageIndex { get; init; }
        public long PageSize { get; init; }
        public long TotalPages { get; init; }
        public long TotalCount { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }
    }
}
