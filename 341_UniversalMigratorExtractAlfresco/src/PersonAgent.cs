/*
 * Turns each Alfresco person record from a user cache into migration packets: a user, a contact,
 * and child email, phone, social, postal and custom-field packets. Each packet kind has its own
 * include switch, and a disabled switch skips that block entirely. GetItemsAsync supplies the
 * records, and ConvertItemAsync yields zero or more packets for one record. Every child packet id
 * starts with the person id, and each child names that id, under the contact packet table, as its
 * parent.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Alfresco;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alfresco.Agents;

using RecordType = PersonJson;

/// <summary>
/// The RecordType alias makes PersonJson the record type that the base class hands to
/// ConvertItemAsync.
/// </summary>
internal class PersonAgent : Agent<RecordType, Include_Any> {

	/// <summary>
	/// Each required include setting is fixed at construction and gates exactly one block in
	/// ConvertItemAsync.
	/// </summary>
	public required Include_User Include_User { protected get; init; }
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	/// <summary>
	/// The cache is also the record source, because GetItemsAsync returns it directly as the stream
	/// of person records.
	/// </summary>
	public required Common.Alfresco.Caching.UserApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(RecordType Input, QueryExtractorInputContext InputContext, AgentContext Context) {

		// The user packet, the contact packet and the prefix of every child id all share this one
		// derived id.
		string PersonId = GetPersonId(Input.Id);
		// Children always name the contact packet table as their parent, even when only the user
		// packet is enabled.
		string PolymorphicParent = MigrationDbContextTables.ContactPacket;

		// User and contact packets go through Create and are always yielded when enabled, while
		// child packets go through CreateIfValid and can be dropped.
		if (Include_User.IsEnabled()) {
			Frame<UserPacket> Packet = new Frame<UserPacket>() {
				Original = {
					Status = Input.Enabled ? PacketStatus.Active : PacketStatus.Inactive,
					Id = PersonId,
					ReferenceCode = Input.Id ?? default!,
					FullName = Input.DisplayName ?? default!,
					FirstName = Input.FirstName ?? default!,
					LastName = Input.LastName ?? default!,
					UserName = Input.Id ?? default!,
					Email = Input.Email ?? default!,
					Phone = Input.Telephone ?? default!,
				},
				Source = {
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			};

			yield return Packet.Create();
		}

		if (Include_Contact.IsEnabled()) {
			Frame<ContactPacket> Packet = new Frame<ContactPacket>() {
				Original = {
					Status = Input.Enabled ? PacketStatus.Active : PacketStatus.Inactive,
					Id = PersonId,
					Kind = ContactPacketKind.Person,
					ReferenceCode = Input.Id ?? default!,
					FullName = Input.DisplayName ?? default!,
					FirstName = Input.FirstName ?? default!,
					LastName = Input.LastName ?? default!,
				},
				Source = {
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			};

			yield return Packet.Create();
		}

		if (Include_ContactEmailAddress.IsEnabled()) {
			// One row: the email gets component id "0", location Work and display order 1, so its
			// id is AggregateId(PersonId, "0").
			foreach ((string ComponentId, string Email, AddressPacketLocation Location, int DisplayOrder) in new (string, string, AddressPacketLocation, int)[] { (
				"0", Input.Email, AddressPacketLocation.Work, 1
			) }) {
				// When CreateIfValid returns null, the pattern match fails and nothing is yielded
				// for that row.
				if (new Frame<EmailAddressPacket>() {
					Original = {
						Id = Frame.AggregateId(PersonId, ComponentId),
						DisplayOrder = DisplayOrder,
						Location = Location,
						Value = Email ?? default!,
						Parent = PolymorphicIds.From(PersonId, PolymorphicParent),
					}
				}.CreateIfValid() is { } Packet) {
					yield return Packet;
				}
			}
		}

		if (Include_ContactPhoneNumber.IsEnabled()) {
			// Mobile gets component "0" and Telephone gets "1", which keeps their ids distinct.
			// Both rows carry display order 1, and Telephone also fills the user packet's Phone.
			foreach ((string ComponentId, string Phone, AddressPacketLocation Location, PhoneAddressPacketKind Kind, int DisplayOrder) in new (string, string, AddressPacketLocation, PhoneAddressPacketKind, int)[] {
				("0", Input.Mobile, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Voice, 1),
				("1", Input.Telephone, AddressPacketLocation.Work, PhoneAddressPacketKind.Voice, 1)
			}) {
				if (new Frame<PhoneAddressPacket>() {
					Original = {
						Id = Frame.AggregateId(PersonId, ComponentId),
						Kind = Kind,
						DisplayOrder = DisplayOrder,
						Location = Location,
						PhoneNumber = Phone ?? default!,
						Parent = PolymorphicIds.From(PersonId, PolymorphicParent),
					}
				}.CreateIfValid() is { } Packet) {
					yield return Packet;
				}
			}
		}

		if (Include_ContactSocialAddress.IsEnabled()) {
			// Display orders 1 to 3 follow the row order. Only Skype and Google map to named
			// platforms, and the instant message id falls back to the Other platform.
			foreach ((string ComponentId, string Value, string Platform, AddressPacketLocation Location, int DisplayOrder) in new (string, string, string, AddressPacketLocation, int)[] {
				("0", Input.SkypeId, SocialAddressPacketPlatforms.Skype, AddressPacketLocation.Other, 1),
				("1", Input.GoogleId, SocialAddressPacketPlatforms.Google, AddressPacketLocation.Other, 2),
				("2", Input.InstantMessageId, SocialAddressPacketPlatforms.Other, AddressPacketLocation.Other, 3)
			}) {
				if (new Frame<SocialAddressPacket>() {
					Original = {
						Id = Frame.AggregateId(PersonId, ComponentId),
						DisplayOrder = DisplayOrder,
						Location = Location,
						Alias = Value ?? default!,
						Platform = Platform,
						Parent = PolymorphicIds.From(PersonId, PolymorphicParent),
					}
				}.CreateIfValid() is { } Packet) {
					yield return Packet;
				}
			}
		}

		if (Include_ContactPostalAddress.IsEnabled()) {
			// Every address part is read through Company?, so when Company is null every part is
			// null.
			foreach ((string ComponentId, string? Street_1, string? Street_2, string? Street_3, string? PostCode, AddressPacketLocation Location, int DisplayOrder) in new (string, string?, string?, string?, string?, AddressPacketLocation, int)[] { (
				"0", Input.Company?.Address1, Input.Company?.Address2, Input.Company?.Address3, Input.Company?.PostCode, AddressPacketLocation.Work, 1
			) }) {
				// The three street lines are passed to WithStreets as one list, and the frame it
				// returns is then checked by CreateIfValid.
				if (PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>() {
					Original = {
						Id = Frame.AggregateId(PersonId, ComponentId),
						DisplayOrder = DisplayOrder,
						Location = Location,
						PostalCode = PostCode ?? default!,
						Parent = PolymorphicIds.From(PersonId, PolymorphicParent),
					}
				}, [Street_1 ?? default!, Street_2 ?? default!, Street_3 ?? default!]).CreateIfValid() is { } Packet) {
					yield return Packet;
				}
			}
		}

		// Employer and job title are stored as custom field values whose Id uses the field name
		// instead of a numeric component, for example PersonId with Employer_Name.
		if (Include_ContactCustomFieldValue.IsEnabled()) {
			// Either value can be null, for example when the person has no Company or no job
			// title.
			string? AddressOrganization = Input.Company?.Organization;
			string? AddressJobTitle = Input.JobTitle;
			foreach ((string CustomFieldName, string? Value) in new (string, string?)[] {
				(CustomFieldDefinitionPacketNames.Employer_Name, AddressOrganization),
				(CustomFieldDefinitionPacketNames.Job_Title, AddressJobTitle)
			}) {
				if (new Frame<CustomFieldValuePacket>() {
					Original = {
						Id = Frame.AggregateId(PersonId, CustomFieldName),
						Value = Value ?? default!,
						Parent = PolymorphicIds.From(PersonId, PolymorphicParent),
						CustomFieldDefinition = {
							Id = GetStaticCustomFieldDefinitionId(PolymorphicParent, CustomFieldName)
						}
					}
				}.CreateIfValid() is { } Packet) {
					yield return Packet;
				}
			}
		}

	}

	/// <summary>
	/// No query runs here, because the cache object itself is handed back as the record stream.
	/// </summary>
	protected override IAsyncEnumerable<RecordType> GetItemsAsync(CancellationToken Token) {
		return Cache;
	}


}
