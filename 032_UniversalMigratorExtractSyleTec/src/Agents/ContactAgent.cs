/*
 * Turns each name record that the NameCache marks as a contact into a contact packet, plus
 * Employer_Name, Job_Title and Gender custom field value packets. Each output kind is yielded only
 * when its include option is enabled. Names, title, employer and gender come from the ContactCache
 * entry with the same id. When there is no such entry, they stay empty and the packet kind stays
 * RESOLVED.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Extract.SyleTec.RelationalModel;

namespace UniversalMigrator.Extract.SyleTec.Agents;

internal class ContactAgent : Agent<Name, Include_Any>
{
	public required Include_Contact Include_Contact
	{
		protected get;
		init;
	}

	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue
	{
		protected get;
		init;
	}

	public required NameCache Cache
	{
		protected get;
		init;
	}

	public required ContactCache Contacts
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Name Input, QueryExtractorInputContext InputContext)
	{
		// This one string is the contact packet's id, the parent of its custom field values, and
		// part of each value's aggregate id, which keeps them linked.
		var id = $"{Input.Id}";
		var parentTable = MigrationDbContextTables.ContactPacket;
		// RESOLVED stays only when the ContactCache has no entry for this id; then only fullName,
		// taken from Subject, carries data.
		ContactPacketKind kind = ContactPacketKind.RESOLVED;

		var fullName = Input.Subject;
		var title = StringValue.Empty;
		var employer  = StringValue.Empty;
		var firstName = StringValue.Empty;
		var middleName = StringValue.Empty;
		var lastName = StringValue.Empty;
		var genderId = StringValue.Empty;

		var contact = Contacts.ById.TryGetValue(Input.Id);
		if (contact is not null)
		{
			kind = ContactPacketKind.ACTUAL;
			title = contact.Title;
			employer = contact.Employer;
			firstName = contact.First_Name;
			middleName = contact.Middle_Name;
			lastName = contact.Last_Name;
			// Gender is stored as an id prefixed with the Gender definition name, not wrapped with
			// StringValue like employer and title.
			genderId = Frame.PrefixId(CustomFieldDefinitionPacketNames.Gender, contact.GenderId);
		}

		if (FlagOptions.IsEnabled(Include_Contact, false))
		{
			var item = new Frame<ContactPacket>
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.ACTIVE : PacketStatus.DELETED,
					Id = id,
					Kind = kind,
					ReferenceCode = Input?.ReferenceCode ?? StringValue.Empty,
					FullName = fullName,
					FirstName = firstName,
					MiddleName = middleName,
					LastName = lastName
				}
			}.WithMeta(Input).Create();

			yield return item;
		}

		// Custom Field Values
		if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue, false))
		{
			// All three values are built for every contact, including those without a cache entry,
			// whose employer, title and gender are empty.
			var packets = new[]
			{
				(CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldValuePacket.StringValue(employer)),
				(CustomFieldDefinitionPacketNames.Job_Title, CustomFieldValuePacket.StringValue(title)),
				(CustomFieldDefinitionPacketNames.Gender, genderId)
			};

			foreach (var (definitionId, value) in packets)
			{
				// AggregateId joins the contact id with the definition id, so contact 42 gets
				// three distinct value ids, one per field.
				var item = new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId([ id, definitionId ]),
						Value = value,
						Parent = PolymorphicIds.From(id, parentTable),
						CustomFieldDefinition =
						{
							Id = definitionId
						}
					}
				}.CreateIfValid();

				yield return item;
			}
		}
	}

	protected override IAsyncEnumerable<Name> GetItemsAsync(CancellationToken Token)
	{
		// Only names whose Type reports IsContact are converted; other name types are skipped.
		return Cache.SafeValues
			.Where(x => x.Type.IsContact())
			.ToAsyncEnumerable();
	}
}
