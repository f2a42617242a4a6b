/*
 * Turns each tax region preset into a custom field preset packet tied to the matter tax province
 * custom field, when custom field presets are included. Its reference code is built by merging the
 * preset's own code with its country.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class TaxRegionPresetAgent : Agent<TaxRegionPreset, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaxRegionPreset Input, QueryExtractorInputContext InputContext)
    {
        string id = GetTaxRegionPresetId(Input.Id);

        // Nothing is produced for this preset unless custom field presets are included.
        if (Include_MatterCustomFieldPreset.IsEnabled())
        {
            // Blank parts are dropped and exact repeats are removed before joining, so
            // ReferenceCode "CA" with Country "CA" leaves just "CA", and a blank country leaves
            // only the code; Distinct uses the default string comparison, which is case-sensitive,
            // so "ca" and "CA" are both kept.
            string referenceCode = new[]
                {
                    Input.ReferenceCode,
                    Input.Country
                }
                .WhereIsNotBlank()
                .Distinct()
                .ToList()
                .JoinDash();

            // Every preset points at the same static definition: the tax province field on the
            // matter table.
            string custom_Matter_TaxProviceId = GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_TaxProvince);

            yield return new Frame<CustomFieldPresetPacket>()
                .With(it =>
                {
                    it.Original.Id = id;
                    it.Original.DisplayOrder = Input.DisplayOrder;
                    it.Original.ReferenceCode = referenceCode;
                    it.Original.Subject = Input.Subject;
                    it.Original.CustomFieldDefinition.Id = custom_Matter_TaxProviceId;
                })
                .CreateIfValid();
        }
    }
}

#pragma warning restore format
