/*
 * Turns each cached activity code into one activity-tag packet holding its id, code and
 * description, plus the serialized raw record and a view URL. It yields nothing while the
 * activity-tag include option is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pelvato.Agents;

internal class ActivityTagAgent : Agent<ActivityCodeBaseJson, Include_Any>
{
	public required Include_ActivityTag Include_ActivityTag { protected get; init; }
	public required Common.Pelvato.Caching.ActivityCodeApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityCodeBaseJson Input, QueryExtractorInputContext InputContext)
	{
		// Null ids, codes and descriptions are stored as empty strings, so the packet fields are
		// never null.
		var Id = Input.Id ?? "";
		if (Include_ActivityTag.IsEnabled())
		{
			Frame<ActivityTagPacket> Frame = new()
			{
				Original =
				{
					Id = Id,
					ReferenceCode = Input.Code ?? "",
					Subject = Input.Description ?? ""
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			};
			yield return Frame.Create();
		}
	}

	/// <summary>
	/// The cache itself is the input stream and is enumerated directly.
	/// </summary>
	protected override IAsyncEnumerable<ActivityCodeBaseJson> GetItemsAsync(CancellationToken Token)
			=> Cache;
}
