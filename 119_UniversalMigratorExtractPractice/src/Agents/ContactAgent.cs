/*
 * Turns each legacy contact-detail row into either an email-address packet or a phone-address
 * packet attached to a contact, chosen by whether its subject text contains the Email
 * discriminator. Two injected inclusion settings decide whether each kind is produced. Both kinds
 * share the same id, contact parent link, time-zone conversion of timestamps and lookup of users
 * by name.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using static UniversalMigrator.Extract.PracticeEvolve.Legacy.Discriminator;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents
{
	internal class ContactAgent: Agent<Contact, Include_Any> // ContactEmailAddress & ContactPhoneNumber
	{
		public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
		public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
		{
			// The id is built with the email packet prefix in both branches, and each row yields
			// at most one packet under it.
			var Id = Frame.PrefixId<EmailAddressPacket>(Input.Id);
			var TargetEntityId = AgentExtensions.GetEntityId(Input.EntityId);
			var TargetEntityType = MigrationDbContextTables.ContactPacket;

			// A subject containing Email never falls through to the phone branch, so with email
			// inclusion off such a row yields nothing.
			if (Input.Subject.AsText().Contains(Email))
			{
				if (Include_ContactEmailAddress.IsEnabled())
				{
					var Location = AddressPacketLocations.Parse(Input.Subject);

					yield return new EmailAddressPacket()
					{
						Id = Id,
						Location = Location,
						IsPrimary = Input.IsPrimary,
						Value = Input.Value,
						Parent = PolymorphicIds.From(TargetEntityId, TargetEntityType),
						Created =
						{
							At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
							By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName)),
						},
						Updated =
						{
							At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
							By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName)),
						}
					}.CreateIfValid();
				}
			}
			else if (Include_ContactPhoneNumber.IsEnabled())
			{
				// Kind and location are both parsed from the same subject text of rows whose
				// subject lacks the Email marker.
				var Kind = PhoneAddressPacketKinds.Parse(Input.Subject);
				var Location = AddressPacketLocations.Parse(Input.Subject);

				yield return new PhoneAddressPacket()
				{
					Id = Id,
					Kind = Kind,
					Location = Location,
					IsPrimary = Input.IsPrimary,
					PhoneNumber = Input.Value,
					Parent = PolymorphicIds.From(TargetEntityId, TargetEntityType),
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName)),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName)),
					}
				}.CreateIfValid();
			}
		}
	}
}
