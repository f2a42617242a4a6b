/*
 * Turns each document category record from the cached API query into a document category packet.
 * GetItemsAsync supplies the cache as input. ConvertItemAsync yields one frame per record when the
 * document category option is enabled, otherwise nothing.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LandeDex;
using UniversalMigrator.Storage;
using IO = System.IO;

namespace UniversalMigrator.Extract.LandeDex.Agents
{
    internal class DocumentCategoryAgent : Agent<DocumentCategoryJson, Include_Any>
    {
        public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }
        public required Common.LandeDex.Caching.DocumentCategoryApiQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCategoryJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
        {
            // The id is mapped before the option check, so it is computed even when no frame
            // follows.
            var DocumentCategoryId = GetDocumentCategoryId(Input.Id);

            if (Include_DocumentCategory.IsEnabled())
            {
                // A null CatName becomes an empty Subject, and the raw input is serialized into
                // Source.Content.
                var DocumentCategoryFrame = new Storage.Frame<Storage.DocumentCategoryPacket>
                {
                    Original =
                    {
                        Id = DocumentCategoryId,
                        Subject = Input.CatName ?? string.Empty
                    },

                    Source = { Content = Serialize(Input) }
                }.Create();

                yield return DocumentCategoryFrame;
            }
        }

        /// <summary>
        /// Items come straight from the cache query, and Token is not used.
        /// </summary>
        protected override IAsyncEnumerable<DocumentCategoryJson> GetItemsAsync(CancellationToken Token) => Cache;
    }
}
