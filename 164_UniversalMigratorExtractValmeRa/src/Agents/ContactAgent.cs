/*
 * Turns each legacy contact, read from the injected contact cache, into a stream of migration
 * packets. These are the contact itself, up to six phone numbers, an email, a web address, two
 * postal addresses, a note and two category memberships. Each group of packets is emitted only
 * when its own include flag is enabled. Child packets point back to the contact through a
 * polymorphic parent or participant made from the contact id and the ContactPacket table.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class ContactAgent
	: Agent<
		Legacy.Contact,
		Include_Any
	>
{
	/// <summary>
	/// Each include flag gates one block in ConvertItemAsync; every check passes false as its
	/// second argument.
	/// </summary>
	public required Include_Contact
		Include_Contact
	{ protected get; init; }

	public required Include_ContactPhoneNumber
		Include_ContactPhoneNumber
	{ protected get; init; }

	public required Include_ContactEmailAddress
		Include_ContactEmailAddress
	{ protected get; init; }

	public required Include_ContactWebAddress
		Include_ContactWebAddress
	{ protected get; init; }

	public required Include_ContactPostalAddress
		Include_ContactPostalAddress
	{ protected get; init; }

	public required Include_ContactNote
		Include_ContactNote
	{ protected get; init; }

	public required Include_ContactCategoryParticipatingContact
		Include_ContactCategoryParticipatingContact
	{ protected get; init; }

	/// <summary>
	/// Lookup caches for the two category ids this contact joins: one keyed by the role subject,
	/// the other by the type subject.
	/// </summary>
	public required ContactCategory_RoleCache_BySubject
		ContactCategory_1
	{ protected get; init; }

	public required ContactCategory_TypeCache_BySubject
		ContactCategory_2
	{ protected get; init; }

	public required ContactCache
		Cache
	{ protected get; init; }

	/// <summary>
	/// Runs the blocks in a fixed order, so the contact packet comes ahead of any child packet for
	/// the same input. A block whose flag is off yields nothing.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		Legacy.Contact Input,
		QueryExtractorInputContext InputContext
	)
	{
		var contactId = GetContactId(Input.Id);
		var contactType = MigrationDbContextTables.ContactPacket;

		if (FlagOptions.IsEnabled(Include_Contact, false))
		{
			// A blank company name means a person, so "" gives Individual and any company name
			// gives Organization; FullName still takes the company name either way.
			var kind =
				Input.CompanyName.IsBlank()
				? ContactPacketKind.Individual
				: ContactPacketKind.Organization;

			var model = new Frame<ContactPacket>
			{
				Original =
				{
					Id = contactId,
					Kind = kind,
					FullName = Input.CompanyName,
					Prefix = Input.Prefix,
					FirstName = Input.FirstName,
					MiddleName = Input.MiddleName,
					LastName = Input.LastName,
					Title = Input.Title,
				},
			}
			.Create();

			yield return model;
		}

		// Every slot is yielded, including empty ones, with CreateIfValid left to judge each. Only
		// the two work lines carry an extension.
		if (FlagOptions.IsEnabled(Include_ContactPhoneNumber, false))
		{
			(
				string Value,
				string Extension,
				AddressPacketLocation Location,
				PhoneAddressPacketKind Kind,
				int Sequence
			)[] homePhones =
			{
				(Input.Phone_Home, null!, AddressPacketLocation.Home, PhoneAddressPacketKind.Phone, 1),
				(Input.Phone_HomeFax, null!, AddressPacketLocation.Home, PhoneAddressPacketKind.Fax, 2),
				(Input.Phone_Mobile, null!, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone, 3),
				(Input.Phone_Work1, Input.Phone_Work1Ext, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 4),
				(Input.Phone_Work2, Input.Phone_Work2Ext, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 5),
				(Input.Phone_WorkFax, null!, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 6),
			};

			foreach (var homePhone in homePhones)
			{
				var (phoneNumber, extension, location, kind, sequence) = homePhone;

				// The fixed sequence 1–6 gives each phone slot its own id under the same contact,
				// so home fax (2) and work fax (6) stay distinct.
				var id = Frame.PrefixId(contactId, sequence);

				var model = new Frame<PhoneAddressPacket>
				{
					Original =
					{
						Id = id,
						Kind = kind,
						Location = location,
						PhoneNumber = phoneNumber,
						Extension = extension,
						Parent = PolymorphicIds.From(contactId, contactType),
					},
				}
				.CreateIfValid();

				yield return model;
			}
		}

		if (FlagOptions.IsEnabled(Include_ContactEmailAddress, false))
		{
			// Email, web and note each use the bare contact id, since there is at most one of each
			// per contact.
			var model = new Frame<EmailAddressPacket>
			{
				Original =
				{
					Id = contactId,
					Value = Input.Email,
					Parent = PolymorphicIds.From(contactId, contactType),
				},
			}
			.CreateIfValid();

			yield return model;
		}

		if (FlagOptions.IsEnabled(Include_ContactWebAddress, false))
		{
			var model = new Frame<WebAddressPacket>
			{
				Original =
				{
					Id = contactId,
					Value = Input.Website,
					Parent = PolymorphicIds.From(contactId, contactType),
				},
			}
			.CreateIfValid();

			yield return model;
		}

		if (FlagOptions.IsEnabled(Include_ContactPostalAddress, false))
		{
			// UseAltAddress picks which address is primary, so exactly one of the pair has
			// IsPrimary set: false marks the main address primary, true marks the alternate.
			var mailAddresses = new[]
			{
				(
					Input.MainStreet1,
					Input.MainStreet2,
					Input.MainCity,
					Input.MainRegion,
					Input.MainPostalCode,
					Input.MainCountry,
					!Input.UseAltAddress,
					Sequence: 1
				),
				(
					Input.AltStreet1,
					Input.AltStreet2,
					Input.AltCity,
					Input.AltRegion,
					Input.AltPostalCode,
					Input.AltCountry,
					Input.UseAltAddress,
					Sequence: 2
				)
			};

			foreach (var mailAddress in mailAddresses)
			{
				var (
					street1,
					street2,
					city,
					region,
					postalCode,
					country,
					isPrimary,
					sequence
				) = mailAddress;

				// Sequence 1 is the main address and 2 the alternate, which keeps their ids apart.
				// The two street lines go through WithStreets rather than separate fields.
				var id = Frame.PrefixId(contactId, sequence);

				var model = new Frame<PostalAddressPacket>
				{
					Original =
					{
						Id = id,
						IsPrimary = isPrimary,
						City = city,
						Region = region,
						PostalCode = postalCode,
						Country = country,
						Parent = PolymorphicIds.From(contactId, contactType),
					},
				}
				.WithStreets(new[] { street1, street2 })
				.CreateIfValid();

				yield return model;
			}
		}

		if (FlagOptions.IsEnabled(Include_ContactNote, false))
		{
			var model = new Frame<NotePacket>
			{
				Original =
				{
					Id = contactId,
					Description = Input.Notes.FromText(),
					Parent = PolymorphicIds.From(contactId, contactType),
				},
			}
			.CreateIfValid();

			yield return model;
		}

		if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact, false))
		{
			// Each subject is resolved to a category id through its matching cache.
			var categories = new[]
			{
				GetContactCategoryId_Role_BySubject(ContactCategory_1, Input.ContactCategory_Role_Subject),
				GetContactCategoryId_Type_BySubject(ContactCategory_2, Input.ContactCategory_Type_Subject),
			};

			foreach (var category in categories)
			{
				// The category id comes first and the contact id second here, the reverse of the
				// phone and postal ids. This keys each membership by category and then by contact.
				var id = Frame.PrefixId(category, contactId);

				var model = new Frame<ContactCategoryParticipatingEntityPacket>
				{
					Original =
					{
						Id = id,
						ContactCategory = { Id = category },
						Participant =
						{
							Type = contactType,
							Id = contactId,
						},
					},
				}
				.CreateIfValid();

				yield return model;
			}
		}
	}

	/// <summary>
	/// Source items come straight from the contact cache.
	/// </summary>
	protected override IAsyncEnumerable<Legacy.Contact> GetItemsAsync(
		CancellationToken Token
	)
	{
		return Cache;
	}
}
