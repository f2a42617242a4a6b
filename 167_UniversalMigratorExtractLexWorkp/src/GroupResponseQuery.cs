/*
 * Asks the API client for the group container and yields it only when the call returns a non-null
 * container.
 */
namespace UniversalMigrator.Extract.LexWorkplace;

public class GroupResponseQuery : ApiQuery<GroupContainerJson>
{
    async protected override IAsyncEnumerable<GroupContainerJson> GetValuesAsync(ApiClient? ApiClient, UserJson? User, CancellationToken Token)
    {
        // The type pattern drops a null result, so the sequence can be empty.
        if (await ApiClient.Group.GetContainerAsync(Token).DefaultAwait() is GroupContainerJson Group)
        {
            yield return Group;
        }
    }
}
