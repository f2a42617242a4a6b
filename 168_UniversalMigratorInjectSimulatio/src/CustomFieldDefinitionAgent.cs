using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Simulation.Agents;

/// <summary>
/// Dry-run check for a custom field definition of contacts or matters: it needs a name or a
/// description and a kind.
/// </summary>
internal class CustomFieldDefinitionAgent : Agent<CustomFieldDefinitionPacket, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    /// <summary>
    /// Runs when either the contact or the matter switch is on.
    /// </summary>
    protected override bool IsEnabled()
        => Include_ContactCustomFieldDefinition.IsEnabled() || Include_MatterCustomFieldDefinition.IsEnabled();

    protected override Task<string> InjectItemAsync(Frame<CustomFieldDefinitionPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        if (Input.Final.Subject.IsBlank() && Input.Final.Description.IsBlank())
            Require(Input, Input.Final.Subject, x => x.Final.Subject);

        Require(Input, Input.Final.Kind, x => x.Final.Kind);

        return Task.FromResult(Accept(Input));
    }
}
