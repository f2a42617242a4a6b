/*
 * Expands each legacy matter location history row into two custom field values on its matter: the
 * checked-out location and the user who checked the matter out. Both values are emitted only when
 * matter custom field values are included. Both use the row's checkout time, converted to the
 * target time zone, and carry the serialized source row.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class MatterLocationHistoryAgent : Agent<MatterLocationHistory, Include_Any>
{
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    /// <summary>
    /// Resolves the checking-out user from the legacy user number stored on the history row.
    /// </summary>
    public required UserCache_ByUserNumber Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        MatterLocationHistory Input, QueryExtractorInputContext InputContext)
    {
        string CustomFieldPresetMatterLocationValueId = GetCustomFieldPresetMatterLocationValueId(Input.Id);

        if (Include_MatterCustomFieldValue.IsEnabled())
        {
            // The cache returns a sequence of users for the number, and only the first one is
            // used.
            User? CheckedOut_ByUser = Cache.ByIds[Input.CheckedOut_ByUserNumber]
                .FirstOrDefault();

            // When no user matches, Universe.EmptyId is passed on to GetUserId instead of a real
            // user id.
            string? CheckedOut_ByUser_Id = CheckedOut_ByUser is not null ? CheckedOut_ByUser.Id : Universe.EmptyId;

            (string, string)[] PairIdWithValue =
            [
                (
                    GetCustomFieldPresetMatterLocationId(),
                    GetCustomFieldPresetMatterLocationValueId(Input.CheckedOutLocationId)
                ),
                (
                    GetCustom_Matter_CheckedOutByUserId(),
                    GetUserId(CheckedOut_ByUser_Id)
                ),
            ];

            // Each pair holds a field definition id and its value. The value id aggregates the
            // definition id with the row id, so the two values from one row get different ids. For
            // example, row 7 yields one id for the location field and another for the
            // checked-out-by field.
            for (int i = 0; i < PairIdWithValue.Length; i++)
            {
                (string CustomFieldDefinition_Id, string Value) = PairIdWithValue[i];

                // Both frames share the same parent matter, creation time and serialized source
                // content; only the id, value and field definition differ.
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id     = Frame.AggregateId(CustomFieldDefinition_Id, Input.Id),
                        Value  = Value,
                        Parent = PolymorphicIds.From(Input.Matter_Id, MigrationDbContextTables.MatterPacket),
                        CustomFieldDefinition = { Id = CustomFieldDefinition_Id },
                        Created = { At = Input.CheckedOut_At.WithTimeZone(TargetTimeZone.Value) },
                    },

                    Source =
                    {
                        Content = SerializeToString(Input),
                    },
                }.CreateIfValid();
            }
        }
    }
}
