/*
 * Converts one legacy special-damages record into storage frames for a custom object: the object
 * instance, its link to a matter, and one value for each custom field. Each of the three groups is
 * emitted only when its include switch is enabled. The groups are yielded in that order, so a
 * consumer sees the instance before its matter link and field values. Every frame shares one
 * object id built from the input's Id, and that id ties the link and the field values back to the
 * instance.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Definitions;
using UniversalMigrator.Extract.PeldaRix.Extensions;
using UniversalMigrator.Extract.PeldaRix.InferrencePayloads;
using UniversalMigrator.Extract.PeldaRix.Providers;
using UniversalMigrator.Storage.Models.Relational;
using Legacy = UniversalMigrator.Extract.PeldaRix.Legacy;
using Storage = UniversalMigrator.Storage;
using UniversalMigrator;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

class SpeicalDamagesObjectAgent : Agent<Legacy::SpeicalDamagesObject, Include_Any>
{
    /// <summary>
    /// The four required properties must be set by the object initializer, and only this class and
    /// derived classes can read them.
    /// </summary>
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
    public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { protected get; init; }
    public required Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { protected get; init; }
    /// <summary>
    /// Passed to LegalEntityContactId when the party and provider fields are resolved, so it
    /// decides which contact id those two values get.
    /// </summary>
    public required LegalEntity_PromotedTo_Company PromotedLegalEntities { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy::SpeicalDamagesObject Input, QueryExtractorInputContext InputContext)
    {
        // Computed once and reused as the instance id, as the related-entity id, and as part of
        // each field value's aggregate id, so that all frames for one record point at the same
        // instance.
        string SpeicalDamagesObjectId = GetSpeicalDamagesObjectId(Input.Id);

        if (Include_CustomObjectInstance.IsEnabled())
        {
            // The definition id comes from the special-damages scope constant, so every instance
            // from this agent belongs to the same custom object definition.
            var CustomObjectDefinitionId = GetCustomObjectDefinitionId(CustomObject_SpeicalDamages);
            yield return new Storage::Frame<Storage::CustomObjectInstancePacket>
            {
                Original = {
                    Id = SpeicalDamagesObjectId,
                    CustomObjectDefinition = { Id = CustomObjectDefinitionId },
                    Created = {
                        At = GetCreatedAt(Input),
                        By = Storage::PolymorphicIds.FromUser(GetCreatedBy(Input))
                    },
                    Updated = {
                        At = GetUpdatedAt(Input),
                        By = Storage::PolymorphicIds.FromUser(GetUpdatedBy(Input))
                    }
                }
            }.Create();
        }

        if (Include_CustomObjectInstanceRelatedMatter.IsEnabled())
        {
            // The matter id is formatted as a string to fit RelatedTo's Id, and it is paired with
            // the matter packet table as its type.
            var MatterId = $"{Input.Matter_Id}";
            var MatterEntityType = Storage::MigrationDbContextTables.MatterPacket;
            yield return new Storage::Frame<Storage::CustomObjectInstanceRelatedEntityPacket>()
            {
                // The related-entity frame takes the instance id as its own Id, so each instance
                // has exactly one matter link.
                Original = {
                    Id = SpeicalDamagesObjectId,
                    CustomObjectInstance = { Id = SpeicalDamagesObjectId },
                    RelatedTo = { Type = MatterEntityType, Id = MatterId },
                    Created = {
                        At = GetCreatedAt(Input),
                        By = Storage::PolymorphicIds.FromUser(GetCreatedBy(Input))
                    },
                    Updated = {
                        At = GetUpdatedAt(Input),
                        By = Storage::PolymorphicIds.FromUser(GetUpdatedBy(Input))
                    }
                }
            }.Create();
        }

        // Each tuple pairs a scope, a field name and a value that is already a string. Dates are
        // shifted into the target time zone, party and provider ids go through the promoted-entity
        // lookup, and the type id goes through the picklist lookup. Comments and the account
        // number are passed through unchanged, and the account number uses a shared field name
        // instead of a special-damages one.
        if (Include_CustomObjectCustomFieldValue.IsEnabled())
        {
            (string CustomFieldDefinitionScopeId, string CustomFieldDefinitionSimpleName, string Value)[] __CustomFieldValues = [
                (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Date_Service_Begin, Storage::CustomFieldValuePacket.StringValue(Input.Date_Service_Begin.WithTimeZone(TargetTimeZone.Value))),
                (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Date_Service_End, Storage::CustomFieldValuePacket.StringValue(Input.Date_Service_End.WithTimeZone(TargetTimeZone.Value))),
                (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Date_Sent, Storage::CustomFieldValuePacket.StringValue(Input.Date_Sent.WithTimeZone(TargetTimeZone.Value))),
                (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Date_Due, Storage::CustomFieldValuePacket.StringValue(Input.Date_Due.WithTimeZone(TargetTimeZone.Value))),
                (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Total_Amount, Storage::CustomFieldValuePacket.StringValue(Input.Total_Amount)),
                (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Party_Id, LegalEntityContactId(Input.Party_Id, PromotedLegalEntities)),
                (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Provider_Id, LegalEntityContactId(Input.Provider_Id, PromotedLegalEntities)),
                (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Special_Type_Id, GetPicklistItem1Id(Input.Special_Type_Id)),
                (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_IsIndividual, Storage::CustomFieldValuePacket.StringValue(Input.IsIndividual)),
                (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_IsBill, Storage::CustomFieldValuePacket.StringValue(Input.IsBill)),
                (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_IsAppliedToDeductable, Storage::CustomFieldValuePacket.StringValue(Input.IsAppliedToDeductable)),
                (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Comments, Input.Comments),
                (CustomObject_SpeicalDamages, Storage::CustomFieldDefinitionPacketNames.Accounting_Number, Input.Account_Number),
            ];

            foreach (var (CustomFieldDefinitionScopeId, CustomFieldDefinitionSimpleName, Value) in __CustomFieldValues)
            {
                // The definition id is looked up from each tuple's scope, and that scope is the
                // same for every entry in this list.
                var CustomFieldDefinitionId = GetCustomObjectDefinitionId(CustomFieldDefinitionScopeId);
                var CustomObjectPropertyId = GetCustomObjectPropertyId(CustomFieldDefinitionScopeId, CustomFieldDefinitionSimpleName);
                var CustomFieldValue = new Storage::Frame<Storage::CustomFieldValuePacket>
                {
                    // The Id combines the property id with the instance id, so the Date_Due and
                    // Comments values of one record get different ids.
                    Original = {
                        Id = Storage::Frame.AggregateId(CustomObjectPropertyId, SpeicalDamagesObjectId),
                        Value = Value,
                        Parent = Storage::PolymorphicIds.From(SpeicalDamagesObjectId, CustomFieldDefinitionId),
                        CustomFieldDefinition = { Id = CustomObjectPropertyId },
                        Created = {
                            At = GetCreatedAt(Input),
                            By = Storage::PolymorphicIds.FromUser(GetCreatedBy(Input))
                        },
                        Updated = {
                            At = GetUpdatedAt(Input),
                            By = Storage::PolymorphicIds.FromUser(GetUpdatedBy(Input))
                        }
                    }
                };
                // Uses CreateIfValid where the other two frames use Create, so each field value
                // goes through a validity check before it is yielded.
                yield return CustomFieldValue.CreateIfValid();
            }
        }
    }
}
