/*
 * Declares listing a matter's anticipated disbursements by matter id, and fetching one
 * disbursement by its own id.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IAnticipatedDisbursementEndpoint : IApiEndpoint
{
    Task<ListAnticipatedDisbursementResponseJson> ListAsync(
        string MatterId,
        CancellationToken Token = default
    );

    Task<GetAnticipatedDisbursementResponseJson> GetAsync(
        string Id,
        CancellationToken Token = default
    );
}
