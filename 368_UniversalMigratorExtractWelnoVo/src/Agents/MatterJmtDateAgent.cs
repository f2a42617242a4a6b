/*
 * Turns one legacy judgment-date record into a single custom field value on its matter, built only
 * when the custom-field switch is on. The value id comes from the record's own id, while its
 * parent is the matter resolved from the record's MatterId. The date is shifted to the target time
 * zone and stored as a string.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class MatterJmtDateAgent : Agent<Legacy.MatterJmtDate, Include_Any>
{
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.MatterJmtDate Input, QueryExtractorInputContext InputContext)
	{
		var customFieldValueId = GetMatterJmtDateId(Input.Id);
		var matterTableName = MigrationDbContextTables.MatterPacket;

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			var customFieldId = GetStaticCustomFieldIdId(matterTableName, Custom_Matter_JmtDate);

			var customFieldValueFrame = FrameHelper.CreateIfValid(new CustomFieldValuePacket()
			{
				Id = customFieldValueId,
				Value = CustomFieldValuePacket.StringValue(Input.Custom_Matter_JmtDate.WithTimeZone(TargetTimeZone.Value)),
				Parent = PolymorphicIds.From(GetMatterId(Input.MatterId), matterTableName),
				CustomFieldDefinition = new()
				{
					Id = customFieldId,
				},
			});

			yield return customFieldValueFrame;
		}
	}
}
