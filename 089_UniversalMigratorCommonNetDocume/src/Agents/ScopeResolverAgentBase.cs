/*
 * Resolves which NetDocuments cabinet an agent run should use. It lists cabinets through each
 * authenticated API client and keeps only those that every client can see. It then matches the
 * configured cabinet ID against that shared list. When nothing matches, it logs the candidates
 * instead. In every case it yields one ScopeResolverAgentResults holding the match, which may be
 * null, and the full shared list.
 */
namespace UniversalMigrator.Common.NetDocuments.Agents;

using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

public class ScopeResolverAgentBase<TOptions>(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : AgentBase<TOptions, AgentBaseArgs>
    where TOptions : ScopeResolverAgentOptionsBase
{
    protected IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults { get; } = ApiClientResults;

    /// <summary>
    /// Yields exactly one result per invocation; exceptions from the client calls are not caught,
    /// so they end the enumeration before anything is yielded.
    /// </summary>
    protected override async IAsyncEnumerable<object> InvokeInternalAsync([EnumeratorCancellation] CancellationToken Token)
    {
        Dictionary<ApiClient, ImmutableList<CabinetJson>> cabinetsByApiClient = [];
        // The ID is trimmed and upper-cased. The set below compares case-insensitively, so both
        // the bare ID and its prefixed form match cabinet IDs in any casing.
        string cabinetIdLower = this.Options.CabinetId.TrimSafe().ToUpperInvariant();
        HashSet<string> cabinetIdVariants = new(StringComparer.InvariantCultureIgnoreCase) { cabinetIdLower, Defaults.CabinetIdPrefix + cabinetIdLower };

        foreach ((int _, AuthenticationAgentResults<ApiClient> apiClientResult) in this.ApiClientResults.WithIndexes())
        {
            // Results without an ApiClient are skipped, so they add no cabinet list and do not
            // narrow the intersection below.
            if (apiClientResult.Client is not ApiClient client)
                continue;

            // The current user is fetched and its value discarded; the call still completes for
            // each client before that client's cabinets are listed.
            _ = await client.User.GetCurrentUserAsync().DefaultAwait();
            // Keyed by client, so a client appearing in two results is listed twice but stored
            // once.
            cabinetsByApiClient[client] = await client.Cabinet.ListAsync().DefaultAwait();
        }

        // Flattens the lists, deduplicates by ID keeping the first copy, and keeps only cabinets
        // present in every client's list. For example, if client A lists c1 and c2 and client B
        // lists c2 and c3, only c2 survives. It then sorts by repository name and then cabinet
        // name, upper-cased, with null names first. With no usable clients the list is empty.
        ImmutableList<CabinetJson> allCabinets = cabinetsByApiClient.Values
                                                                    .SelectMany(x => x)
                                                                    .DistinctBy(x => x.Id)
                                                                    .Select(x => new { x, ValidForAll = !cabinetsByApiClient.Values.Select(y => new { y, IsValid = y.Any(z => z.Id == x.Id) })
                                                                                                                                   .Select(e => e.IsValid)
                                                                                                                                   .Any(isValid => !isValid) })
                                                                    .Where(e => e.ValidForAll)
                                                                    .OrderBy(e => e.x.RepositoryName?.ToUpperInvariant())
                                                                    .ThenBy(e => e.x.Name?.ToUpperInvariant())
                                                                    .Select(e => e.x)
                                                                    .ToImmutableList();

        CabinetJson? cabinetData = allCabinets.Where(x => cabinetIdVariants.Contains(x.Id))
                                              .FirstOrDefault();

        // Fallback: with no cabinet ID configured and exactly one shared cabinet, that cabinet is
        // chosen. With none, or two or more, cabinetData stays null.
        if (cabinetData == null && cabinetIdLower.IsBlank() && allCabinets.Count == 1)
            cabinetData = allCabinets.FirstOrDefault();

        if (cabinetData == null) /// Cabinet not found by ID, so list found cabinets for diagnostics
        {
            /// Log error based on whether user specified a cabinet ID or not
            if (cabinetIdLower.IsBlank())
                this.AgentLogger.Error("Source cabinet ID not specified - multiple cabinets found. Please specify a cabinet ID to proceed with scope resolution.");
            else
                this.AgentLogger.Error("Source cabinet ID {CabinetId} not found under this account. Please make sure it's replaced with the correct cabinet ID found from the already enumerated cabinets. If source cabinet ID still can not be found, please attempt again using a different NetDocuments account.", cabinetIdLower);

            /// Log information about the search process
            this.AgentLogger.Information("Please note that when the source cabinet ID is specified, scope resolution searches through repositories and cabinets. If the source cabinet ID is found, the result includes information about the associated repository. The enumerated cabinets will be logged below:");

            /// Log all enumerated cabinets for reference
            foreach (CabinetJson cab in allCabinets)
            {
                this.AgentLogger.Information("Repository ID: {RepositoryId}, Repository Name: {RepositoryName}", cab.RepositoryId, cab.RepositoryName);
                this.AgentLogger.Information("Cabinet ID: {CabinetId}, Cabinet Name: {CabinetName}", cab.Id, cab.Name);
                // A blank entry separates each cabinet's pair of lines.
                this.AgentLogger.Information(string.Empty);
            }
        }

        if (cabinetData != null)
            this.AgentLogger.Information("Resolved source cabinet, ID: {CabinetId}, Name: {CabinetName}", cabinetData.Id, cabinetData.Name);

        // Value stays null when no cabinet was resolved, despite the null-forgiving operator, so
        // readers of the result must check it. All is filled either way.
        ScopeResolverAgentResults result = new()
        {
            Value = cabinetData!,
            All = allCabinets,
        };

        yield return result;
    }
}
