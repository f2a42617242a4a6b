/*
 * Spreads a legacy court record's fields across custom field values on the matter whose Id the
 * court record carries. When matter custom field values are included, each of the 21 column/value
 * pairs becomes one CustomFieldValuePacket frame, with an Id built from the matter and the column.
 */
namespace UniversalMigrator.Extract.FilePro.Agents;

using System.Collections.Generic;
using Framework;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

internal class CourtAgent : Agent<Court, Include_Any>
{
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Court Input, QueryExtractorInputContext InputContext)
	{
		var parent = Input.Id ?? throw new FrameworkException("Id is required");
		// Court values attach to the matter table, and this table name feeds both the definition
		// Id and the parent reference.
		var parentTable = MigrationDbContextTables.MatterPacket;

		if (Include_MatterCustomFieldValue!.IsEnabled())
		{
			// The order date is shifted into the target time zone and, with the type and
			// originating app, passed through StringValue; the other values go in as read.
			var values = new[]
			{
				(CustomFieldDefinitionPacketNames.Court_Region, Input.Court_Region),
				(Custom_Court_CourtName, Input.Court_CourtName),
				(CustomFieldDefinitionPacketNames.Court_Division, Input.Court_Division),
				(Custom_Court_List, Input.Court_List),
				(CustomFieldDefinitionPacketNames.CourtCase_Number, Input.Court_Case_Number),
				(Custom_Court_Year, Input.Court_Year),
				(Custom_Court_Claim_Amount, Input.Court_Claim_Amount),
				(Custom_Court_Registry, Input.Court_Registry),
				(CustomFieldDefinitionPacketNames.Court_Address, Input.Court_Address),
				(Custom_Court_Street, Input.Court_Street),
				(Custom_Court_Suburb, Input.Court_Suburb),
				(Custom_Court_Postcode, Input.Court_Postcode),
				(Custom_Court_Phone, Input.Court_Phone),
				(Custom_Court_Facsimile, Input.Court_Facsimile),
				(Custom_Court_Email, Input.Court_Email),
				(Custom_Court_Dx, Input.Court_Dx),
				(Custom_Court_Appeal_No, Input.Court_Appeal_No),
				(Custom_Court_Firm_Id, Input.Court_Firm_Id),
				(Custom_Court_Order_Date, CustomFieldValuePacket.StringValue(Input.Court_Order_Date.WithTimeZone(TargetTimeZone.Value))),
				(Custom_Court_Type, CustomFieldValuePacket.StringValue(Input.Court_Type)),
				(Custom_Court_Originating_App, CustomFieldValuePacket.StringValue(Input.Court_Originating_App)),
			};

			foreach (var (_Column, _Value) in values)
			{
				// Built only from table and column, so all court records share one definition per
				// column; the value Id then adds the matter Id, giving each matter its own value.
				var _DefinitionId = Frame.AggregateId(parentTable, _Column);

				// Emitted through CreateIfValid, unlike the contact category agent's Create.
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(_DefinitionId, parent),
						Value = _Value,
						Parent = PolymorphicIds.From(parent, parentTable),
						CustomFieldDefinition =
						{
							Id = Frame.AggregateId(parentTable, _Column)
						}
					}
				}.CreateIfValid();
			}
		}
	}
}
