/*
 * Turns one legacy user into up to two packets, each controlled by its own include switch. The
 * first is a user packet whose name parts come from PersonCache by PersonContactId. The second is
 * an office-participation packet that links that user to its office. Both packets use the same
 * user id, so the participation points at the user packet.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

class UserAgent : Agent<User, Include_Any>
{
	public required Include_User Include_User
	{
		protected get;
		init;
	}

	public required Include_OfficeParticipatingUser Include_OfficeParticipatingUser
	{
		protected get;
		init;
	}

	public required PersonCache PersonCache
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		var UserId = $"{Input.Id}";
		var UserType = MigrationDbContextTables.UserPacket;

		//
		// User
		//
		if(Include_User.IsEnabled())
		{
			// These defaults keep a user with no cached person, so it still yields a packet with
			// blank name parts.
			var Prefix = string.Empty;
			var FirstName = string.Empty;
			var MiddleName = string.Empty;
			var LastName = string.Empty;
			var Suffix = string.Empty;

			if (PersonCache.ById.TryGetValue(Input.PersonContactId, out var Person))
			{
				Prefix = Person.Prefix;
				FirstName = Person.FirstName;
				MiddleName = Person.MiddleName;
				LastName = Person.LastName;
				Suffix = Person.Suffix;
			}

			yield return new Frame<UserPacket>
			{
				Original =
				{
					Id = UserId,
					Prefix = Prefix,
					FirstName = FirstName,
					MiddleName = MiddleName,
					LastName = LastName,
					Suffix = Suffix,
					UserName = Input.UserName,
				}
			}.WithMeta(Input, TargetTimeZone).Create();
		}

		//
		// OfficeParticipatingUser
		//
		if(Include_OfficeParticipatingUser.IsEnabled())
		{
			// The id joins the user type and user id, so each user maps to one participation
			// record. Unlike the user frame, this one is finished with CreateIfValid.
			yield return new Frame<OfficeParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(UserType, UserId),
					Office = { Id = Agent<User, Include_Any>.GetOfficeId(Input.OfficeId) },
					Participant =
					{
						Type = UserType,
						Id = UserId,
					},
				}
			}.WithMeta(Input, TargetTimeZone).CreateIfValid();
		}
	}
}
