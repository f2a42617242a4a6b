/*
 * Turns each cached MatterOrigination row into one matter participant packet for a user, carrying
 * the share percentage. It runs only when matter participating users are included, and it reads
 * role names from the role cache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents;

internal class MatterOriginationAgent : Agent<MatterOrigination, Include_MatterParticipatingUser>
{
	public required MatterOriginationCache Cache { protected get; init; }
	public required MatterOriginationRoleCache MatterRoles { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		MatterOrigination Input,
		QueryExtractorInputContext InputContext)
	{
		// All six fields go into the Id, so rows that differ only in percentage or date range
		// still get distinct ids.
		string id = Frame.AggregateId(
			Input.MatterId,
			Input.UserId,
			Input.MatterOriginationRoleId,
			$"{Input.Percentage}",
			$"{Input.DateFrom}",
			$"{Input.DateTill}");

		// The role is the first non-blank of the cached role's Subject and the raw role id. An
		// unknown or blank-subject role therefore falls back to the id.
		string role = new string[]
		{
			MatterRoles.ById.TryGetValue(Input.MatterOriginationRoleId)?.Subject,
			Input.MatterOriginationRoleId
		}.WhereIsNotBlank().Coalesce();

		Frame<MatterParticipatingEntityPacket> p = new()
		{
			Original =
			{
				Id = id,
				Percentage = Input.Percentage,
				Matter = { Id = Input.MatterId },
				Participant =
				{
					Type = MigrationDbContextTables.UserPacket,
					Id = Input.UserId,
					Role = role
				}
			}
		};

		yield return p.Create();
	}

	protected override IAsyncEnumerable<MatterOrigination> GetItemsAsync(CancellationToken Token) =>
		Cache.Values.ToAsyncEnumerable();
}
