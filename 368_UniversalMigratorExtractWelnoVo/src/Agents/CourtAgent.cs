/*
 * Converts one legacy court record into up to five frames attached to the court's contact: three
 * custom field values (court code, department, clerk name), one note and one link placing the
 * contact in the court contact category. Each group is produced only when its own include switch
 * is enabled. A frame is yielded only when its creation call returns a non-null result.
 */
using WelnoVo = UniversalMigrator.Extract.WelnoVo;
using UniversalMigrator.Extract.WelnoVo.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class CourtAgent : Agent<Court, Include_Any>
{
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		Court Input,
		QueryExtractorInputContext InputContext)
	{
		string CourtId = GetCourtId(Input.Id);
		string ContactId = GetContactId(Input.ContactId);
		// The contact table name serves as the parent type for the field values and the note, and
		// as the participant type in the category link.
		string ContactPacket = MigrationDbContextTables.ContactPacket;

		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			(string FieldName, string Value)[] Fields = [
				(Custom_Contact_Court_Code, Input.Custom_Contact_Court_Code),
				(Custom_Contact_Court_Department, Input.Custom_Contact_Court_Department),
				(CustomFieldDefinitionPacketNames.Clerk_Name, Input.Custom_Contact_Clerk_Name),
			];
			foreach ((string FieldName, string Value) in Fields)
			{
				// The field id comes only from the contact table and the field name, so every
				// court shares one definition per field. Prefixing that id onto the court id gives
				// each court its own value id for each of the three fields.
				string CustomFieldId = GetStaticCustomFieldIdId(MigrationDbContextTables.ContactPacket, FieldName);

				Frame<CustomFieldValuePacket> Frame = new()
				{
					Original =
					{
						Id = UniversalMigrator.Storage.Frame.PrefixId(CustomFieldId, CourtId),
						Value = Value,
						Parent = PolymorphicIds.From(ContactId, ContactPacket),
						CustomFieldDefinition = { Id = CustomFieldId },
					}
				};
				if (Frame.CreateIfValid() is { } Out) yield return Out;
			}
		}

		if (Include_ContactNote.IsEnabled())
		{
			// The note reuses the court id as its own id and hangs off the court's contact.
			Frame<NotePacket> Frame = new()
			{
				Original =
				{
					Id = CourtId,
					Description = TextMember.FromText(Input.Note),
					Parent = PolymorphicIds.From(ContactId, ContactPacket),
				},
			};
			if (Frame.CreateIfValid() is { } Out) yield return Out;
		}

		if (Include_ContactCategoryParticipatingContact.IsEnabled())
		{
			// The contact is recorded as a participant of the fixed Court category.
			Frame<ContactCategoryParticipatingEntityPacket> Frame = new()
			{
				Original =
				{
					Id = CourtId,
					ContactCategory = { Id = ContactCategoryPacketNames.Court },
					Participant =
					{
						Type = ContactPacket,
						Id = ContactId,
					},
				},
			};
			if (Frame.CreateIfValid() is { } Out) yield return Out;
		}
	}
}
