/*
 * Produces one private-documents matter frame for each user in ApiClients.ByUser when matter
 * inclusion is enabled, and passes each frame through conversion unchanged.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class MatterAgent_MyDocuments : Agent<Frame, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }

    /// <summary>
    /// Emits the input frame itself as the only converted item.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Frame Input, QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    protected override async IAsyncEnumerable<Frame> GetItemsAsync(CancellationToken Token)
    {
        // When disabled, no frames are yielded at all.
        if (Include_Matter.IsEnabled(false))
        {
            foreach (var (User, ApiClient) in ApiClients.ByUser)
            {
                yield return VirtualRecords.Matter.PrivateDocuments.Frame(User.PrismGuid, User.Name);
            }
        }
    }
}
