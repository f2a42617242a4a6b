/*
 * Turns each legacy contact record into a lazy stream of packets: one contact packet, one note
 * packet and one custom field value packet per mapped legacy field. Each kind is emitted only when
 * its own include switch is enabled. Every packet takes its id from the one contact id built at
 * the start. Notes and custom values point back to the contact through a parent reference that
 * names the contact packet table.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Liberate.Agents;

internal class ContactAgent : Agent<Contact, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
	{
		// The contact and note packets reuse this id, and the custom value ids are built from it,
		// which ties all of them to one contact.
		string id = GetContactId(Input.Id);
		var table = MigrationDbContextTables.ContactPacket;
		if (Include_Contact.IsEnabled())
		{
			yield return new Frame<ContactPacket>
			{
				Original =
				{
					Id = id,
					Prefix = Input.Prefix,
					FirstName = Input.FirstName,
					MiddleName = Input.MiddleName,
					LastName = Input.LastName
				}
			}.Create();
		}
		if (Include_ContactNote.IsEnabled())
		{
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = id,
					Description = Input.Notes.FromText(),
					Parent = PolymorphicIds.From(id, table)
				}
			}.CreateIfValid();
		}
		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// Each pair is a target field definition name and its legacy value. Date of birth goes
			// through StringValue, and gender is mapped by GetGenderId rather than copied.
			var customFieldValuePackets = new[]
			{
				(CustomFieldDefinitionPacketNames.Birth_Date, Input.Custom_DateOfBirth.StringValue()),
				(CustomFieldDefinitionPacketNames.Employer_Name, Input.Employer_Name),
				(CustomFieldDefinitionPacketNames.Gender, GetGenderId(Input.Gender)),
				(CustomFieldDefinitionPacketNames.Job_Title, Input.Job_Title),
				(CustomFieldDefinitionPacketNames.Job_Description, Input.Job_Description),
				(CustomFieldDefinitionPacketNames.Name_Nickname, Input.Custom_Nickname),
				(CustomFieldDefinitionPacketNames.Spouse_Name, Input.Custom_SpouseName),
				(CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, Input.Custom_NationalInsuranceNumber)
			};
			foreach (var (name, value) in customFieldValuePackets)
			{
				// The value id joins the contact id with the field name, and the definition id
				// joins the table name with the field name. Every contact's value for one field
				// therefore refers to the same definition.
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = new[] { id, name }.AggregateId(),
						Value = value,
						Parent = PolymorphicIds.From(id, table),
						CustomFieldDefinition =
						{
							Id = new[] { table, name }.AggregateId()
						}
					}
				}.CreateIfValid();
			}
		}
	}
}
