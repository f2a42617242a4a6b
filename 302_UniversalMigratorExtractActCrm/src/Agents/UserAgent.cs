/*
 * Turns each cached user into one UserPacket frame. Its name fields come from the person record
 * linked by PersonId, and its email comes from that person's first cached email address.
 */
using System.Linq;
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class UserAgent : Agent<User, Include_User>
{
	public required UserCache Cache { protected get; init; }
	public required PersonCache People { protected get; init; }
	public required PersonPhoneNumberCache PhoneNumbers { protected get; init; }
	public required PersonEmailAddressCache EmailAddresses { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		var Id = $"{Input.Id}";
		// When no person matches, Person is null and every name field below falls back to default,
		// which is null for strings despite the ! marker.
		var Person = People.ById.TryGetValue(Input.PersonId);
		var FirstName = Person?.FirstName ?? default!;
		var MiddleName = Person?.MiddleName ?? default!;
		var LastName = Person?.LastName ?? default!;
		var FullName = Person?.FullName ?? default!;
		var Prefix = Person?.Prefix ?? default!;
		var Suffix = Person?.Suffix ?? default!;
		var Email = default(string)!;

		// Only the first address grouped under the person's id is used, and with no person or no
		// address, Email stays null.
		if (Person?.Id is { } PersonId && EmailAddresses.ByIds[PersonId].FirstOrDefault() is { } EmailEntity)
			Email = EmailEntity.Value;

		yield return new Frame<UserPacket>
		{
			Original =
			{
				Id = Id,
				FullName = FullName,
				Prefix = Prefix,
				FirstName = FirstName,
				MiddleName = MiddleName,
				LastName = LastName,
				Suffix = Suffix,
				UserName = Input.UserName,
				Email = Email,
			},
		}.Create();
	}

	protected override IAsyncEnumerable<User> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
