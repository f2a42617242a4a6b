/*
 * Turns each intake record read from the IntakeApiQuery cache into migration frames: a matter
 * packet when matters are included, then custom field values when those are included. Custom field
 * values come from two sources in order: schema-driven fields read through IntakeSchemaReader
 * using the table, table-name and schema caches, then four fixed fields taken directly from the
 * intake record. The base Agent streams records through GetItemsAsync and passes each one to
 * ConvertItemAsync, where each yield becomes one output frame.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal class IntakeAgent : Agent<IntakeJson, Include_Any>
{
	public required Include_Matter Include_Matter
	{
		protected get;
		init;
	}

	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue
	{
		protected get;
		init;
	}

	public required IntakeApiQuery Cache
	{
		protected get;
		init;
	}

	public required TableNameResolver TableNames
	{
		protected get;
		init;
	}

	public required TableApiCache Tables
	{
		protected get;
		init;
	}

	public required IntakeSchemaApiCache Schemas
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(IntakeJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		string packetId = Input.Id ?? "";
		// The packet and custom field value Ids below are scoped by this table name, so the fixed
		// custom field values point back to their matter packet through the same packet Id and
		// table name pair.
		string tableNames = MigrationDbContextTables.MatterPacket;
		if (Include_Matter.IsEnabled())
		{
			PacketStatus packetStatus = GetPacketStatus(Input);
			if (packetStatus == PacketStatus.Active)
			{
				packetStatus = PacketStatus.Active;
			}
			// Uses the same status-to-stage mapping as IntakeStageAgent, so the stage Id here
			// matches a stage frame produced from the status picklist.
			string StageId = GetIntakeStatusMatterStageId(Input.seltalio_pm__Status__c);
			Frame<MatterPacket> frame = new Frame<MatterPacket>
			{
				Original = {
					Status = packetStatus,
					Id = packetId,
					ReferenceCode = (Input.seltalio_pm__Display_Name__c ?? ""),
					Description = (Input.seltalio_pm__Description__c ?? ""),
					Date_Closed = Input.seltalio_pm__Turned_Down_Date__c,
					Date_Opened = Input.seltalio_pm__Open_Date__c,
					ClientContact = 
					{
						Id = (Input.seltalio_pm__Client__c ?? "")
					},
					MatterStage = 
					{
						Id = StageId
					},
					PracticeArea = 
					{
						Id = (Input.seltalio_pm__Case_Type__c ?? "")
					}
				},
				Source = 
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			}.WithMeta(Input).Create();
			yield return frame;
		}
		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			SchemaJson schemaJson = Schemas.Value;
			// With no schema available the schema-driven fields are skipped, but the fixed fields
			// below are still produced.
			if (schemaJson != null)
			{
				IntakeSchemaReader schemaReader = new IntakeSchemaReader();
				foreach (Frame<CustomFieldValuePacket> frame3 in schemaReader.GetCustomFieldValues(Tables, TableNames, Input, schemaJson))
				{
					yield return frame3;
				}
			}
		}
		// The fixed fields share the custom-field-value switch, so disabling it ends the stream
		// after the matter packet.
		if (!Include_MatterCustomFieldValue.IsEnabled())
		{
			yield break;
		}
		(string, string)[] array = new(string customFieldDefinitionId, string value)[4]
		{
			(CustomFieldDefinitionPacketNames.Incident_Date, CustomFieldValuePacket.StringValue(Input.seltalio_pm__Incident_Date__c)),
			(CustomFieldDefinitionPacketNames.Location, CustomFieldValuePacket.StringValue(Input.Client_Location__c)),
			(CustomFieldDefinitionPacketNames.Statute_Date, CustomFieldValuePacket.StringValue(Input.seltalio_pm__Statute_of_Limitations_Date__c)),
			(CustomFieldDefinitionPacketNames.Intake_ConvertedTo_Matter, CustomFieldValuePacket.StringValue(Input.seltalio_pm__Matter__c))
		};
		for (int j = 0; j < array.Length; j++)
		{
			var (text, value2) = array[j];
			// The value Id combines packet, table and definition name, so each intake gets one
			// value per fixed definition; the definition Id leaves out the packet, so every intake
			// shares one definition per name, e.g. Incident_Date on two different intakes both
			// reference AggregateId(MatterPacket, Incident_Date).
			Frame<CustomFieldValuePacket> frame2 = new Frame<CustomFieldValuePacket>
			{
				Original = {
					Id = Frame.AggregateId(packetId, tableNames, text),
					Value = value2,
					Parent = PolymorphicIds.From(packetId, tableNames),
					CustomFieldDefinition = 
					{
						Id = Frame.AggregateId(tableNames, text)
					}
				}
			}.CreateIfValid();
			yield return frame2;
		}
	}

	/// <summary>
	/// Streams intake records straight from the injected query cache.
	/// </summary>
	protected override IAsyncEnumerable<IntakeJson> GetItemsAsync(CancellationToken Token) => Cache;
}
