/*
 * Turns cached activity records of type Note that belong to a project into note packets, one per
 * activity. Each packet has that project as its parent matter and carries the serialized source
 * record. GetItemsAsync supplies the filtered activities, and ConvertItemAsync maps each one.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

#pragma warning disable CS1591 // Documentation

// Activity of type Note
// https://developers.practicepanther.com/v1/activity/#activity-object
internal class MatterNoteAgent : Agent<ActivityListJson, Include_MatterNote>
{
	public required ActivityListApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityListJson Input, QueryExtractorInputContext InputContext)
	{
		// Throws rather than produce a note without a parent matter, because this Guid becomes the
		// packet's Parent under the MatterPacket table.
		var MatterId = Input.Project?.Guid ?? throw new InvalidOperationException("Matter ID is null");

		var Output = new Frame<NotePacket>
		{
			Original =
			{
				Id = Input.Guid,
				Subject = Input!.Name,
				Description = TextMember.FromText(Input.Description),
				Date = Input.Date,
				Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
				Created = { By = PolymorphicIds.FromUser(Input.CreatedBy?.Guid ?? throw new InvalidOperationException("Created By ID is null")) }
			},
			Source = { Content = Serialize(Input) }
		}.Create();

		yield return Output;
	}

	protected override IAsyncEnumerable<ActivityListJson> GetItemsAsync(CancellationToken Token)
	{
		// Activities of other types are dropped before conversion, as are those with no project or
		// a project Guid that fails IsNotBlank.
		return Cache.SafeValues.Where(x => x.Type == ActivityType.Note && (x.Project?.Guid.IsNotBlank() ?? false))
			.ToAsyncEnumerable();

	}
}
