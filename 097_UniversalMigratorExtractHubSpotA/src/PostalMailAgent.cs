/*
 * Turns cached postal mail records into communication packets. GetItemsAsync hands over the cache
 * as the record stream, and ConvertItemAsync maps each record to either no frame or one frame,
 * depending on the communication flag. The frame carries the derived id, the created and updated
 * timestamps with their users, and the whole record serialized as source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.HubSpot.Agents;

/// <summary>
/// Specifies an agent used for extracting data from <see cref="PostalMailDataCache"/>
/// and converting to packets.
/// </summary>
internal class PostalMailAgent : Agent<PostalMailJson, Include_Any>
{
    /// <summary>
    /// This flag must be set when the agent is built and can be read only inside the agent
    /// hierarchy; it decides whether a frame is yielded at all.
    /// </summary>
    public required Include_Communication Include_Communication { protected get; init; }

    public required PostalMailDataCache Cache { protected get; init; }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(PostalMailJson Input,
        QueryExtractorInputContext InputContext)
    {
        string CommunicationId = GetPostalMailId(Input.Id);

        // Communications
        if (FlagOptions.IsEnabled(Include_Communication))
            yield return new Frame<CommunicationPacket>
            {
                Original =
                {
                    Id = CommunicationId,
                    Created =
                    {
                        At = Input.CreatedAt,
                        By = PolymorphicIds.FromUser(GetCreatedBy(Input))
                    },
                    Updated =
                    {
                        At = Input.UpdatedAt,
                        By = PolymorphicIds.FromUser(GetUpdatedBy(Input))
                    }
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            }.Create();
    }

    /// <summary>
    /// The cache object itself is the record stream.
    /// </summary>
    protected override IAsyncEnumerable<PostalMailJson> GetItemsAsync(CancellationToken Token) => Cache;
}
