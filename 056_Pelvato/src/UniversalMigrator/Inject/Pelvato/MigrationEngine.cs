/*
 * Binds the engine base to these options and the localizer; its custom phases are whatever
 * CreatePhases returns for an empty list.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.Pelvato;

using IEngineMigrationPhase = IMigrationEnginePhase;

class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    protected override IEnumerable<IEngineMigrationPhase> GetCustomMigrationEnginePhases()
    {
        return CreatePhases([]);
    }
}
