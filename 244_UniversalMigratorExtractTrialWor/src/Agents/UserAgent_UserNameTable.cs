/*
 * Converts each legacy User_UserNameTable row into a UserPacket, joined by UserLoginId to its
 * User_UserTable login for initials, name and email. The id is the bare initials when no other
 * login shares them, otherwise an aggregate built from initials and the row's own id.
 */
namespace UniversalMigrator.Extract.TrialWorks.Agents;
internal class UserAgent_UserNameTable : Agent<
		Legacy.User_UserNameTable
	, UniversalMigrator.Agents.Include_User
>
{
	public required User_UserTable_Cache UserLogins { protected get; init; }

	public required User_UserTable_Cache_ByInitials UserLoginsByInitials { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Legacy.User_UserNameTable Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		var Id = Id_User_UserNameTable(Input.Id);

		// With no matching login this is null, and initials, names and email below all fall back
		// to empty or null.
		var Users_UserLogin = UserLogins.ById.TryGetValue(Input.UserLoginId, null);
		var Initials = Users_UserLogin?.Initials;
		// Example: if exactly one login has initials "AB", the id becomes "AB"; if two share them,
		// the count is 2 and the aggregated id is used.
		if (
			Initials is not null
		&&	Initials.IsNotBlank()
		&&	UserLoginsByInitials.ByIds[Initials].Count() == 1
		)
		{
			Id = Initials;
		}
		else
		{
			Id = Storage.Frame.AggregateId(
				Users_UserLogin?.Initials,
				Id
			);
		}

		// The full name is split into first, middle and last parts; a null name is passed through
		// as is.
		Storage.UserPacket.ParseName(Users_UserLogin?.FullName, out var FirstName, out var MiddleName, out var LastName);
		var Frame = new Storage.Frame<Storage.UserPacket>
		{
			Original = {
				Status = Input.IsDeleted switch
				{
					true => Storage.PacketStatus.Deleted,
					_ => Storage.PacketStatus.None,
				},
				Id = Id,
				ReferenceCode = Users_UserLogin?.Initials ?? "",
				FullName = Users_UserLogin?.FullName ?? "",
				FirstName = FirstName,
				MiddleName = MiddleName,
				LastName = LastName,
				UserName = Input.UserLoginId,
				Password = Input.Password,
				Email = Users_UserLogin?.Email ?? "",
			},
		}.Create();
		yield return Frame;
	}
}
