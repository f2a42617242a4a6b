/*
 * Sets up a migration engine with one custom phase that runs DocumentFileAgent, and a localizer
 * that gives that agent the display name "Document" in output.
 */
using UniversalMigrator.Extract.Folder.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Folder;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    // Methods

    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
        CreatePhase(
            InvokeAgent<DocumentFileAgent>()));
}

internal class Localizer : OutputLocalizer
{
    protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
    {
        { typeof(DocumentFileAgent), "Document" },
    };
}
