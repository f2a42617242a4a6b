/*
 * Binds the engine base to the results options and the shared localizer, and contributes an empty
 * list of custom phases.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.Pelvato;

using IEngineMigrationPhase = IMigrationEnginePhase;

class MigrationResultsEngine : MigrationEngineBase<MigrationResultsEngineOptions, Localizer>
{
    protected override IEnumerable<IEngineMigrationPhase> GetCustomMigrationEnginePhases()
    {
        return [

        ];
    }
}
