/*
 * Turns each legacy address row into up to four contact packets (postal, phone, email and web),
 * each emitted only when its own include option is enabled. All packets from one row share the
 * same id, display order, subject, location and parent. The parent is found by looking up the
 * row's client or matter reference codes in the injected caches. The parent table is chosen by the
 * row's parent type.
 */
namespace UniversalMigrator.Extract.LandeTro.Agents;

using System.Collections.Immutable;
using Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

internal class AddressAgent : Agent<Address, Include_Any>
{
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

	public required ClientCache_ByReferenceCode Clients { protected get; init; }

	public required MatterCache_ByClientMatterReferenceCodes Matters { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Address Input, QueryExtractorInputContext InputContext)
	{
		// The same id is reused for every packet kind built from this row, so the packets are told
		// apart only by their type.
		string? packetId = GetAddressId(Input.Id);
		// Parent id and table stay empty when ParentType is neither Client nor Matter, and the
		// parent is then built from two empty strings.
		string parentId = string.Empty;
		string parentTable = string.Empty;

		if (Input.ParentType is AddressParentType.Client)
		{
			// Clients are looked up by reference code. If nothing matches, client is null and
			// GetClientId receives a null Id. Only the first match is used.
			var client = this.Clients.ByIds.TryGetValue(Input.Client_ReferenceCode)?.FirstOrDefault();

			parentId = GetClientId(client?.Id);
			parentTable = MigrationDbContextTables.ContactPacket;
		}
		else if (Input.ParentType is AddressParentType.Matter)
		{
			// Matters are keyed by the pair of client code and matter code, because a matter code
			// alone is looked up only within its client.
			var matter = this.Matters.ByIds.TryGetValue((Input.Client_ReferenceCode, Input.Matter_ReferenceCode))?.FirstOrDefault();

			parentId = GetMatterId(matter?.Id);
			parentTable = MigrationDbContextTables.MatterPacket;
		}

		// The location is parsed once from Type and shared by all four packet kinds.
		AddressPacketLocation packetLocation = AddressPacketLocations.Parse(Input.Type);

		if (this.Include_ContactPostalAddress.IsEnabled())
		{
			ImmutableArray<string> streets = Input.Address1_Lines;

			Frame<PostalAddressPacket> packet = new()
			{
				Original =
				{
					Id = packetId,
					DisplayOrder = Input.DisplayOrder,
					Subject = Input.Type,
					Location = packetLocation,

					AttentionTo = Input.Address1_AttentionTo,
					City = Input.Address1_City,
					Region = Input.Address1_Region,
					PostalCode = Input.Address1_PostalCode,

					Parent = PolymorphicIds.From(parentId, parentTable),
				}
			};

			// Street lines are attached through WithStreets after the frame is built and before
			// the validity check.
			yield return PostalAddressPackets.WithStreets(packet, streets).CreateIfValid();
		}

		if (this.Include_ContactPhoneNumber.IsEnabled())
		{
			Frame<PhoneAddressPacket> packet = new()
			{
				Original =
				{
					Id = packetId,
					Kind = PhoneAddressPacketKinds.Parse(Input.Type, Default: PhoneAddressPacketKind.Phone),
					DisplayOrder = Input.DisplayOrder,
					Subject = Input.Type,
					Location = packetLocation,

					PhoneNumber = Input.Phone_Number,
					Extension = Input.Phone_Extension,

					Parent = PolymorphicIds.From(parentId, parentTable),
				},
			};

			yield return packet.CreateIfValid();
		}

		if (this.Include_ContactEmailAddress.IsEnabled())
		{
			Frame<EmailAddressPacket> packet = new()
			{
				Original =
				{
					Id = packetId,
					DisplayOrder = Input.DisplayOrder,
					Subject = Input.Type,
					Location = packetLocation,

					Value = Input.Email,

					Parent = PolymorphicIds.From(parentId, parentTable),
				}
			};

			yield return packet.CreateIfValid();
		}

		if (this.Include_ContactWebAddress.IsEnabled())
		{
			Frame<WebAddressPacket> packet = new()
			{
				Original =
				{
					Id = packetId,
					DisplayOrder = Input.DisplayOrder,
					Subject = Input.Type,
					Location = packetLocation,

					Value = Input.Website,
					
					Parent = PolymorphicIds.From(parentId, parentTable),
				}
			};

			yield return packet.CreateIfValid();
		}
	}
}
