/*
 * Emits the IC number of each cached arbitrator contact as a custom field value on the contact's
 * matter. It yields one frame per contact, and only while Include_MatterCustomFieldValue is
 * enabled, which counts as off by default. Ids are built from the contact id, the matter id and
 * the field id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

internal class MatterCustomFieldValueAgent_Arbitrator : Agent<MatterParticipatingContact_Arbitrator, Include_Any>
{
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	public required MatterParticipatingContactCache_Arbitrator Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContact_Arbitrator Input, QueryExtractorInputContext InputContext)
	{
		var Pairs = new[]
		{
			(MatterCustomField_IcNumber, Input.IcNumber)
		};

		var MatterId = $"{Input.MatterId}";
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
							Value = Value,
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

	protected override IAsyncEnumerable<MatterParticipatingContact_Arbitrator> GetItemsAsync(CancellationToken Token) => this.Cache;
}
