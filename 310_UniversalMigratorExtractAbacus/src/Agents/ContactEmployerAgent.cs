/*
 * Turns contacts grouped by employer name into a company contact plus employer-to-employee links.
 * A company already found by that name is reused by its id. Otherwise a new company packet is
 * emitted only when the Contact include is enabled. New ids use the upper-cased name, so names
 * that differ only in case share one id.
 */
using System.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class ContactEmployerAgent : Agent<IGrouping<string, Contact>, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }

	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

	public required ContactsByEmployerCache ContactsByEmployer { protected get; init; }

	public required CompanyContactsByNameCache CompanyContactsByName { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(IGrouping<string, Contact> Input, QueryExtractorInputContext InputContext)
	{
		if (Input.Key.IsBlank())
		{
			yield break;
		}

		// This generated id is still used for the links when no company exists and no packet is
		// emitted.
		var contactId = Frame.AggregateId(ContactType.Contact, Input.Key.ToUpperInvariant());
		var contactType = MigrationDbContextTables.ContactPacket;

		// The lookup uses the raw name rather than the upper-cased one, and only the first
		// matching company counts.
		var existingContact = CompanyContactsByName.ByIds[Input.Key].FirstOrDefault();

		if (existingContact is not null)
		{
			contactId = Frame.AggregateId(existingContact.Id);
		}
		else if (Include_Contact.IsEnabled())
		{
			yield return Frame.Create<ContactPacket>(z =>
			{
				z.Id = contactId;

				z.Kind = ContactPacketKind.Company;
				z.FullName = Input.Key;
			});
		}

		if (Include_ContactRelatedContact.IsEnabled())
		{
			foreach (var contact in Input)
			{
				// The child kind is the first non-blank of the two job titles, and falls back to
				// Employee when both are blank.
				var relatedType = new[] { contact.Job_Title1, contact.Job_Title2, ContactRelatedEntityPacketKind.Employee }.WhereIsNotBlank().Coalesce();

				yield return Frame.Create<ContactRelatedEntityPacket>(z =>
				{
					z.Id = Frame.AggregateId(contactId, contact.Id);

					z.Parent.Type = contactType;
					z.Parent.Id = contactId;
					z.Parent.Kind = ContactRelatedEntityPacketKind.Employer;
					z.Child.Type = contactType;
					z.Child.Id = contact.Id;
					z.Child.Kind = relatedType;
				});
			}
		}
	}

	protected override IAsyncEnumerable<IGrouping<string, Contact>> GetItemsAsync(CancellationToken Token)
	{
		return ContactsByEmployer.ByIds.ToAsyncEnumerable();
	}
}
