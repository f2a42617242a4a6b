using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Dordelio.Agents;

/// <summary>Manages the injector agent <see cref="CustomFieldPresetAgent"/>.</summary>
internal class CustomFieldPresetAgent : Agent<CustomFieldPresetPacket, Include_CustomFieldPreset>
{
    /// <summary>Gets or sets the map for custom fields.</summary>
    public required Map_Id_To_Result<CustomFieldDefinitionPacket,CustomFieldDefinitionResult> CustomFields { protected get; init; }

    /// <summary>Injects the custom field preset held by the frame.</summary>
    /// <param name="Input">Specifies the frame to inject.</param>
    /// <param name="Context">Specifies the agent's context.</param>
    /// <returns>Returns the task to perform the work.</returns>
    protected async override Task<object> InjectItemAsync(Frame<CustomFieldPresetPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        // Without a default API client nothing is sent and the frame yields null instead of a
        // created preset.
        if (ApiClients.DefaultClient is not null)
        {
            // The preset must be created under its definition's migrated id; this throws when that
            // definition was never mapped, so definitions must be injected first.
            var DefinitionId = StorageAccess.GetOrThrow(Input, CustomFields, x => x.Final.CustomFieldDefinition.Id, x => x.Final.CustomFieldDefinition.Id);
            // A blank subject is dropped, leaving an empty label rather than whitespace.
            var Label = new string[] { Input.Final.Subject }.WhereIsNotBlank().JoinSpace();
            var Command = new CustomFieldPresetCommand { Label = Label }.WithMeta(Input);

            // The command goes to the collection keyed by the definition id, and whatever the
            // service returns is passed back as the result.
            var Added = await ApiClients.DefaultClient.CustomFieldPresets(DefinitionId.CustomField_Id).InsertAsync(Command).DefaultAwait();

            return Added;
        }
        else return null;
    }
}
