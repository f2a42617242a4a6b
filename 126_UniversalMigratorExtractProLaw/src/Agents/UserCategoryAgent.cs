/*
 * Produces one category packet per distinct category text found on the cached users, using that
 * text as both Id and Subject so links from users can refer to it.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class UserCategoryAgent : Agent<string, Include_UserCategory>
{
    public required UserCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
    {
        var Category = new Frame<UserCategoryPacket>
        {
            Original =
            {
                Id = Input,
                Subject = Input
            }
        }.Create();

        yield return Category;
    }

    protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
    {
        // Matching ignores case and keeps the first spelling met, so Partner, partner and PARTNER
        // yield a single Partner packet.
        return Cache.SafeValues
                    .Select(x => x.UserCategory)
                    .Distinct(StringComparer.InvariantCultureIgnoreCase)
                    .WhereIsNotBlank()
                    .ToAsyncEnumerable();
    }
}
