/*
 * Resolves which lists to migrate by fetching every list each authenticated client can see. It
 * keeps only the lists that all clients share and matches them against the Ids requested in
 * options. Results with a null client are skipped. When matches fall short, errors are logged
 * together with the available shared lists; otherwise each found list is logged. One result is
 * yielded, holding the matched lists and all shared lists.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Sharepoint;

namespace UniversalMigrator.Common.Sharepoint.Agents;

public class ScopeResolverAgentBase<TOptions>(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
    : AgentBase<TOptions, AgentBaseArgs>
    where TOptions : ScopeResolverAgentOptionsBase
{
    protected IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults { get; } = ApiClientResults;

    protected override async IAsyncEnumerable<object> InvokeInternalAsync(
        [EnumeratorCancellation]
        CancellationToken Token)
    {
        var CabinetsByApiClient = new Dictionary<ApiClient, ImmutableList<ListJson>>();
        // Duplicate Ids collapse here, so the count comparison below works on distinct Ids;
        // matching is case-sensitive.
        var CabinetIds = Options.ListIds.Distinct().ToHashSet();

        foreach (var (_, Result) in ApiClientResults.WithIndexes()) {
            var Client = Result.Client;
            if (Client is null)
                continue;

            var CurrentUser = await Client.Users.GetCurrentUserAsync().DefaultAwait();
            var ClientCabinets = await Client.Lists.ListAsync().ToListAsync().DefaultAwait();

            // A client that appears twice overwrites its earlier entry.
            CabinetsByApiClient[Client] = [.. ClientCabinets];
        }

        var All = CabinetsByApiClient.Values.SelectMany(x => x).DistinctBy(x => x.Id).ToImmutableList();
        // A list is kept only if every client's lists contain its Id, so if clients see {A,B} and
        // {B,C}, only B remains.
        var Cabinets = All
            .Select(x => new { x, ValidForAll = !CabinetsByApiClient.Values.Select(y => new { y, IsValid = y.Any(z => z.Id == x.Id) }).Select(x => x.IsValid).Any(_ => _ == false) })
            .Where(x => x.ValidForAll)
            .OrderBy(x => x.x.Title?.ToUpperInvariant())
            .Select(x => x.x)
            .ToImmutableList();

        var FoundCabinets = Cabinets.Where(x => CabinetIds.Contains(x.Id)).DistinctBy(x => x.Id).ToList();

        // With no Ids requested and exactly one shared list, that list is chosen automatically.
        if (FoundCabinets.IsEmpty() && CabinetIds.IsEmpty() && Cabinets.Count is 1)
            FoundCabinets = new(1) { Cabinets.First() };

        // Only requested Ids seen by at least one client are reported; Ids that no client sees get
        // no per-list error.
        var UnfoundCabinets = All.Where(x => CabinetIds.Contains(x.Id) && !FoundCabinets.Any(y => y.Id == x.Id)).DistinctBy(x => x.Id).ToList();

        // Example: requesting {A,B} when only A is shared gives 1 ≠ 2, so the error branch runs.
        if ((FoundCabinets.Count != CabinetIds.Count && !CabinetIds.IsEmpty()) || FoundCabinets.IsEmpty()) {

            if (CabinetIds.IsEmpty())
                AgentLogger.Error("No document libraries with associated letterheads found.");
            else
                foreach (var UnfoundCabinet in UnfoundCabinets)
                    AgentLogger.Error("List [{ListTitle}] associated document library not found.", UnfoundCabinet.Title!);

            AgentLogger.Information("The following document libraries with associated letterheads are available:");
            foreach (var Cabinet in Cabinets)
                AgentLogger.Information("\tId = [{ListId}], Title = [{ListTitle}]", Cabinet.Id, Cabinet.Title!);
        }
        else {
            foreach (var Cabinet in FoundCabinets)
                AgentLogger.Information("Found list to migrate. Id = [{ListId}], Title = [{ListTitle}]", Cabinet.Id, Cabinet.Title!);
        }

        // All carries the shared lists, not every list seen.
        yield return new ScopeResolverAgentResults {
            Values = ImmutableCollectionsMarshal.AsImmutableArray(FoundCabinets.ToArray()),
            All = ImmutableCollectionsMarshal.AsImmutableArray(Cabinets.ToArray())
        };
    }
}
