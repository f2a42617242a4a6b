/*
 * Turns each contact header from a cache into a stream of migration frames for one contact. It
 * fetches the full contact record through the API client. Then, section by section and each gated
 * by its own include flag, it yields the contact packet and child packets for addresses, phones,
 * emails, the note, built-in and tab-based custom field values, tags and person-type memberships.
 * Every child points back to the contact through a parent id built from the contact id and the
 * contact packet table. All sections run in fixed order inside one async iterator, so the contact
 * frame, when enabled, comes before its children.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

class ContactAgent : Agent<ContactReportItemJson, Include_Any>
{
	/// <summary>
	/// Each include flag below is read only through FlagOptions.IsEnabled with false passed as the
	/// default, and each switches one section of ConvertItemAsync on or off independently.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }

	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

	public required Include_ContactNote Include_ContactNote { protected get; init; }

	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

	public required Include_TagRelatedContact Include_TagRelatedContact { protected get; init; }
	
	/// <summary>
	/// Returned as-is by GetItemsAsync, so this cache is the sequence of headers the agent
	/// converts.
	/// </summary>
	public required ContactIdApiCache Cache { protected get; init; }

	/// <summary>
	/// Tabs here are kept for a contact only when at least one field in their field sets shares a
	/// person type with that contact.
	/// </summary>
	public required ContactConfigJsonTabApiCache CustomTabs { protected get; init; }

	public required ContactConfigJsonTabFieldSetFieldApiCache_ByTabId CustomFields_ByTabId { protected get; init; }

	/// <summary>
	/// Yields frames lazily. Awaited API calls (one for the contact, one per selected custom tab)
	/// happen between yields, so a slow consumer also paces those requests.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactReportItemJson Header, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		// Both the organisation id and the contact id come from the header, and together they
		// identify the record to fetch.
		var Person = await AgentContext.ApiClient.Contact.GetAsync(Header.ContactPersonOrgId, Header.ContactId).DefaultAwait();

		// A missing contact produces no frames at all, including no child packets.
		if (Person is null)
		{
			yield break;
		}

		// This string form of the id is reused as the contact packet id, as part of every child's
		// parent reference and inside aggregate ids.
		var ContactId = $"{Person.Id}";

		var ContactParent = MigrationDbContextTables.ContactPacket;

		if (FlagOptions.IsEnabled(Include_Contact, false))
		{
			var FullName = Person.FullName ?? "";
			var FirstName = Person.FirstName ?? "";
			var MiddleName = Person.MiddleName ?? "";
			var LastName = Person.LastName ?? "";

			var Prefix = Person.Prefix ?? "";
			var Suffix = Person.Suffix ?? "";

			// Single-name records start as organisations. Others start as persons but can still be
			// demoted by the check below.
			var ContactKind = Person.IsSingleName ? ContactPacketKind.CompanyOrOrganization : ContactPacketKind.Person;

			//	If at most one of the first name, middle name and last name is given - then enforce the contact kind to org
			if ((new[] { FirstName, MiddleName, LastName }).WhereIsNotBlank().Count() <= 1)
			{
				ContactKind = ContactPacketKind.CompanyOrOrganization;
				// For example, first name "Acme" with blank middle and last names counts as one
				// part, so the contact becomes an organisation and any prefix or suffix is
				// dropped.
				Prefix = "";
				Suffix = "";
			}

			yield return new Frame<ContactPacket>
			{
				Original =
				{
					Status = Person.IsArchived ? PacketStatus.Archived : PacketStatus.Active,

					Id = ContactId,

					Kind = ContactKind,

					FullName = FullName,
					Prefix = Prefix,
					FirstName = FirstName,
					MiddleName = MiddleName,
					LastName = LastName,
					Suffix = Suffix,

					Title = Person.JobTitle.Coalesce(),

					Created = { At = Person.CreatedDate },
				},

				Source =
				{
					Content = Serialize(Person),
					View_Url = GetViewUrl(Person),
				},
			}
			.Create();
		}

		if (FlagOptions.IsEnabled(Include_ContactPostalAddress, false))
		{
			// Null collections yield nothing. The zero-based position from WithIndexes becomes
			// DisplayOrder, preserving the source ordering.
			foreach (var (Index, PostalAddress) in Person.Addresses.EmptyIfNull().WithIndexes())
			{
				var Label = PostalAddress.Label ?? "";

				// The location is derived from the free-text label, as it is for phones and
				// emails.
				var Location = AddressPacketLocations.Parse(Label);

				yield return new Frame<PostalAddressPacket>
				{
					Original =
					{
						Id = $"{PostalAddress.Id}",

						DisplayOrder = Index,

						Subject = Label,
						Location = Location,

						City = PostalAddress.City ?? "",
						Region = PostalAddress.State ?? "",
						PostalCode = PostalAddress.Zip ?? "",

						Parent = PolymorphicIds.From(ContactId, ContactParent),
					},

					Source =
					{
						Content = Serialize(PostalAddress),
					},
				}
				.WithStreets([ PostalAddress.Line1 ?? "", PostalAddress.Line2 ?? "" ])
				.CreateIfValid();
			}
		}

		if (FlagOptions.IsEnabled(Include_ContactPhoneNumber, false))
		{
			foreach (var (Index, PhoneNumber) in Person.Phones.EmptyIfNull().WithIndexes())
			{
				var Label = PhoneNumber.Label ?? "";

				var Location = AddressPacketLocations.Parse(Label);

				// The label also decides the phone kind, falling back to Main when it matches
				// nothing.
				var Kind = PhoneAddressPacketKinds.Parse(Label, PhoneAddressPacketKind.Main);

				var Number = PhoneNumber.Number.TrimSafe();

				// Numbers that are blank after trimming are skipped entirely. A phone of "  "
				// emits no frame, but its index is still consumed, so DisplayOrder can have gaps.
				if (Number.IsNotBlank())
				{
					yield return new Frame<PhoneAddressPacket>
					{
						Original =
						{
							Id = $"{PhoneNumber.Id}",

							Kind = Kind,

							DisplayOrder = Index,

							Subject = Label,
							Location = Location,

							PhoneNumber = Number ?? "",

							Parent = PolymorphicIds.From(ContactId, ContactParent),
						},

						Source =
						{
							Content = Serialize(PhoneNumber),
						},
					}
					.CreateIfValid();
				}
			}
		}

		if (FlagOptions.IsEnabled(Include_ContactEmailAddress, false))
		{
			foreach (var (Index, EmailAddress) in Person.Emails.EmptyIfNull().WithIndexes())
			{
				var Label = EmailAddress.Label ?? "";

				var Location = AddressPacketLocations.Parse(Label);

				yield return new Frame<EmailAddressPacket>
				{
					Original =
					{
						Id = $"{EmailAddress.Id}",

						DisplayOrder = Index,

						Subject = Label,
						Location = Location,

						Value = EmailAddress.Address ?? "",

						Parent = PolymorphicIds.From(ContactId, ContactParent),
					},

					Source =
					{
						Content = Serialize(EmailAddress),
					},
				}
				.CreateIfValid();
			}
		}

		if (FlagOptions.IsEnabled(Include_ContactNote, false))
		{
			// The note reuses the contact id as its own id, so there is at most one note per
			// contact, dated by the contact's creation date.
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = ContactId,

					Description = TextMember.FromText(Person.Notes),
					Date = Person.CreatedDate,

					Parent = PolymorphicIds.From(ContactId, ContactParent),

					Created = { At = Person.CreatedDate },
					Updated = { At = Person.ModifiedDate },
				},
			}
			.CreateIfValid();
		}

		if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue, false))
		{
			//	These are the bulit-in fields on this entity

			foreach (var (Name, Value) in new (string Name, string Value)[]
			{
				(CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Person.BirthDate)),
				(CustomFieldDefinitionPacketNames.Death_Date, CustomFieldValuePacket.StringValue(Person.DeathDate)),
				(CustomFieldDefinitionPacketNames.Death_IsDeceased, CustomFieldValuePacket.StringValue(Person.IsDeceased)),
				(CustomFieldDefinitionPacketNames.Employer_Name, Person.FromCompany),
				(CustomFieldDefinitionPacketNames.Name_Nickname, Person.Nickname),
			})
			{
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(ContactId, Name),

						CustomFieldDefinition = { Id = Name },

						Value = Value ?? "",

						Parent = PolymorphicIds.From(ContactId, ContactParent),
					},
				}
				.CreateIfValid();
			}
		}

		if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue, false))
		{
			var PersonTypes = Person.PersonTypes.EmptyIfNull().Select(x => x.Id).ToImmutableHashSet();

			// For example, a contact with person type 5 keeps a tab only if some field in its
			// field sets lists 5. Kept tab ids are visited in descending order.
			var Tab_Ids = CustomTabs.Values.EmptyIfNull().Select(x => new { x, HasFields = x.FieldSets.EmptyIfNull().SelectMany(z => z.Fields.EmptyIfNull()).Any(y => PersonTypes.Intersect(y.PersonTypes.EmptyIfNull()).Any()) }).Where(x => x.HasFields).OrderByDescending(x => x.x.Id).Select(x => x.x.Id).ToList();

			foreach (var TabId in Tab_Ids)
			{
				// One value request per selected tab. A null response leaves CustomData null, so
				// that tab emits nothing.
				var Response = await AgentContext.ApiClient.ContactCustomFieldValue.ListAsync(Person.OrgId, Person.Id, TabId).DefaultAwait();

				var CustomData = Response?.CustomData;

				// The field definitions for the tab come from the cache keyed by tab id, not from
				// the API response.
				foreach (var Field in CustomFields_ByTabId.ByIds.TryGetValue(TabId))
				{
					var CustomFieldDefinitionId = GetContactCustomFieldDefinitionId(Field.Id);

					// Values are located in the response's extension data by each field's
					// Selector. Fields without a matching key emit no frames.
					if (CustomData?.JsonExtensionData?.TryGetValue(Field.Selector) is { } FieldElement)
					{
						var FieldElementJson = Serialize(FieldElement);

						var FieldType = CustomFieldDefinitionFieldTypes.Parse(Field.FieldType);

						// A multi-value select yields several texts here. Other types are expected
						// to yield at most one.
						var Texts = GetCustomFieldValues(FieldElement, CustomFieldDefinitionId, FieldType);

						//	In the case of multi-value select, we need to produce multiple CustomFieldValueFrames (difference)
						foreach (var (Index, Text) in Texts.WithCounts())
						{
							// Adding the position to the id keeps each value of a multi-value
							// field distinct under the same contact and definition.
							var ValueId = Frame.AggregateId(ContactId, CustomFieldDefinitionId, Index.ToString());

							yield return new Frame<CustomFieldValuePacket>
							{
								Original =
								{
									Id = ValueId,

									DisplayOrder = Index,

									CustomFieldDefinition = { Id = CustomFieldDefinitionId },

									Value = Text,

									Parent = PolymorphicIds.From(ContactId, ContactParent),
								},

								Source =
								{
									Content = FieldElementJson,
								},
							}
							.CreateIfValid();
						}
					}
				}
			}
		}

		if (FlagOptions.IsEnabled(Include_TagRelatedContact, false))
		{
			foreach (var Tag in Person.Tags.EmptyIfNull())
			{
				var TagValue = $"{Tag.Id}";

				yield return new Frame<TagRelatedEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(ContactId, TagValue, ContactParent),

						Tag = { Id = TagValue },

						RelatedTo = PolymorphicIds.From(ContactId, ContactParent),
					},
				}
				.Create();
			}
		}

		if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact, false))
		{
			//	The person is considered to be one of the stated person types

			foreach (var PersonType in Person.PersonTypes.EmptyIfNull())
			{
				// The person type id is mapped to a category id that serves both as the link's
				// category reference and as part of its aggregate id.
				var PersonTypeId = GetPersonTypeId(PersonType.Id);

				yield return new Frame<ContactCategoryParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(ContactId, PersonTypeId),

						ContactCategory = { Id = PersonTypeId },

						Participant =
						{
							Type = ContactParent,
							Id = ContactId,
						},
					},
				}
				.Create();
			}
		}
	}

	/// <summary>
	/// The headers come straight from the cache. No filtering or paging happens here.
	/// </summary>
	protected override IAsyncEnumerable<ContactReportItemJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
