namespace UniversalMigrator.Extract.TorviLia.Agents;

/// <summary>
/// Turns the e-mail addresses of clients and vendors into contact e-mail addresses. An attorney's
/// address has no switch of its own and is left out, as is one whose parent is unknown.
/// </summary>
internal class Email_AddressAgent : Agent<Email_Address, Include_Any>
{
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Email_Address Input, QueryExtractorInputContext InputContext)
	{
		// A client's id has two parts, a vendor's one.
		var ContactId = Input.Parent switch
		{
			EmailParent.Client => GetContactClientId(Input.Parent_Id_1, Input.Parent_Id_2),
			EmailParent.ContactVendor => GetContactVendorId(Input.Parent_Id_1),
			_ => "",
		};

		if (ContactId.IsNotBlank() && Include_ContactEmailAddress.IsEnabled())
		{
			yield return new Frame<EmailAddressPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(ContactId, $"{Input.Id}"),
					Value = Input.Address ?? "",
					Location = AddressPacketLocation.Work,
					Parent = PolymorphicIds.FromContact(ContactId),
				}
			}.CreateIfValid();
		}
	}
}
