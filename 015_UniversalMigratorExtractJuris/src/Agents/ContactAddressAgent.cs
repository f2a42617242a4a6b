/*
 * Turns one legacy contact address row into phone, fax, postal and email packets, each group gated
 * by its own include flag. Every packet is parented to the contact, not to the address row,
 * through the contact id in the contact packet table. Ids all derive from one aggregate id per
 * address row, so the same row gives the same packet ids on each run. Each built frame goes
 * through CreateIfValid, and its result is yielded as is.
 */
namespace UniversalMigrator.Extract.Juris.Agents;

using Legacy = UniversalMigrator.Extract.Juris.Legacy;

internal class ContactAddressAgent : Agent<Legacy.ContactAddress, Include_Any>
{
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ContactAddress Input, QueryExtractorInputContext InputContext)
	{
		{
			// The id is built from the type name and the row id; the postal and email packets use
			// it as is, and phone packets append "phone" or "fax" to it.
			var idParent = Frame.AggregateId($"{nameof(Legacy.ContactAddress)}", $"{Input.Id}");
			// The contact id, not the address id, is what links every packet below to its owner.
			var idContact = $"{Input.ContactId}";
			var parentTable = MigrationDbContextTables.ContactPacket;
			var subject = Subjects.ContactAddress;

			if (FlagOptions.IsEnabled(this.Include_ContactPhoneNumber))
			{
				// The loop yields whatever CreateIfValid returns for each entry, so the phone flag
				// always gives two results per row, with ids from (idParent, "phone") and
				// (idParent, "fax").
				var packets = new[]
				{
					(x: "phone", packetPlace: AddressPacketLocation.Work, kind: PhoneAddressPacketKind.Other, value: Input.Phone),
					(x: "fax", packetPlace: AddressPacketLocation.Work, kind: PhoneAddressPacketKind.Fax, value: Input.Fax),
				};

				foreach (var (x, packetPlace, kind, value) in packets)
				{
					var phoneAddressPacket =
						new Frame<PhoneAddressPacket>
						{
							Original =
							{
								Id = Frame.AggregateId(idParent, x),
								Kind = kind,
								Subject = subject,
								Location = packetPlace,
								PhoneNumber = value,
								Parent = PolymorphicIds.From(idContact, parentTable),
							}
						}.CreateIfValid();

					yield return phoneAddressPacket;
				}
			}

			if (FlagOptions.IsEnabled(this.Include_ContactPostalAddress))
			{
				// The address text is split into lines with empty entries removed, and WithStreets
				// takes those lines as the street parts; for example, a blank line between "1 Main
				// St" and "Suite 2" leaves two street lines.
				var postalAddressPacket =
					PostalAddressPackets.WithStreets
					(
						new Frame<PostalAddressPacket>
						{
							Original =
							{
								Id = idParent,
								Subject = subject,
								Location = AddressPacketLocation.Full,
								AttentionTo = Input.Nickname,
								City = Input.City,
								Region = Input.State,
								PostalCode = Input.Zip,
								Country = Input.Country,
								Parent = PolymorphicIds.From(idContact, parentTable),
							}
						},
						Input.Address.SplitLine(StringSplitOptions.RemoveEmptyEntries)
					).CreateIfValid();

				yield return postalAddressPacket;
			}

			if (FlagOptions.IsEnabled(this.Include_ContactEmailAddress))
			{
				// The email packet shares idParent with the postal packet; they are different
				// packet types.
				var emailAddressPacket =
					new Frame<EmailAddressPacket>
					{
						Original =
						{
							Id = idParent,
							Subject = subject,
							Location = AddressPacketLocation.Full,
							Value = Input.Email,
							Parent = PolymorphicIds.From(idContact, parentTable),
						}
					}.CreateIfValid();

				yield return emailAddressPacket;
			}
		}
	}
}
