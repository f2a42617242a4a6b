/*
 * Converts each legacy web address row into a web address packet frame while the contact web
 * address include is enabled. It follows the postal agent's pattern but has no country lookup and
 * takes its value from WebAddressname.
 */
namespace UniversalMigrator.Extract.TeamConnect.Agents
{
	using Legacy;
	using Storage;

	internal class AddressWebAgent : Agent<AddressWeb, Include_Any>
	{
		public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

		public required AddressWebTypeCache Types { protected get; init; }

		public required ContactCache Contacts { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(AddressWeb Input, QueryExtractorInputContext InputContext)
		{
			string id = GetAddressWebId(Input.Id);

			if (Include_ContactWebAddress.IsEnabled())
			{
				string? jobTitle = Constants.RootId;
				long? displayOrder = default;

				// An unknown type leaves the subject at the root id and the display order null,
				// and the location is then parsed from that root id.
				if (Types.ById?.TryGetValue(Input.Type_Id) is { } addressType)
				{
					jobTitle = addressType.Subject;
					displayOrder = addressType?.DisplayOrder;
				}

				var location = AddressPacketLocations.Parse(jobTitle);

				// The address is primary only if its id matches the contact's default web address
				// id; a missing contact compares against 0.
				var isPrimary = Input.Id == (Contacts.ById?.TryGetValue(Input.Contact_Id)?.Default_Web_Address_Id ?? 0);

				var context = new Frame<WebAddressPacket>
				{
					Original =
					{
						Id = id,
						DisplayOrder = displayOrder,
						Subject = jobTitle,
						Location = location,
						IsPrimary = isPrimary,
						Value = Input.WebAddressname,
						Parent = PolymorphicIds.FromContact(GetContactId(Input.Contact_Id)),
					},
					Source =
					{
						Content = SerializeToString(Input),
					},
				};

				yield return context.CreateIfValid();
			}
		}
	}
}
