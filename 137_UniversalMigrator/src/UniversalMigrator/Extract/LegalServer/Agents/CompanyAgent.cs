/*
 * Turns cached company records into a company-kind contact packet plus child packets for phone,
 * fax, postal address, website and two custom field values. GetItemsAsync hands back the cached
 * query as the item stream, and ConvertItemAsync yields frames for one record at a time. Each
 * packet kind is checked against its own include switch, independently of the others, so children
 * can be emitted even when the contact packet itself is switched off. Every child points back to
 * the company through the same id and the contact packet table, and builds its own id from that
 * company id plus a fixed label.
 */
using Framework.Application;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LegalServer;
using UniversalMigrator.Common.LegalServer.Agents;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Interface;
using UniversalMigrator.Storage.Query;

namespace UniversalMigrator.Extract.LegalServer.Agents;

internal class CompanyAgent : Agent<CompanyJson, Include_Any>
{
	/// <summary>
	/// Controls the output of contact packets.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }

	/// <summary>
	/// Controls the output of contact phone number packets.
	/// </summary>
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

	/// <summary>
	/// Controls the output of contact postal address packets.
	/// </summary>
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

	/// <summary>
	/// Controls the output of contact web address packets.
	/// </summary>
	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

	/// <summary>
	/// Controls the output of contact custom field value packets.
	/// </summary>
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	/// <summary>
	/// Cached collection of api company records.
	/// </summary>
	public required CompanyApiQuery Cache { protected get; init; }

	/// <inheritdoc />
	protected override async IAsyncEnumerable<object> ConvertItemAsync(CompanyJson Input, AgentContext InputContext)
	{
		// Identifier.

		var id = GetCompanyId(Input.Uuid);

		// Transform.

		var parentTable = MigrationDbContextTables.ContactPacket;

		if (Include_Contact.IsEnabled())
		{
			// Inactive companies still produce a packet, but with Archived status instead of Active;
			// the contact packet is created unconditionally, while every child packet below uses
			// CreateIfValid.
			yield return new Frame<ContactPacket>
			{
				Original =
				{
					Status = Input.Active ? PacketStatus.Active : PacketStatus.Archived,
					Id = id,
					Kind = ContactPacketKind.Company,
					DisplayOrder = Input.Id,
					ReferenceCode = Input.Abbreviation ?? "",
					FullName = Input.Name ?? "",
					Created = { At = Input.Date_Org_Entered?.WithOffset() },
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				}
			}.Create();
		}

		//
		// Child packets.
		//

		if (Include_ContactPhoneNumber.IsEnabled())
		{
			// Phone and fax both come from the company record; the labels "primary" and "fax" keep
			// their aggregated ids distinct under one company.
			var items = new (string PacketId, string? PhoneNumber, AddressPacketLocation PhoneLocation, PhoneAddressPacketKind PhoneKind)[]
			{
				("primary", Input.Phone, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone),
				("fax", Input.Fax, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax),
			};

			// Both tuples are always yielded here; a missing number becomes an empty string and is
			// left to CreateIfValid.
			foreach (var item in items)
			{
				yield return new Frame<PhoneAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(id, item.PacketId),
						Kind = item.PhoneKind,
						Location = item.PhoneLocation,
						PhoneNumber = item.PhoneNumber ?? "",
						Parent = PolymorphicIds.From(id, parentTable),
					},
				}.CreateIfValid();
			}
		}

		// Only one postal address exists per company, stored under the "primary" label.
		if (Include_ContactPostalAddress.IsEnabled())
		{
			var items = new (string PacketId, string? Street1, string? Street2, string? City, string? Region, string? PostalCode, AddressPacketLocation Location)[]
			{
				("primary", Input.Street, Input.Street_2, Input.City, Input.State, Input.Zip, AddressPacketLocation.Work),
			};

			foreach (var item in items)
			{
				// Street and Street_2 are passed together through WithStreets rather than set in
				// Original, with nulls turned into empty strings.
				yield return new Frame<PostalAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(id, item.PacketId),
						Location = item.Location,
						City = item.City ?? "",
						Region = item.Region ?? "",
						PostalCode = item.PostalCode ?? "",
						Parent = PolymorphicIds.From(id, parentTable),
					},
				}.WithStreets([item.Street1 ?? "", item.Street2 ?? ""]).CreateIfValid();
			}
		}

		// The website becomes a single Work web address, again labelled "primary".
		if (Include_ContactWebAddress.IsEnabled())
		{
			var items = new (string PacketId, string? Value, AddressPacketLocation Location)[]
			{
				("primary", Input.Website, AddressPacketLocation.Work),
			};

			foreach (var item in items)
			{
				yield return new Frame<WebAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(id, item.PacketId),
						Location = item.Location,
						Value = item.Value ?? "",
						Parent = PolymorphicIds.From(id, parentTable),
					}
				}.CreateIfValid();
			}
		}

		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// The special note is Active while the external unique id is stored Archived.
			var items = new (string FieldId, string? Value, PacketStatus Status)[]
			{
				(CustomFieldDefinitionPacketNames.Special_Note, Input.Description, PacketStatus.Active),
				(CustomFieldDefinitionPacketNames.External_Id, Input.External_Unique_Id, PacketStatus.Archived),
			};

			foreach (var item in items)
			{
				// The definition id is built from the table and field id alone, without the
				// company id, so every company's value references the same shared definition,
				// while the value id itself is per company.
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Status = item.Status,
						Id = Frame.AggregateId(id, item.FieldId),
						Value = item.Value ?? "",
						Parent = PolymorphicIds.From(id, parentTable),
						CustomFieldDefinition = { Id = Frame.AggregateId(parentTable, item.FieldId) },
					}
				}.CreateIfValid();
			}
		}
	}

	/// <summary>
	/// Returns the cached query directly; the cancellation token is not passed on to it.
	/// </summary>
	protected override IAsyncEnumerable<CompanyJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
