/*
 * Turns one Company record into a stream of packets: an organization contact, an admin person
 * contact, email addresses, a billing note, custom field values and an employer/employee link.
 * Each group is yielded only when its Include switch is enabled, and the admin-based outputs also
 * need at least one admin name. Every packet id is built from the company id: the organization
 * uses it directly, the admin person uses it with the contact prefix, and child packets point back
 * through Parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;
using Include = UniversalMigrator.Agents.Include_Contact;
using IncludeEmailAddress = UniversalMigrator.Agents.Include_ContactEmailAddress;
using IncludeNote = UniversalMigrator.Agents.Include_ContactNote;
using IncludeCustomFieldValue = UniversalMigrator.Agents.Include_ContactCustomFieldValue;
using IncludeRelated = UniversalMigrator.Agents.Include_ContactRelatedContact;


namespace UniversalMigrator.Extract.InsZoom.Agents;


/// <summary>
/// Convert <see cref="Company"/> to one or more contacts.
/// </summary>
internal class CompanyAgent
	: Agent<Company, Include_Any>
{
	/// <summary>
	/// Required init-only switches, one per output group; Include_Contact gates both the
	/// organization and the admin person.
	/// </summary>
	public required Include Include_Contact { protected get; init; }
	public required IncludeEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required IncludeNote Include_ContactNote { protected get; init; }
	public required IncludeCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required IncludeRelated Include_ContactRelatedContact { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(Company Input, QueryExtractorInputContext InputContext)
	{
		// This one id serves as the organization contact id, the note id, the related-entity id
		// and the parent of the firm's child packets.
		var bullhornFirmId = GetCompanyId(Input.Id);
		var bullhornFirmTable = MigrationDbContextTables.ContactPacket;

		// Prefixing the company id gives the admin person its own id that is still derived from
		// the same company.
		var personPacketId = Frame.PrefixId(Ids.ContactPrefix(), bullhornFirmId);
		
		// Only the four name fields are counted, so salutation, title or email alone never produce
		// the admin outputs; the filtered list's Any() gates the admin person, admin email and
		// related link.
		var adminNamesExist = new[]
			{
				Input.Admin_FirstName,
				Input.Admin_MiddleName,
				Input.Admin_LastName,
				Input.Admin_Nickname
			}
			.ToList()
			.WhereIsNotNullOrEmpty();
		
		// A deletion date wins over inactivity, so a deleted, inactive company is Deleted;
		// IsActive null counts as active because only an exact false matches.
		var Status = Input.Date_Deleted != null
			? PacketStatus.Deleted
			: Input.IsActive is false
				? PacketStatus.Suspended
				: PacketStatus.Active;
		
		// Company as an organization contact
		if (Include_Contact.IsEnabled())
		{
			var frame = new Frame<ContactPacket>
			{
				Original =
				{
					Status = Status,
					Id = bullhornFirmId,
					Kind = ContactPacketKind.Organization,
					FullName = Input.FullName,
					FirstName = Input.FirstName,
					MiddleName = Input.MiddleName,
					LastName = Input.LastName,
					Deleted =
					{
						At = Input.Date_Deleted.WithTimeZone(TargetTimeZone.Value)
					}
				}
			}.WithMeta(Input, TargetTimeZone);

			// Unlike the other frames here, the organization contact goes through Create rather
			// than CreateIfValid.
			yield return frame.Create();
		}

		// Admin person with their nickname as their full name
		if (Include_Contact.IsEnabled() && adminNamesExist.Any())
		{
			var frame = new Frame<ContactPacket>
			{
				Original =
				{
					Status = Status,
					Id = personPacketId,
					Kind = ContactPacketKind.Person,
					FullName = Input.Admin_Nickname,
					Prefix = Input.Admin_Salutation,
					FirstName = Input.Admin_FirstName,
					MiddleName = Input.Admin_MiddleName,
					LastName = Input.Admin_LastName,
					Title = Input.Admin_Title,
					Deleted =
					{
						At = Input.Date_Deleted.WithTimeZone(TargetTimeZone.Value)
					}
				}
			}.WithMeta(Input, TargetTimeZone);

			// FullName takes the nickname, not a join of the name parts.
			yield return frame.CreateIfValid();
		}

		// Email addresses for the firm
		if (Include_ContactEmailAddress.IsEnabled())
		{
			// The display order also feeds each id, so the main email's id aggregates the company
			// id with "1" and the billing email's with "2"; both get Location Main.
			var emailAddresses = new[]
			{
				(1, Input.Email),
				(2, Input.Email_Billing)
			};

			foreach (var (displayOrder, value) in emailAddresses)
			{
				var id = Frame.AggregateId(bullhornFirmId, $"{displayOrder}");
				
				var frame = new Frame<EmailAddressPacket>
				{
					Original =
					{
						Id = id,
						DisplayOrder = displayOrder,
						Location = AddressPacketLocation.Main,
						Value = value,
						Parent = PolymorphicIds.From(bullhornFirmId, bullhornFirmTable)
					}
				}.WithMeta(Input, TargetTimeZone);

				yield return frame.CreateIfValid();
			}

			if (adminNamesExist.Any())
			{
				// Reuses the admin person id as its own id; this frame has no display order and
				// skips WithMeta.
				var frame = new Frame<EmailAddressPacket>
				{
					Original =
					{
						Id = personPacketId,
						Location = AddressPacketLocation.Unknown,
						Value = Input.Admin_Email,
						Parent = PolymorphicIds.From(personPacketId, bullhornFirmTable)
					}
				}.CreateIfValid();

				yield return frame;
			}
		}

		// Note for the firm (maps from Note_Billing)
		if (Include_ContactNote.IsEnabled())
		{
			// One note per company, keyed by the company id.
			var frame = new Frame<NotePacket>
			{
				Original =
				{
					Id = bullhornFirmId,
					Description =
					{
						Text = Input.Note_Billing
					},
					Parent = PolymorphicIds.From(bullhornFirmId, bullhornFirmTable)
				}
			}.WithMeta(Input, TargetTimeZone);

			yield return frame.CreateIfValid();
		}

		// Custom field values
		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// Each pair is a custom field definition name and its string value.
			var customFields = new[]
			{
				(Custom_Contact_Agreed, CustomFieldValuePacket.StringValue(Input.Custom_Contact_Agreed)),
				(CustomFieldDefinitionPacketNames.Name_Nickname, CustomFieldValuePacket.StringValue(Input.Custom_Contact_NickName))
			};

			foreach (var (fieldName, fieldValue) in customFields)
			{
				var customFieldDefinitionId = GetCustomFieldDefinitionId(bullhornFirmTable, fieldName);
				// Combining definition id and company id yields one value id per field per
				// company.
				var customFieldValueId = Frame.AggregateId(customFieldDefinitionId, bullhornFirmId);

				var frame = new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = customFieldValueId,
						Value = fieldValue,
						Parent = PolymorphicIds.From(bullhornFirmId, bullhornFirmTable),
						CustomFieldDefinition = { Id = customFieldDefinitionId }
					}
				}.WithMeta(Input, TargetTimeZone);

				yield return frame.CreateIfValid();
			}
		}

		// Related contact - link person as employee of firm
		if (Include_ContactRelatedContact.IsEnabled() && adminNamesExist.Any())
		{
			// Parent and child both use the contact table, the firm as Employer and the admin
			// person as Employee, with Kind and Role set alike.
			var frame = new Frame<ContactRelatedEntityPacket>
			{
				Original =
				{
					Id = bullhornFirmId,
					Parent =
					{
						Type = bullhornFirmTable,
						Id = bullhornFirmId,
						Kind = ContactRelatedEntityPacketKind.Employer,
						Role = ContactRelatedEntityPacketKind.Employer
					},
					Child =
					{
						Type = bullhornFirmTable,
						Id = personPacketId,
						Kind = ContactRelatedEntityPacketKind.Employee,
						Role = ContactRelatedEntityPacketKind.Employee
					}
				}
			}.CreateIfValid();

			yield return frame;
		}
	}
}
