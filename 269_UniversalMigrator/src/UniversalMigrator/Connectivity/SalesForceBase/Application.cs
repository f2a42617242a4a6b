using System;
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Connectivity.SalesForceBase
{
    /// <summary>
    /// The SalesForce application
    /// </summary>
    public record Application : DisplayRecord
    {
        /// <summary>
        /// Gets the shard for the application
        /// </summary>
        public Shard Shard { get; init; } = Shards.None;

        /// <summary>
        /// Gets the application name
        /// </summary>
        public string Name { get; init; } = string.Empty;

        /// <summary>
        /// Gets the application OAuth client key
        /// </summary>
        public string Key { get; init; } = string.Empty;

        /// <summary>
        /// Gets the application OAuth client secret
        /// </summary>
        public string Secret { get; init; } = string.Empty;

        /// <summary>
        /// Gets the OAuth redirect URI's
        /// </summary>
        public ImmutableArray<string> RedirectUris { get; init; } = ImmutableArray<string>.Empty;

        /// <inheritdoc />
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(Shard.HostName)
                .Id.Add(Key)
                .Data.Add(Name)
                .If(RedirectUris.Length > 0, Then => Then.Postfix.Add(RedirectUris.First()));
    }
}
