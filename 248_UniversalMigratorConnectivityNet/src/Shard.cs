/*
 * Groups the three hosts for user, API and upload traffic of one region; the debugger display
 * shows only the user host.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.NetDocuments
{
    public record Shard : DisplayRecord
    {
        public required ShardHost UserHost { get; init; }
        public required ShardHost ApiHost { get; init; }
        public required ShardHost UploadHost { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(UserHost);
        }
    }
}
