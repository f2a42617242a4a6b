/*
 * Emits one PracticeAreaPacket for each value of the practice-area property, copying its subject
 * and description, converting audit times into the target time zone and resolving audit users by
 * name.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class PracticeAreaAgent : Agent<PropertyValue, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }
	public required PropertyValueCache_ByProperty Properties { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PropertyValue Input, QueryExtractorInputContext InputContext)
	{
		var Id = Input.Id.GetPropertyValueId();

		// When Include_PracticeArea is disabled, the items are still read but nothing is emitted.
		if (Include_PracticeArea.IsEnabled())
		{
			yield return new Frame<PracticeAreaPacket>
			{
				Original =
				{
					Id = Id,

					Subject = Input.Subject,
					Description = Input.Description,

					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone!.Value),
						By = GetUserId_ByUserName(Input.Created_By_UserName).FromUser(),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone!.Value),
						By = GetUserId_ByUserName(Input.Updated_By_UserName).FromUser()
					}
				}
			}.Create();
		}
	}

	/// <summary>
	/// Items come from the cached property values filed under PracticeArea rather than from a query
	/// of their own.
	/// </summary>
	protected override IAsyncEnumerable<PropertyValue> GetItemsAsync(CancellationToken Token)
		=> Properties.ByIds[PropertyValueIds.PracticeArea].ToAsyncEnumerable();
}
