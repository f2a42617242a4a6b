
/*
 * Maps each office to one office packet when office output is enabled, with the id built by
 * GetOfficeId and the display name used as the reference code.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using CsvHelper;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;
using UniversalMigrator.Storage;
using JsonSerializableAttribute = System.Text.Json.Serialization.JsonSerializableAttribute;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents;

internal class OfficeAgent : Agent<Office, Include_Any>
{
    public required Include_Office Include_Office { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Office Input, QueryExtractorInputContext InputContext)
    {
        var OfficeId = GetOfficeId(Input.Id);

        // With the option off the office yields no frame, even though its id has already been
        // built.
        if (Include_Office.IsEnabled())
            yield return new Frame<OfficePacket>
            {
                Original =
                {
                    Id = OfficeId,
                    ReferenceCode = Input.DisplayName,
                    Subject = Input.DisplayText,
                    Description = Input.Description
                }
            }.WithMeta(TargetTimeZone, Input).Create();
    }
}
