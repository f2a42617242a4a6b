/*
 * Links a migrated document file to its migrated communication. It resolves both source ids to
 * their injected long ids, then updates the document, not the communication, so that its
 * Communication_Id points at the injected communication. The API client is chosen for the specific
 * input frame, and injection fails with NoValidApiClientException when no client is available.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using System.Linq.Expressions;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigratorCommon;

namespace UniversalMigrator.Inject.Clio.Agents
{
    /// <summary>
    /// Inject implementation of Include_CommunicationRelatedDocumentFile Agent
    /// </summary>
    class CommunicationRelatedDocumentFileAgent : Agent<CommunicationRelatedDocumentFilePacket, DocumentJson, Include_CommunicationRelatedDocumentFile>
    {
        public required Map_Id_To_Result<CommunicationPacket, long> Communications { protected get; init; }

        public required Map_Id_To_Result<DocumentFilePacket, long> DocumentFiles { protected get; init; }

        protected override async Task<DocumentJson> InjectItemAsync
            (Frame<CommunicationRelatedDocumentFilePacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            DocumentJson? Result = null;
            
            // Both ids must already be mapped, so the communication and the document file have to
            // be injected before this agent runs.
            long CommunicationId = StorageAccess.GetOrThrow(Input, Communications, x => x.Final.Communication.Id);
            long DocumentFileId = StorageAccess.GetOrThrow(Input, DocumentFiles, x => x.Final.DocumentFile.Id);
            
            // Only Communication_Id is set, so the update is meant to change just the document's
            // communication link.
            DocumentRequest Payload = new DocumentRequest
            {
                Communication_Id = CommunicationId,
            };
            
            // BestOrAny receives this frame so the client can be chosen for it, and a null result
            // is turned into an exception.
            var ApiClient = ApiClients.BestOrAny([Input]) ?? throw new NoValidApiClientException();
            
            // The update is addressed by the injected document id, and the returned document
            // becomes the item's result.
            if(Result == null)
                Result = await ApiClient.WithoutCaching.Documents.UpdateItem
                    .WithId(DocumentFileId)
                    .ByData(Payload)
                    .AsDataOrExceptionAsync();

            return Result;
        }
    }
}
