/*
 * Turns each group of User records that share a key in UserCache.ByIds into one UserPacket,
 * merging the group's records field by field.
 */
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class UserAgent : Agent<IGrouping<string, User>, global::UniversalMigrator.Agents.Include_User>
{
	public required UserCache Users { protected get; init; }

	protected override IAsyncEnumerable<IGrouping<string, User>> GetItemsAsync(CancellationToken Token) => Users.ByIds.ToAsyncEnumerable();

	protected override async IAsyncEnumerable<object> ConvertItemAsync(IGrouping<string, User> Input, QueryExtractorInputContext InputContext)
	{
		// Ranks names longest first before Coalesce, so "John" comes ahead of "Jo".
		string? FirstName = Input.Select(x => x.FirstName).OrderByDescending(x => x.Length).Coalesce();
		string? MiddleName = Input.Select(x => x.MiddleName).OrderByDescending(x => x.Length).Coalesce();
		string? LastName = Input.Select(x => x.LastName).OrderByDescending(x => x.Length).Coalesce();
		var User = new Frame<UserPacket>();
		// One active record in the group is enough to make the merged user active.
		User.Original.Status = Input.Any(x => x.Active) ? PacketStatus.Active : PacketStatus.Locked;
		// A null group key becomes an empty id.
		User.Original.Id = Input.Key ?? string.Empty;
		User.Original.FullName = UserPacket.JoinName(FirstName, MiddleName, LastName);
		User.Original.FirstName = FirstName;
		User.Original.MiddleName = MiddleName;
		User.Original.LastName = LastName;
		// Blank emails are removed before Coalesce.
		User.Original.Email = Input.Select(x => x.Email).WhereIsNotBlank().Coalesce();
		// Takes the earliest creation time in the group and applies the target time zone to it.
		User.Original.Created.At = Input.Select(x => x.Created_At).OrderBy(x => x).First().WithTimeZone(await TargetTimeZone);
		yield return User.Create();
	}
}
