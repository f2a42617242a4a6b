/*
 * Turns each Contact row into up to four packets: the contact, a note, an employer relationship
 * and an employer-name custom field value, yielded in that order. Each packet is gated by its own
 * Include flag. All of them share the stringified contact id and the ContactPacket table id, which
 * link the note, the relationship and the custom field value back to the contact.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

class ContactAgent : Agent<Contact, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input,
		QueryExtractorInputContext InputContext)
	{
		var contactId = $"{Input.Id}";

		var tableId = MigrationDbContextTables.ContactPacket;

		var kind = ContactPacketKind.Person;
		var employerCustomFieldValue = Input.Company;
		if (Input.Type is ContactType.Company or ContactType.Group or ContactType.Resource)
		{
			kind = ContactPacketKind.Organization;
			employerCustomFieldValue = TODO_PrimaryContactFullName.Text;
		}

		if (FlagOptions.IsEnabled(Include_Contact, false))
		{
			Frame<ContactPacket> Contact = new()
			{
				Original =
				{
					Id = contactId,
					Kind = kind,
					FullName = Input.Name,
					Prefix = Input.Prefix,
					FirstName = Input.FirstName,
					MiddleName = Input.MiddleName,
					LastName = Input.LastName,
					Suffix = Input.Suffix,
					Created = { At = Input.Created_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) },
					Updated = { At = Input.Updated_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) }
				}
			};
			yield return Contact.Create();
		}

		if (FlagOptions.IsEnabled(Include_ContactNote, false))
		{
			Frame<NotePacket> Note = new()
			{
				Original =
				{
					Id = Frame.AggregateId(contactId, TODO_NotePrimaryKeyValue.Text),
					Description = TextMember.FromText(Input.Memo),
					Parent = PolymorphicIds.From(contactId, tableId)
				}
			};
			yield return Note.Create();
		}

		if (FlagOptions.IsEnabled(Include_ContactRelatedContact, false))
		{
			Frame<ContactRelatedEntityPacket> ContactRelatedContact = new()
			{
				Original =
				{
					Id = contactId,
					Parent = { Type = tableId, Id = $"{Input.CompanyId}", Kind = ContactRelatedEntityPacketKind.Employer },
					Child =
					{
						Type = tableId, Id = contactId, Kind = ContactRelatedEntityPacketKind.Employee,
						Role = Input.CompanyTitle
					}
				}
			};
			yield return ContactRelatedContact.CreateIfValid();
		}

		if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue, false))
		{
			// Each (suffix, value) pair yields one custom field value. Today only Employer_Name is
			// listed, so adding pairs adds values per contact.
			foreach (var (suffix, value) in new[]
			         {
				         (CustomFieldDefinitionPacketNames.Employer_Name,
					         CustomFieldValuePacket.StringValue(employerCustomFieldValue))
			         })
			{
				Frame<CustomFieldValuePacket> ContactRelatedContact = new()
				{
					Original =
					{
						Id = Frame.AggregateId(contactId, tableId, suffix),
						Value = value,
						Parent = PolymorphicIds.From(contactId, tableId),
						CustomFieldDefinition = { Id = Frame.AggregateId(tableId, suffix) }
					}
				};
				yield return ContactRelatedContact.CreateIfValid();
			}
		}
	}
}
