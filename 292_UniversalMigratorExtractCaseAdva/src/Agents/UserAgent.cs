/*
 * Turns each legacy user row into a user packet and a record placing that user in an office, each
 * gated by its include switch. Both outputs key the user by the row id rendered as text.
 */
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;
internal class UserAgent : Agent<User, Include_Any>
{
	public required Include_User Include_User { protected get; init; }

	public required Include_OfficeParticipatingUser Include_OfficeParticipatingUser { protected get; init; }

	protected override async IAsyncEnumerable<dynamic> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		var UserId = $"{Input.Id}";
		if (Include_User.IsEnabled())
		{
			// The full name is split into first, middle and last parts, and the packet keeps the
			// unsplit FullName alongside them.
			UserPacket.ParseName(Input.FullName, out var FirstName, out var MiddleName, out var LastName);
			yield return new Frame<UserPacket>()
			{
				Original = {
					Status = Input.IsActive ? UniversalMigrator.Storage.PacketStatus.Active : UniversalMigrator.Storage.PacketStatus.Closed,
					Id = UserId,
					ReferenceCode = Input.ReferenceCode,
					FullName = Input.FullName,
					FirstName = FirstName,
					MiddleName = MiddleName,
					LastName = LastName,
					UserName = Input.UserName,
					Password = Input.Password,
					Email = Input.Email,
					Phone = Input.Phone,
					Updated = { At = Input.Updated_At , By = PolymorphicIds.FromUser(Input.Updated_By_FullName) },
				},
			}.Create();
		}
		if (Include_OfficeParticipatingUser.IsEnabled())
		{
			var TableName = MigrationDbContextTables.UserPacket;
			// The participation id aggregates the user table name with the user id, and the same
			// table name is recorded as the participant type.
			yield return new Frame<OfficeParticipatingEntityPacket>()
			{
				Original = {
					Id = Frame.AggregateId([TableName, UserId]),
					Office = { Id = GetOfficeId(Input.OfficeId) },
					Participant = { Type = TableName, Id = UserId },
				},
			}.CreateIfValid();
		}
	}
}
