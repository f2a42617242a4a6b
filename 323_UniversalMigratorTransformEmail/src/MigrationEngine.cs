/*
 * Email transform engine whose only custom phase contains a single step that invokes the
 * DocumentFiles_ConvertTo_Communications agent.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Transform.Email;

internal class MigrationEngine : UniversalMigrator.Engine.MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    protected override IEnumerable<UniversalMigrator.Engine.IMigrationEnginePhase> GetCustomMigrationEnginePhases()
    {
        return CreatePhases(CreatePhase(InvokeAgent<DocumentFiles_ConvertTo_Communications>()));
    }
}
