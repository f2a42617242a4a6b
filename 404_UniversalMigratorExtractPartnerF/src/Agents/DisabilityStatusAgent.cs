/*
 * Turns each legacy disability status into a custom field preset, yielded only when presets are
 * included. The preset records the status's reference code and description, sits under one fixed
 * contact custom field definition and takes its creation time from the status's start date in the
 * target time zone.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract;
using UniversalMigrator.Extract.PartnerForWindows;
using UniversalMigrator.Extract.PartnerForWindows.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

internal class DisabilityStatusAgent : Agent<DisabilityStatus, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(global::UniversalMigrator.Extract.PartnerForWindows.Legacy.DisabilityStatus Input, QueryExtractorInputContext InputContext)
    {
        var Id = GetDisabilityStatusId(Input.Id);

        if (Include_ContactCustomFieldPreset.IsEnabled())
        {
            // The definition id comes from a constant table and key rather than from the input, so
            // every disability status preset lands under the same contact field definition.
            var CustomFieldDefinitionId = GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomContact_DisabilityStatus);

            yield return new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode,
                    Description = Input.Description,
                    CustomFieldDefinition = { Id = CustomFieldDefinitionId },
                    Created = { At = Input.DateStart.WithTimeZone(await TargetTimeZone) }
                }
            }.Create();
        }
    }
}
