/*
 * Converts each legacy Vehicle row into packets that model it as a custom object attached to a
 * matter. Three include switches independently gate the instance packet, its matter link and its
 * field values, so any subset can be emitted. All packets share one instance id built from the
 * vehicle Id, which ties the link and every field value back to the same instance. Each packet
 * gets metadata from the input and the target time zone, then goes through CreateIfValid before it
 * is yielded.
 */
namespace UniversalMigrator.Extract.TelteFen.Agents;

using System;
using System.Collections.Generic;
using System.Linq;

// This agent extracts Vehicle records from TelteFen database
// and maps them to custom object fields on Matters

internal class VehicleAgent : Agent<Vehicle, Include_Any>
{
    /// <summary>
    /// These include switches are required at construction and read only by the agent or
    /// subclasses, so each output kind can be turned off without changing the conversion code.
    /// </summary>
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
    public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { protected get; init; }
    public required Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Vehicle Input, QueryExtractorInputContext InputContext)
    {
        // Because this id depends only on the object definition and the vehicle Id, the instance,
        // its matter link and its field values all point to the same instance for a given vehicle.
        string customObjectInstanceId = Frame.AggregateId(CustomObject_Matter_Vehicle, $"{Input.Id}");

        if (Include_CustomObjectInstance.IsEnabled())
        {
            yield return new Frame<CustomObjectInstancePacket>()
            {
                Original =
                {
                    Id = customObjectInstanceId,
                    CustomObjectDefinition = { Id = CustomObject_Matter_Vehicle, },
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
        }

        if (Include_CustomObjectInstanceRelatedMatter.IsEnabled())
        {
            // The matter is referenced by the vehicle's MatterId as text, and the link's own Id
            // reuses the instance id, so each vehicle has one matter link.
            string instanceMatterId = $"{Input.MatterId}";
            yield return new Frame<CustomObjectInstanceRelatedEntityPacket>()
            {
                Original =
                {
                    Id = customObjectInstanceId,
                    CustomObjectInstance = { Id = customObjectInstanceId, },
                    RelatedTo = { Type = MigrationDbContextTables.MatterPacket, Id = instanceMatterId, },
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
        }

        if (Include_CustomObjectCustomFieldValue.IsEnabled())
        {
            // Each pair holds a field key and its value: raw strings for free text, GetContactId
            // output for the three contacts, and a prefixed aggregate id for license state, make,
            // model and body type rather than their raw ids.
            var customFieldPairs = new[]
            {
                (Custom_Matter_Vehicle_IsPlaintiff, CustomFieldValuePacket.StringValue(Input.PlaintifIsOwner)),
                (Custom_Matter_Vehicle_Owner, GetContactId(Input.OwnerContactId, Input.OwnerContactKind)),
                (Custom_Matter_Vehicle_Registrant, GetContactId(Input.RegistrantContactId, Input.RegistrantKind)),
                (Custom_Matter_Vehicle_Operator, GetContactId(Input.OpeatorContactId, Input.OperatorContactKind)),
                (Custom_Matter_Vehicle_LicenseExpDate, CustomFieldValuePacket.StringValue(Input.LicenseExpires_At.WithTimeZone(TargetTimeZone.Value))),
                (Custom_Matter_Vehicle_LicenseState, Frame.PrefixId(Frame.AggregateId(CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_LicenseState), $"{Input.LicenseStateId}")),
                (Custom_Matter_Vehicle_Make, Frame.PrefixId(Frame.AggregateId(CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_Make), $"{Input.MakeId}")),
                (Custom_Matter_Vehicle_Model, Frame.PrefixId(Frame.AggregateId(CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_Model), $"{Input.ModelId}")),
                (Custom_Matter_Vehicle_ModelYear, Input.ModelYear),
                (Custom_Matter_Vehicle_BodyType, Frame.PrefixId(Frame.AggregateId(CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_BodyType), $"{Input.BodyTypeId}")),
                (Custom_Matter_Vehicle_LicenseNumber, Input.LicenseNumber),
                (Custom_Matter_Vehicle_Color, Input.Color),
                (Custom_Matter_Vehicle_VIN, Input.VIN),
                (Custom_Matter_Vehicle_Comments, Input.Comment),
            };

            // With all three switches on, a vehicle yields 16 objects: one instance, one link and
            // one for each of the 14 pairs.
            foreach (var (Key, Value) in customFieldPairs)
            {
                var customFieldId = Frame.AggregateId(CustomObject_Matter_Vehicle, Key);
                // Adding the vehicle Id keeps value ids distinct: the same field key on two
                // vehicles produces two different ids.
                var customFieldValueId = Frame.AggregateId(CustomObject_Matter_Vehicle, Key, $"{Input.Id}");
                
                yield return new Frame<CustomFieldValuePacket>()
                {
                    Original =
                    {
                        Id = customFieldValueId,
                        Value = Value,
                        Parent = PolymorphicIds.From(customObjectInstanceId, CustomObject_Matter_Vehicle),
                        CustomFieldDefinition = { Id = customFieldId },
                    }
                }.WithMeta(Input, TargetTimeZone).CreateIfValid();
            }
        }
    }
}
