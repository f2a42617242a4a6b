/*
 * Emits cached companies as contact data. For each company, ConvertItemAsync yields a company
 * contact frame and a work postal address, each only when its own include switch is enabled.
 * GetItemsAsync returns the cache itself as the item stream.
 */
namespace UniversalMigrator.Extract.Harvest.Agents;

internal class CompanyContactAgent
	: Agent<CompanyJson, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required JsonCache<CompanyJson> Cache { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(CompanyJson Input, QueryExtractorInputContext InputContext)
	{
		// The same company id is the contact frame's Id and is passed twice to the address along
		// with the ContactPacket table.
		var CompanyId = GetCompanyId(Input);

		var Table = MigrationDbContextTables.ContactPacket;

		// Map company contact information.
		if (Include_Contact.IsEnabled()) {
			// A missing company name falls back to NeverEmptyOptions.DefaultValue.
			yield return new Frame<ContactPacket>() {
				Original = {
					Status = ActiveStatus(Input),
					Id = CompanyId,
					Kind = ContactPacketKind.Company,
					FullName = Input.Name ?? NeverEmptyOptions.DefaultValue,
					Created = { At = Input.Created_At },
					Updated = { At = Input.Updated_At },
				},
				Source = {
					Content = Serialize(Input),
				},
			}.Create();
		}

		if (Include_ContactPostalAddress.IsEnabled()) {
			yield return PostalAddressPacket.Create(
				CompanyId,
				Table,
				CompanyId,
				NeverEmptyOptions.DefaultValue,
				AddressPacketLocation.Work,
				0,
				Input.Address
			);
		}
	}

	protected override IAsyncEnumerable<CompanyJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
