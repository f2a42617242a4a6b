using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.EvlaVel.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.EvlaVel.Agents;

/// <summary>
/// Converts one matter participating child contact into a set of contact-related packets, each
/// emitted only when its matching include switch is enabled.
/// </summary>
internal class MatterParticipatingChildContactAgent : Agent<MatterParticipatingChildContact, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }

	/// <summary>
	/// Every packet produced below is keyed off ParticipantContactId, so the contact, its relation,
	/// addresses, phones and note all share one contact id as their own id or parent.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingChildContact Input, QueryExtractorInputContext InputContext)
	{
		var ParticipantContactId = MatterParticipatingChildContactId(Input.Id);

		var ParticipantContactPacketType = MigrationDbContextTables.ContactPacket;
		// pPary identifies the participating contact this child contact belongs to, and is used
		// only as the parent side of the relation packet.
		var pPary = MatterParticipatingContactId(Input.MatterParticipatingContactId);


		if (Include_Contact.IsEnabled())
		{
			// Splits the single FullName into kind and name parts, so the contact packet carries
			// both the raw full name and the parsed pieces.
			ContactPacket.ParseName(Input.FullName
				, out var Kind
				, out var Prefix
				, out var FirstName
				, out var MiddleName
				, out var LastName
				, out var Suffix);
			// The contact packet is built with Create rather than CreateIfValid, unlike every
			// other packet in this method.
			var o = FrameExtensions.Create(new Frame<ContactPacket>
			{
				Original =
				{
					Id = ParticipantContactId,
					Kind = Kind,
					FullName = Input.FullName,
					Prefix = Prefix,
					FirstName = FirstName,
					MiddleName = MiddleName,
					LastName = LastName,
					Suffix = Suffix,
				}
			});
			yield return o;
		}
		if (Include_ContactRelatedContact.IsEnabled())
		{
			// Links the participating contact as Employer (parent) to this child contact as
			// Employee (child).
			var p = new Frame<ContactRelatedEntityPacket>
			{
				Original =
				{
					Id = ParticipantContactId,
					Parent =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id=pPary,
						Kind = ContactRelatedEntityPacketKind.Employer
					},
					Child =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id = ParticipantContactId,
						Kind = ContactRelatedEntityPacketKind.Employee,

						Role = new[] { Input.Role, Input.Title }.WhereIsNotBlank().Coalesce()
					}
				}
			}.CreateIfValid();
			yield return p;
		}
		if (Include_ContactPostalAddress.IsEnabled())
		{
			// The address is grouped case-insensitively and blank addresses are filtered out, so
			// this yields no group when PostalAddress is blank and otherwise exactly one.
			var fff = new[]
			{
				( Key: Input.PostalAddress, Value: Primary ),
			}.GroupBy(x => x.Key, StringComparer.InvariantCultureIgnoreCase).Where(x => x.Key.IsNotBlank()).ToList();
			foreach (var y in fff)
			{
				var Key = y.Key;
				// The group's Value becomes the id suffix, so the address id combines the contact
				// id with that key.
				var AddressPacketId = y.Select(x => x.Value).Coalesce();

				var p = new Frame<PostalAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(ParticipantContactId, AddressPacketId),
						Location = AddressPacketLocation.Work,
						Parent = PolymorphicIds.From(ParticipantContactId, ParticipantContactPacketType)
					}
				}.WithStreets([Key]).CreateIfValid();
				yield return p;
			}
		}
		if (Include_ContactEmailAddress.IsEnabled())
		{
			var ggg = new[]
			{
				( Key: Primary, Value: Input.Email ),
			};

			// The email value is not blank-checked here; whether a packet is produced for it is
			// left to CreateIfValid.
			foreach ((var Key, var Value) in ggg)
			{
				var p = new Frame<EmailAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(ParticipantContactId, Key),
						Location = AddressPacketLocation.Work,
						Value = Value,

						Parent = PolymorphicIds.From(ParticipantContactId, ParticipantContactPacketType),
					}
				}.CreateIfValid();
				yield return p;
			}
		}
		if (Include_ContactPhoneNumber.IsEnabled())
		{
			// Three fixed phone slots, each with its own location and kind; only the main number
			// is marked primary, and a cell number is filed under the Mobile location.
			var o = new[]
			{
				( Key: Main, Value: Input.Phone_Main, Location: AddressPacketLocation.Work, Kind: PhoneAddressPacketKind.Telephone, IsPrimary: true ),
				( Key: Mobile, Value: Input.Phone_Cell, Location: AddressPacketLocation.Mobile, Kind: PhoneAddressPacketKind.Telephone, IsPrimary: false ),
				( Key: Fax, Value: Input.Phone_Fax, Location: AddressPacketLocation.Work, Kind: PhoneAddressPacketKind.Fax, IsPrimary: false ),
			};

			foreach ((var Key, var Value, var Location, var Kind, var IsPrimary) in o)
			{
				var p = new Frame<PhoneAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(ParticipantContactId, Key),
						Kind = Kind,
						Location = Location,
						IsPrimary = IsPrimary,
						PhoneNumber = Value,

						Parent = PolymorphicIds.From(ParticipantContactId, ParticipantContactPacketType),
					}
				}.CreateIfValid();
				yield return p;
			}
		}
		if (Include_ContactNote.IsEnabled())
		{
			// Miscellaneous Notes
			{
				var o = new[]
				{
					( Key: Primary, Value: Input.Notes ),
				};

				foreach ((var Key, var Value) in o)
				{
					// The notes text becomes the note description, parented to the contact like
					// the address, email and phone packets.
					var p = new Frame<NotePacket>
					{
						Original =
						{
							Id = Frame.AggregateId(ParticipantContactId, Key),

							Description = TextMember.FromText(Value),
							Parent = PolymorphicIds.From(ParticipantContactId, ParticipantContactPacketType)
						}
					}.CreateIfValid();
					yield return p;
				}
			}
		}
	}
}
