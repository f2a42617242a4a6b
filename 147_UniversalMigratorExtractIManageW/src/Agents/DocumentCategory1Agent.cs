/*
 * Emits one document category packet per cached category when the document category include option
 * is enabled, and nothing otherwise. Items come directly from the injected cache. Each packet's id
 * is derived from the category id, and the description is used as subject, with Agents.UNKNOWN
 * substituted for a missing id or description. The serialized JSON and a view URL are attached as
 * source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork.Caching;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManageWork.Agents;

internal class DocumentCategory1Agent : Agent<DocumentCategoryJson, Include_Any>
{
    public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

    public required DocumentCategory1ApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync
    (
        DocumentCategoryJson Input,
        QueryExtractorInputContext InputContext,
        AgentContext Context
    )
    {
        if (Include_DocumentCategory.IsEnabled())
        {
            // The id is computed only inside the enabled branch, unlike the picklist agents.
            var id = AgentHelpers.GetDocumentCategoryId(Input.Id);
            var subject = Input.Description! ?? Agents.UNKNOWN;

            var item = new Frame<DocumentCategoryPacket>
            {
                Original =
                {
                    Id = id,
                    ReferenceCode = Input.Id! ?? Agents.UNKNOWN,
                    Subject = subject,
                }
            };

            item.Source.Content = AgentHelpers.Serialize(Input);
            item.Source.View_Url = GetViewUrl(Input);

            yield return item.Create();
        }
    }

    /// <summary>
    /// The cache is enumerated directly as this agent's input.
    /// </summary>
    protected override IAsyncEnumerable<DocumentCategoryJson> GetItemsAsync(CancellationToken Token) => Cache;
}
