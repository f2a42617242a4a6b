/*
 * Turns user value-list items into user packets. GetItemsAsync returns the injected query as the
 * item stream, and ConvertItemAsync yields one frame per item only while the user include is
 * enabled. The item's name is split into first, middle and last parts, which the packet carries
 * alongside the full name.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MFiles;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MFiles.Agents;

internal class UserAgent : Agent<ValueListItemJson, Include_Any>
{
    public required Include_User? Include_User { protected get; init; }

    public required UserApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ValueListItemJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient,
        VaultJson Scope)
    {
        // Users get their id from GetUserId, while the practice-area and user-category agents use
        // GetObjectId.
        string Id = AgentHelpers.GetUserId(Input);

        if (Include_User.IsEnabled())
        {
            string FirstName, MiddleName, LastName;
            UserPacket.ParseName(Input.Name, out FirstName, out MiddleName, out LastName);

            yield return new Frame<UserPacket>
            {
                Original =
                {
                    Status = Input.IsDeleted ? PacketStatus.Inactive : PacketStatus.Active,
                    Id = Id,
                    ReferenceCode = Input.DisplayId ?? throw AgentHelpers.NoDisplayIdException(Input),
                    FullName = Input.Name ?? throw AgentHelpers.NoNameException(Input),
                    FirstName = FirstName,
                    MiddleName = MiddleName,
                    LastName = LastName,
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
