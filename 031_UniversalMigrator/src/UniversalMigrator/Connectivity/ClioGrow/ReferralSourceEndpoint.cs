/*
 * Enumerates every referral source by passing the referral sources path to the shared ListAllAsync
 * helper, with no page walker exposed.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public class ReferralSourceEndpoint : Endpoint<ReferralSourceJson>
{
    public override IAsyncEnumerable<ReferralSourceJson> ListAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
    {
        return ListAllAsync(Constants.V2ApiReferralSourcesPath, Token);
    }
}
