/*
 * Turns each person read from the person query into migration packets: an optional category link,
 * the contact itself, a note and one custom field value per mapped attribute. Every packet is
 * keyed on the same contact id taken from the person's Id, and every packet that points back to
 * the contact uses the contact packet table name as its type. Each packet kind is produced only
 * when its include option is enabled, in the order link, contact, note, custom fields.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePacer;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePacer.Agents;

class PersonAgent : Agent<PersonJson, Include_Any>
{
	/// <summary>
	/// Each Include_* option below is passed to FlagOptions.IsEnabled in ConvertItemAsync to decide
	/// whether that packet kind is yielded for a person.
	/// </summary>
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

	public required Include_Contact Include_Contact { protected get; init; }

	public required Include_ContactNote Include_ContactNote { protected get; init; }

	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	/// <summary>
	/// GetItemsAsync returns this query as it stands, so enumerating it is what feeds
	/// ConvertItemAsync.
	/// </summary>
	public required PersonApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PersonJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		// The null-forgiving operator assumes GetPartyId yields an id for every person; this id
		// ties the link, contact, note and custom field values together.
		string contactId = AgentHelpers.GetPartyId(Input.Id)!;
		// Used as the participant type, the parent type of notes and values, and the prefix of
		// custom field definition ids.
		string contactType = MigrationDbContextTables.ContactPacket;

		if (FlagOptions.IsEnabled(this.Include_ContactCategoryParticipatingContact))
		{
			var link = new Frame<ContactCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = contactId,
					ContactCategory = { Id = AgentHelpers.GetPartyTypeId(Input.PartyTypeId) },
					Participant =
					{
						Type = contactType,
						Id = contactId,
					},
				},
			}.CreateIfValid();

			yield return link;
		}

		if (FlagOptions.IsEnabled(this.Include_Contact))
		{
			// Uses Create instead of CreateIfValid, and null name parts are replaced with empty
			// strings.
			var contact = new Frame<ContactPacket>
			{
				Original =
				{
					Id = contactId,
					Kind = ContactPacketKind.Person,
					FullName = Input.DisplayName ?? "",
					Prefix = Input.NamePrefix ?? "",
					FirstName = Input.FirstName ?? "",
					MiddleName = Input.MiddleName ?? "",
					LastName = Input.LastName ?? "",
					Suffix = Input.NameSuffix ?? "",
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = this.GetViewUrl(Input),
				},
			}.WithMeta(Input).Create();

			yield return contact;
		}

		if (FlagOptions.IsEnabled(this.Include_ContactNote))
		{
			// The note reuses the contact id as its own id, so each person yields at most one
			// note.
			var note = new Frame<NotePacket>
			{
				Original =
				{
					Id = contactId,
					Description = TextMember.FromText(Input.Notes),
					Parent = PolymorphicIds.From(contactId, contactType),
				},
			}.CreateIfValid();

			yield return note;
		}

		if (FlagOptions.IsEnabled(this.Include_ContactCustomFieldValue))
		{
			// Blank parts are dropped before joining, so a person with only a spouse first and
			// last name passes just those two parts to JoinSpace.
			var spouseName = new[] { Input.SpouseFirstName, Input.SpouseMiddleName, Input.SpouseLastName }.WhereIsNotBlank().JoinSpace(1);

			// Each pair becomes one custom field value, with the definition name first and the raw
			// value second.
			var cfValues = new (string, object?)[]
			{
				(CustomFieldDefinitionPacketNames.BarNumber, Input.AttyBarNumber),
				(CustomFieldDefinitionPacketNames.Birth_Date, Input.DateOfBirth),
				(CustomFieldDefinitionPacketNames.Children_Names, Input.Children),
				(CustomFieldDefinitionPacketNames.Death_IsDeceased, Input.DeceasedFlag),
				(CustomFieldDefinitionPacketNames.Employer_Name, Input.CompanyName),
				(CustomFieldDefinitionPacketNames.Gender, Input.Gender),
				(CustomFieldDefinitionPacketNames.Executor, Input.DeceasedFlag == true ? AgentHelpers.GetPartyId(Input.GuardianExecutorId) : null),
				(CustomFieldDefinitionPacketNames.Guardian, Input.DeceasedFlag != true ? AgentHelpers.GetPartyId(Input.GuardianExecutorId) : null),
				(CustomFieldDefinitionPacketNames.Name_Nickname, Input.NickName),
				(CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.SSN),
				(CustomFieldDefinitionPacketNames.Spouse_Name, spouseName),
			};

			foreach (var (definition, value) in cfValues)
			{
				var cfValue = new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(contactId, definition),
						Value = CustomFieldValuePacket.StringValue(value),
						Parent = PolymorphicIds.From(contactId, contactType),
						CustomFieldDefinition = { Id = Frame.AggregateId(contactType, definition) },
					},
				}.CreateIfValid();

				yield return cfValue;
			}
		}
	}

	protected override IAsyncEnumerable<PersonJson> GetItemsAsync(CancellationToken Token)
	{
		return this.Cache;
	}
}
