/*
 * Maps one source user record to a user packet and to a link that places the user in a user
 * category taken from their role. Each output has its own include switch, both off by default, so
 * either can be emitted alone. Both outputs share one id, generated when the source has none.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Obvano;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Obvano.Agents;

internal class UserAgent : Agent<UserJson, Include_Any>
{
	public required Include_User                          Include_User                           { protected get; init; }
	public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser  { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext)
	{
		var id = Input.Id ?? Generate.Id();

		// A disabled source user is still emitted, with Deleted status rather than Active.
		if (Include_User.IsEnabled(Default: false))
		{
			// Splits the full name into first, middle and last parts for the separate name fields.
			UserPacket.ParseName(Input.Name, out var first, out var middle, out var surname);

			yield return new Frame<UserPacket>
			{
				Original =
				{
					Status            = Input.Enabled ? PacketStatus.Active : PacketStatus.Deleted,
					Id                = id,
					ReferenceCode     = Input.Initials ?? Generate.Id(),
					FullName          = Input.Name     ?? Generate.Id(),
					FirstName         = first,
					MiddleName        = middle,
					LastName          = surname,
					UserName          = Input.Username ?? Generate.Id(),
					Password          = Input.Password ?? Generate.Id(),
					Email             = Input.EmailAddress ?? Generate.Id(),
					Created           = { At = Input.Created },
					Updated           = { At = Input.Modified?.WithOffset() },
				},
				Source = { Content = Serialize(Input) },
			}.Create();
		}

		if (Include_UserCategoryParticipatingUser.IsEnabled(Default: false))
		{
			// The user id serves as both the link's own id and the participant id. A missing role
			// interpolates to an empty category id. Unlike the user frame, this one goes through
			// CreateIfValid.
			yield return new Frame<UserCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = id,
					UserCategory =
					{
						Id            = $"{Input.UserRole?.Id}",
					},
					Participant =
					{
						Type          = MigrationDbContextTables.UserPacket,
						Id            = id,
					},
				},
			}.CreateIfValid();
		}
	}
}
