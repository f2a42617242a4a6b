/*
 * Turns practice-area value-list items into practice-area packets. GetItemsAsync hands the agent
 * its items straight from the injected query. ConvertItemAsync maps each item to at most one
 * frame, and yields nothing when the practice-area include is not enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MFiles.Agents;

internal class PracticeAreaAgent : Agent<ValueListItemJson, Include_Any>
{
    public required Include_PracticeArea? Include_PracticeArea { protected get; init; }

    public required PracticeAreaApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ValueListItemJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient,
        VaultJson Scope)
    {
        string Id = AgentHelpers.GetObjectId(Input);

        // Both DisplayId and Name must be present. A missing one throws from inside the
        // initializer, so no frame is yielded for that item and the exception leaves the
        // enumeration.
        if (Include_PracticeArea.IsEnabled())
        {
            yield return new Frame<PracticeAreaPacket>
            {
                Original =
                {
                    Status = Input.IsDeleted ? PacketStatus.Deleted : PacketStatus.Active,
                    Id = Id,
                    ReferenceCode = Input.DisplayId ?? throw AgentHelpers.NoDisplayIdException(Input),
                    Subject = Input.Name ?? throw AgentHelpers.NoNameException(Input)
                },
                Source =
                {
                    Content = SerializeToString(Input)
                }
            }.Create();
        }
    }

    protected override IAsyncEnumerable<ValueListItemJson> GetItemsAsync(ApiClient ApiClient, CancellationToken Token)
        => Cache;
}
