/*
 * Turns each cached client contact into up to four storage packets: a contact packet, a phone
 * packet for the main number, one for the fax, and one postal address packet. Each group is
 * emitted only when its include setting is enabled, and the settings are checked independently.
 * The phone and postal packets share the contact's Id and point back to it through a parent link
 * on the contact packet table. Records come from the client contact cache, and ConvertItemAsync
 * yields packets lazily per record.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Storage;

#endregion
#pragma warning disable VSTHRD103 // Call async methods when in an async method

namespace UniversalMigrator.Extract.Elite.Agents;

internal class ClientContactAgent : Agent<ClientContact, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required ClientContactCache ClientContacts { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientContact Input,
		QueryExtractorInputContext InputContext)
	{
		// Computed once so the contact packet, the phone packet ids and the postal packet all
		// derive from the same key.
		var Id = GetClientContactId(Input.Id);
		var ParentPacketTable = MigrationDbContextTables.ContactPacket;
		var FullName = Input.Name1;

		if (Include_Contact.IsEnabled())
		{
			// Splits the single Name1 value into kind and name parts; FullName is kept unsplit on
			// the packet as well.
			Storage.ContactPacket.ParseName(FullName, out var ContactKind, out var Prefix, out var FirstName,
				out var MiddleName, out var LastName, out var Suffix);

			var ContactPacket = new Frame<Storage.ContactPacket>
			{
				Original =
				{
					Id = Id,
					Kind = ContactKind,
					ReferenceCode = Input.DisplayNumber,
					FullName = FullName,
					Prefix = Prefix,
					FirstName = FirstName,
					MiddleName = MiddleName,
					LastName = LastName,
					Suffix = Suffix,
					Created =
					{
						At = Input.Created_At,
						By = PolymorphicIds.FromUser(Input.Created_By)
					},
					Updated =
					{
						At = Input.Updated_At,
						By = PolymorphicIds.FromUser(Input.Updated_By)
					}
				}
			}.Create();
			yield return ContactPacket;
		}

		if (Include_ContactPhoneNumber.IsEnabled())
		{
			(string Prefix, AddressPacketLocation Location, PhoneAddressPacketKind Kind, string Number)[] PhoneNumbers =
			[
				(nameof(ClientContact.Phone_Main), AddressPacketLocation.Work,
					PhoneAddressPacketKind.Telephone,
					ClientContactAgent.GetPhoneNumber(Input.Phone_Prefix, Input.Phone_Main)),
				(nameof(ClientContact.Phone_Fax), AddressPacketLocation.Home,
					PhoneAddressPacketKind.FaxMachine, Input.Phone_Fax)
			];

			foreach (var (Prefix, Location, Kind, Number) in PhoneNumbers)
			{
				var ContactPhoneNumberPacket = new Frame<PhoneAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, Prefix),
						Kind = Kind,
						Location = Location,
						PhoneNumber = Number,
						Parent = PolymorphicIds.From(Id, ParentPacketTable)
					}
				}.CreateIfValid();
				yield return ContactPhoneNumberPacket;
			}
		}

		if (Include_ContactPostalAddress.IsEnabled())
		{
			// Copied to a list so the filters below can reassign it without re-reading
			// Input.Address.
			var StreetsRaw = Input.Address.ToList();
			// Filter unhelpful data
			StreetsRaw = StreetsRaw.Where(x =>
				!x.AsText().Equals(FullName)).ToList();
			var AddressParts = new[] { Input.Address_City, Input.Address_PostalCode, Input.Address_Region }
				.WhereIsNotBlank().ToList();
			// Drops a street line that already holds every non-blank city, postal code and region
			// part. For example, with City "Leeds", PostalCode "LS1" and a blank region, "Leeds
			// LS1" is dropped and "1 High St" kept. The IsEmpty check matters because All on an
			// empty list is true and would otherwise drop every line.
			StreetsRaw = StreetsRaw.Where(x =>
				AddressParts.IsEmpty() ||
				!AddressParts.All(y => x.AsText().Contains(y))).ToList();

			var ContactPostalAddressPacket = new Frame<PostalAddressPacket>
			{
				Original =
				{
					Id = Id,
					Location = AddressPacketLocation.Home,
					City = Input.Address_City,
					Region = Input.Address_Region,
					PostalCode = Input.Address_PostalCode,
					Country = Input.Address_Country,
					Parent = PolymorphicIds.From(Id, ParentPacketTable)
				}
			}.WithStreets(StreetsRaw).CreateIfValid();
			yield return ContactPostalAddressPacket;
		}
	}

	/// <summary>
	/// Avoids doubling the prefix: when Number already starts with Prefix, ignoring case,
	/// AddressPacket.LocationPrefix is used in its place. Blank parts are removed before joining
	/// with a space, so a null prefix yields just the number, and "+1" with "555 1234" yields "+1
	/// 555 1234".
	/// </summary>
	protected static string GetPhoneNumber(string? Prefix, string Number)
	{
		var Prefix2 = Prefix.IsNotBlank() && Number.StartsWith(Prefix, StringComparison.InvariantCultureIgnoreCase)
			? AddressPacket.LocationPrefix
			: Prefix;
		return new[] { Prefix2, Number }.WhereIsNotBlank().JoinSpace();
	}

	protected override IAsyncEnumerable<ClientContact> GetItemsAsync(CancellationToken Token)
	{
		return ClientContacts.SafeValues.ToAsyncEnumerable();
	}
}
