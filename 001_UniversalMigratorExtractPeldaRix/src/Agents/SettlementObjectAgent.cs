/*
 * Turns one legacy settlement record into a stream of migration packets: a custom object instance,
 * a link from that instance to its matter, and one custom field value per settlement field. Three
 * required include flags, set at initialization, each switch one group on or off independently.
 * The groups are yielded in a fixed order: instance, matter link, then field values. Every packet
 * uses the one settlement id, through which the link and the field values refer back to the
 * instance, and each copies the record's created and updated audit data.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using Legacy = UniversalMigrator.Extract.PeldaRix.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

/// <summary>
/// Consumers read the include flags as booleans, so each flag type converts implicitly to bool.
/// </summary>
internal class SettlementObjectAgent
	: Agent<SettlementObject, Include_Any>
{
	#region Include flags

	/// <inheritdoc cref="Agents.Include_CustomObjectInstance"/>
	public required Include_CustomObjectInstance
		Include_CustomObjectInstance { protected get; init; }

	/// <inheritdoc cref="Agents.Include_CustomObjectInstanceRelatedMatter"/>
	public required Include_CustomObjectInstanceRelatedMatter
		Include_CustomObjectInstanceRelatedMatter { protected get; init; }

	/// <inheritdoc cref="Agents.Include_CustomObjectCustomFieldValue"/>
	public required Include_CustomObjectCustomFieldValue
		Include_CustomObjectCustomFieldValue { protected get; init; }

	#endregion



	/// <summary>
	/// Emits zero to many packets for one input, depending on which include flags are set.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		SettlementObject Input,
		QueryExtractorInputContext InputContext)
	{


		// Computed once and reused as the instance id, the link id and the parent of every field
		// value, which keeps the three groups consistent.
		var Id = GetSettlementObjectId(Input.Id);

		if (Include_CustomObjectInstance)
		{

			// The definition is always the settlement custom object, whatever the input.
			var CustomObjectDefinitionId = GetCustomObjectDefinitionId(CustomObject_Settlement);

			yield return new CustomObjectInstancePacket()
				{
					Id = Id,
					CustomObjectDefinition = { Id = CustomObjectDefinitionId },
					Created =
					{
						At = GetCreatedAt(Input),
						By = PolymorphicIds.FromUser(GetCreatedBy(Input)),
					},
					Updated =
					{
						At = GetUpdatedAt(Input),
						By = PolymorphicIds.FromUser(GetUpdatedBy(Input)),
					}
				}
				.Create();


		}


		// Links the instance to its matter as a polymorphic reference: the target id plus the
		// matter table name as its type.
		if (Include_CustomObjectInstanceRelatedMatter)
		{


			// The matter id is turned into text through interpolation, because the reference id is
			// a string.
			var RelatedToId = $"{Input.Matter_Id}";
			String RelatedToType = MigrationDbContextTables.MatterPacket;

			// The link packet takes the instance's id both as its own id and as the instance it
			// belongs to.
			yield return new CustomObjectInstanceRelatedEntityPacket()
				{
					Id = Id,
					CustomObjectInstance = { Id = Id },
					RelatedTo =
					{
						Id = RelatedToId,
						Type = RelatedToType,
					},
					Created =
					{
						At = GetCreatedAt(Input),
						By = PolymorphicIds.FromUser(GetCreatedBy(Input)),
					},
					Updated =
					{
						At = GetUpdatedAt(Input),
						By = PolymorphicIds.FromUser(GetUpdatedBy(Input)),
					}
				}
				.Create();


		}


		// Every field value goes out as a string, whether the source is a date, an amount, text or
		// a picklist reference.
		if (Include_CustomObjectCustomFieldValue)
		{
			// Each date is converted to the target time zone before it is turned into a string.
			// The time zone is awaited again for every entry, and the null-forgiving operator
			// assumes it has been set by this point.
			List<(String CustomObjectDefinitionCodeName, String FieldCodeName, String StringValue)> FieldValues =
			[
				(CustomObject_Settlement, CustomObject_Settlement_Date_Received, CustomFieldValuePacket.StringValue(Input.Date_Received.WithTimeZone(await TargetTimeZone!))),
				(CustomObject_Settlement, CustomObject_Settlement_Date_From_Client, CustomFieldValuePacket.StringValue(Input.Date_From_Client.WithTimeZone(await TargetTimeZone!))),
				(CustomObject_Settlement, CustomObject_Settlement_Date_Approved, CustomFieldValuePacket.StringValue(Input.Date_Approved.WithTimeZone(await TargetTimeZone!))),
				(CustomObject_Settlement, CustomObject_Settlement_Date_Settle, CustomFieldValuePacket.StringValue(Input.Date_Settle.WithTimeZone(await TargetTimeZone!))),
				(CustomObject_Settlement, CustomObject_Settlement_Date_Release_Dismiss, CustomFieldValuePacket.StringValue(Input.Date_Release_Dismiss.WithTimeZone(await TargetTimeZone!))),
				(CustomObject_Settlement, CustomObject_Settlement_Date_Document_Received, CustomFieldValuePacket.StringValue(Input.Date_Document_Received.WithTimeZone(await TargetTimeZone!))),
				(CustomObject_Settlement, CustomObject_Settlement_Date_Client_Signed, CustomFieldValuePacket.StringValue(Input.Date_Client_Signed.WithTimeZone(await TargetTimeZone!))),
				(CustomObject_Settlement, CustomObject_Settlement_Date_Sent_To_Attorney, CustomFieldValuePacket.StringValue(Input.Date_Sent_To_Attorney.WithTimeZone(await TargetTimeZone!))),
				(CustomObject_Settlement, CustomObject_Settlement_Date_Sent_To_judge, CustomFieldValuePacket.StringValue(Input.Date_Sent_To_judge.WithTimeZone(await TargetTimeZone!))),
				(CustomObject_Settlement, CustomObject_Settlement_Date_Sent_To_Client, CustomFieldValuePacket.StringValue(Input.Date_Sent_To_Client.WithTimeZone(await TargetTimeZone!))),
				(CustomObject_Settlement, CustomObject_Settlement_Date_Judge_Signed, CustomFieldValuePacket.StringValue(Input.Date_Judge_Signed.WithTimeZone(await TargetTimeZone!))),
				(CustomObject_Settlement, CustomObject_Settlement_Date_Check_Mailed, CustomFieldValuePacket.StringValue(Input.Date_Check_Mailed.WithTimeZone(await TargetTimeZone!))),
				(CustomObject_Settlement, CustomObject_Settlement_Date_Closing, CustomFieldValuePacket.StringValue(Input.Date_Closing.WithTimeZone(await TargetTimeZone!))),
				(CustomObject_Settlement, CustomObject_Settlement_Date_Close_Settlement_Received, CustomFieldValuePacket.StringValue(Input.Date_Close_Settlement_Received.WithTimeZone(await TargetTimeZone!))),
				(CustomObject_Settlement, CustomObject_Settlement_Amount_Paid, CustomFieldValuePacket.StringValue(Input.Amount_Paid)),
				(CustomObject_Settlement, CustomObject_Settlement_Settlement_Fee, CustomFieldValuePacket.StringValue(Input.Settlement_Fee)),
				(CustomObject_Settlement, CustomObject_Settlement_Comments, Input.Comments),
				(CustomObject_Settlement, CustomObject_Settlement_Close_Settlement_Nbr, Input.Close_Settlement_Nbr),
				(CustomObject_Settlement, CustomObject_Settlement_SettelmentType_Id, GetPicklistItem1Id(Input.SettelmentType_Id))
			];


			// Each entry produces exactly one packet. With 19 entries, at most 19 field packets
			// come from one record.
			foreach (var FieldValue in FieldValues)
			{
				var (CustomObjectDefinitionCodeName, FieldCodeName, StringValue) = FieldValue;

				var CustomObjectDefinitionId = GetCustomObjectDefinitionId(CustomObjectDefinitionCodeName);
				// Property ids are looked up by both the definition code name and the field code
				// name, so the same field name could appear under several definitions.
				var PropertyCodeId = GetCustomObjectPropertyId(CustomObjectDefinitionCodeName, FieldCodeName);

				// The id is built from the property id and the instance id together. Unlike the
				// two packets above, field values are finished with CreateIfValid.
				yield return new CustomFieldValuePacket
					{
						Id = Frame.AggregateId(PropertyCodeId, Id),
						Value = StringValue,
						Parent = PolymorphicIds.From(Id, CustomObjectDefinitionId),
						CustomFieldDefinition = { Id = PropertyCodeId } ,
						Created =
						{
							At = GetCreatedAt(Input),
							By = PolymorphicIds.FromUser(GetCreatedBy(Input)),
						},
						Updated =
						{
							At = GetUpdatedAt(Input),
							By = PolymorphicIds.FromUser(GetUpdatedBy(Input)),
						}
					}
					.CreateIfValid();
			}


		}

	}
}
