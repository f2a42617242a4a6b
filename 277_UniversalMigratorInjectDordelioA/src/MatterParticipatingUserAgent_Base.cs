/*
 * Collects role names from GetAllRoles and picks one spelling for each case-insensitive name. It
 * creates any missing names as user roles through the default API client, then loads all roles
 * into a lookup keyed the same way. Subclasses supply the names. The lookup is filled before the
 * base agent's enumeration runs, and it stays empty when no default client is set.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using U=UniversalMigrator.Connectivity.Dordelio;

namespace UniversalMigrator.Inject.Dordelio.Agents
{
    abstract class MatterParticipatingUserAgent_Base<TPacket, TOptions> : Agent<TPacket, TOptions>
        where TPacket : Storage.Packet, new() where TOptions : class
    {
        protected abstract List<string> GetAllRoles();

        public required Storage.InMemory.Map_Id_To_Result<Storage.MatterPacket, string> Matters { protected get; init; }
        public required Storage.InMemory.Map_Id_To_Result<Storage.UserPacket, string> Users    { protected get; init; }

        protected ILookup<string, U.UserRoleJson> RelationshipTypesByName { get; private set; } =
            ILookups<string, U.UserRoleJson>.Empty;

        /// <summary>
        /// Trims the name, and a fixed fallback text stands in when it trims to blank, so blank
        /// names share one key.
        /// </summary>
        static string GetText(string RelationshipName) => new[] { RelationshipName.Coalesce(), "<unreadable>" }
            .Select(x => x.Trim())
            .WhereIsNotBlank()
            .Coalesce();

        /// <summary>
        /// Upper-casing makes keys case-insensitive, so " client" and "CLIENT" both give "CLIENT".
        /// </summary>
        protected static string GetKey(string RelationshipName) => GetText(RelationshipName).ToUpperInvariant();

        protected override async IAsyncEnumerable<object> InvokeInternalAsync(
            [EnumeratorCancellation] CancellationToken Token)
        {
            var dbTypes = GetAllRoles();
            // For each key, the most frequent trimmed spelling wins, with ties going to the
            // spelling that sorts last. For example, "Client", "Client", "client " and "CLIENT"
            // yield "Client", which counts 2 against 1 and 1.
            var dbTypesByKey = dbTypes
                .GroupBy(x => GetKey(x))
                .Select(G => (G, ByCount: G
                    .GroupBy(x => GetText(x))
                    .Select(y => new { Key = y.Key, Count = y.Count() })
                    .ToList()))
                .Select(s => (s, Best: s.ByCount
                    .OrderByDescending(y => y.Count)
                    .ThenByDescending(y => y.Key)
                    .Select(y => y.Key)
                    .First()))
                .Select(s => s.Best)
                .ToList();

            if (ApiClients.DefaultClient is { } c)
            {
                var types = await c.UserRoles.ListAsync().ToListAsync().DefaultAwait();
                var existing = types
                    .Select(x => x.Title.Coalesce().ToUpperInvariant().Trim())
                    .ToHashSet(StringComparer.InvariantCultureIgnoreCase);
                // The set's comparer ignores case, so a spelling that matches an existing title in
                // another case is not inserted again.
                foreach (var type in dbTypesByKey)
                    if (!existing.Contains(type))
                        try
                        {
                            var x = new U.UserRoleCommand
                            {
                                Subject = type
                            };
                            await c.UserRoles.InsertAsync(x).DefaultAwait();
                        }
                        catch (Exception e)
                        {
                            // Failed inserts are swallowed so the remaining roles still get
                            // created.
                            e.Ignore();
                        }

                {
                    // Listing again picks up the roles just inserted, so the lookup includes them.
                    var xx = await c.UserRoles.ListAsync().ToListAsync().DefaultAwait();
                    RelationshipTypesByName = xx.ToLookup(x => GetKey(x.Title));
                }
            }

            await foreach (var t in base.InvokeInternalAsync(Token).DefaultAwait()) yield return t;
        }
    }
}
