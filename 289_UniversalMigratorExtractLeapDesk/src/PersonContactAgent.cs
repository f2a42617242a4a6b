/*
 * Turns each person record held in the person details cache into a stream of frames for the
 * contact, its custom field values, web and email addresses, phone numbers and postal addresses.
 * GetItemsAsync supplies the persons, and ConvertItemAsync expands each one: first the person's
 * own data, then the data of every demoted card linked to that person. DemotedCards maps the
 * person record id to card ids, and CardDetails resolves those ids to card records. Each output
 * group runs only when its Include_ flag is enabled. Frames built from card data still take the
 * person id as their parent, so card details are merged into the person contact.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribePerson;
using UniversalMigrator.Connectivity.LeapDesktop.Xml.TableEndpoint;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

class PersonContactAgent :
	Agent<Person, Include_Any>
{
	/// <summary>
	/// Each Include_ flag enables one kind of output frame. The flags are checked again for every
	/// person and every card.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	/// <summary>
	/// PersonDetails supplies the input persons, CardDetails looks up card records by card id, and
	/// DemotedCards lists the demoted card ids for each person record id.
	/// </summary>
	public required PersonDetailsCache PersonDetails { protected get; init; }
	public required CardDetailsCache CardDetails { protected get; init; }
	public required DemotedCardCache_ByPersonId DemotedCards { protected get; init; }
	public required Map_FieldIds_To_Tables Map_FieldIds_To_Tables { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		Person Input,
		QueryExtractorInputContext InputContext)
	{
		var status = AgentHelpers.GetPacketStatus(Input);
		// The person record id serves as the key for the demoted card lookup and as the source of
		// personId.
		var contactId = Input.Version?.RecordId ?? string.Empty;

		// Collect all demoted card details for this person
		List<SubscribeCard.Card> all_cards = [];
		// A person with no demoted card entry yields an empty loop. A listed card id with no
		// matching CardDetails record is skipped.
		foreach (var cardId in DemotedCards.ByIds.TryGetValue(contactId) ?? [])
		{
			var cardDetails = CardDetails.Data.TryGetValue(cardId);
			if (cardDetails is not null)
			{
				all_cards.Add(cardDetails);
			}
		}

		// personId is the Id of the contact frame and the parent of every other frame emitted for
		// this person, card frames included.
		var personId = GetPersonId(contactId);
		var parent_type = MigrationDbContextTables.ContactPacket;

		if (Include_Contact.IsEnabled())
		{
			// The FirstName field is split on spaces and blank parts are removed. The first token
			// becomes the first name and the rest is joined into the middle name, so "Mary Anne
			// Jo" gives "Mary" and "Anne Jo". A null FirstName gives an empty array.
			var name_parts = Input.FirstName?.SplitSpace().WhereIsNotBlank().ToArray() ?? [];

			var first_name = name_parts.Take(1).Coalesce();
			var middle_name = name_parts.Skip(1).JoinSpace();

			var last_name = Input.LastName ?? string.Empty;
			// The contact frame is built with Create, while the custom field frames below use
			// CreateIfValid.
			yield return new Frame<ContactPacket>()
			{
				Original =
				{
					Status = status,
					Id = personId,
					Kind = ContactPacketKind.Person,
					Prefix = Input.Salutation ?? string.Empty,
					FirstName = first_name,
					MiddleName = middle_name,
					LastName = last_name,

					Created =
					{
						By = PolymorphicIds.FromUser(GetUserId(Input.Version?.UserId ?? string.Empty))
					},

					Updated =
					{
						At = Input.Version?.LastUpdate?.Parse().AsDateTimeOffset().TryGetValue(),
						By = PolymorphicIds.FromUser(GetUserId(Input.Version?.ModifiedUserId ?? string.Empty))
					}
				},
				Source =
				{
					Content = Serialize(Input)
				}
			}.Create();
		}

		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// These are the fixed person-level fields mapped to static custom field definitions.
			// Dates go through GetCustomFieldDate, and other values are passed as they are.
			var values = new[]
			{
				(CustomFieldDefinitionPacketNames.Birth_Country, Input.CountryOfBirth),
				(CustomFieldDefinitionPacketNames.Birth_Date, GetCustomFieldDate(Input.BirthDate)),
				(CustomFieldDefinitionPacketNames.Birth_Place, Input.BirthPlace),
				(CustomFieldDefinitionPacketNames.Death_Date, GetCustomFieldDate(Input.DeathDate)),
				(CustomFieldDefinitionPacketNames.Death_Place, Input.DeathPlace),
				(CustomFieldDefinitionPacketNames.Gender, Input.Gender),
				(CustomFieldDefinitionPacketNames.Language_Native, Input.Language),
				(CustomFieldDefinitionPacketNames.Marriage_Status, Input.MaritalStatus),
				(CustomFieldDefinitionPacketNames.Name_Maiden, Input.MaidenName),
				(CustomFieldDefinitionPacketNames.Name_Previous, Input.PreviousName),
				(CustomFieldDefinitionPacketNames.Nationality, Input.Nationality),
				(CustomFieldDefinitionPacketNames.Occupation, Input.Occupation),
				(CustomFieldDefinitionPacketNames.Passport_Name, Input.PassportName),
				(CustomFieldDefinitionPacketNames.Passport_Number, Input.PassportNumber),
				(CustomFieldDefinitionPacketNames.Tax_Country, Input.TaxCountry),
				(StaticData.CustomFieldDefinitionNames.Contact.SpecialNeeds, Input.SpecialNeeds),
				(StaticData.CustomFieldDefinitionNames.Contact.IrdNumber, Input.IRDNumber),
				(StaticData.CustomFieldDefinitionNames.Contact.MsdClientNumber, Input.MSDClientNumber)
			};

			foreach (var (customFieldName, value) in values)
			{
				// The Id combines personId and the field name, so each field gets one distinct
				// frame per person. A null value becomes an empty string, and CreateIfValid
				// decides whether the frame is kept.
				yield return new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(personId, customFieldName),
						Value = value ?? string.Empty,
						Parent = PolymorphicIds.From(personId, parent_type),
						CustomFieldDefinition =
						{
							Id = GetStaticCustomFieldDefinitionId(
								parent_type,
								customFieldName)
						}
					}
				}.CreateIfValid();
			}
		}

		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// This second pass covers the person's dynamic Fields, keeping only those whose table,
			// as resolved through Map_FieldIds_To_Tables, passes IsPersonTable.
			foreach (var frame in ContactCustomFieldValues(
				personId,
				personId,
				Input.Fields,
				Map_FieldIds_To_Tables,
				x => AgentHelpers.IsPersonTable(x)))
			{
				yield return frame;
			}
		}

		if (Include_ContactEmailAddress.IsEnabled() || Include_ContactWebAddress.IsEnabled())
		{
			// At person level both ids are personId. The card branch below reuses the same call
			// with cardId as the second id.
			var values = new[]
			{
				(personId,
					personId,
					Input.WebAddresses?.WebAddress.EmptyIfNull())
			};

			foreach (var (p1, p2, value) in values)
			{
				// Email and web addresses share one source list, and both flags are passed so the
				// helper can emit either kind alone.
				foreach (var frame in ContactWebAddresses(
					p1,
					p2,
					value,
					Include_ContactEmailAddress.IsEnabled(),
					Include_ContactWebAddress.IsEnabled()))
				{
					yield return frame;
				}
			}
		}

		if (Include_ContactPhoneNumber.IsEnabled())
		{
			var values = new[]
			{
				(personId,
					personId,
					Input.PhoneNumbers?.PhoneNumber.EmptyIfNull())
			};

			foreach (var (p1, p2, value) in values)
			{
				foreach (var frame in ContactPhoneNumbers(
					p1,
					p2,
					value))
				{
					yield return frame;
				}
			}
		}

		foreach (var card in all_cards)
		{
			// A card with no Version gets its id from an empty record id.
			var cardId = GetCardId(card.Version?.RecordId ?? string.Empty);

			if (Include_ContactCustomFieldValue.IsEnabled())
			{
				// Card fields are filtered with IsCardTable instead of IsPersonTable, but they
				// still attach to the person.
				foreach (var frame in ContactCustomFieldValues(
					personId,
					cardId,
					card.Fields,
					Map_FieldIds_To_Tables,
					x => AgentHelpers.IsCardTable(x)))
				{
					yield return frame;
				}
			}

			if (Include_ContactCustomFieldValue.IsEnabled())
			{
				var values = new[]
				{
					(CustomFieldDefinitionPacketNames.Tax_Country, card.TaxCountry),
					(CustomFieldDefinitionPacketNames.Australia_BusinessNumber, card.ABN),
					(CustomFieldDefinitionPacketNames.Australia_CompanyNumber, card.ACN),
					(StaticData.CustomFieldDefinitionNames.Contact.IrdNumber, card.IRDNumber),
					(StaticData.CustomFieldDefinitionNames.Contact.Australia_CompanyNumber_Type, card.ACNType)
				};

				foreach (var (customFieldName, value) in values)
				{
					// The Id uses cardId rather than personId. This keeps card values such as
					// Tax_Country or IrdNumber apart from the person's own values and from other
					// cards, while Parent still points to the person.
					yield return new Frame<CustomFieldValuePacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(cardId, customFieldName),
							Value = value ?? string.Empty,
							Parent = PolymorphicIds.From(personId, parent_type),
							CustomFieldDefinition =
							{
								Id = GetStaticCustomFieldDefinitionId(
									parent_type,
									customFieldName)
							}
						}
					}.CreateIfValid();
				}
			}

			if (Include_ContactEmailAddress.IsEnabled() || Include_ContactWebAddress.IsEnabled())
			{
				var values = new[]
				{
					(personId,
						cardId,
						card?.WebAddresses?.WebAddress.EmptyIfNull())
				};

				foreach (var (p1, p2, value) in values)
				{
					foreach (var frame in ContactWebAddresses(
						p1,
						p2,
						value,
						Include_ContactEmailAddress.IsEnabled(),
						Include_ContactWebAddress.IsEnabled()))
					{
						yield return frame;
					}
				}
			}

			if (Include_ContactPhoneNumber.IsEnabled())
			{
				var values = new[]
				{
					(personId,
						cardId,
						card?.PhoneNumbers?.PhoneNumber.EmptyIfNull())
				};

				foreach (var (p1, p2, value) in values)
				{
					foreach (var frame in ContactPhoneNumbers(
						p1,
						p2,
						value))
					{
						yield return frame;
					}
				}
			}

			if (Include_ContactPostalAddress.IsEnabled())
			{
				// Current and future addresses are gathered into one list, so both are emitted
				// through a single ContactPostalAddresses call.
				List<Address> address = new()
				{
					card?.Addresses?.Address.EmptyIfNull(),
					card?.FutureAddresses?.Address.EmptyIfNull()
				};

				var values = new[]
				{
					(personId, cardId, address)
				};

				foreach (var (p1, p2, value) in values)
				{
					// Postal addresses are the only card group skipped when cardId is blank.
					if (p2.IsNotBlank())
					{
						foreach (var frame in ContactPostalAddresses(
							p1,
							p2,
							value))
						{
							yield return frame;
						}
					}
				}
			}
		}
	}

	protected override IAsyncEnumerable<Person> GetItemsAsync(
		CancellationToken Token)
	{
		// Every person in PersonDetails.SafeValues becomes one input item for ConvertItemAsync.
		return PersonDetails.SafeValues.ToAsyncEnumerable();
	}
}
