/*
 * Converts user CSV rows into user packets, one per row, while the Include_User switch is enabled.
 * Rows come directly from the injected query.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.EBillity.Agents;


class UserAgent
	: Agent<UserCsv, Include_Any>
{
	public required Include_User Include_User { protected get; init; }

	public required UserCsvQuery Cache { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(UserCsv Input, QueryExtractorInputContext InputContext)
	{
		var UserId = $"{Input.User_Id}";
		if (Include_User.IsEnabled())
		{
			// Inactive users are still emitted, with status Omitted instead of Ready, so each row
			// yields a packet whenever the switch is on.
			var User = new Frame<UserPacket>
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Ready : PacketStatus.Omitted,
					Id = UserId,
					FirstName = Input.FirstName.Coalesce(),
					MiddleName = Input.MiddleName.Coalesce(),
					LastName = Input.LastName.Coalesce(),
					Email = Input.Email.Coalesce(),

					Created = { At = Input.InsertedDate },
					Updated = { At = Input.UpdatedDate },
				},

				Source = { Content = Serialize(Input) },
			}.Create();


			yield return User;
		}
	}

	protected override IAsyncEnumerable<UserCsv> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
