/*
 * Emits, for each FirmSetup row, a single error packet instead of migrated data. The packet's
 * reference code is the row number from the input context, and its subject is the row's root file
 * path.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

internal class FirmSetupAgent : Agent<FirmSetup, Include_Any>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(FirmSetup Input, QueryExtractorInputContext InputContext)
    {
        string firmSetupId = GetFirmSetupId(Input.Id);

        yield return new Frame<ErrorPacket>()
        {
            Original =
            {
                Id = firmSetupId,
                ReferenceCode = $"{InputContext.Row}",
                Subject = Input.RootFilePath,
            }
        }.Create();
    }
}
