/*
 * Converts Intake rows through the shared ContactBaseAgent logic and supplies only the
 * intake-specific id. Each result from the base conversion is passed on unchanged and in the same
 * order.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

internal class IntakeAgent : ContactBaseAgent<Intake>
{
    protected override string GetMyId(Intake Input) => GetIntakeId(Input.Id);

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Intake Input, QueryExtractorInputContext InputContext)
    {
        await foreach (object result in base.ConvertItemAsync(Input, InputContext))
            yield return result;
    }
}
