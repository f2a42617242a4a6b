/*
 * Converts each legacy postal address row into a postal address packet frame, but only while the
 * contact postal address include is enabled; otherwise the item yields nothing. Country and
 * address type come from injected caches, and the root id is used when a lookup misses. The type's
 * subject also sets the packet's location.
 */
namespace UniversalMigrator.Extract.TeamConnect.Agents
{
	using Legacy;
	using Storage;

	internal class AddressPostalAgent : Agent<AddressPostal, Include_Any>
	{
		public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

		public required CountryPresetCache Countries { protected get; init; }

		public required AddressPostalTypeCache Types { protected get; init; }

		public required ContactCache Contacts { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(AddressPostal Input, QueryExtractorInputContext InputContext)
		{
			string id = GetPostalAddressId(Input.Id);

			if (Include_ContactPostalAddress.IsEnabled())
			{
				// If the country cache is unloaded or lacks this id, the country falls back to
				// Constants.RootId.
				string country = Countries.ById?.TryGetValue(Input.Country_Id)?.Subject ?? Constants.RootId;
				string? jobTitle = Constants.RootId;
				long? displayOrder = default;

				// When the type lookup fails, the subject stays at the root id and the display
				// order stays null.
				if (Types.ById?.TryGetValue(Input.Type_Id) is { } addressType)
				{
					jobTitle = addressType.Subject;
					displayOrder = addressType?.DisplayOrder;
				}

				var location = AddressPacketLocations.Parse(jobTitle);

				// The address is primary when its id equals the contact's default address id; a
				// missing contact compares against 0.
				var isPrimary = Input.Id == (Contacts.ById?.TryGetValue(Input.Contact_Id)?.Default_Address_Id ?? 0);

				var sourceContext = new Frame<PostalAddressPacket>
				{
					Original =
					{
						Id = id,
						DisplayOrder = displayOrder,
						Subject = jobTitle,
						Location = location,
						IsPrimary = isPrimary,
						City = Input.City,
						Region = Input.Region,
						PostalCode = Input.PostalCode,
						County = Input.County,
						Country = country,
						Parent = PolymorphicIds.FromContact(GetContactId(Input.Contact_Id)),
					},
					Source =
					{
						Content = SerializeToString(Input),
					},
				};

				// Only Street_1 is passed as a street line.
				var targetContext = sourceContext.WithStreets([Input.Street_1]);

				yield return targetContext.CreateIfValid();
			}
		}
	}
}
