/*
 * Converts cached HubSpot tickets into communication packets. GetItemsAsync streams the injected
 * ticket cache, and ConvertItemAsync emits at most one frame per ticket while the communication
 * include is enabled. Each frame carries the ticket's created and updated timestamps and users,
 * plus the whole ticket serialized as its source content.
 */
namespace UniversalMigrator.Extract.HubSpot.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using Common.HubSpot.Agents;
using Connectivity.HubSpot;
using HubSpot;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Common.HubSpot.Models;
using UniversalMigrator.Connectivity.HubSpot.Rest;

internal class TicketAgent : Agent<TicketJson, Include_Any>
{
    public required Include_Communication Include_Communication { protected get; init; }
    public required TicketDataCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TicketJson Input,
        QueryExtractorInputContext InputContext)
    {
        // The ticket id is computed before the include check, so it is derived even when nothing
        // is emitted.
        var Id = GetTicketId(Input.Id);

        if (Include_Communication.IsEnabled())
        {
            var CreatedAt = Input.CreatedAt;
            // Created and updated users are wrapped as user ids, unlike the task-entry agents that
            // link contacts or matters.
            var CreatedBy = GetCreatedBy(Input);
            var UpdatedAt = Input.UpdatedAt;
            var UpdatedBy = GetUpdatedBy(Input);
            // The serialized ticket is kept in Source, apart from the Original fields.
            var Content = Serialize(Input);

            var Output = new Frame<CommunicationPacket>
            {
                Original =
                {
                    Id = Id,
                    Created =
                    {
                        At = CreatedAt,
                        By = PolymorphicIds.FromUser(CreatedBy)
                    },
                    Updated =
                    {
                        At = UpdatedAt,
                        By = PolymorphicIds.FromUser(UpdatedBy)
                    }
                },

                Source =
                {
                    Content = Content
                }
            };

            // This uses Create rather than CreateIfValid; only a non-null result is yielded.
            if (Output.Create() is { } Result)
                yield return Result;
        }
    }

    protected override IAsyncEnumerable<TicketJson> GetItemsAsync(CancellationToken Token) => Cache;
}
