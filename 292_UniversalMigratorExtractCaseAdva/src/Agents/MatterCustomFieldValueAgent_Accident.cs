/*
 * Turns each cached accident record into one custom field value per accident, client and notice
 * field, each attached to the record's matter. GetItemsAsync supplies the records from the cache,
 * and ConvertItemAsync pairs each field definition id with the matching record value. It yields
 * one frame per pair, but only while the Include_MatterCustomFieldValue flag is enabled, which
 * counts as off by default.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

internal class MatterCustomFieldValueAgent_Accident : Agent<MatterCustomFieldValue_Accident, Include_Any>
{
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required MatterCustomFieldValueCache_Accident Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomFieldValue_Accident Input, QueryExtractorInputContext InputContext)
	{
		// The values are of mixed types, so each one goes through StringValue below. A new field
		// needs only one more pair here.
		var Pairs = new (string, object)[]
		{
			(MatterCustomField_Accident_Description, Input.Accident_Description),
			(MatterCustomField_Accident_BodyParts, Input.Accident_BodyParts),
			(MatterCustomField_Accident_Severity, Input.Accident_Severity),
			(MatterCustomField_Accident_Notes, Input.Accident_Notes),

			(CustomFieldDefinitionPacketNames.Accident_Date, Input.Accident_Date),
			(MatterCustomField_Accident_Time, Input.Accident_Time),

			// Location fields
			(CustomFieldDefinitionPacketNames.Accident_City, Input.Accident_City),
			(CustomFieldDefinitionPacketNames.Accident_Region, Input.Accident_Region),

			(MatterCustomField_Accident_IsFatal, Input.Accident_IsFatal),

			// Name fields
			(MatterCustomField_Accident_Witness1, Input.Accident_Witness1),
			(MatterCustomField_Accident_Witness2, Input.Accident_Witness2),

			(MatterCustomField_Client_AgeAtAccident, Input.Client_AgeAtAccident),
			(MatterCustomField_Client_ReturnToWork, Input.Client_ReturnToWork),
			(MatterCustomField_Client_DateOfDeath, Input.Client_DateOfDeath),

			(MatterCustomField_Notice_Date, Input.Notice_Date),
			(MatterCustomField_Notice_Method, Input.Notice_Method),
			(MatterCustomField_Notice_To, Input.Notice_To)
		};

		var MatterId = $"{Input.MatterId}";
		// The record id and the matter id form a base id. Each packet id then adds the field id,
		// so the 17 values from one record differ by field id.
		var AggregateId = Frame.AggregateId($"{Input.Id}", MatterId);

		foreach (var (FieldId, Value) in Pairs)
			if (FlagOptions.IsEnabled(this.Include_MatterCustomFieldValue, false))
			{
				yield return
					new Frame<CustomFieldValuePacket>
					{
						Original =
						{
							Id = Frame.AggregateId(AggregateId, FieldId),
							Value = CustomFieldValuePacket.StringValue(Value),
							Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
							CustomFieldDefinition =
							{
								Id = FieldId
							}
						}
					}
					.CreateIfValid();
			}
	}

	protected override IAsyncEnumerable<MatterCustomFieldValue_Accident> GetItemsAsync(CancellationToken Token) => this.Cache;
}
