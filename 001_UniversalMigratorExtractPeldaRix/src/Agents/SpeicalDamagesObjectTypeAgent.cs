/*
 * Turns cached picklist items of the SpecialDamages type into custom field preset packets.
 * GetItemsAsync supplies the filtered items, and ConvertItemAsync maps each one to at most one
 * packet. Nothing is emitted while the preset include is off.
 */
using RecursiveDescent.Parsers.DataWindow.Tokens;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class SpeicalDamagesObjectTypeAgent : Agent<PicklistItem1, Include_Any>
{
    public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { protected get; init; }

    public required PicklistItem1Cache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PicklistItem1 Input, QueryExtractorInputContext InputContext)
    {
        // When the include is disabled the iterator ends without yielding, so the item produces no
        // output.
        if (Include_CustomObjectCustomFieldPreset.IsEnabled())
        {
            string Id = GetPicklistItem1Id(Input.Id);
            // The property Id comes only from the two constants, so every preset emitted here
            // points at the same custom field definition.
            string PropertyId = GetCustomObjectPropertyId(CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Special_Type_Id);

            Frame<CustomFieldPresetPacket> Temp = new();
            Temp.Original.Id = Id;
            Temp.Original.ReferenceCode = Input.ReferenceCode;
            Temp.Original.Subject = Input.Subject;
            Temp.Original.Description = Input.Description;
            Temp.Original.CustomFieldDefinition.Id = PropertyId;   
            Temp.Original.Created.At = GetCreatedAt(Input);
            Temp.Original.Created.By = PolymorphicIds.FromUser(GetCreatedBy(Input));
            Temp.Original.Updated.At = GetUpdatedAt(Input);
            Temp.Original.Updated.By = PolymorphicIds.FromUser(GetUpdatedBy(Input));

            yield return Temp.Create();
        }
    }

    /// <summary>
    /// Filters the cache in memory, so only SpecialDamages entries reach ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<PicklistItem1> GetItemsAsync(CancellationToken Token)
        => Cache.SafeValues
            .Where(x => x.PicklistType == PicklistType.SpecialDamages)
            .ToAsyncEnumerable();
}
