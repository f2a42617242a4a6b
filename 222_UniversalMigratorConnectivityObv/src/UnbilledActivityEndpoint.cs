/*
 * Fetches every unbilled activity record from the "unbilledactivity" path through the shared list
 * helper.
 */
namespace UniversalMigrator.Connectivity.Obvano;

public class UnbilledActivityEndpoint : Endpoint<UnbilledActivityJson>, IGetAllEndpoint<UnbilledActivityJson>
{
    public Task<ImmutableArray<UnbilledActivityJson>?> ListAsync(CancellationToken Token = default)
      => GetListAsync<UnbilledActivityJson>("unbilledactivity", null, Token);
}
