/*
 * Turns each cached user record into a user frame and one membership frame per group relationship,
 * with each kind gated by its own include setting. GetItemsAsync supplies the records, and
 * ConvertItemAsync yields frames lazily, each carrying the serialised record.
 */
using Support;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Calendly.Caching;
using UniversalMigrator.Connectivity.Calendly;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Calendly.Agents
{
    class UserAgent(): Agent<UserJson, Include_Any>()
    {
		required public Include_User Include_User { protected get; init; }
		required public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
		required public UserApiCache Cache { protected get; init; }

		protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
		{
			return Cache;
		}

		protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext)
		{
			// The same id serves as the user packet's id and as the participant id on every
			// membership, so both kinds of frame point at one user.
			string id = Input.Uuid ?? StringDecoder.LookupText31();

			if (Include_User.IsEnabled())
			{
				UserPacket.ParseName(Input.Name, out var FirstName, out var MiddleName, out var LastName);

				yield return new Frame<UserPacket>
				{
					Original = new UserPacket
					{
						Id = id,
						FullName = Input.Name.Coalesce(),
						FirstName = FirstName,
						MiddleName = MiddleName,
						LastName = LastName,
						Email = Input.Email.Coalesce()
					},
					Source = { Content = Serialize(Input) }
				}.Create();
			}

			if (Include_UserCategoryParticipatingUser.IsEnabled())
			{
				// The null-conditional gives null when the record has no relationship map, and
				// that null goes to EmptyIfNull; relationships whose Member is null are dropped
				// before any frame is built.
				foreach (var x in (Input.User_Group_Relationships?.Values).EmptyIfNull().Select(x => x.Member).WhereIsNotNull())
				{
					yield return new Frame<UserCategoryParticipatingEntityPacket>()
					{
						Original = new UserCategoryParticipatingEntityPacket()
						{
							Id = Frame.AggregateId(id, $"{x.Relationship_Id}"),
							UserCategory = { Id = x.Group_Uuid ?? StringDecoder.LookupText31() },
							Participant = { Type = MigrationDbContextTables.UserPacket, Id = id }
						},
						Source = { Content = Serialize(Input) }
					}.Create();
				}
			}
		}
	}
}
