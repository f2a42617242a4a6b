using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Simulation.Agents;

/// <summary>
/// Dry-run check for a custom field group of contacts or matters: it needs a name or a description.
/// </summary>
internal class CustomFieldGroupAgent : NamedCatalogAgent<CustomFieldCategoryPacket, Include_Any>
{
    public required Include_ContactCustomFieldCategory Include_ContactCustomFieldCategory { protected get; init; }
    public required Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { protected get; init; }

    /// <summary>
    /// Runs when either the contact or the matter switch is on.
    /// </summary>
    protected override bool IsEnabled()
        => Include_ContactCustomFieldCategory.IsEnabled() || Include_MatterCustomFieldCategory.IsEnabled();
}
