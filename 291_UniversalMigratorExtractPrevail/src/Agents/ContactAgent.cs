/*
 * Turns each legacy contact read from the contact cache into a stream of migration frames: a
 * contact packet, then a note, then postal addresses, then a fixed set of custom field values.
 * Each group is emitted only when its include toggle is enabled, so the groups can be switched on
 * independently. Every child frame points back to the contact through a parent id built from the
 * contact id and the contact packet table, and child ids are aggregated from that same contact id.
 */
namespace UniversalMigrator.Extract.Prevail.Agents;

internal class ContactAgent : Agent<global::UniversalMigrator.Extract.Prevail.Legacy.Contact, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }

	public required Include_ContactNote Include_ContactNote { protected get; init; }

	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	/// <summary>
	/// Source of the contacts; GetItemsAsync hands it out as-is.
	/// </summary>
	public required global::UniversalMigrator.Extract.Prevail.Legacy.ContactCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(global::UniversalMigrator.Extract.Prevail.Legacy.Contact Input, QueryExtractorInputContext InputContext)
	{
		var id = Input.Id;
		var parentType = MigrationDbContextTables.ContactPacket;

		var kind = ContactPacketKind.Individual;
		var firstName = Input.FirstName;
		var middleName = Input.MiddleName;
		var lastName = Input.LastName;
		var prefix = Input.Prefix;
		var suffix = Input.Suffix;
		var company = Input.CompanyName;
		var fullName = default(string?);

		// A contact with no first, middle or last name is treated as an organization. The company
		// name becomes the full name, and the company, prefix and suffix are cleared.
		if (firstName.IsBlank() && middleName.IsBlank() && lastName.IsBlank())
		{
			kind = ContactPacketKind.Organization;
			fullName = company;
			company = default;
			prefix = default;
			suffix = default;
		}

		// Only the contact frame is built with Create and carries the input's metadata through
		// WithMeta; child frames use CreateIfValid.
		if (Include_Contact.IsEnabled())
		{
			var frame = new Frame<ContactPacket>
			{
				Original =
				{
					Id = id,

					Kind = kind,
					FullName = fullName,

					Prefix = prefix,
					FirstName = firstName,
					MiddleName = middleName,
					LastName = lastName,
					Suffix = suffix
				}
			}.WithMeta(Input).Create();

			yield return frame;
		}

		if (Include_ContactNote.IsEnabled())
		{
			// There is one note definition per contact, and its flags say whether the subject and
			// description must be non-blank. With both flags true, no note is produced when the
			// contact's Notes are blank or the configured subject is blank.
			var notes = new (string Suffix, string? Subject, string? Description, bool HasSubject, bool HasDescription)[]
			{
				(Include_ContactNote.Suffix, Include_ContactNote.Subject, Input.Notes, HasSubject: true, HasDescription: true)
			};

			foreach (var (idSuffix, subject, description, require_subject, require_description) in notes)
			{
				var hasContent = true;
				if (require_subject && subject.IsBlank()) hasContent = false;
				if (require_description && description.IsBlank()) hasContent = false;

				if (!hasContent) continue;

				var frame = new Frame<NotePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(id, parentType, idSuffix),
						Subject = subject,
						Description = TextMember.FromText(description),
						Parent = PolymorphicIds.From(id, parentType),
					}
				}.CreateIfValid();

				yield return frame;
			}
		}

		if (Include_ContactPostalAddress.IsEnabled())
		{
			// Distinct runs before indexing, so a duplicate address neither yields a frame nor
			// takes an index. The index doubles as display order and as the id suffix, and unlike
			// the other child ids this one omits the parent type.
			foreach (var (rawIndex, address) in Input.Addresses.Distinct().WithIndexes())
			{
				var displayOrder = rawIndex;

				var frame = new Frame<PostalAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(id, $"{displayOrder}"),
						DisplayOrder = displayOrder,

						AttentionTo = address.AttentionTo,

						City = address.City,
						Region = address.Region,
						PostalCode = address.PostalCode,
						Country = address.Country,

						Parent = PolymorphicIds.From(id, parentType),
					},
					
				}.WithStreets(new[] { address.Street1, address.Street2, address.Street3 }).CreateIfValid();

				yield return frame;
			}
		}

		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// These four fields come from fixed contact columns. Employer_Name reads
			// Input.CompanyName directly, so it keeps the company name even for contacts reset to
			// organizations above. Unlike the note, there is no blank check here.
			var customFieldValues = new (string FieldReferenceCode, string? Value)[]
			{
				(CustomFieldDefinitionPacketNames.Employer_Name, Input.CompanyName),
				(CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.DOB)),
				(CustomFieldDefinitionPacketNames.Death_Date, CustomFieldValuePacket.StringValue(Input.DOD)),
				(CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldValuePacket.StringValue(Input.SSN)),
			};

			foreach (var (fieldReferenceCode, stringValue) in customFieldValues)
			{
				var frame = new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(id, parentType, fieldReferenceCode),
						Value = stringValue,
						Parent = PolymorphicIds.From(id, parentType),
						CustomFieldDefinition = { Id = Frame.AggregateId(parentType, fieldReferenceCode) }
					}
				}.CreateIfValid();

				yield return frame;
			}
		}
	}

	protected override IAsyncEnumerable<global::UniversalMigrator.Extract.Prevail.Legacy.Contact> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
