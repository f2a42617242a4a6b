/*
 * Configures the Alfresco extraction engine by listing its phases for the base engine.
 * CreatePhases receives three phases in order: two locked phases, which must complete
 * authentication and client info before the extraction agents run, and then one shared phase. The
 * accompanying Localizer gives no agent a friendly name.
 */
using UniversalMigrator.Common.Alfresco.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Alfresco.Agents;

namespace UniversalMigrator.Extract.Alfresco;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// Authentication and client info run as locked phases in sequence; the extraction agents that
    /// follow share one phase.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
        CreateLockedPhase([
            InvokeAgent<ApiClientAuthenticationAgent>(),
            InvokeAgent<UserAuthenticationAgent>()
        ]),
        CreateLockedPhase([
            InvokeAgent<ApiClientInfoAgent>()
        ]),
        CreatePhase([
            InvokeAgent<StaticDataAgent>(),
            InvokeAgent<PersonAgent>(),
            InvokeAgent<GroupAgent>(),
            InvokeAgent<GroupMemberAgent>(),
            InvokeAgent<SiteAgent>(),
            InvokeAgent<SitePersonAgent>(),
            InvokeAgent<TagAgent>(),
            InvokeAgent<CustomFieldCategoryAgent>(),
            InvokeAgent<CustomFieldDefinitionAgent>(),
            InvokeAgent<DocumentTreeAgent>()
        ])
    );
}

internal class Localizer : OutputLocalizer
{
    /// <summary>
    /// A new, empty map on every call, so no agent type is given a friendly name.
    /// </summary>
    protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>();
}
