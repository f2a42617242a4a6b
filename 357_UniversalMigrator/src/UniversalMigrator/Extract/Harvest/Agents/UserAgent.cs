/*
 * Turns cached user JSON records into UserPacket frames, one packet per record, with no filtering.
 * GetItemsAsync streams the cache, and ConvertItemAsync maps the active flag, the names, the email
 * and the timestamps, then attaches the serialized source record.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Harvest.Agents;
using UniversalMigrator.Connectivity.Harvest;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Harvest.Agents;

internal class UserAgent : Agent<UserJson, Include_User>
{
    public required JsonCache<UserJson> Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext) {
        string trackingId = $"{Input.Id}";

        Frame<UserPacket> result = new();
        // Inactive users are kept but marked Archived rather than skipped.
        result.Original.Status = Input.Is_Active ? PacketStatus.Active : PacketStatus.Archived;
        result.Original.Id = trackingId;
        // Blank name parts are dropped before joining, so a first name "Jo" with a blank last name
        // gives "Jo" with no trailing space.
        result.Original.FullName = new[] { Input.First_Name, Input.Last_Name }.WhereIsNotBlank().JoinSpace();
        result.Original.FirstName = Input.First_Name.Coalesce();
        result.Original.LastName = Input.Last_Name.Coalesce();
        result.Original.Email = Input.Email.Coalesce();

        result.Original.Created.At = Input.Created_At;
        result.Original.Updated.At = Input.Updated_At;

        result.Source.Content = Serialize(Input);

        yield return result.Create();
    }
    protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token) =>
        Cache;
}
