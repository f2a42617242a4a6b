/*
 * Maps each legacy user to at most one user packet when the user include flag check passes,
 * copying the name, login, email and title fields.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Data;
using UniversalMigrator.Verticals.ContractManagement.Migration;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class UserAgent : Agent<User, Include_Any>
{
	public required Include_User Include_User      { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		// The cast to long? feeds the same user id conversion that the group assignment agent
		// applies, so both produce matching user ids.
		var UserId = ((long?)Input.Id)
				.GetUserId();

		// Inactive users are still emitted, with status Deleted rather than skipped, while active
		// users get status Active.
		if (FlagOptions.IsEnabled(Include_User, false))
			yield return new Frame<UserPacket>
					{
							Original =
							{
									Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted, Id = UserId,
									FullName = Input.FullName, FirstName = Input.FirstName, MiddleName = Input.MiddleName,
									LastName = Input.LastName, UserName = Input.UserName, Email = Input.EmailAddress,
									Title = Input.Title
							}
					}
					.Create();
	}
}
