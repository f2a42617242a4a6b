/*
 * Turns one QuickBooks customer record into a lazy stream of migration packets: the contact
 * itself, a client category link, phone, postal, email and web addresses, a parent-organization
 * link, a matter, notes and custom field values. ConvertItemAsync works in a single pass, and each
 * packet group is gated by its own Include_ option. The customer id is reused as the parent key
 * for the child packets, so they attach to the same contact row. Names are resolved first because
 * the person/organization decision also changes the full name and the employer name written near
 * the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Quickbooks;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Quickbooks.Agents;

internal partial class CustomerContactAgent : Agent<CustomerJson, Include_Any>
{
	/// <summary>
	/// Matches a display name ending in "(Clio", one non-word character and digits, capturing only
	/// the digits as Value; for example "Sample (Clio #42)" yields "42", while "Sample (Clio42)"
	/// does not match.
	/// </summary>
	[GeneratedRegex("^.*\\(Clio\\W(?<Value>[0-9]+)\\)$", RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace | RegexOptions.Compiled)]
	private static partial Regex GetClioContactIdRegex { get; }

	/// <summary>
	/// Required option objects set at construction. Each one gates one group of packets below, and
	/// the getters are protected so callers cannot read them back.
	/// </summary>
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required Include_MatterNote Include_MatterNote { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	/// <summary>
	/// Yields packets as they are built. A missing Input.Id becomes an empty string, which every id
	/// and parent reference below then shares.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomerJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		var id = Input.Id ?? string.Empty;
		var contactPacketTable = MigrationDbContextTables.ContactPacket;

		var contactKind = ContactPacketKind.Person;
		var orgName = Input.Name_Company.Coalesce();
		var prefix = Input.Name_Title ?? string.Empty;
		var suffix = Input.Name_Suffix ?? string.Empty;
		var firstName = Input.Name_First.Coalesce();
		var middleName = Input.Name_Middle.Coalesce();
		var lastName = Input.Name_Last.Coalesce();
		// The first non-blank of the display name and the name-on-check becomes the full name.
		var fullName = new[] { Input.Name_Display, Input.Name_OnCheck }.WhereIsNotBlank().Coalesce();
		// With no personal name parts the customer is filed as an organization. Prefix and suffix
		// are dropped, the company name takes precedence for the full name, and orgName is cleared
		// so the Employer_Name value stays empty. For example, company "Acme" with display "ACME
		// Inc" gives FullName "Acme".
		if (firstName.IsBlank() && middleName.IsBlank() && lastName.IsBlank())
		{
			contactKind = ContactPacketKind.Organization;
			prefix = string.Empty;
			suffix = string.Empty;
			fullName = new[] { orgName, fullName }.WhereIsNotBlank().Coalesce();
			orgName = string.Empty;
		}
		if (FlagOptions.IsEnabled(this.Include_Contact, false))
		{
			yield return new Frame<ContactPacket>()
			{
				Original =
				{
					Id = id,
					Kind = contactKind,
					FullName = fullName,
					Prefix = prefix,
					FirstName = firstName,
					MiddleName = middleName,
					LastName = lastName,
					Suffix = suffix,
				},
				Source =
				{
					Content = this.Serialize(Input),
					View_Url = this.GetViewUrl(Input),
				},
			}.WithMeta(Input).Create();
		}
		if (FlagOptions.IsEnabled(this.Include_ContactCategoryParticipatingContact, false))
		{
			// Only the Client category is emitted. Its id combines the contact id and the
			// category, giving one participant row per contact and category.
			foreach (var contactCategoryKind in new[] { ContactCategoryPacketNames.Client })
			{
				yield return new Frame<ContactCategoryParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(id, contactCategoryKind),
						ContactCategory = { Id = contactCategoryKind },
						Participant =
						{
							Type = contactPacketTable,
							Id = id,
						},
					},
				}.CreateIfValid();
			}
		}
		if (FlagOptions.IsEnabled(this.Include_ContactPhoneNumber, false))
		{
			// Display order restarts per location: primary and secondary share the work
			// location as 1 and 2, while mobile is filed under billing.
			foreach (var (src, number, location, kind, displayOrder) in new[]
			{
				("phone.primary", Input.Phone_Primary, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 1),
				("phone.secondary", Input.Phone_Secondary, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 2),
				("phone.mobile", Input.Phone_Mobile, AddressPacketLocation.Billing, PhoneAddressPacketKind.Phone, 1),
				("phone.fax", Input.Phone_Fax, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 1),
			})
			{
				// The id pairs the customer id with the fixed source key, so each phone slot keeps
				// the same id on every run. A missing number is passed to CreateIfValid as an
				// empty string.
				yield return new Frame<PhoneAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Input.Id, src),
						Kind = kind,
						DisplayOrder = displayOrder,
						Location = location,
						PhoneNumber = number ?? string.Empty,
						Parent = PolymorphicIds.From(id, contactPacketTable),
					}
				}.CreateIfValid();
			}
		}
		if (FlagOptions.IsEnabled(this.Include_ContactPostalAddress, false))
		{
			// Null addresses are removed, and Distinct drops shipping when it equals billing under
			// the address type's default equality. The index from WithIndexes feeds both the id
			// and the display order, so shipping takes the first index when billing is missing.
			foreach (var (displayOrder, address) in
				new[]
				{
					Input.Address_Billing,
					Input.Address_Shipping,
				}
				.WhereIsNotNull()
				.Distinct()
				.WithIndexes())
			{
				// The four street lines are handed to WithStreets separately from the other
				// fields.
				yield return PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(Input.Id, "address", $"{displayOrder}"),
						DisplayOrder = displayOrder,
						Location = AddressPacketLocation.Work,
						City = address.City ?? string.Empty,
						Region = address.Region ?? string.Empty,
						PostalCode = address.PostalCode ?? string.Empty,
						Country = address.Country ?? string.Empty,
						Parent = PolymorphicIds.From(id, contactPacketTable),
					},
				},
				[
					address.Line1 ?? string.Empty,
					address.Line2 ?? string.Empty,
					address.Line3 ?? string.Empty,
					address.Line4 ?? string.Empty,
				]).CreateIfValid();
			}
		}
		if (FlagOptions.IsEnabled(this.Include_ContactEmailAddress, false))
		{
			foreach (var (src, number, location, displayOrder) in new[]
			{
				("email.main", Input.Email_Primary, AddressPacketLocation.Work, 1),
			})
			{
				yield return new Frame<EmailAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(id, src),
						DisplayOrder = displayOrder,
						Location = location,
						Value = number.Coalesce(),
						Parent = PolymorphicIds.From(id, contactPacketTable),
					}
				}.CreateIfValid();
			}
		}
		if (FlagOptions.IsEnabled(this.Include_ContactWebAddress, false))
		{
			foreach (var (src, number, location, displayOrder) in new[]
			{
				("email.main", Input.WebAddress, AddressPacketLocation.Work, 1),
			})
			{
				yield return new Frame<WebAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(id, src),
						DisplayOrder = displayOrder,
						Location = location,
						Value = number.Coalesce(),
						Parent = PolymorphicIds.From(id, contactPacketTable),
					}
				}.CreateIfValid();
			}
		}
		if (FlagOptions.IsEnabled(this.Include_ContactRelatedContact, false))
		{
			// Records the customer as a child department of its QuickBooks parent customer.
			// Without a parent, the parent id is an empty string.
			yield return new Frame<ContactRelatedEntityPacket>
			{
				Original =
				{
					Id = id,
					Parent =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id = Input.ParentId?.Id ?? string.Empty,
						Kind = ContactRelatedEntityPacketKind.ParentOrganization
					},
					Child =
					{
						Type = contactPacketTable,
						Id = id,
						Kind = ContactRelatedEntityPacketKind.ChildDepartment
					},
				}
			}.WithMeta(Input).CreateIfValid();
		}
		// The matter reuses the customer id. A customer that has a parent therefore becomes a
		// matter whose client is the parent customer.
		if (FlagOptions.IsEnabled(this.Include_Matter, false))
		{
			var clientContactId = new[] { Input.ParentId?.Id, Input.Id }.WhereIsNotBlank().Coalesce(); // NOTE: If there is no Parent ID for the Client, then the client name is just the Client ID.
			yield return new Frame<MatterPacket>
			{
				Original =
				{
					Id = id,
					Description = Input.Name_Display.Coalesce(),
					ClientContact = { Id = clientContactId, },
				},
			}.WithMeta(Input).Create();
		}
		// The same notes text is offered once under the contact and once under the matter. The ids
		// differ by parent table, so the two notes do not collide.
		foreach (var (noteParentTable, notes) in new[]
		{
			(contactPacketTable, Input.Notes),
			(MigrationDbContextTables.MatterPacket, Input.Notes),
		})
		{
			// A note is emitted for a table when either note option includes that table as a
			// parent.
			if (this.Include_ContactNote.Includes_Parent(noteParentTable) || this.Include_MatterNote.Includes_Parent(noteParentTable))
			{
				yield return new Frame<NotePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(id, noteParentTable),
						Description = TextMember.FromText(notes),
						Parent = PolymorphicIds.From(id, noteParentTable),
					}
				}.CreateIfValid();
			}
		}
		// The Clio id comes from the first regex match on the display name and falls back to empty
		// when there is none. The employer name is empty for organizations because orgName was
		// cleared above.
		foreach (var (status, parentTable, customFieldName, customFieldValue) in new[]
		{
			(PacketStatus.Active, contactPacketTable, CustomFieldDefinitionPacketNames.Clio_Id, Input.Name_Display.Parse().AsValues(GetClioContactIdRegex).GetValue().FirstOrDefault()),
			(PacketStatus.Normal, contactPacketTable, CustomFieldDefinitionPacketNames.Employer_Name, orgName),
		})
		{
			if (this.Include_ContactCustomFieldValue.Includes_Parent(parentTable))
			{
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Status = status,
						Id = Frame.AggregateId(parentTable, id, customFieldName),
						Value = customFieldValue ?? string.Empty,
						Parent = PolymorphicIds.From(id, parentTable),
						CustomFieldDefinition = { Id = Frame.AggregateId(parentTable, customFieldName), },
					},
				}.CreateIfValid();
			}
		}
	}
}
