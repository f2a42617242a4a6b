/*
 * Maps each demand/offers record onto the generic custom-object model. One record can produce up
 * to eight packets: one instance of the demand custom object, one link from that instance to the
 * record's matter, and one field value for each of six demand fields. Each group is emitted only
 * when its own include flag is on. All of them are keyed by the same id, computed once per record,
 * and every packet copies the same created and updated audit values from the input.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Records;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.PeldaRix.Converters;
using UniversalMigrator.Extract.PeldaRix.Converters.Data;
using UniversalMigrator.Extract.PeldaRix.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

// This file was generated automatically.
// Direct modifications will be lost.
#nullable enable                                                                                                                                                                                                                                                                                                                        

#pragma warning disable CS0219                                                                                                                                                                                                                                                                                                          

#pragma warning disable CA1507
#pragma warning disable CA1861

internal class DemandOffersObjectAgent : Agent<DemandOffersObject, Include_Any>
{
    protected override async IAsyncEnumerable<object?> ConvertItemAsync(DemandOffersObject Input, QueryExtractorInputContext InputContext)
    {
        // Computed once so that the instance, its matter link and its field values all refer to
        // the same object id.
        string DemandOffersObjectId = GetDemandOffersObjectId(Input.Id);

        if (Include_CustomObjectInstance)
        {
            // The instance always belongs to the definition resolved from the demand custom object
            // constant.
            string CustomObjectDefinitionId = GetCustomObjectDefinitionId(CustomObject_Demand);

            var In = new Frame<CustomObjectInstancePacket>();

            // Because the relation packet below also reuses this value as its own id, an instance
            // and its matter link share one id.
            In.Original.Id = DemandOffersObjectId;
            In.Original.CustomObjectDefinition.Id = CustomObjectDefinitionId;
            In.Original.Created.At = GetCreatedAt(Input);
            In.Original.Created.By = PolymorphicIds.FromUser(GetCreatedBy(Input));
            In.Original.Updated.At = GetUpdatedAt(Input);
            In.Original.Updated.By = PolymorphicIds.FromUser(GetUpdatedBy(Input));

            yield return In.Create();
        }

        if (Include_CustomObjectInstanceRelatedMatter)
        {
            // The matter id is turned into text by string interpolation of the record's matter
            // reference.
            string MatterId = $"{Input.Matter_Id}";
            // The related type is the matter packet table name, which marks the linked id as a
            // matter.
            string MatterObjectType = MigrationDbContextTables.MatterPacket;

            var In = new Frame<CustomObjectInstanceRelatedEntityPacket>();

            In.Original.Id = DemandOffersObjectId;
            In.Original.CustomObjectInstance.Id = DemandOffersObjectId;
            In.Original.RelatedTo.Type = MatterObjectType;
            In.Original.RelatedTo.Id = MatterId;
            In.Original.Created.At = GetCreatedAt(Input);
            In.Original.Created.By = PolymorphicIds.FromUser(GetCreatedBy(Input));
            In.Original.Updated.At = GetUpdatedAt(Input);
            In.Original.Updated.By = PolymorphicIds.FromUser(GetUpdatedBy(Input));

            yield return In.Create();
        }

        // Lists six field values, all on the demand object. The two dates are first shifted into
        // the target time zone and then converted to strings by
        // CustomFieldValuePacket.StringValue, while notes, demands and offers are passed through
        // as they are.
        if (Include_CustomObjectCustomFieldValue)
        {
            (string CustomObject, string CustomField, string Value)[] CustomFields =
                [
                    (CustomObject_Demand, CustomObject_Demand_Date_Demands, CustomFieldValuePacket.StringValue(Input.Date_Demands.WithTimeZone(TargetTimeZone.Value))),
                    (CustomObject_Demand, CustomObject_Demand_Date_Offers, CustomFieldValuePacket.StringValue(Input.Date_Offers.WithTimeZone(TargetTimeZone.Value))),
                    (CustomObject_Demand, CustomObject_Demand_Demands_Notes, Input.Demands_Notes),
                    (CustomObject_Demand, CustomObject_Demand_Offers_Notes, Input.Offers_Notes),
                    (CustomObject_Demand, CustomObject_Demand_Demands, Input.Demands),
                    (CustomObject_Demand, CustomObject_Demand_Offers, Input.Offers),
                ];

            // Both definition ids are looked up again for every field, using that field's own
            // object name and field name.
            foreach ((string CustomObject, string CustomField, string Value) CustomField in CustomFields)
            {
                string CustomObjectDefinitionId = GetCustomObjectDefinitionId(CustomField.CustomObject);
                string CustomFieldDefinition = GetCustomObjectPropertyId(CustomField.CustomObject, CustomField.CustomField);

                var In = new Frame<CustomFieldValuePacket>();

                // The id combines the field definition with the object id. As a result, the six
                // fields of one record get six distinct ids, and the same field on two different
                // records also gets different ids.
                In.Original.Id = Frame.AggregateId(CustomFieldDefinition, DemandOffersObjectId);
                In.Original.Value = CustomField.Value;
                // The parent is addressed by both the object id and its definition id.
                In.Original.Parent = PolymorphicIds.From(DemandOffersObjectId, CustomObjectDefinitionId);
                In.Original.CustomFieldDefinition.Id = CustomFieldDefinition;
                In.Original.Created.At = GetCreatedAt(Input);
                In.Original.Created.By = PolymorphicIds.FromUser(GetCreatedBy(Input));
                In.Original.Updated.At = GetUpdatedAt(Input);
                In.Original.Updated.By = PolymorphicIds.FromUser(GetUpdatedBy(Input));

                // Field values are built with CreateIfValid, whereas the instance and relation
                // packets are built with Create.
                yield return In.CreateIfValid();
            }
        }
    }



    /// <summary>
    /// These three required flags independently gate the instance, matter-link and field-value
    /// sections of ConvertItemAsync.
    /// </summary>
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
    public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { protected get; init; }
    public required Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { protected get; init; }
}
