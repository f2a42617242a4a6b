/*
 * Creates a picklist option on the target cabinet attribute for each custom field preset packet.
 * The numeric attribute id recorded for the preset's parent definition is looked up through
 * DefinitionResults. The option's key is the packet's ReferenceCode, checked against the system's
 * key rules. Its description is cut to the system's length limit. The option is then sent with the
 * attribute picklist API. When scope or system information is unavailable, no request is made and
 * null is returned.
 */
using System.Net.Http;
using System.Text.Json.Serialization;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.NetDocuments.Agents;

internal class CustomFieldDefinitionPicklistAgent : Agent<CustomFieldPresetPacket, AttributeOptionJson, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    public required Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { protected get; init; }
    public required ScopeResolverAgentResults Cabinet { protected get; init; }
    public required SystemInfoApiCache SystemInfo { protected get; init; }
    public required CabinetAttributesApiCache CabinetAttributes { protected get; init; }
    public required Map_Id_To_Result<CustomFieldDefinitionPacket, long> DefinitionResults { protected get; init; }

    /// <summary>
    /// Groups the action plan by item through the shared GroupByItem expression.
    /// </summary>
    protected override IEnumerable<Expression<Func<Frame<CustomFieldPresetPacket>, object>>> ActionPlanBuilder_GroupBy()
    {
        yield return ActionPlanBuilderGrouping.GroupByItem<CustomFieldPresetPacket>();
    }

    protected override async Task<AttributeOptionJson> InjectItemAsync(Frame<CustomFieldPresetPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        // All four conditions must hold. Together they bind the definition's attribute id, the
        // repository id and the custom attribute limits used to build the request.
        if (StorageAccess.GetOrThrow(Input, DefinitionResults, x => x.Final.CustomFieldDefinition.Id, x => x.Final.CustomFieldDefinition.Id) is long attributeDefinitionId
            && Scope.Value?.Id is not null
            && Scope.Value?.RepositoryId is string repositoryId
            && SystemInfo.Value?.CustomAttribute is CustomAttributeSystemInfoJson systemInfo)
        {
            string key = Input.Final.ReferenceCode;
            // Subject and description are combined, then shortened by Ellipsize to
            // DescriptionCharacterLimit characters.
            string description = Input.Final.SubjectAndDescription_Computed().Ellipsize(systemInfo.DescriptionCharacterLimit);

            // The key is validated before any API call, with "AttributePreset" identifying the
            // item kind for the error.
            AgentHelpers.ThrowIfInvalidKey(systemInfo, key, Input.Final.ReferenceCode, "AttributePreset");

            AttributeOptionAddRequest x = new()
            {
                RepositoryId = repositoryId,
                AttributeId = attributeDefinitionId,
                Data = new AttributeOptionJson() { Key = key, Description = description }
            };

            var newDefinition = await AgentContext.ApiClient.AttributePicklist.AddAsync(x).DefaultAwait();

            return newDefinition;
        }

        // Reached when the scope id, repository id or custom attribute system info is missing; no
        // option is created in that case.
        return null!;
    }
}
