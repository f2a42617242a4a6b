/*
 * Turns each cached MerusCase contact item into a stream of migration packets. GetItemsAsync hands
 * the cache over as the item source, and ConvertItemAsync expands one item into frames for the
 * contact and for its phones, emails, postal addresses, website, social handles, note, employer
 * link and category membership. Each of these sections runs only when its own include option is
 * enabled, and an unset option counts as disabled. Every child packet points back to the contact
 * through the contact's id and the ContactPacket table. Subclasses pick the concrete cache and
 * decide the contact kind through GetContactType.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

/// <summary>
/// TCache is limited to a long-keyed contact cache, which GetItemsAsync returns directly as the
/// asynchronous item sequence.
/// </summary>
internal abstract class ContactAgent<TCache> : Agent<ContactItemJson, Include_Any>
	where TCache : DictionaryApiCache<long, ContactItemJson>
{
	/// <summary>
	/// Each required include option gates one section of ConvertItemAsync. The getters are
	/// protected, so the options are set at construction and read only from this class and its
	/// subclasses.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }

	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	
	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
	
	public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }
	
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
	
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
	
	public required TCache Cache { protected get; init; }
	
	/// <summary>
	/// Sections run in a fixed order with the contact first. Each sits in its own block so that
	/// every section can declare its own ok flag.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactItemJson Header, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		var Contact = Header.Contact;

		// A null Contact gives an empty id here. The later sections still run and attach their
		// packets to that empty parent id.
		var PacketId = $"{Contact?.Id}";

		var ParentType = MigrationDbContextTables.ContactPacket;

		{
			var ok = FlagOptions.IsEnabled(Include_Contact, false);
			
			if (ok && Contact is not null)
			{
				// The outer list keeps whichever is non-blank of Name and the space-joined first,
				// middle and last names, and Coalesce reduces it to one value. For example, a
				// blank Name with parts "Ann", null and "Lee" leaves the single candidate "Ann
				// Lee".
				var FullName = new[]
				{
					Contact.Name,
					new[]
					{
						Contact.First_Name,
						Contact.Middle_Name,
						Contact.Last_Name
					}.WhereIsNotBlank().JoinSpace()
				}.WhereIsNotBlank().Coalesce();

				// The contact frame uses Create rather than CreateIfValid, and its source content
				// is the whole serialized header, not just the contact.
				yield return new Frame<ContactPacket>
				{
					Original =
					{
						Status = (Contact.Deleted ? PacketStatus.Deleted : PacketStatus.Active),
						Id = PacketId,
						Kind = GetContactType(Header),
						FullName = FullName,
						Prefix = Contact.Title.Coalesce(),
						FirstName = Contact.First_Name.Coalesce(),
						MiddleName = Contact.Middle_Name.Coalesce(),
						LastName = Contact.Last_Name.Coalesce(),
						Suffix = Contact.Suffix.Coalesce(),
						Created =
						{
							At = MerusDate(Contact.Created),
							By = PolymorphicIds.FromUser($"{Contact.Created_By}"),
						},
						Updated =
						{
							At = MerusDate(Contact.Modified),
							By = PolymorphicIds.FromUser(Contact.Modified_By ?? ""),
						},
					},
					Source =
					{
						Content = Header.Serialize()
					},
				}.Create();
			}
		}

		{
			var ok = FlagOptions.IsEnabled(Include_ContactPhoneNumber, false);
			
			if (ok)
			{
				foreach (var el1 in Header.Phone.EmptyIfNull())
				{
					// The same label text feeds both the location and the phone kind, so one label
					// such as a work number can set both.
					var Location = AddressPacketLocations.Parse(el1.Label);
					var PhoneType = PhoneAddressPacketKinds.Parse(el1.Label);
					
					// Any non-zero Is_Primary counts as primary, and missing digits become an
					// empty number for CreateIfValid to judge.
					yield return new Frame<PhoneAddressPacket>
					{
						Original =
						{
							Id = $"{el1.Id}",
							Kind = PhoneType,
							Subject = el1.Label.Coalesce(),
							Location = Location,
							IsPrimary = el1.Is_Primary != 0,
							PhoneNumber = el1.Digits ?? "",
							Parent = PolymorphicIds.From(PacketId, ParentType),
						},
						Source =
						{
							Content = el1.Serialize()
						},
					}.CreateIfValid();
				}
			}
		}

		{
			var ok = FlagOptions.IsEnabled(Include_ContactEmailAddress, false);
			
			if (ok)
			{
				foreach (var el1 in Header.Email.EmptyIfNull())
				{
					yield return new Frame<EmailAddressPacket>
					{
						Original =
						{
							Id = $"{el1.Id}",
							IsPrimary = el1.Is_Primary != 0,
							Value = el1.Email_Address ?? "",
							Parent = PolymorphicIds.From(PacketId, ParentType),
						},
						Source =
						{
							Content = el1.Serialize()
						},
					}.CreateIfValid();
				}
			}
		}

		{
			var ok = FlagOptions.IsEnabled(Include_ContactPostalAddress, false);
			
			if (ok)
			{
				// Postal packets leave Location at its default, and the two street fields go in
				// through WithStreets rather than the initializer.
				foreach (var el1 in Header.Address.EmptyIfNull())
				{
					yield return new Frame<PostalAddressPacket>
					{
						Original =
						{
							Id = $"{el1.Id}",
							Subject = el1.Label.Coalesce(),
							Location = default,
							IsPrimary = el1.Is_Primary != 0,
							City = el1.City.Coalesce(),
							Region = el1.State.Coalesce(),
							PostalCode = el1.Zip.Coalesce(),
							Country = el1.Country.Coalesce(),
							Parent = PolymorphicIds.From(PacketId, ParentType),
						},
						Source =
						{
							Content = el1.Serialize()
						},
					}
					.WithStreets([
						el1.Street_1.Coalesce(),
						el1.Street_2.Coalesce()
					])
					.CreateIfValid();
				}
			}
		}

		{
			var ok = FlagOptions.IsEnabled(Include_ContactWebAddress, false);
			
			if (ok)
			{
				// At most one website exists per contact, so this packet reuses the contact's id.
				// A missing website yields an empty value.
				yield return new Frame<WebAddressPacket>
				{
					Original =
					{
						Id = PacketId,
						Value = Contact?.Website ?? "",
						Parent = PolymorphicIds.From(PacketId, ParentType),
					},
				}.CreateIfValid();
			}
		}

		{
			var ok = FlagOptions.IsEnabled(Include_ContactSocialAddress, false);
			
			if (ok)
			{
				// Only platforms with a non-blank handle are kept. A contact with just a LinkedIn
				// handle therefore yields one social packet.
				var el1 = new[]
				{
					(SocialAddressPacketPlatforms.Facebook, Contact?.Facebook_Handle),
					(SocialAddressPacketPlatforms.LinkedIn, Contact?.Linkedin_Handle),
					(SocialAddressPacketPlatforms.X, Contact?.Twitter_Handle)
				}.Where(x => x.Item2.IsNotBlank())
				.ToArray();
				
				foreach (var (Platform, Alias) in el1)
				{
					yield return new Frame<SocialAddressPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(PacketId, Platform),
							Alias = Alias.Coalesce(),
							Platform = Platform.Coalesce(),
							Parent = PolymorphicIds.From(PacketId, ParentType),
						},
					}.CreateIfValid();
				}
			}
		}

		{
			var ok = FlagOptions.IsEnabled(Include_ContactNote, false);
			
			if (ok)
			{
				yield return new Frame<NotePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(PacketId, nameof(Header)),
						Description = TextMember.FromText(Contact?.Comments)!,
						Parent = PolymorphicIds.From(PacketId, ParentType),
					},
				}.CreateIfValid();
			}
		}

		{
			var ok = FlagOptions.IsEnabled(Include_ContactRelatedContact, false);
			
			if (ok)
			{
				var Parent_Id = $"{Contact?.Parent_Id}";

				// A parent id of 0 means no employer and is cleared to empty. A null parent id
				// already becomes empty through the interpolation.
				if (Parent_Id == "0")
				{
					Parent_Id = "";
				}

				// The link treats the contact as the Employee child of the contact named by
				// Parent_Id, which is the Employer.
				yield return new Frame<ContactRelatedEntityPacket>
				{
					Original =
					{
						Id = PacketId,
						Parent =
						{
							Type = MigrationDbContextTables.ContactPacket,
							Id = Parent_Id,
							Kind = ContactRelatedEntityPacketKind.Employer,
						},
						Child =
						{
							Type = MigrationDbContextTables.ContactPacket,
							Id = PacketId,
							Kind = ContactRelatedEntityPacketKind.Employee,
						},
					},
				}.CreateIfValid();
			}
		}

		{
			var ok = FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact, false);
			
			if (ok)
			{
				// The category id comes from People_Type_Id through GetPeopleTypeId, and the
				// contact itself is recorded as the participant.
				yield return new Frame<ContactCategoryParticipatingEntityPacket>
				{
					Original =
					{
						Id = PacketId,
						ContactCategory =
						{
							Id = GetPeopleTypeId(Contact?.People_Type_Id),
						},
						Participant =
						{
							Type = MigrationDbContextTables.ContactPacket,
							Id = PacketId,
						},
					},
				}.CreateIfValid();
			}
		}
	}

	protected override IAsyncEnumerable<ContactItemJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}

	/// <summary>
	/// Subclasses decide the contact kind for each item, which fills the Kind of the contact
	/// packet.
	/// </summary>
	protected abstract ContactPacketKind GetContactType(ContactItemJson Input);
}
