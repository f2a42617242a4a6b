/*
 * Converts each legacy user into a user packet. The name fields and title come from the user's
 * linked contact in ContactCache. The last updater is resolved from a user name through
 * UserCache_ByUserName. The packet id is derived from the legacy id, and the input's metadata is
 * applied in the target time zone before the packet is created. When the user include switch is
 * off, the user yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Collections.Frozen;

namespace UniversalMigrator.Extract.RalteFen.Agents;

using Include_Any = UniversalMigrator.Agents.Include_Any;

internal class UserAgent : Agent<User, Include_Any>
{
	public required Include_User Include_User { protected get; init; }
	public required UserCache_ByUserName Users { protected get; init; }
	public required ContactCache Contacts { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		var UserId = GetUserId(Input.Id);

		if (Include_User.IsEnabled())
		{
			// All name fields start blank (the store writes a null text as its column default), so
			// a user with no contact, or a contact missing from the cache, is still emitted, just
			// without names.
			string Prefix = "";
			string FirstName = "";
			string MiddleName = "";
			string LastName = "";
			string Suffix = "";
			string Title = "";

			// A null Contact_Id skips the cache lookup, and an id absent from ById also leaves
			// LegacyContact null, so both cases keep the blank names.
			var LegacyContact = Input.Contact_Id is not null ? Contacts.ById.GetValueOrDefault(Input.Contact_Id) : null;
			if (LegacyContact is not null)
			{
				Prefix = LegacyContact.Prefix;
				FirstName = LegacyContact.FirstName;
				MiddleName = LegacyContact.MiddleName;
				LastName = LegacyContact.LastName;
				Suffix = LegacyContact.Suffix;
				Title = LegacyContact.Title;
			}
			
			var NewUser = new Frame<UserPacket>()
			{
				Original = {
					Id = UserId,
					Prefix = Prefix,
					FirstName = FirstName,
					MiddleName = MiddleName,
					LastName = LastName,
					Suffix = Suffix,
					UserName = Input.UserName,
					Password = Input.Password,
					Email = Input.Email,
					Title = Title,
					Updated = {
						By = PolymorphicIds.FromUser(GetUserId_ByUserName(Users, Input.UpdatedBy_Username))
					},
				}
			}.WithMeta(Input, TargetTimeZone).Create();
			
			yield return NewUser;
		}
	}
}
