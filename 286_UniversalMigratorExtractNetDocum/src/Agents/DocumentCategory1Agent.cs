/*
 * Turns each top-level category option from the NetDocuments query into one DocumentCategoryPacket
 * frame, but only when document categories are included in the extract. GetItemsAsync hands the
 * injected query over as the item stream. ConvertItemAsync then maps each option's key and
 * description onto the packet and keeps the raw option, serialized, as the frame's source content.
 */
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.NetDocuments.Agents
{
    /// A NetDocuments document category extractor, being the top-most category in NetDocuments,
    /// containing only a textual description.
    class DocumentCategory1Agent : Agent<AttributeOptionJson, Include_Any>
    {
        required public Include_DocumentCategory Include_DocumentCategory { protected get; init; }
        required public Category1AttributeOptionApiQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(AttributeOptionJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
        {

            // The key serves as both the packet id and its reference code. A null key becomes an
            // empty string rather than failing.
            string referenceCode = Input.Key ?? "";
            // When categories are not included, nothing is yielded, so each option is read but
            // produces no output.
            if (this.Include_DocumentCategory.IsEnabled())  // document category requested for extract?
            {
                string id = Input.Key ?? "";
                string subject = Input.Description ?? "";

                Frame<DocumentCategoryPacket> fr = new()
                {
                    Original = {
                        Id = id,
                        ReferenceCode = referenceCode,
                        Subject = subject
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
