/*
 * Writes migrated field values onto matters in the service, as the matter-packet form of the
 * generic custom-field-value agent. The parent matter's service id is resolved from the input
 * frame, and the matter is looked up in the client's local matter cache. Values are written either
 * as custom field entries or through core field commands. A statute date becomes a hand-built
 * body, while reference codes and location are renamed to the service's attribute names before the
 * base class builds the command. Custom values go out together as the Custom_Field_Values list of
 * a single MatterRequest.
 */
using MatterRequest = CYNOVIA.Clio.Http.Data.MatterRequest;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class MatterCustomFieldValueAgent : CustomFieldValueAgent<MatterPacket
                                                                 , MatterJson
                                                                 , Include_MatterCustomFieldValue>
{
    public required MatterSynchronizer Matters
    {
        protected get;
        init;
    }

    /// <summary>
    /// Reads the parent reference from the input's final packet, assumed non-null, and resolves the
    /// service id of that matter.
    /// </summary>
    protected override long GetEntityId(Frame<CustomFieldValuePacket> Input)
                            => StorageAccess.GetOrThrow(Input
                                                      , MatterResults
                                                      , x => x.Final.Parent.AssumeNotNull().Id);

    protected override async Task<MatterJson?> GetEntityAsync(CachedApiClient ApiClient
                                                            , string           ParentId
                                                            , long             ParentResultId)
    {
        // Looks the matter up by its service id in the client's matter cache rather than over the
        // web. A null result is treated as a deleted parent and raises the exception carrying both
        // ids.
        var entity = await ApiClient.Matters.Cache.WhereJsonAsync(ParentResultId);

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
        object? result = base.GetCoreFieldCommand(EntityId, CoreFieldName, Value);

        // The statute date is matched first and gets its own body. For a value v the command is {
        // data = { statute_limitation_date = v } }, and the base builder is not used for it.
        if (CoreFieldName.AsText()
                         .Equals(CustomFieldDefinitionPacketNames.Statute_Date))
        {
            result = new
                     {
                         data = new
                                {
                                    statute_limitation_date = Value,
                                },
                     };
        }
        else
        {
            // Other names default to themselves and are looked up case-insensitively. For example,
            // an External_ReferenceCode name in any casing becomes "external_id", while an
            // unmapped name reaches the base builder unchanged.
            var mappedCoreFieldName = CoreFieldName;

            Dictionary<string, string> coreFieldNameMap = new(StringComparer.InvariantCultureIgnoreCase)
                                                          {
                                                              {
                                                                  CustomFieldDefinitionPacketNames.External_ReferenceCode
                                                                , "external_id"
                                                              },

                                                              {
                                                                  CustomFieldDefinitionPacketNames.Custom_ReferenceCode
                                                                , "custom_id"
                                                              },

                                                              {
                                                                  CustomFieldDefinitionPacketNames.Location
                                                                , "physical_location"
                                                              },

                                                              {
                                                                  CustomFieldDefinitionPacketNames.Statute_Date
                                                                , "statute_limitation_date"
                                                              },
                                                          };

            if (coreFieldNameMap.TryGetValue(CoreFieldName, // Statute_Date matched above though
                                             out var result_CoreFieldName))
            {
                mappedCoreFieldName = result_CoreFieldName;
            }

            result = base.GetCoreFieldCommand(EntityId, mappedCoreFieldName, Value);
        }

        return result;
    }

    protected override async Task<MatterJson?>
        UpdateCustomFieldAsync(CachedApiClient                 ApiClient
                             , MatterJson?                    Entity
                             , List<CustomFieldValueRequest> Operations)
    {
        // All pending custom field operations are sent in one update request, addressed by the id
        // of the matter loaded in GetEntityAsync.
        MatterRequest request = new()
                                {
                                    Custom_Field_Values = Operations,
                                };

        return await ApiClient.Matters.UpdateItem.WithId(Entity.AssumeNotNull().Id, request)
                              .InvokeAsync();
    }

    /// <summary>
    /// Core field commands, including the anonymous statute-date body, are sent as the update body
    /// for the matter with the resolved id.
    /// </summary>
    protected override async Task<MatterJson> UpdateCoreFieldAsync(CachedApiClient ApiClient
                                                                 , long           EntityId
                                                                 , object         Request)
        => await ApiClient.Matters.UpdateItem.WithId(EntityId, Request).InvokeAsync();
}
