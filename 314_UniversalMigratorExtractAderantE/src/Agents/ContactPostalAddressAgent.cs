/*
 * Turns each cached contact address into at most one postal address packet, attached to its
 * contact packet. Items come straight from the address cache. The address type cache supplies a
 * readable subject, and the packet's location is parsed from that subject.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

class ContactPostalAddressAgent : Agent<ContactAddress, Include_Any>
{
	#region Options

	required public Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

	#endregion

	#region Dependencies

	required public ContactAddressCache Cache { protected get; init; }
	required public ContactAddressTypeCache AddressTypes { protected get; init; }

	#endregion

	#region Initialization

	#endregion

	#region Implementation

	/// <summary>
	/// Yields nothing when the option is off. Otherwise it yields one frame per address, passed
	/// through CreateIfValid.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactAddress Input, QueryExtractorInputContext InputContext)
	{
		var ParentId = $"{Input.Contact_Id}";
		var ParentTable = MigrationDbContextTables.ContactPacket;
		var SourceId = $"{Input.Id}";

		if (Include_ContactPostalAddress.IsEnabled())
		{
			// The subject starts as the raw type id. It is replaced by the type's Subject only
			// when the type is found and that Subject is not blank.
			var Subject = Input.AddressType_Id;

			var Type = AddressTypes.ById.TryGetValue(Input.AddressType_Id);

			if (Type?.Subject is String OtherType && OtherType.IsNotBlank())
				Subject = OtherType;

			var Location = AddressPacketLocations.Parse(Subject);

			var Frame = new Frame<PostalAddressPacket>
			{
				Original =
				{
					Id = SourceId,
					Subject = Subject,
					Location = Location,
					AttentionTo = Input.AttentionTo,
					City = Input.City,
					Region = Input.Region,
					PostalCode = Input.PostalCode,
					Country = Input.Country,
					Parent = PolymorphicIds.From(ParentId, ParentTable),
					Updated =
					{
						At = Input.Updated_At
					}
				}
			};

			// All four street lines are passed in order as they are, and the frame returned by
			// WithStreets is the one kept.
			Frame = Frame.WithStreets([Input.Street1, Input.Street2, Input.Street3, Input.Street4]);

			yield return Frame.CreateIfValid();
		}
	}

	protected override IAsyncEnumerable<ContactAddress> GetItemsAsync(CancellationToken Token = default)
	{
		return Cache;
	}

	#endregion
}
