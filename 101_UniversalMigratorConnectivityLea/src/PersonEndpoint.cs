/*
 * Subscribes to a person under a fresh GUID code, then downloads the content package that the
 * subscription returns.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public class PersonEndpoint : Endpoint, IPersonEndpoint
{
    public async Task<ContentPackage> GetContentPackageAsync(string PersonId)
    {
        var Code = Guid.NewGuid();
        
        // A null PersonId is sent to the subscription as an empty string.
        var RequestResult = await ApiClient.SubscriptionService.SubscribePerson(ApiClient.GetAccessToken(), Code, PersonId ?? "");
        return await ApiClient.ContentPackage.GetAsync(RequestResult, SyncDataType.Person, PersonId, true);
    }
}
