/*
 * Describes a Vimeo deployment as a Shard record with a name, an API host and an app host, and
 * Production is the one predefined instance. AuthorizationUri joins the https scheme, the shard's
 * ApiHost and the /oauth/authorize path.
 */
using System;

namespace UniversalMigrator.Connectivity.Vimeo
{
    public record Shard : DisplayRecord
    {
        public required String Name { get; init; }
        public required String ApiHost { get; init; }
        public required String AppHost { get; init; }

        /// <summary>
        /// The debugger view shows Name and then ApiHost as a suffix.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(ApiHost);
        }
    }

    public static class ShardExtensions
    {
        public static String AuthorizationUri(this Shard This)
        {
            return $"https://" + This.ApiHost + $"/oauth/authorize";
        }
    }

    public static class Shards
    {
        public static Shard Production { get; } = new Shard()
        {
            Name = $"Production (Vimeo)",
            ApiHost = $"api.vimeo.com",
            AppHost = $"app.vimeo.com"
        };
    }
}
