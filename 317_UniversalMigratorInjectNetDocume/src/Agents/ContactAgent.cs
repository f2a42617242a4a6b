/*
 * Injects each contact as a picklist option on the contact attribute in the current scope's
 * repository. The key is the contact's reference code after sanitizing through the API. The
 * description is the contact's formatted full name, ellipsized to the system's description
 * character limit. If the scope id, repository id, contact attribute or custom-attribute system
 * info is absent, nothing is sent and null is returned.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;

using static System.StringExtensions_Text;

namespace UniversalMigrator.Inject.NetDocuments.Agents;

/// <summary>
/// Contact Agent
/// </summary>
internal class ContactAgent : Agent<ContactPacket, AttributeOptionJson, Include_Contact>
{
    public required Common.NetDocuments.Agents.ContactAttributeApiCache ContactAttribute { protected get; init; }
    public required Common.NetDocuments.Agents.MatterAttributeApiCache MatterAttribute { protected get; init; }
    public required Common.NetDocuments.Agents.SystemInfoApiCache SystemInfo { protected get; init; }


    protected override async Task<AttributeOptionJson?> InjectItemAsync(Frame<ContactPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        // Fails before any API call if either attribute cache is missing.
        MatterAttribute.ThrowIfMissing();
        ContactAttribute.ThrowIfMissing();

        AttributeOptionJson? Result = null;

        if (Scope.Value?.Id is not null && Scope.Value?.RepositoryId is string RepositoryId && ContactAttribute.Value is CabinetAttributeDefinitionJson Attribute && SystemInfo.Value?.CustomAttribute is CustomAttributeSystemInfoJson CustomAttribute)
        {
            var Key = await AgentContext.ApiClient.SystemInfo.SanitizeProfileAttributeKeyAsync(Input.Final.ReferenceCode).ConfigureAwait(false);
            var Description = Input.Final.FullName_Computed(PersonNameFormats.LastFirstMiddle, (PersonNameFields)31).Ellipsize(CustomAttribute.DescriptionCharacterLimit);

            // Checks the sanitized key against the custom-attribute rules before the add request,
            // passing along the original reference code for context.
            AgentHelpers.ThrowIfInvalidKey(CustomAttribute, Key, Input.Final.ReferenceCode, KnownAttributeTypes.Id);

            var Request = new AttributeOptionAddRequest
            {
                RepositoryId = RepositoryId,
                AttributeId = Attribute.Id,
                Data = new AttributeOptionJson
                {
                    Key = Key,
                    Description = Description,
                }
            };

            // The result is the option returned by the add call, and it becomes the agent's output
            // for this frame.
            Result = await AgentContext.ApiClient.AttributePicklist.AddAsync(Request).ConfigureAwait(false);
        }

        return Result;
    }
}
