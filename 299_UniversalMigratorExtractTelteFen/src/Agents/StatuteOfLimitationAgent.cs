/*
 * Converts each statute-of-limitation record into at most one custom field value packet, which is
 * attached to the record's matter. The packet is produced only when the matter custom field value
 * switch is enabled. Its value is SOLDate, shifted to the target time zone and stored as a string
 * value.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using System.Extensions;

namespace UniversalMigrator.Extract.TelteFen.Agents;

internal class StatuteOfLimitationAgent : Agent<StatuteOfLimitation, Include_Any>
{
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(StatuteOfLimitation Input, QueryExtractorInputContext InputContext)
    {
		{
			var StatuteOfLimitationId = GetStatuteOfLimitationId(Input.Id);
			// The legacy matter id is formatted as text, so MatterId 42 gives "42". Paired with
			// the matter packet table, it forms the polymorphic parent reference.
			var MatterPacketName = $"{Input.MatterId}";
			var MatterPacketTable = MigrationDbContextTables.MatterPacket;

			if (Include_MatterCustomFieldValue.IsEnabled())
				yield return new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = StatuteOfLimitationId,
						Value = CustomFieldValuePacket.StringValue(Input.SOLDate.WithTimeZone(TargetTimeZone.Value)),
						Parent = PolymorphicIds.From(MatterPacketName, MatterPacketTable),
						CustomFieldDefinition =
						{
							Id = Frame.AggregateId(
								MatterPacketTable,
								CustomFieldDefinitionPacketNames.Statute_Date
							),
						},
					},
				}.WithMeta(Input, TargetTimeZone).Create();
		}
	}
}
