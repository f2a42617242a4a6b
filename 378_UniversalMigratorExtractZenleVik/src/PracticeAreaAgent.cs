/*
 * Turns each practice-area record from the injected query into one practice-area frame. The
 * frame's id comes from the area's name and carries the serialized record and its view URL.
 * Nothing is emitted when the practice-area include is off.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

class PracticeAreaAgent : Agent<PracticeAreaJson, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }
	public required PracticeAreaApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeAreaJson Input, QueryExtractorInputContext InputContext)
	{
		string Id = GetPracticeAreaId(Input.Name);

		// The id is computed before this check, so it is derived even for skipped items.
		if (!Include_PracticeArea.IsEnabled())
			yield break;

		yield return new Frame<PracticeAreaPacket>()
		{
			Original = {
				Id = Id,
				Subject = Input.Name.Coalesce(),
			},

			Source = {
				Content = Serialize(Input),
				View_Url = GetViewUrl(Input),
			}
		}.WithMeta(Input).Create();
	}

	/// <summary>
	/// Items come straight from the query, and the token is unused.
	/// </summary>
	protected override IAsyncEnumerable<PracticeAreaJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
