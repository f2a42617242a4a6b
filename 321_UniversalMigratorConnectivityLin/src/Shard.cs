/*
 * Defines a named shard with a host name, an extension that builds an authorization URI from the
 * host, and two predefined shards. The display shows the name as data and the host as a postfix.
 */
namespace UniversalMigrator.Connectivity.LinkedIn
{
    public record Shard : DisplayRecord
    {
        public string Name { get; init; } = null!;

        public string HostName { get; init; } = null!;

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name)
                .Postfix.Add(HostName);
    }

    public static class ShardExtensions
    {
        public static string? AuthorizationUri(this Shard This) => 
            This is not null
                ? $"https://{This.HostName}/oauth/authorize"
                : null;
    }

    public static class Shards
    {
        public static Shard None { get; } = new Shard
        {
            Name = "nashville_no_major_service_impact"
        };

        public static Shard NA { get; } = new Shard
        {
            Name = "nashville_na1",
            HostName = "na1.salesforce.com"
        };
    }
}
