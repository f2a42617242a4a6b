/*
 * Turns each cached contact summary into up to six packets that all key off one contact id: a
 * person, one e-mail address, three phone numbers and a postal address. The child packets take ids
 * built from the contact id plus a fixed local name, and each takes a parent link pointing back to
 * the person's packet table. The person goes through Create, while every child goes through
 * CreateIfValid. Each block runs only when its own include is enabled, so any one of them can be
 * turned off alone.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeadDocket.Agents;

/// <summary>
/// Turns each listed contact into a person with its e-mail address, phone numbers and postal
/// address, each gated by its own include; the custom values and tags of the same contact come from
/// <see cref="ContactCustomFieldValueAgent"/>.
/// </summary>
/// <remarks>
/// Written for the engine, which names this agent; no file of the tree holds it.
/// </remarks>
internal class ContactSummaryAgent : Agent<ContactSummaryJson, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required ContactSummaryApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactSummaryJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		// Every packet of this contact derives from this id, either as its own id or through
		// AggregateId and the parent link.
		var ContactId = GetContactId(Input.Id);
		// The parent kind names the contact packet table, so each child's polymorphic parent
		// matches the person packet yielded above.
		var ContactKind = MigrationDbContextTables.ContactPacket;

		if (IsEnabled(Include_Contact))
		{
			yield return new Frame<ContactPacket>
			{
				Original =
				{
					Id = ContactId,
					Kind = ContactPacketKind.Person,
					ReferenceCode = Input.Code ?? "",
					FullName = new[] { Input.FirstName, Input.MiddleName, Input.LastName }.WhereIsNotBlank().JoinSpace(1),
					FirstName = Input.FirstName ?? "",
					MiddleName = Input.MiddleName ?? "",
					LastName = Input.LastName ?? "",
					Created = { At = Input.CreatedOn },
					Updated = { At = Input.LastUpdatedDTM },
				},
				Source =
				{
					Content = SerializeToString(Input),
					View_Url = GetViewUrl(Input),
				},
			}.Create();
		}

		if (IsEnabled(Include_ContactEmailAddress))
		{
			yield return new Frame<EmailAddressPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(ContactId, "EmailAddress"),
					DisplayOrder = 1,
					Location = AddressPacketLocation.Home,
					Value = Input.Email ?? "",
					Parent = PolymorphicIds.From(ContactId, ContactKind),
				},
			}.CreateIfValid();
		}

		if (IsEnabled(Include_ContactPhoneNumber))
		{
			// One number per location; an empty one is dropped by CreateIfValid.
			foreach (var (LocalId, PhoneNumber, Location, Index) in new (string, string?, AddressPacketLocation, int)[]
			{
				("HomePhone", Input.HomePhone, AddressPacketLocation.Home, 1),
				("MobilePhone", Input.MobilePhone, AddressPacketLocation.Mobile, 2),
				("WorkPhone", Input.WorkPhone, AddressPacketLocation.Work, 3),
			})
			{
				yield return new Frame<PhoneAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(ContactId, LocalId),
						DisplayOrder = Index,
						Kind = PhoneAddressPacketKind.Phone,
						Location = Location,
						PhoneNumber = PhoneNumber ?? "",
						Parent = PolymorphicIds.From(ContactId, ContactKind),
					},
				}.CreateIfValid();
			}
		}

		if (IsEnabled(Include_ContactPostalAddress))
		{
			yield return new Frame<PostalAddressPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(ContactId, "PostalAddress"),
					DisplayOrder = 1,
					Location = AddressPacketLocation.Home,
					City = Input.City ?? "",
					Region = Input.State ?? "",
					PostalCode = Input.Zip ?? "",
					County = Input.County ?? "",
					Parent = PolymorphicIds.From(ContactId, ContactKind),
				},
			}
			.WithStreets([Input.Address1 ?? "", Input.Address2 ?? ""])
			.CreateIfValid();
		}
	}

	/// <summary>
	/// Items come straight from the injected query, which is itself an async stream of contact
	/// summaries.
	/// </summary>
	protected override IAsyncEnumerable<ContactSummaryJson> GetItemsAsync(CancellationToken Token) => Cache;
}
