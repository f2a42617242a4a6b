using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.EBillity
{
    /// <summary>
    /// One site of the service: the host that the session cookie belongs to and that requests go to,
    /// and the page where a person signs in.
    /// </summary>
    public record Shard : DisplayRecord
    {
        public required String Name { get; init; }

        public required String HostName { get; init; }

        public required String LoginUrl { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                       .Data.Add(Name)
                       .Postfix.Add(HostName);
        }
    }

    public static class Shards
    {
        /// <summary>
        /// The service's sites (their host names and sign-in pages) are not in this repository, so
        /// none is listed: a browser sign-in finds the session of none of them, and a sign-in by
        /// session token goes to the shard that the settings give.
        /// </summary>
        public static ImmutableArray<Shard> All { get; } = [];
    }
}
