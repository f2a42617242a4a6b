/*
 * Turns each legacy matter property value into one custom-field-value frame attached to its
 * matter, or yields nothing when the matter custom-field include is off. GetCustomFieldValue
 * derives the stored value from the record together with the property cache and the
 * by-property-by-subject value cache. The parent is a polymorphic id that pairs the matter id with
 * the matter packet table, and the definition id comes from the record's property id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using System.Collections.Generic;
using static UniversalMigrator.Agents.FlagOptions;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents
{
    class MatterPropertyValueAgent : Agent<MatterPropertyValue, Include_Any>
    {
        public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
        public required PropertyCache Properties { protected get; init; }
        public required PropertyValueCache_ByPropertyBySubject Values { protected get; init; }

        protected async override IAsyncEnumerable<object> ConvertItemAsync (MatterPropertyValue Input, QueryExtractorInputContext InputContext)
        {
            var originalId = UniversalMigrator.Storage.Frame.PrefixId (a.MatterCustomFieldValue, Input.Id);

            var matterId = Input.MatterId.GetMatterId ();
            var matterType = MigrationDbContextTables.MatterPacket;

            // The ids are resolved before this check, so a disabled include still converts the
            // matter id but then yields an empty sequence.
            if (!Include_MatterCustomFieldValue.IsEnabled()) yield break;

            var value = GetCustomFieldValue (Input, Properties, Values);

            Frame<CustomFieldValuePacket> Frame = new() {
                Original = {
                    Id = originalId,
                    Value = value,
                    Parent = PolymorphicIds.From (matterId, matterType),
                    CustomFieldDefinition = { Id = Input.PropertyId.GetPropertyId () },
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser (GetUserId_ByUserName (Input.Created_By_UserName))
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser (GetUserId_ByUserName (Input.Updated_By_UserName))
                    }
                }
            };

            // Unlike the associate agent's CreateIfValid, this calls Create, yielding one result
            // per enabled input.
            yield return Frame.Create ();
        }
    }

}
