using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.TimeSolv
{
    /// <summary>
    /// application
    /// </summary>
    public record Application : DisplayRecord
    {
        /// <summary>
        /// builds debugger display message
        /// </summary>
        /// <param name="Builder">builder</param>
        /// <returns>debugger display message</returns>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The first redirect uri is shown only when at least one exists, so an empty list
            // still displays without error.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(Shard.HostName)
                .Id.Add(Key)
                .Data.Add(Name)
                .If(RedirectUris.Length > 0, Then => Then.Postfix.Add(RedirectUris.First()));
        }

        /// <summary>
        /// shard
        /// </summary>
        public required Shard Shard
        {
            // The shard supplies the host name used to build both the authorization request
            // address and the API addresses.
            get;
            init;
        }

        /// <summary>
        /// name
        /// </summary>
        public required string Name
        {
            get;
            init;
        }

        /// <summary>
        /// key
        /// </summary>
        public required string Key
        {
            get;
            init;
        }

        /// <summary>
        /// secret
        /// </summary>
        public required string Secret
        {
            // The secret is sent in the form body of the authorization code exchange.
            get;
            init;
        }

        /// <summary>
        /// redirect uris
        /// </summary>
        public required ImmutableArray<string> RedirectUris
        {
            // The first entry is the default redirect uri for the authorization exchange. An empty
            // list falls back to the built-in constant.
            get;
            init;
        }
    }
}
