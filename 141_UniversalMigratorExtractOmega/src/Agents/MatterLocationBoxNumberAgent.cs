/*
 * Turns each legacy matter box-number record into one custom field value attached to its matter.
 * The value is emitted only when matter custom field values are included; otherwise the item
 * yields nothing.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class MatterLocationBoxNumberAgent : Agent<MatterLocationBoxNumber, Include_Any>
{
    /// <summary>
    /// This switch is checked once per record and gates the whole output of the agent.
    /// </summary>
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        MatterLocationBoxNumber Input, QueryExtractorInputContext InputContext)
    {
        // The value id is keyed by the box-number record's own id, not by the matter id.
        string Custom_Matter_CheckOutBoxNumberValueId = GetCustom_Matter_CheckOutBoxNumberValueId(Input.Id);

        if (Include_MatterCustomFieldValue.IsEnabled())
        {
            string Custom_Matter_CheckedOutBoxNumber = GetCustom_Matter_CheckedOutBoxNumber();

            // The frame links the value to its matter through a polymorphic id tagged with the
            // matter packet table, and to the checked-out box number field definition by id. The
            // raw box number becomes the value.
            yield return new Frame<CustomFieldValuePacket>
            {
                Original =
                {
                    Id = Custom_Matter_CheckOutBoxNumberValueId,
                    Value = Input.BoxNumber,
                    Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
                    CustomFieldDefinition = { Id = Custom_Matter_CheckedOutBoxNumber },
                },
            }.CreateIfValid();
        }
    }
}
