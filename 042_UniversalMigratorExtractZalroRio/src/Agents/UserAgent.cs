/*
 * Turns each legacy user record into a user packet for migration. GetItemsAsync supplies the users
 * straight from the shared UserCache. ConvertItemAsync then adds name and contact details from the
 * person and client caches, looked up by the user's contact id. Nothing is produced while the
 * Include_User option is off.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents
{
	internal class UserAgent : Agent<User, Include_Any>
	{
		required public Include_User Include_User { protected get; init; }
		required public UserCache Cache { protected get; init; }
		required public PersonCache PersonCache { protected get; init; }
		required public ClientCache ClientCache { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
		{
			var Id = $"{Input.Id}";
			// A missing contact id becomes 0, and that key is still used for both cache lookups
			// below.
			var ContactId = Input.ContactId.GetValueOrDefault();

			if (FlagOptions.IsEnabled(Include_User))
			{
				var FullName = Input.FullName;
				// The parsed parts are fallbacks: where the person record has a non-blank first or
				// last name, it takes priority.
				UserPacket.ParseName(FullName, out var FirstName, out var MiddleName, out var LastName);

				var Person = PersonCache.ById.TryGetValue(ContactId);
				var Client = ClientCache.ById.TryGetValue(ContactId);

				// Each array lists candidates in priority order, and blank ones are dropped before
				// coalescing.
				FirstName = new[] { Person?.FirstName, FirstName }.WhereIsNotBlank().Coalesce();
				MiddleName = new[] { MiddleName }.WhereIsNotBlank().Coalesce();
				LastName = new[] { Person?.LastName, LastName }.WhereIsNotBlank().Coalesce();
				var Email = new[] { Client?.Email1, Client?.Email2, Client?.Email3 }.WhereIsNotBlank().Coalesce();
				var Fax = new[] { Client?.Fax1, Client?.Fax2 }.WhereIsNotBlank().Coalesce();
				var Phone = new[] { Client?.Phone1, Client?.Phone2, Client?.Cell }.WhereIsNotBlank().Coalesce();
				// The options of the build configure no default prefix, so a null salutation gives
				// none; a non-null blank one is kept as it is.
				var Prefix = Person?.Custom_Contact_Salutation;

				yield return new Frame<UserPacket>()
				{
					Original =
					{
						Status = Input.IsActive ? PacketStatus.Destination : PacketStatus.Inactive,
						Id = Id,
						ReferenceCode = Input.ReferenceCode,
						FullName = FullName,
						Prefix = Prefix ?? string.Empty,
						FirstName = FirstName,
						MiddleName = MiddleName,
						LastName = LastName,
						Email = Email,
						Fax = Fax,
						Phone = Phone,
					}
				}.Create();
			}
		}
		protected override IAsyncEnumerable<User> GetItemsAsync(CancellationToken Token)
		{
			return Cache;
		}
	}
}
