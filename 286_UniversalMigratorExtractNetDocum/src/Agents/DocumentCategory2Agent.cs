/*
 * Turns each second-level category option from the NetDocuments query into a
 * DocumentCategoryPacket that points to its parent category, only when document categories are
 * included in the extract. GetItemsAsync supplies the injected query as the item stream.
 * ConvertItemAsync maps parent, key and description onto the packet and stores the serialized
 * option as source content.
 */
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.NetDocuments.Agents
{
    /// A NetDocuments document category extractor, being the second level of categorize beneath the <see cref="DocumentCategoryPacket"/>,
    /// containing the references to the parent category, a reference code, and a textual description.
    class DocumentCategory2Agent : Agent<AttributeOptionJson, Include_Any>
    {
        required public Include_DocumentCategory Include_DocumentCategory { protected get; init; }
        required public Category2AttributeOptionApiQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(AttributeOptionJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
        {
            // Unlike the top level, the id is built from both parent and key through
            // Frame.AggregateId, while the reference code below stays the bare key. It is computed
            // before the include check.
            string id = Frame.AggregateId(Input.Parent, Input.Key);
            if (this.Include_DocumentCategory.IsEnabled())  // document category requested for extract?
            {
                string parentProxyId = Input.Parent ?? "";
                string proxyId = Input.Key ?? "";
                string subject = Input.Description ?? "";

                Frame<DocumentCategoryPacket > fr = new()
                {
                    Original = {
                        Id = id,
                        ReferenceCode = proxyId,
                        Subject = subject,
                        ParentDocumentCategory = { Id = parentProxyId}
                    }
                };
                fr.Source.Content = Serialize(Input);
                yield return fr.Create();
            }
        }


        protected override IAsyncEnumerable<AttributeOptionJson> GetItemsAsync(CancellationToken Token)
        {
            return this.Cache;
        }
    }
}
