/*
 * Writes migrated field values onto documents in the service, as the document-packet form of the
 * generic custom-field-value agent. For each input frame, the parent document's service id is
 * resolved through DocumentResults. The document is then loaded from cache or web, and the value
 * is turned into an update command. An author value becomes a DocumentRequest with only Author set
 * and is sent through the document update call. Every other name is handed to the base class's
 * command builder.
 */
namespace UniversalMigrator.Inject.Clio.Agents;

internal class DocumentFileCustomFieldValueAgent : CustomFieldValueAgent<DocumentFilePacket
                                                                       , DocumentJson
                                                                       , Include_DocumentFileCustomFieldValue>
{
    /// <summary>
    /// Maps each document packet to the long id it received in the service. It must be set at
    /// initialization and can be read only from this class or derived ones.
    /// </summary>
    public required Map_Id_To_Result<DocumentFilePacket, long> DocumentResults
    {
        protected get;
        init;
    }

    /// <summary>
    /// Takes the parent reference from the input's final packet, assumed non-null, and resolves its
    /// Id through DocumentResults, so the value targets the service-side document rather than the
    /// source id.
    /// </summary>
    protected override long GetEntityId(Frame<CustomFieldValuePacket> Input)
                            => StorageAccess.GetOrThrow(Input
                                                      , DocumentResults
                                                      , x => x.Final.Parent.AssumeNotNull().Id);

    protected override async Task<DocumentJson?> GetEntityAsync(CachedApiClient ApiClient
                                                              , string           ParentId
                                                              , long             ParentResultId)
    {
        var entity = await ApiClient.Documents.GetItem.FromCacheOrWeb.WithId(ParentResultId).InvokeAsync();

        // A null lookup means the document is gone from the service, so the deleted-parent
        // exception is raised with both the source id and the service id.
        if (entity is null)
        {
            throw GetDeletedParentException(ParentId, ParentResultId);
        }

        return entity;
    }

    protected override object? GetCoreFieldCommand(long   EntityId
                                                 , string CoreFieldName
                                                 , string Value)
    {
        object? result = null;

        Dictionary<string, string> coreFields = new(StringComparer.InvariantCultureIgnoreCase);

        // The name is compared through AsText against the author constant. A match builds a
        // request with only Author filled, which UpdateCoreFieldAsync later sends as the body of
        // the document update.
        if (CoreFieldName.AsText()
                         .Equals(CustomFieldDefinitionPacketNames.Author_Name))
        {
            result = new DocumentRequest
                     {
                         Author = Value,
                     };
        }
        else if (coreFields.TryGetValue(CoreFieldName, out var result_CoreFieldName))
        {
            result = base.GetCoreFieldCommand(EntityId, result_CoreFieldName, Value);
        }
        else
        {
            result = base.GetCoreFieldCommand(EntityId, CoreFieldName, Value);
        }

        return result;
    }

    /// <summary>
    /// Documents carry no custom fields in the service, so only core fields (the author) can be
    /// written; a value for any other definition fails its input.
    /// </summary>
    protected override Task<DocumentJson> UpdateCustomFieldAsync(CachedApiClient ApiClient
                                                               , DocumentJson    Entity
                                                               , List<CustomFieldValueRequest> Operations)
        => throw new NotSupportedException($"{nameof(DocumentJson)} has no custom field values; only {CustomFieldDefinitionPacketNames.Author_Name} can be written.");

    /// <summary>
    /// Core field commands built above, such as the author request, are sent as the update body for
    /// the document with the resolved id.
    /// </summary>
    protected override async Task<DocumentJson> UpdateCoreFieldAsync(CachedApiClient ApiClient
                                                                   , long           EntityId
                                                                   , object         Request)
        => await ApiClient.Documents.UpdateItem.WithId(EntityId, Request).InvokeAsync();
}
