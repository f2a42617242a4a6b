/*
 * Emits one document category packet for each value list item supplied by the injected class
 * query, but only while document categories are included; otherwise nothing is yielded. Deleted
 * items are still emitted, marked with a deleted status instead of being skipped. A missing
 * display id or name falls back to the unnamed message.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MFiles;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;


namespace UniversalMigrator.Extract.MFiles.Agents;

/// <summary>
/// <b>Source Model:</b><br/>
/// <see cref="ValueListItemJson"/> as document category
/// </summary>
/// <remarks>
/// <b>Target Model:</b><br/>
/// <see cref="DocumentCategoryPacket"/>
/// </remarks>
internal class DocumentCategoryAgent : Agent<ValueListItemJson, Include_Any>
{
    public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }
    public required ClassApiQuery Cache { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(ValueListItemJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient, VaultJson Scope)
    {
        string objectId = AgentHelpers.GetDocumentCategoryId(Input);

        if (Include_DocumentCategory.IsEnabled())
        {
            yield return new Frame<DocumentCategoryPacket>()
            {
                Original =
                {
                    Status = Input.IsDeleted == false ? PacketStatus.Active : PacketStatus.Deleted,
                    Id = objectId,
                    ReferenceCode = Input.DisplayId ?? ExceptionMessages.Unnamed,
                    Subject = Input.Name ?? ExceptionMessages.Unnamed,
                },
                Source =
                {
                    Content = SerializeToString(Input)
                },
            }.Create();
        }

    }

    /// <summary>
    /// The class query is returned as the item source unchanged, with no filtering before
    /// conversion.
    /// </summary>
    protected override IAsyncEnumerable<ValueListItemJson> GetItemsAsync(ApiClient ApiClient, CancellationToken Token)
    {
        return Cache;
    }
}
